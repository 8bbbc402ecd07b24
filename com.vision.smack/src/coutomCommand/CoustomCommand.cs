using System;
using com.vision.smack.packet;

namespace com.vision.smack.coutomCommand
{
    /// <summary>
    /// 自定义命令消息（如阅后即焚的回执 &lt;burned&gt;）。
    /// </summary>
    public class CoustomCommand : XmppMessage
    {
        public CoustomCommand(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }
    }

    /// <summary>
    /// 自定义命令管理器。
    /// </summary>
    public class CoustomCmdManager : Manager
    {
        public CoustomCmdManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }
    }
}

namespace com.vision.smack
{
    /// <summary>
    /// 阅后即焚消息已焚毁的回执：&lt;message&gt;&lt;burned&gt;消息ID&lt;/burned&gt;&lt;/message&gt;。
    /// </summary>
    public class BurnedReceiptMessage : coutomCommand.CoustomCommand
    {
        public BurnedReceiptMessage(string p_id, string p_from, string p_to, string p_type, string p_messageID)
            : base(p_id, p_from, p_to, p_type)
        {
            MessageID = p_messageID;
        }

        /// <summary>已焚毁的消息ID</summary>
        public string MessageID { get; set; }

        public override string getChildElementXML()
        {
            return "<burned>" + System.Security.SecurityElement.Escape(MessageID) + "</burned>";
        }
    }
}
