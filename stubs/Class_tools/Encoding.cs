// Stand-in for the encoding helpers of the host program's tool library Class_tools (not in this
// repository): images as Base64, DES encryption, and starting a process.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Class_tools
{
    /// <summary>
    /// 字节工具
    /// </summary>
    public static class Class_byte
    {
        /// <summary>
        /// 图片转为 Base64(PNG)
        /// </summary>
        public static string ImgToBase64(Image img)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                img.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }

    /// <summary>
    /// 加密工具
    /// </summary>
    public static class Class_Encrypt
    {
        /// <summary>
        /// DES 加密(CBC;key 的前 8 个字节同时作密钥与初始向量),结果为 Base64
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.PadRight(8).Substring(0, 8));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider() { Key = keyBytes, IV = keyBytes })
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
