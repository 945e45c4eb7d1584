// Stand-in for Class_tools.Class_Serialize of the host program's tool library (not in this repository):
// the XML persistence that every plan uses for its settings (GetConf / SetConf).
using System;
using System.IO;
using System.Xml.Serialization;

namespace Class_tools
{
    /// <summary>
    /// XML 序列化工具:方案的设置以 XML 保存
    /// </summary>
    public static class Class_Serialize
    {
        /// <summary>
        /// 把对象按它的实际类型序列化为 XML
        /// </summary>
        public static string XmlSerializeObject(this object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// 把 XML 反序列化为 typeHint 的实际类型;XML 无效时返回 null
        /// </summary>
        public static T XmlDeserialization<T>(this string xml, T typeHint)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return default(T);
            }
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeHint == null ? typeof(T) : typeHint.GetType());
                using (StringReader reader = new StringReader(xml))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                return default(T);
            }
        }
    }
}
