// Stand-in for the updater BYAutoUpdate.exe (a program that is not in this repository): it updates nothing;
// it shows that it was started and with what: its arguments, and whether the soft.txt it was handed exists.
// It prints that and writes it to BYAutoUpdate.log beside itself.
using System;
using System.IO;
using System.Web;

namespace BYAutoUpdate
{
    public static class Program
    {
        /// <summary>
        /// 参数1:软件信息文件 soft.txt 的路径(URL 编码);参数2:更新检测地址
        /// </summary>
        public static int Main(string[] args)
        {
            string softTxt = args.Length > 0 ? HttpUtility.UrlDecode(args[0]) : "";
            bool exists = softTxt != "" && File.Exists(softTxt);
            string report = "BYAutoUpdate started with: " + string.Join(" ", args) + Environment.NewLine
                + "soft.txt: " + softTxt + (exists ? " (exists)" : " (missing)") + Environment.NewLine
                + "update address: " + (args.Length > 1 ? args[1] : "") + Environment.NewLine;
            Console.Write(report);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BYAutoUpdate.log"), report);
            return exists ? 0 : 1;
        }
    }
}
