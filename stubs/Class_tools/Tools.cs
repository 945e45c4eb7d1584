// Stand-in for smaller classes of the host program's tool library Class_tools (not in this repository):
// a task's thread, combinations, folders, JSON, error display, a dictionary that XmlSerializer can write, and enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Class_tools
{
    /// <summary>
    /// 一个后台任务的线程
    /// </summary>
    public class Tu_MyThread
    {
        /// <summary>
        /// 任务的线程
        /// </summary>
        public System.Threading.Thread MyThread { get; set; }

        /// <summary>
        /// 结束任务的线程
        /// </summary>
        public void KillTask()
        {
            if (MyThread != null && MyThread.IsAlive)
            {
                MyThread.Abort();
            }
        }
    }

    /// <summary>
    /// 排列组合
    /// </summary>
    public static class PermutationAndCombination<T>
    {
        /// <summary>
        /// 从 source 中取 count 个的全部组合(按原顺序)
        /// </summary>
        public static List<T[]> GetCombination(T[] source, int count)
        {
            List<T[]> result = new List<T[]>();
            if (count <= 0 || count > source.Length)
            {
                return result;
            }
            int[] index = Enumerable.Range(0, count).ToArray();
            while (true)
            {
                result.Add(index.Select(a => source[a]).ToArray());
                int i = count - 1;
                while (i >= 0 && index[i] == source.Length - count + i)
                {
                    i--;
                }
                if (i < 0)
                {
                    return result;
                }
                index[i]++;
                for (int j = i + 1; j < count; j++)
                {
                    index[j] = index[j - 1] + 1;
                }
            }
        }
    }

    /// <summary>
    /// 文件工具
    /// </summary>
    public static class Class_File
    {
        /// <summary>
        /// 目录不存在时创建(相对路径在软件目录下)
        /// </summary>
        public static void CheckDirectory(string path)
        {
            Directory.CreateDirectory(Path.Combine(Tu_System.GetSoftPath(), path));
        }
    }

    /// <summary>
    /// JSON 工具
    /// </summary>
    public static class ObjectHelper
    {
        /// <summary>
        /// 对象转为 JSON
        /// </summary>
        public static string JsonSerialize(object obj)
        {
            return new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Serialize(obj);
        }

        /// <summary>
        /// JSON 转为对象
        /// </summary>
        public static T JsonParse<T>(string json)
        {
            return new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Deserialize<T>(json);
        }
    }

    /// <summary>
    /// 错误显示
    /// </summary>
    public static class showerr
    {
        /// <summary>
        /// 记录异常
        /// </summary>
        public static void ShowErr(Exception ex)
        {
            Tu_System.log(LogRank.Error, "{0}", ex.ToString());
        }
    }

    /// <summary>
    /// 可用 XmlSerializer 保存的字典
    /// </summary>
    public class Tu_Dictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keys = new XmlSerializer(typeof(TKey));
            XmlSerializer values = new XmlSerializer(typeof(TValue));
            bool empty = reader.IsEmptyElement;
            reader.Read();
            if (empty)
            {
                return;
            }
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keys.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)values.Deserialize(reader);
                reader.ReadEndElement();
                this[key] = value;
                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keys = new XmlSerializer(typeof(TKey));
            XmlSerializer values = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> item in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keys.Serialize(writer, item.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                values.Serialize(writer, item.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// 方向
    /// </summary>
    public enum FangXiang
    {
        向右
    }
}

namespace Class_tools.Struct
{
    /// <summary>
    /// 时间范围
    /// </summary>
    public class ScopeTime
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }

    /// <summary>
    /// 登录账号
    /// </summary>
    public class Login
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string passWord { get; set; }
    }
}
