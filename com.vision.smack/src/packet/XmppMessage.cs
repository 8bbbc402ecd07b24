/*
 * Holds an XMPP message's state and writes it as a message element in toXML. The nested types
 * ralderia with Origin, Body, X with Decline, and ATModel each carry or render one child part, and
 * toXML appends them in a fixed order after the attributes. Most text passes through EscapeXml,
 * which wraps SecurityElement.Escape and lets null through. Subclasses add content by overriding
 * getChildElementXML, which by default returns the stored childElementXML. Many members, such as
 * ConsumeState, IsRoaming and the parent and child group fields, are state that toXML does not
 * write.
 */
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.Text;

namespace com.vision.smack.packet
{
    /// <summary>
    /// 消息
    /// </summary>
    public class XmppMessage : Packet
    {
        /**<summary>普通聊天</summary>*/
        public const string TYPE_CHAT = "chat";
        /// <summary>
        /// Type strings a caller can pass as p_type; toXML writes whatever type string the message
        /// holds, escaped.
        /// </summary>
        public const string TYPE_SUPERMESSAGE = "supermessage";
        public const string TYPE_GROUPCHAT = "groupchat";
        /**<summary>错误消息 （扩展 服务器识别）</summary>*/
        public const string TYPE_ERROR = "error";
        public const string TYPE_VNC_NORMAL = "normal";
        private bool _isMsgReaded = false;
        /// <summary>
        /// 消息接收时间
        /// </summary>
        public string Time { get; set; }
        public bool IsOffLineMessage { get; set; }

        /// <summary>
        /// Starts at 1, which the ConsumeState summary lists as sending.
        /// </summary>
        private int _consumeState = 1;
        /// <summary>
        /// 消息状态[发送中、发送成功、发送失败]\r\n           (1:发送中,2:发送成功,3:发送失败,4:撤回成功,5：已删除)
        /// </summary>
        public int ConsumeState
        {
            get { return _consumeState; }
            set { _consumeState = value; }
        }

        /// <summary>
        /// 假离线消息是否已被阅读过 [接收未读消息][不保存本地数据库]true：读取过 false:未读取过
        /// </summary>
        public bool IsMsgReaded
        {
            get { return _isMsgReaded; }
            set { _isMsgReaded = value; }
        }
      
        /// <summary>
        /// Carries the ralderia extension's attributes and an optional nested origin; the message's
        /// toXML writes it only when Ralderia is non-null.
        /// </summary>
        public class ralderia
        {
            public string xmlns { get; set; }
            public string sendtime { get; set; }
            public string version { get; set; }
            public string type { get; set; }
            public string btype { get; set; }
            public string sessionid { get; set; }
            public Origin origin { get; set; }
            

            /// <summary>
            /// Each attribute is written only when non-blank and is escaped. An ralderia with
            /// nothing set serialises as "&lt;ralderia&gt;&lt;/ralderia&gt;".
            /// </summary>
            public string toXML()
            {
                StringBuilder ret = new StringBuilder();
                ret.Append("<ralderia");
                if (!string.IsNullOrWhiteSpace(xmlns))
                {
                    // Attributes come in a fixed order (xmlns, sendtime, version, type, btype,
                    // sessionid) with spaces around each equals sign. With only type "10" set, the
                    // opening tag carries just type = "10".
                    ret.Append(string.Format(" xmlns = \"{0}\"", EscapeXml(xmlns)));
                }
                if (!string.IsNullOrWhiteSpace(sendtime))
                {
                    ret.Append(string.Format(" sendtime = \"{0}\"", EscapeXml(sendtime)));
                }
                if (!string.IsNullOrWhiteSpace(version))
                {
                    ret.Append(string.Format(" version = \"{0}\"", EscapeXml(version)));
                }
                if (!string.IsNullOrWhiteSpace(type))
                {
                    ret.Append(string.Format(" type = \"{0}\"", EscapeXml(type)));
                }
                if (!string.IsNullOrWhiteSpace(btype))
                {
                    ret.Append(string.Format(" btype = \"{0}\"", EscapeXml(btype)));
                }
                if (!string.IsNullOrWhiteSpace(sessionid))
                {
                    ret.Append(string.Format(" sessionid = \"{0}\"", EscapeXml(sessionid)));
                }
                ret.Append(">");
                // origin, when present, is the only child and follows all attributes.
                if (origin != null)
                {
                    ret.Append(origin.toXML());
                }
                ret.Append("</ralderia>");
                return ret.ToString();
            }
        }
        
        /// <summary>
        /// Describes the message an origin element refers to, and is written only inside a
        /// ralderia. Its attributes appear in the order from, nick, sendtime, id, type, each only
        /// when non-blank.
        /// </summary>
        public class Origin
        {
            public string from { get; set; }
            public string nick { get; set; }
            public string sendtime { get; set; }
            public string id { get; set; }
            public string type { get; set; }
            public string originbody { get; set; }
           
