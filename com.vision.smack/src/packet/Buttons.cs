/*
 * Holds one button's data as four string properties, each tagged with a lowercase data-member
 * name, plus an Enable flag that starts true and two NonSerialized fields of RectangleF and
 * MouseState type. ToJson turns the current object into JSON text with DataContractJsonSerializer,
 * and no other member of the class reads or changes these fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.vision.smack.packet
{
    public class Buttons
    {
        
        public bool Enable=true;

        [NonSerialized]
        public RectangleF ButtonSize;

        [NonSerialized]
        public MouseState MouseState;

        /// <summary>
        /// 按钮内容为超链接跳转类型的跳转地址
        /// 可支持带SSL的http连接开头，例：https://www.example.com/index.do?id=1
        /// </summary>
        [DataMemberAttribute(Name = "url")]
        public string url
        {
            get;
            set;
        }

        /// <summary>
        /// 超级会话里按钮显示名
        /// </summary>
        [DataMemberAttribute(Name = "value")]
        public string value
        {
            get;
            set;
        }

        /// <summary>
        /// 点击按钮的确认框的title跟message列表
        /// </summary>
        [DataMemberAttribute(Name = "confirm")]
        public string confirm
        {
            get;
            set;
        }

        /// <summary>
        /// 满足一次性会话设定
        /// </summary>
        [DataMemberAttribute(Name = "isOperated")]
        public string isOperated
        {
            get;
            set;
        }

        /// <summary>
        /// Serializes into a memory stream, rewinds it to position 0 and reads it back as UTF-8.
        /// Without the rewind, ReadToEnd would start at the end of the written bytes and return an
        /// empty string.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Buttons));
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
