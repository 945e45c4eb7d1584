/*
 * Replaces four files in the current working directory with copies downloaded over HTTP, with a
 * way to roll back. Each existing file is first renamed to a .bak copy. Then every file is fetched
 * from the base URL plus its name and written in place. If any download or write throws, each .bak
 * is moved back over its file and the exception is rethrown; otherwise the .bak copies are
 * deleted.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace 软件无法升级打不开软件点这
{
    class Program
    {
        static void Main(string[] args)
        {
            string url = "http://www.update-server.example/";
            string parentPath = System.IO.Directory.GetCurrentDirectory().ToString();
            //清理原文件
  
            List<string> fileList = new List<string>();
            // The same list drives backup, download, restore and cleanup, so a name added here
            // goes through all four steps.
            fileList.Add("OpenForBrinobex.dll");
            fileList.Add("Class_tools.dll");          
            fileList.Add("BYAutoUpdate.exe");
            fileList.Add("BYAutoUpdate.exe.config");
            foreach (var item in fileList)
            {
                var wjlj = parentPath+"\\" + item;
                if (File.Exists(wjlj))
                {
                    // File.Move throws if the destination exists, so a leftover .bak from an
                    // earlier run is removed first.
                    if (File.Exists(wjlj + ".bak"))
                        File.Delete(wjlj + ".bak");
                    File.Move(wjlj, wjlj + ".bak");
                }
            }
            try
            {
                foreach (var item in fileList)
                {
                    // The base URL ends with a slash, so each name is appended directly after it.
                    var responseUrl  = url + item;
                    
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(responseUrl);

                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                    Stream stream = response.GetResponseStream();

                    using (Stream stream1 = new FileStream(parentPath + "\\" + item, FileMode.Create))
                    {
                        byte[] bt = new byte[1024];
                        // Copies in 1024-byte chunks until Read returns 0 at end of stream,
                        // writing only the bytes actually read.
                        int size = stream.Read(bt, 0, bt.Length);
                        while (size > 0)
                        {
                            stream1.Write(bt, 0, size);
                            size = stream.Read(bt, 0, bt.Length);
                        }
                        stream1.Close(); stream.Close();
                    }
                }
            }
            catch
            {
                foreach (var item in fileList)
                {
                    var wjlj = parentPath + "\\" + item;
                    if (File.Exists(wjlj + ".bak"))
                    {
                        // File.Move needs a free destination, so a partly written new file is
                        // deleted before its backup is restored.
                        if (File.Exists(wjlj))
                            File.Delete(wjlj);
                        File.Move(wjlj + ".bak", wjlj);
                    }
                }
                // Rethrowing keeps the original exception after the rollback and skips the cleanup
                // loop below.
                throw;
            }
            // Reached only when every download succeeded, so the backups are no longer needed.
            foreach (var item in fileList)
            {
                var wjlj = parentPath + "\\" + item;
                if (File.Exists(wjlj + ".bak"))
                    File.Delete(wjlj + ".bak");
            }
        }
    }
}
