/*
 * Describes the app in a DES-encrypted XML record written to soft.txt in the program folder, then
 * hands control to BYAutoUpdate.exe, passing that file's path and the update URL, and exits.
 */
using OpenForYouyi.StructY;
using System;
using System.Windows.Forms;
using System.IO;
using Class_tools;
using OpenForYouyi;

namespace norverel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
         

            if (!File.Exists("BYAutoUpdate.exe"))
            {
                MessageBox.Show("程序不存在!");
                // Exiting here means soft.txt is not written when the updater is absent.
                Environment.Exit(0);
            }

            //1.极速合集服务器更新的时候必须先写到soft.txt文件
            Struct_SoftInfo structSoftInfo = new Struct_SoftInfo();
            structSoftInfo.MultRun = true;
            structSoftInfo.SoftIcon = Class_byte.ImgToBase64(norverel.Properties.Resources.softLogo.ToBitmap());
            structSoftInfo.SoftType = SoftType.智能投注极速版;
            structSoftInfo.SoftTitle = "norverel";
            structSoftInfo.UpdateUrl = "http://www.update-server.example/UpdateXml/YYJSAutoBetSoftUpdate.xml";//极速合集单独更新地址
            //2.必修写到soft.txt,因和旧版一样都是用个软件自动更新,所以必须约定参数格式
            string softInfoContent = Class_Encrypt.EncryptDES(Class_Serialize.XmlSerializeObject(structSoftInfo), "YOUR_KEY");
            //3.必须写到软件运行目录soft.txt
            string fileName2 = Tu_System.GetSoftPath() + "soft.txt";
            // Overwrites any previous soft.txt on every launch.
            File.WriteAllText(fileName2, softInfoContent);

            //启动软件自动更新程序
            //参数1:软件更新检测文件地址
            //参数2:软件更新检测网址
            if (File.Exists("BYAutoUpdate.exe"))
            {
                // The two arguments are joined by one space, so the updater receives the encoded
                // path first and the URL second.
                Tu_System.ExecProcessStart("BYAutoUpdate.exe", Tu_string.GetUrlEncoding_K(fileName2,false) + " " + structSoftInfo.UpdateUrl);
            }

            // Main exits even if the updater was not started.
            Environment.Exit(0);
        }
    }
}
