/*
 * Holds the user-search request fields as a data contract and turns them into a JSON string with
 * DataContractJsonSerializer; UtilsPweb is declared here with no members. Any failure while
 * serializing is logged and yields an empty string instead of an exception.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Utilities.Lib.Base.NLog;
using System.Windows.Forms;

namespace IMPP.Client.Framework.Utils
{
    public partial class UtilsPweb
    {

    }


    /// <summary>
    /// 查询用户-DTO
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class GetUserInfoJson
    {
        /// <summary>
        /// 检索范围企业代码
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string enterId { get; set; }

        /// <summary>
        /// 用于分页检索记录的当前页码
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string pageNum { get; set; }

        /// <summary>
        /// 每页显示记录条数
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string pageSize { get; set; }

        /// <summary>
        /// 登录的AES令牌信息
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string token { get; set; }

        /// <summary>
        /// 检索关键字
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string searchText { get; set; }

        /// <summary>
        /// 转换成JSON
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            try
            {
                //Json序列化  
                System.Runtime.Serialization.Json.DataContractJsonSerializer Serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(GetUserInfoJson));
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                Serializer.WriteObject(stream, this);
                // WriteObject leaves the position at the end of the buffer, so it must be rewound
                // to 0, otherwise ReadToEnd reads nothing and returns an empty string.
                stream.Position = 0;
                // DataContractJsonSerializer writes UTF-8 to a stream, so the bytes are decoded
                // with the same encoding.
                System.IO.StreamReader sr = new System.IO.StreamReader(stream, Encoding.UTF8);
                string str = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                return str;
            }
            catch (Exception ex)
            {
                // Callers cannot tell an empty result from a request with no fields, so an empty
                // string here means serialization failed.
                Loger.Error("GetUserInfoJson-ToJson", ex);
                return string.Empty;
            }
        }
    }
}
