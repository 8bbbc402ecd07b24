/*
 * Wraps two JSON serializers: DataContractJsonSerializer for typed parse, stringify and
 * JsonToObject, and JavaScriptSerializer with DynamicJsonConverter for untyped parsing, plus a
 * string escaper. The three parsing methods catch their errors and return default(T) or null
 * instead of throwing.
 */
using System;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using Utilities.Lib.Base.NLog;
using System.Web.Script.Serialization;
using IMPP.Common.Json;

namespace IMPP.Client.utils
{
    class JSON
    {
        /// <summary>
        /// Escapes a value for use inside a quoted JSON string: quotes, backslashes and control
        /// characters.
        /// </summary>
        public static string Escape(string value)
        {
            // Null becomes an empty string, and an empty string is returned as it is.
            if (string.IsNullOrEmpty(value))
            {
                return value ?? string.Empty;
            }
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20) sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        //1 json字符串转实体类
        public static T parse<T>(string jsonString, bool ignoreException = false)
        {
            try
            {
                // The string is encoded as UTF-8 because the serializer reads bytes.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
                {
                    DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(T));
                    return (T)ds.ReadObject(ms);
                }
            }
            catch (Exception ex)
            {
                // ignoreException only silences logging, where the failing JSON is appended to the
                // exception's Source before it is logged. default(T) is returned in both cases.
                if (!ignoreException)
                {
                    ex.Source += "\r\nJson转换异常:" + jsonString;
                    Loger.Error(ex);
                }
                return default(T);
            }
        }
        //2 实体类转json字符串
        public static string stringify(object jsonObject)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                DataContractJsonSerializer ds = new DataContractJsonSerializer(jsonObject.GetType());
                ds.WriteObject(ms, jsonObject);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static object DynamicParse(string jsonString)
        {
            try
            {
                JavaScriptSerializer objConvert = new JavaScriptSerializer();
                // DynamicJsonConverter shapes the untyped result. Any failure is logged together
                // with the input, and null is returned.
                objConvert.RegisterConverters(new[] { new DynamicJsonConverter() });
                return objConvert.Deserialize<object>(jsonString);
            }
            catch (Exception ex)
            {
                ex.Source += "\r\nJson转换异常:" + jsonString;
                Loger.Error(ex);
                return null;
            }
        }


        public static object JsonToObject(string jsonString, object obj)
        {
            try
            {

                // obj supplies only the target type: a new object is returned and obj itself is
                // not filled. Errors return null without logging.
                var objSerialize = new DataContractJsonSerializer(obj.GetType());
                var objMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
                return objSerialize.ReadObject(objMemoryStream);
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
