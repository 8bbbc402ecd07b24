/*
 * Holds one system prompt message as a plain data record. Three constructors fill the ID, type and
 * text, and one of them also fills the sender's Jid and name. Every property is a simple get/set
 * over its own private field. The string constants at the end give the exact type strings that
 * MsgType can be compared with, but nothing in the class checks MsgType against them, so it
 * accepts any string.
 */
using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 系统提示消息
    /// </summary>
    public class SystemMessageRecord
    {
        /// <summary>
        /// Leaves every field at its default: the strings are null, MsgTime is DateTime.MinValue,
        /// MsgReadState is false and MsgCount is zero, so callers must set the properties
        /// afterwards.
        /// </summary>
        public SystemMessageRecord()
        {
            
        }
        /// <summary>
        /// Sets only the ID, type and text; the title, sender, time, read state and count keep
        /// their defaults, so SendPersonJid and SendPersonName stay null.
        /// </summary>
        public SystemMessageRecord(string id,string type,string text)
        {
            this.MsgGuid = id;
            this.MsgType = type;
            this.MsgText = text;
        }
        /// <summary>
        /// 带第三个操作人
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <param name="text"></param>
        /// <param name="jid"></param>
        /// <param name="name"></param>
        public SystemMessageRecord(string id, string type, string text,string jid,string name)
        {
            // Repeats the three assignments of the shorter constructor rather than chaining to it,
            // so a change to one assignment has to be made in both constructors.
            this.MsgGuid = id;
            this.MsgType = type;
            this.MsgText = text;
            this.SendPersonJid = jid;
            this.SendPersonName = name;
        }
        /// <summary>
        /// Each property below wraps its own private field with no validation or change
        /// notification, so setting a value never triggers any other work.
        /// </summary>
        private string msgGuid;
        /// <summary>
        /// 消息ID
        /// </summary>
        public string MsgGuid
        {
            get { return msgGuid; }
            set { msgGuid = value; }
        }

        /// <summary>
        /// The exact strings are the TYPE_ constants below, such as "command" and "group_notice",
        /// not the spellings in this summary.
        /// </summary>
        private string msgType;
        /// <summary>
        /// 消息类型 控制命令(COMMAND) 通知消息(notice) 探视文件(receipt) 
        /// </summary>
        public string MsgType
        {
            get { return msgType; }
            set { msgType = value; }
        }

        private string msgTitle;
        /// <summary>
        /// 消息标题
        /// </summary>
        public string MsgTitle
        {
            get { return msgTitle; }
            set { msgTitle = value; }
        }

        private string msgText;
        /// <summary>
        /// 消息内容
        /// </summary>
        public string MsgText
        {
            get { return msgText; }
            set { msgText = value; }
        }

        private string sendPersonJid;
        /// <summary>
        /// 发送人Jid
        /// </summary>
        public string SendPersonJid
        {
            get { return sendPersonJid; }
            set { sendPersonJid = value; }
        }

        private string sendPersonName;
        /// <summary>
        /// 发送人name
        /// </summary>
        public string SendPersonName
        {
            get { return sendPersonName; }
            set { sendPersonName = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an unset time reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime msgTime;
        /// <summary>
        /// 消息时间
        /// </summary>
        public DateTime MsgTime
        {
            get { return msgTime; }
            set { msgTime = value; }
        }

        /// <summary>
        /// Reads as false until it is set.
        /// </summary>
        private bool msgReadState;
        /// <summary>
        /// 消息阅读状态
        /// </summary>
        public bool MsgReadState
        {
            get { return msgReadState; }
            set { msgReadState = value; }
        }

        /// <summary>
        /// This is a plain counter that starts at zero and is never changed inside this class.
        /// </summary>
        private int msgCount;
        public int MsgCount
        {
            get { return msgCount; }
            set { msgCount = value; }
        }

        #region 常量
        /// <summary>
        /// 探视文件
        /// </summary>
        public const string TYPE_FILE = "group_file";
        /// <summary>
        /// 通知消息
        /// </summary>
        public const string TYPE_NOTICE = "group_notice";
        /// <summary>
        /// 阅读回执
        /// </summary>
        public const string TYPE_RECEIPT = "receipt";
        /// <summary>
        /// 命令消息
        /// </summary>
        public const string TYPE_COMMAND = "command";
        /// <summary>
        /// 系统消息
        /// </summary>
        public const string TYPE_SYSTEM = "WORK";
        /// <summary>
        /// 系统消息
        /// </summary>
        public const string TYPE_EVENT = "group_event";
        /// <summary>
        /// 系统消息
        /// </summary>
        public const string TYPE_AUTH = "group_auth";
        /// <summary>
        /// 好友申请消息
        /// </summary>
        public const string TYPE_P2P_AUTH = "p2p_auth";
        #endregion

    }
}
