using System.Windows.Forms;

namespace IMPP.Client.Business.MessageFetchBack.Controls
{
    /// <summary>
    /// 消息标记：插在每条消息标题前的 1x1 隐藏控件，记住消息ID、发送者和消息版本，
    /// 撤回、已读状态和历史定位按它找回消息所在的行。
    /// MessageId 为 "HasBack"（已撤回或发给自己）、"FileState"（文件消息，真实ID在 FileMsgId）时不可撤回。
    /// </summary>
    public class UCfetchBackLabel : UserControl
    {
        public UCfetchBackLabel()
        {
            this.Width = 1;
            this.Height = 1;
            this.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>消息ID（或 "HasBack"/"FileState" 标记）</summary>
        public string MessageId { get; set; }

        /// <summary>文件消息的消息ID（MessageId 为 "FileState" 时）</summary>
        public string FileMsgId { get; set; }

        /// <summary>发送者 bare JID</summary>
        public string Jid { get; set; }

        /// <summary>消息版本（服务器时间戳），已读回执按它比较</summary>
        public string MessageStamp { get; set; }

        /// <summary>是否回执消息</summary>
        public bool IsReceipt { get; set; }

        /// <summary>这一行消息在库中的ID：文件消息取 FileMsgId，其它取 MessageId</summary>
        public string MessageGuid
        {
            get { return string.IsNullOrEmpty(FileMsgId) ? MessageId : FileMsgId; }
        }
    }
}
