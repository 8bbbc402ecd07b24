/*
 * Defines the JSON data contracts for a transferred customer-service message, which holds the
 * client and agent Jids, the content and a list of page tabs, and turns a message into JSON text
 * with DataContractJsonSerializer.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.RaldeRiaAssistant
{
    /// <summary>
    /// Tab控件信息
    /// </summary>
    [DataContract]
    public class RaldeRiaTabCtrlInfo
    {
        /// <summary>
        /// The DataMember names fix the JSON keys as title and url.
        /// </summary>
        [DataMember(Name = "title")]
        public string title { get; set; }
        [DataMember(Name = "url")]
        public string url { get; set; }
    }

    /// <summary>
    /// 转发消息
    /// </summary>
    [DataContract]
    public class RaldeRiaTransferMsg
    {
        /// <summary>
        /// 客户端号
        /// </summary>
        [DataMember(Name = "clientJid")]
        public string clientJid { get; set; }
        /// <summary>
        /// 客服号
        /// </summary>
        [DataMember(Name = "customerJid")]
        public string customerJid { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        [DataMember(Name = "content")]
        public string content { get; set; }
        /// <summary>
        /// 转发页面信息
        /// </summary>
        [DataMember(Name = "tabCtrl")]
        public RaldeRiaTabCtrlInfo[] tabCtrl { get; set; }
        /// <summary>
        /// 序列化json
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            try
            {
                //序列化消息
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RaldeRiaTransferMsg));
                // The serializer writes UTF-8 by default, which matches the encoding of the reader
                // below.
                MemoryStream ms = new MemoryStream();
                serializer.WriteObject(ms, this);
                // WriteObject leaves the stream at its end, so without rewinding ReadToEnd would
                // return an empty string.
                ms.Position = 0;
                //读取流中的一组json字符串  
                StreamReader reader = new StreamReader(ms, Encoding.UTF8);
                var json = reader.ReadToEnd();
                reader.Close();
                ms.Close();
                return json;
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as an empty string, which successful
                // serialization never produces.
                Loger.Error("RaldeRiaTransferMsg-ToJson", e);
                return string.Empty;
            }
        }

    }
}
