/*
 * Root object of a super message: plugin, title, a list of contents, detail, a list of buttons and
 * a notice string, each tagged with a lowercase data-member name, plus a NonSerialized MessageID.
 * ToJson serializes the whole tree with one DataContractJsonSerializer built for this type. The
 * nested Plugin, Title, Contents, Detail and Buttons objects are written inside that output rather
 * than through their own ToJson methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IMPP.Model;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Runtime.Serialization;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 超级会话实体
    /// </summary>
    public class SuperMessageEntity
    {
        [NonSerialized]
        public string MessageID;

        /// <summary>
        /// 消息body，对应超级会话body/plugin节点
        /// 作用为获取背景颜色
        /// </summary>
        [DataMemberAttribute(Name = "plugin")]
        public Plugin plugin
        {
            get;
            set;
        }

        /// <summary>
        /// 消息body，对应超级会话body/title节点
        /// </summary>
        [DataMemberAttribute(Name = "title")]
        public Title title
        {
            get;
            set;
        }

        /// <summary>
        /// 消息body，对应超级会话body/contents集合节点
        /// </summary>
        [DataMemberAttribute(Name = "contents")]
        public List<Contents> contents
        {
            get;
            set;
        }

        /// <summary>
        /// 消息body，对应超级会话body/detail节点
        /// 作用为获取跳转信息内容
        /// </summary>
        [DataMemberAttribute(Name = "detail")]
        public Detail detail
        {
            get;
            set;
        }

        /// <summary>
        /// 按钮类型集合
        /// </summary>
        [DataMemberAttribute(Name = "buttons")]
        public List<Buttons> buttons
        {
            get;
            set;
        }

        /// <summary>
        /// 跳转记录标识
        /// </summary>
        [DataMemberAttribute(Name = "notice")]
        public string notice
        {
            get;
            set;
        }

        /// <summary>
        /// Null lists or children are passed to the serializer as they are. The stream is rewound
        /// to 0 before reading, so the UTF-8 text just written is returned in full.
        /// </summary>
        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(SuperMessageEntity));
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
