/*
 * Base for read-burn messages: one subclass instance is made per message, given Message and
 * MsgType, and then driven by setting Status. Setting Status to Open calls BurnTime, where the
 * subclasses show the content and send the read receipt. Setting it to Burned calls StarBurn,
 * where they delete the message. OnShowDetail and OnStartBurn raise the ShowDetail and StartBurn
 * events for the UI, and OnStartBurn also lowers the burn count kept by MessageReadBurnManage.
 * GetReadBurnType picks the MsgType from a body text.
 */
using com.vision.smack;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Framework.Config;
using System.Linq;

namespace IMPP.Client.Business.MessageReadBurned.Classes
{
    /// <summary>
    /// 阅后即焚消息
    /// </summary>
    public class MessageBurnedBase
    {
        public delegate void ShowDetailEvent(string bodyText);
        /// <summary>
        /// Signature of StartBurn; the shown subclasses raise it with true and the message being
        /// burned.
        /// </summary>
        public delegate void BurnEvent(bool IsStart, com.vision.smack.packet.XmppMessage pMessage);

        #region 属性

        /// <summary>
        /// Message must be set before Status changes, because BurnTime and StarBurn read its id,
        /// to, from and body.
        /// </summary>
        private com.vision.smack.packet.XmppMessage _message;
        public com.vision.smack.packet.XmppMessage Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// 阅后即焚消息类型
        /// </summary>
        public MessageType MsgType
        {
            get;
            set;
        }

        /// <summary>
        /// 是否发送回执
        /// </summary>
        public bool IsReceipt
        {
            get;
            set;
        }

        /// <summary>
        /// 本地文件路径，多用于对文件的删除
        /// </summary>
        public string Path { get; set; }

        public string ID { get; set; }

        /// <summary>
        /// 阅后即焚状态
        /// </summary>
        private MsgBurnOpenState _status;
        /// <summary>
        /// Setting Status is what acts: Open and Burned dispatch to the overrides of the runtime
        /// subclass, while any other state, or a MsgType outside the three cases, is only stored.
        /// Setting the same state again runs the action again, since the old value is never
        /// compared.
        /// </summary>
        public MsgBurnOpenState Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                // Open hands BurnTime the message id, the receiver's bare JID taken from
                // Message.to and the raw body text; all three types pass the same arguments.
                if (_status == MsgBurnOpenState.Open)
                {
                    switch (MsgType)
                    {
                        case MessageType.RTFMessage:
                            BurnTime(Message.id.ToString(), new Jid(Message.to).getBareJid(), Message.body.text.ToString());
                            break;
                        case MessageType.FileTrans:
                            BurnTime(Message.id.ToString(), new Jid(Message.to).getBareJid(), Message.body.text.ToString());
                            break;
                        case MessageType.Voice:
                            BurnTime(Message.id.ToString(), new Jid(Message.to).getBareJid(), Message.body.text.ToString());
                            break;
                    }
                }
                if (_status == MsgBurnOpenState.Burned)
                {
                    switch (MsgType)
                    {
                        case MessageType.RTFMessage:
                            StarBurn();
                            break;
                        case MessageType.FileTrans:
                            StarBurn();
                            break;
                        case MessageType.Voice:
                            StarBurn();
                            break;
                    }
                }
            }
        }

        #endregion

        #region 方法

        #region 事件

        public event ShowDetailEvent ShowDetail;

        public event BurnEvent StartBurn;

        #endregion

        public MessageBurnedBase()
        {
        }

        /// <summary>
        /// 已读
        /// </summary>
        public static void BurnRead(MessageBurnedBase burnedBase, MessageType msgType)
        {
            // The cast throws InvalidCastException when burnedBase is not the subclass matching
            // msgType; otherwise the Status setter dispatches to that subclass's StarBurn.
            switch (msgType)
            {
                case MessageType.RTFMessage:
                    ((RTFMsgBurn)burnedBase).Status = MsgBurnOpenState.Burned;
                    break;
                case MessageType.FileTrans:
                    ((ImgMsgBurn)burnedBase).Status = MsgBurnOpenState.Burned;
                    break;
                case MessageType.Voice:
                    ((VoiceMsgBurn)burnedBase).Status = MsgBurnOpenState.Burned;
                    break;
            }
        }

        /// <summary>
        /// 获取阅后即焚类型
        /// </summary>
        /// <param name="bodyText"></param>
        /// <returns></returns>
        public static MessageType GetReadBurnType(string bodyText)
        {
            // Voice is tested first, so a voice marker wins over any image tag in the same body.
            if (bodyText.StartsWith("OFFLINE_VOICE_TRANSFER") || bodyText.Contains("@OFFLINE_VOICE_TRANSFER;"))
            {
                return MessageType.Voice;
            }

            // File-transfer tags are folded into image tags so one pattern covers both.
            bodyText = bodyText.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");

            System.Text.RegularExpressions.Regex regEx2 = new System.Text.RegularExpressions.Regex(@"#img#([^#]*)#/img#");

            var imgStrArray = regEx2.Split(bodyText);

            // Regex.Split returns one element when nothing matches and also returns the captured
            // name when a tag matches: "a#img#x.png#/img#b" splits into "a", "x.png", "b", which
            // gives FileTrans.
            if (imgStrArray.Length > 1)
            {
                return MessageType.FileTrans;
            }

            return MessageType.RTFMessage;
        }

        /// <summary>
        /// 开始阅后即焚
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="recvJid">消息接收者</param>
        /// <param name="bodyText">消息阅后即焚秒数</param>
        public virtual void BurnTime(string msgId, string recvJid, string bodyText)
        {

        }

        /// <summary>
        /// 结束阅后即焚
        /// </summary>
        public virtual void StopTime()
        {

        }

        /// <summary>
        /// 清理本地消息
        /// </summary>
        public virtual void StarBurn()
        {

        }

        /// <summary>
        /// The other party of Message, given its sender's bare JID: the sender, or the receiver
        /// when the user sent it.
        /// </summary>
        protected string GetPeerBareJid(string fromBareJid)
        {
            return fromBareJid == IMPPManager.Instance.UserInfo.Jid ? new Jid(Message.to).getBareJid() : fromBareJid;
        }

        /// <summary>
        /// 开始显示消息内容
        /// </summary>
        /// <param name="bodyText"></param>
        protected virtual void OnShowDetail(string bodyText)
        {
            if (ShowDetail != null)
            {
                ShowDetail(bodyText);
            }
        }

        /// <summary>
        /// 开始阅后即焚
        /// </summary>
        protected virtual void OnStartBurn(bool isStart, com.vision.smack.packet.XmppMessage message)
        {
            if (StartBurn != null)
            {
                StartBurn(isStart, message);
            }

            // The count is lowered even when no handler is attached to StartBurn.
            MessageReadBurnManage.GetInstance().SubtractionBurnMessageCount(message);
        }

        #endregion
    }
}
