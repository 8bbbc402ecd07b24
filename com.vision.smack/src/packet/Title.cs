/*
 * Holds the first line of a super message: attach and value strings tagged as data members, a
 * NonSerialized TitleSize rectangle, and a public attachNum counter that starts at 0 and has no
 * data-member tag. ToJson returns the JSON that DataContractJsonSerializer writes for it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 自定义样式字段，超级会话显示的第一行文字，如果是图文类可添加附件属性
    /// </summary>
    public class Title
    {
        public int attachNum = 0;

        /// <summary>
        /// 是否是图文段落模式，如果是该属性添加
        /// </summary>
        [DataMemberAttribute(Name = "attach")]
        public string attach
        {
            get;
            set;
        }

        /// <summary>
        /// 段落Key
        /// </summary>
        [DataMemberAttribute(Name = "value")]
        public string value
        {
            get;
            set;
        }

        [NonSerialized]
        public System.Drawing.RectangleF TitleSize;

        /// <summary>
        /// Rewinds the stream to 0 before reading; without that, ReadToEnd would return nothing.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Title));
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
