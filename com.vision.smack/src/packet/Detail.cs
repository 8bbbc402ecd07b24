/*
 * Describes a jump target for two sides, pc and mobile, each a DetailInfo holding a url and a
 * plugin string. Both classes have a ToJson that serializes the object with
 * DataContractJsonSerializer into a memory stream and reads it back as UTF-8 text. Detail.ToJson
 * uses a serializer built for Detail, so the DetailInfo values are written inside its output and
 * DetailInfo.ToJson is not called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.vision.smack.packet
{
    public class Detail
    {
        [DataMemberAttribute(Name = "pc")]
        public DetailInfo pc
        {
            get;
            set;
        }

        [DataMemberAttribute(Name = "mobile")]
        public DetailInfo mobile
        {
            get;
            set;
        }


        /// <summary>
        /// Rewinding the stream to 0 is what lets ReadToEnd see the bytes that were just written.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Detail));
            MemoryStream stream = new MemoryStream();
            json.WriteObject(stream, this);
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            string _json = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return _json;
        }
    }

    /// <summary>
    /// 自定义样式字段，跳转子页面的属性
    /// </summary>
    public class DetailInfo
    {
        /// <summary>
        /// 超级会话子页面的跳转url连接
        /// </summary>
        [DataMemberAttribute(Name = "url")]
        public string url
        {
            get;
            set;
        }

        /// <summary>
        /// 插件ID，预留
        /// </summary>
        [DataMemberAttribute(Name = "plugin")]
        public string plugin
        {
            get;
            set;
        }

        [NonSerialized]
        public RectangleF FontSize;

        /// <summary>
        /// Same steps as Detail.ToJson, but the serializer is built for DetailInfo, so a single pc
        /// or mobile entry can be serialized on its own.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(DetailInfo));
            MemoryStream stream = new MemoryStream();
            json.WriteObject(stream, this);
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            string _json = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return _json;
        }
    }
}
