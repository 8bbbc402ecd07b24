/*
 * Converts between JSON text and .NET objects using two serializers: DataContractJsonSerializer
 * over UTF-8 memory streams in ParseToObject and ParseToString, and JavaScriptSerializer in the
 * WebScript pair and DynamicParse. The methods share no state, and each call builds its own
 * serializer. They differ on failure: ParseToObject returns default(T), DynamicParse logs and
 * returns null, and the rest let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;
using Utilities.Lib.Base.NLog;

namespace IMPP.Common.Json
{
    /// <summary>
    /// Json解析类 
    /// 注意：有引用System.Web.Extensions
    /// </summary>
    public static class Json
    {
        /// <summary>     
        /// json反序列化为对象，失败时返回默认值
        /// </summary>     
        /// <typeparam name="T"></typeparam>     
        /// <param name="jsonString"></param>     
        /// <returns></returns>     
        public static T ParseToObject<T>(this string jsonString)
        {
            // Any failure falls to the catch, whether malformed JSON, a type mismatch, or a null
            // string rejected by Encoding.GetBytes. Callers therefore can't tell bad input from a
            // JSON null; for a value type T the result is its default, e.g. 0 for int.
            try
            {
                //实例化DataContractJsonSerializer对象，需要待序列化的对象类型
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                //把Json传入内存流中
                using (MemoryStream jsonMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
                {
                    return (T)serializer.ReadObject(jsonMemoryStream);
                }
            }
            catch (Exception)
            {
                return default(T);
            }

        }

        /// <summary>    
        /// 对象转换为json格式化字符串     
        /// </summary>     
        /// <param name="jsonObject"></param>     
        /// <returns></returns>     
        public static string ParseToString(object jsonObject)
        {
            using (MemoryStream jsonMemoryStream = new MemoryStream())
            {
                // The runtime type, not the declared one, chooses the contract, so a derived
                // object is written with its own members. A null argument throws here before
                // anything is written.
                Type type = jsonObject.GetType();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(type);

                serializer.WriteObject(jsonMemoryStream, jsonObject);
                // ToArray returns only the bytes written, not the stream's whole buffer, so no
                // trailing zero bytes reach the string.
                string szJson = Encoding.UTF8.GetString(jsonMemoryStream.ToArray());

                return szJson;
            }
        }

        /// <summary> 
        /// 将Json字符串反序列化成对象
        /// </summary> 
        /// <typeparam name="T">对象类型</typeparam> 
        /// <param name="json">Json字符串</param> 
        /// <returns>对象</returns> 
        public static T WebScriptDeserializeObject<T>(this string json)
        {
            // An empty string is rejected with ArgumentNullException as well as null, unlike
            // ParseToObject, which returns a default instead.
            if (string.IsNullOrEmpty(json))
            {
                throw new ArgumentNullException("json");
            }
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Deserialize<T>(json);
        }

        /// <summary>
        /// 将对象序列化成JSON
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="value">需要序列化的对象</param>
        /// <returns>json文本</returns>
        public static string WebScriptSerializeObject<T>(this T value)
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Serialize(value);
        }

        /// <summary>
        /// 动态解析JSON字符串
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static dynamic DynamicParse(string jsonString)
        {
            try
            {
                JavaScriptSerializer json = new JavaScriptSerializer();
                // Deserializing to object lets the registered converter shape the result, which
                // callers then use through dynamic.
                json.RegisterConverters(new JavaScriptConverter[] { new DynamicJsonConverter() });
                return json.Deserialize<object>(jsonString);
            }
            catch (Exception ex)
            {
                // The failing input is appended to Source before logging, so the log shows which
                // text could not be parsed; the exception is swallowed and null returned.
                ex.Source = ex.Source + "\r\nJson转换异常:" + jsonString;
                Loger.Error(ex);
                return null;
            }

        }
    }
}