            public string toXML()
            {
                StringBuilder ret = new StringBuilder();
                ret.Append("<origin");
                if (!string.IsNullOrWhiteSpace(from))
                {
                    ret.Append(string.Format(" from = \"{0}\"", EscapeXml(from)));
                }
                if (!string.IsNullOrWhiteSpace(nick))
                {
                    ret.Append(string.Format(" nick = \"{0}\"", EscapeXml(nick)));
                }
                if (!string.IsNullOrWhiteSpace(sendtime))
                {
                    ret.Append(string.Format(" sendtime = \"{0}\"", EscapeXml(sendtime)));
                }
                if (!string.IsNullOrWhiteSpace(id))
                {
                    ret.Append(string.Format(" id = \"{0}\"", EscapeXml(id)));
                }
                if (!string.IsNullOrWhiteSpace(type))
                {
                    ret.Append(string.Format(" type = \"{0}\"", EscapeXml(type)));
                }
                ret.Append(">");
                // originbody is appended as XML-escaped text. Null gives an empty origin element.
                ret.Append(EscapeXml(originbody));
                ret.Append("</origin>");
                return ret.ToString();
            }
        }
        
        /// <summary>
        /// Wraps the message text. toXML escapes it, so "a&lt;b" is written as a&amp;lt;b, and null
        /// text gives an empty body element.
        /// </summary>
        public class Body
        {
            private string _text;
           
            public Body(string p_text)
            {
                _text = p_text;
            }
            
            public string text
            {
                get { return _text; }
                set { _text = value; }
            }

            public string toXML()
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("<body>");
                builder.Append(EscapeXml(_text));
                builder.Append("</body>");
                return builder.ToString();
            }
        }


        
        public class X
        {
            public const string XMLNS_MUC_USER = "http://jabber.org/protocol/muc#user";
            private string _xmlns;
            private Invite _invite;
            private Decline _decline;
            public string status { get; set; }
           
            public X(string p_xmlns)
            {
                _xmlns = p_xmlns;
            }
            
            public string xmlns
            {
                get { return _xmlns; }
                set { _xmlns = value; }
            }

            
            public Invite invite
            {
                get { return _invite; }
                set { _invite = value; }
            }

           
            public Decline decline
            {
                get { return _decline; }
                set { _decline = value; }
            }

            /// <summary>
            /// Writes the x element with the escaped xmlns and, when decline is set, a decline
            /// child.
            /// </summary>
            public string toXML()
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("<x ");
                builder.Append(" xmlns='" + EscapeXml(_xmlns) + "'");
                builder.Append(">");
                if (_decline != null)
                {
                    builder.Append(_decline.toXML());
                }
                builder.Append("</x>");
                return builder.ToString();
            }
           
            public class Invite
            {
                private string _to;
                private string _from;
                private string _reason;
              
                public Invite(string p_from, string p_to, string p_reason)
                {
                    _from = p_from;
                    _to = p_to;
                    _reason = p_reason;
                }

               
                public string from
                {
                    get { return _from; }
                    set { _from = value; }
                }

               
                public string to
                {
                    get { return _to; }
                    set { _to = value; }
                }

               
                public string reason
                {
                    get { return _reason; }
                    set { _reason = value; }
                }
            }
            public class Decline
            {
                private string _to;
                private string _reason;
                public Decline(string p_to, string p_reason)
                {
                    _to = p_to;
                    _reason = p_reason;
                }

                
                public string to
                {
                    get { return _to; }
                    set { _to = value; }
                }

                
                public string reason
                {
                    get { return _reason; }
                    set { _reason = value; }
                }

