// Stand-in for System.Web.Script.Serialization.JavaScriptSerializer (System.Web.Extensions) as .NET Framework has it,
// for the result sources of 219_win64 and the DALTAZO game port, which cast the JSON arrays they read to object[]: .NET Framework gives
// object[] for them when deserializing to object, Mono's System.Web.Extensions gives ArrayList. This does the work
// with Mono's serializer and hands arrays back as .NET Framework does. Only the members the sources call.
extern alias web;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Web.Script.Serialization
{
    /// <summary>
    /// JSON to objects: objects as Dictionary&lt;string, object&gt;, arrays as object[].
    /// </summary>
    public class JavaScriptSerializer
    {
        readonly web::System.Web.Script.Serialization.JavaScriptSerializer serializer = new web::System.Web.Script.Serialization.JavaScriptSerializer();

        public T Deserialize<T>(string input)
        {
            T value = serializer.Deserialize<T>(input);
            return typeof(T) == typeof(object) ? (T)Arrays(value) : value;
        }

        public object Deserialize(string input, Type targetType)
        {
            object value = serializer.Deserialize(input, targetType);
            return targetType == typeof(object) ? Arrays(value) : value;
        }

        /// <summary>
        /// Every ArrayList within the value made an object[].
        /// </summary>
        static object Arrays(object value)
        {
            IDictionary<string, object> dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                foreach (string key in dictionary.Keys.ToList())
                {
                    dictionary[key] = Arrays(dictionary[key]);
                }
                return dictionary;
            }
            ArrayList list = value as ArrayList;
            return list == null ? value : list.Cast<object>().Select(Arrays).ToArray();
        }
    }
}
