/*
 * Holds one paragraph of a message: type, name, text and src strings tagged as data members, a
 * localImageSavePath property with no data-member tag, and NonSerialized RectangleF and Image
 * fields. ToJson returns the JSON text that DataContractJsonSerializer writes for the object.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 自定义样式字段，contents内容
    /// </summary>
    public class Contents
    {
        [NonSerialized]
        public RectangleF NameSize;

        [NonSerialized]
        public RectangleF TextSize;

        [NonSerialized]
        public Image Image;

        /// <summary>
        /// 段落类型
        /// 支持文字和图片显示
        /// </summary>
        [DataMemberAttribute(Name = "type")]
        public string type
        {
            get;
            set;
        }

        /// <summary>
        /// 段落头的key
        /// </summary>
        [DataMemberAttribute(Name = "name")]
        public string name
        {
            get;
            set;
        }

        /// <summary>
        /// 段落的value
        /// </summary>
        [DataMemberAttribute(Name = "text")]
        public string text
        {
            get;
            set;
        }

        /// <summary>
        /// 图片类型的url，可支持UWP://
        /// </summary>
        [DataMemberAttribute(Name = "src")]
        public string src
        {
            get;
            set;
        }

        /// <summary>
        /// 图文段落的文件本地保存路径
        /// </summary>
        public string localImageSavePath
        {
            get;
            set;
        }

        /// <summary>
        /// Writes the object to a memory stream and sets Position back to 0 so the reader starts at
        /// the first byte. It then decodes the bytes as UTF-8 and closes the reader and the stream
        /// before returning the text.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Contents));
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