                /// <summary>
                /// Always writes both parts: a null to gives an empty to attribute, and a null
                /// reason gives an empty reason element.
                /// </summary>
                public string toXML()
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("<decline ");
                    builder.Append(" to='" + EscapeXml(_to) + "'");
                    builder.Append(">");
                    builder.Append("<reason>").Append(EscapeXml(_reason)).Append("</reason>");
                    builder.Append("</decline>");
                    return builder.ToString();
                }
            }
        }
        /// <summary>
        /// One @-mention: the displayed text and the mentioned JID. toXML writes each mention as an
        /// item under ats.
        /// </summary>
        public class ATModel
        {
            private string _atString;
            /// <summary>
            /// @显示的内容
            /// </summary>
            public string AtString
            {
                get { return _atString; }
                set { _atString = value; }
            }

            private string _jid;
            /// <summary>
            /// @ 人的jid
            /// </summary>
            public string Jid
            {
                get { return _jid; }
                set { _jid = value; }
            }


            public ATModel(string atString, string jid)
            {
                this._atString = atString;
                this._jid = jid;
            }
        }
        private string _subject;
        
        private X _x;
        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="p_id"></param>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        /// <param name="p_type"></param>
        public XmppMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        private bool _isReceipt = false;
        /// <summary>
        /// 消息是否是回执消息
        /// </summary>
        public bool IsReceipt
        {
            get { return _isReceipt; }
            set { _isReceipt = value; }
        }
        /// <summary>
        /// 定义消息字号
        /// </summary>
        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

       
        public X x
        {
            get { return _x; }
            set { _x = value; }
        }


        /// <summary>
        /// Starts as an empty Body, so toXML writes a body element unless a caller sets body to
        /// null.
        /// </summary>
        private Body _body = new Body("");
        
        public Body body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// The public field and the Ralderia property share one value; toXML writes it when
        /// non-null.
        /// </summary>
        public ralderia _ralderia;
        /// <summary>
        /// Ralderia信息
        /// </summary>
        public ralderia Ralderia
        {
            get { return _ralderia; }
            set { _ralderia = value; }
        }
        /// <summary>
        /// toXML writes FileType, Equipment and MessageType only when they differ from these
        /// defaults: NotFile, User and Alert.
        /// </summary>
        private FileTransferType _fileType = FileTransferType.NotFile;
        /// <summary>
        /// 文件传送模式
        /// </summary>
        public FileTransferType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        private EquipmentType _equipmentType = EquipmentType.User;
        /// <summary>
        /// 消息发送方向（用户发送，还是服务器发送）
        /// </summary>
        public EquipmentType Equipment
        {
            get { return _equipmentType; }
            set { _equipmentType = value; }
        }

        private XmppMessageType _messageType = XmppMessageType.Alert;
        /// <summary>
        /// 消息类型
        /// </summary>
        public XmppMessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        private List<ATModel> _atControlList;
        /// <summary>
        /// 用于@人 
        /// </summary>
        public List<ATModel> AtControlList
        {
            get { return _atControlList; }
            set { _atControlList = value; }
        }

        private bool _ignoreToShow = false;

        /// <summary>
        /// 是否忽略显示
        /// </summary>
        public bool IgnoreToShow
        {
            get { return _ignoreToShow; }
            set { _ignoreToShow = value; }
        }

        /// <summary>
        /// 超级消息：当内容超出通知栏的maxEms规定时，这里存一份原来的消息本文 
        /// 其他情况：存message.body.text
        /// </summary>
        private string _interOut;

        public string InterOut
        {
            get { return _interOut; }
            set { _interOut = value; }
        }

        /// <summary>
        /// 是否是ACK消息
        /// </summary>
        private bool _isACKMessage;

        public bool IsACKMessage
        {
            get { return _isACKMessage; }
            set { _isACKMessage = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter; toXML wraps its ToXml output in a flags
        /// element when Count() is above 0.
        /// </summary>
        private MessageFlags _flags = new MessageFlags();

        public MessageFlags Flags
        {
            get { return _flags; }
        }

        private bool _isRoaming = false;
        public bool IsRoaming
        {
            get { return _isRoaming; }
            set { _isRoaming = value; }
        }

        public bool IsOffline { get; set; }
        public bool IsIgnore { get; set; }
        /// <summary>
        /// 该聊天窗口父级Jid
        /// </summary>
        public string ParentgroupJid { get; set; }
        /// <summary>
        /// 子集名称
        /// </summary>
        public string ParentgroupName { get; set; }
        /// <summary>
        /// 聊天Jid
        /// </summary>
        public string ChildmemberJid { get; set; }

        /// <summary>
        /// 聊天名称
        /// </summary>
        public string ChildmemberName { get; set; }

        public string MsgVersion { get; set; }
        /// <summary>
        /// Only the listed members are copied; everything else, such as ConsumeState, FileType,
        /// Flags and childElementXML, returns to its default. Body is new, so text edits stay
        /// separate, but AtControlList and Ralderia are the same objects as the source's. The result
        /// is always a plain XmppMessage, and body must be non-null.
        /// </summary>
        public XmppMessage Clone()
        {
            return new XmppMessage(id, from, to, type)
            {
                body = new Body(body.text),
                IsOffLineMessage = IsOffLineMessage,
                IsReceipt = IsReceipt,
                subject = subject,
                Time = Time,
                AtControlList = AtControlList,
                IsOffline = IsOffline,
                Ralderia = Ralderia
            };
        }
        /// <summary>
        /// Raw XML that the base getChildElementXML returns and toXML appends without escaping,
        /// after the x element.
        /// </summary>
        private string _childElementXML;

        
        public string childElementXML
        {
            get { return _childElementXML; }
            set { this._childElementXML = value; }
        }
        /// <summary>
        /// Returns child element XML(stream) to append.
        /// </summary>
        /// <returns>child element xml.</returns>
        public virtual string getChildElementXML()
        {
            return _childElementXML;
        }

        /// <summary>
        /// SecurityElement.Escape turns &lt;, &gt;, &amp;, " and ' into entities. Null stays null,
        /// and StringBuilder.Append adds nothing for a null string.
        /// </summary>
        private static string EscapeXml(string value)
        {
            return value == null ? null : System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// Attributes appear only when non-null. Children follow a fixed order: body, ralderia, ats,
        /// subject, receipt request, file type, equipment, message type, flags, x, subclass child
        /// XML, then the childmember ralderia.
        /// </summary>
        public override string toXML()
        {
            StringBuilder buf = new StringBuilder();
            // Example: with id "m1", type "chat" and body "hi", and from, to and every other
            // member unset, the output is a message element with id and type attributes, a body
            // holding hi, then whatever getChildElementXML returns.
            buf.Append("<message ");
            if (id != null)
            {
                // Attribute values are single-quoted; EscapeXml turns ' into an entity, so a quote
                // inside a value cannot close the attribute.
                buf.Append(" id='" + EscapeXml(id) + "'");
            }
            if (from != null)
            {
                buf.Append(" from='" + EscapeXml(this.from) + "'");
            }
            if (to != null)
            {
                buf.Append(" to='" + EscapeXml(to) + "'");
            }
            if (type != null)
            {
                buf.Append(" type='" + EscapeXml(type) + "'");
            }
            buf.Append(">");
            if (body != null)
            {
                buf.Append(body.toXML());
            }
            if (Ralderia != null)
            {
                buf.Append(Ralderia.toXML());
            }
            // Each mention becomes an item with an escaped jid attribute and escaped text; an
            // empty list writes no ats element.
            if (_atControlList != null && _atControlList.Count > 0)
            {
                buf.Append("<ats>");
                foreach (ATModel item in _atControlList)
                {
                    buf.Append("<item jid='");
                    buf.Append(EscapeXml(item.Jid)).Append("'>");
                    buf.Append(EscapeXml(item.AtString));
                    buf.Append("</item>");
                }
                buf.Append("</ats>");
            }
            // subject is escaped and written whenever it is non-null, even when empty.
            if (_subject != null)
            {
                buf.Append("<subject>" + EscapeXml(_subject) + "</subject>");
            }
            if (_isReceipt)
            {
                // IsReceipt asks the receiver for a delivery receipt through this request element.
                buf.Append("<request xmlns='urn:xmpp:receipts'/>");
            }
            if (_fileType != FileTransferType.NotFile)
            {
                buf.Append("<FileTransferType>" + Enum.GetName(typeof(FileTransferType), _fileType) + "</FileTransferType>");
            }
            // Equipment's enum name is lowercased for the directional attribute, while file type
            // and message type names keep their case.
            if (_equipmentType != EquipmentType.User)
            {
                buf.Append("<equipment xmlns=\"jabber:equipment\" directional=\"" + Enum.GetName(typeof(EquipmentType), _equipmentType).ToLower() + "\" ></equipment>");
            }
            if (_messageType != XmppMessageType.Alert)
            {
                buf.Append("<XmppMessageType xmlns='urn:xmpp:extends'>" + Enum.GetName(typeof(XmppMessageType), _messageType) + "</XmppMessageType>");
            }
            if (_flags.Count() > 0)
            {
                buf.Append("<flags xmlns='urn:xmpp:flags'>");
                buf.Append(_flags.ToXml());
                buf.Append("</flags>");
            }
            if (_x != null)
            {
                buf.Append(_x.toXML());
            }
            // Subclasses hook in here; a null result adds nothing.
            buf.Append(getChildElementXML());

            try
            {
                // Written only when both values are set, as a second ralderia element next to any
                // from Ralderia. An exception here is logged and the message is still closed.
                if (!string.IsNullOrEmpty(ChildmemberJid) && !string.IsNullOrEmpty(ChildmemberName))
                {
                    // Example: ChildmemberJid "g@d" and ChildmemberName "Team" give a childmember
                    // element with from g@d and cchildgroup Team. It is wrapped in a ralderia
                    // element of type 10 that also holds an alert child.
                    string _tempString = "<childmember from=\"" + EscapeXml(ChildmemberJid) + "\" cchildgroup=\"" + EscapeXml(ChildmemberName)
                      + "\"/>";

                    // Attribute values here are fixed, not taken from Ralderia.
                    buf.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
                    buf.Append(_tempString);
                    buf.Append("</ralderia>");

                }
                
            }
            catch (Exception E)
            {
                // Only the childmember block is guarded; the closing message tag is still added
                // when it throws.
                Loger.Error("toXML-addChildMember", E);
            }
            buf.Append("</message>");
            return buf.ToString();
        }
    }
}
