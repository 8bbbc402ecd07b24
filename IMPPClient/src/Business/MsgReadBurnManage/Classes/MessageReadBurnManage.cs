using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.MessageReadBurned.Classes;
using IMPP.Model.ChatRecord;
using SELTEVIK.IMPP.DAL;
using static IMPP.Client.control.MessageCenter;

namespace IMPP.Client.Business.MsgReadBurnManage.Classes
{
    /// <summary>
    /// 阅后即焚管理：收到的未焚毁消息计数、各会话的焚毁对象，以及通知阅后即焚入口、最近列表和托盘的事件。
    /// 唯一实例放在 IMPPManager.Instance.MsgReadBurnManage（登录时创建）。
    /// </summary>
    public class MessageReadBurnManage
    {
        /// <summary>收到的、尚未焚毁的阅后即焚消息ID（首次使用时从本地库载入）</summary>
        private HashSet<string> _unBurnedIds;
        private readonly object _lock = new object();
        private Chat _lastChat;
        private XmppMessage _lastMessage;

        /// <summary>某联系人的阅后即焚消息已全部焚毁，入口列表去掉该联系人（参数：对方 bare JID）</summary>
        public event Action<string> OnMsgReadBurnRefreshList;

        /// <summary>阅后即焚窗口显示了新到的消息，入口列表更新该联系人</summary>
        public event MsgReadBurnArrivedHandler OnMsgReadBurnedEntranceArrive;

        /// <summary>阅后即焚提醒已被查看或消息已焚毁（托盘停止闪烁、最近列表刷新）</summary>
        public event Action OnMsgReadBurnConsumed;

        public static MessageReadBurnManage GetInstance()
        {
            if (IMPPManager.Instance.MsgReadBurnManage == null)
            {
                IMPPManager.Instance.MsgReadBurnManage = new MessageReadBurnManage();
            }
            return IMPPManager.Instance.MsgReadBurnManage;
        }

        private HashSet<string> UnBurnedIds
        {
            get
            {
                if (_unBurnedIds == null)
                {
                    _unBurnedIds = new HashSet<string>(IMPPDAL.Instance.GetUnBurnedList(IMPPManager.Instance.UserInfo.Jid).Select(m => m.Id));
                }
                return _unBurnedIds;
            }
        }

        /// <summary>收到一条阅后即焚消息（消息中心调用）：计入未焚毁数并记为最近的一条</summary>
        public void MsgReadBurnArrived(Chat chat, XmppMessage message)
        {
            lock (_lock)
            {
                UnBurnedIds.Add(message.id);
                _lastChat = chat;
                _lastMessage = message;
            }
        }

        /// <summary>收到的未焚毁阅后即焚消息数</summary>
        public int GetReadBurnMessageCount()
        {
            lock (_lock)
            {
                return UnBurnedIds.Count;
            }
        }

        /// <summary>一条消息开始焚毁：不再计入未焚毁数</summary>
        public void SubtractionBurnMessageCount(XmppMessage message)
        {
            if (message == null)
            {
                return;
            }
            lock (_lock)
            {
                UnBurnedIds.Remove(message.id);
            }
        }

        /// <summary>阅后即焚窗口显示了新消息：通知入口列表更新最近一条消息所在的联系人</summary>
        public void ReadBurnedMsgReach()
        {
            MsgReadBurnArrivedHandler handler = OnMsgReadBurnedEntranceArrive;
            if (handler != null && _lastChat != null)
            {
                handler(_lastChat, _lastMessage);
            }
        }

        /// <summary>阅后即焚提醒已被查看</summary>
        public void ConsumReadBurnNotify()
        {
            RaiseConsumed();
        }

        /// <summary>一条消息已焚毁</summary>
        public void MsgReadBurnAdvisedNotify()
        {
            RaiseConsumed();
        }

        /// <summary>与 otherJid 的阅后即焚消息已全部焚毁</summary>
        public void MsgReadBurnRefreshList(string otherJid)
        {
            Action<string> handler = OnMsgReadBurnRefreshList;
            if (handler != null)
            {
                handler(otherJid);
            }
        }

        private void RaiseConsumed()
        {
            Action handler = OnMsgReadBurnConsumed;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// 取会话里该消息的焚毁对象，没有时按类型新建并登记到会话（P2PChat.ReadBurnManageList）。
        /// </summary>
        public MessageBurnedBase GetBurnMsgByType(Chat chat, XmppMessage message, MessageType type)
        {
            P2PChat p2pChat = (P2PChat)chat;
            lock (p2pChat.ReadBurnManageList)
            {
                foreach (MessageBurnedBase burn in p2pChat.ReadBurnManageList.OfType<MessageBurnedBase>())
                {
                    if (burn.Message != null && burn.Message.id == message.id && burn.MsgType == type)
                    {
                        return burn;
                    }
                }
            }
            MessageBurnedBase burnMessage;
            switch (type)
            {
                case MessageType.FileTrans:
                    burnMessage = new ImgMsgBurn();
                    break;
                case MessageType.Voice:
                    burnMessage = new VoiceMsgBurn();
                    break;
                default:
                    burnMessage = new RTFMsgBurn();
                    break;
            }
            burnMessage.Message = message;
            burnMessage.MsgType = type;
            burnMessage.Status = MsgBurnOpenState.NotOpen;
            burnMessage.ID = Guid.NewGuid().ToString();
            p2pChat.AddReadBurn(burnMessage);
            return burnMessage;
        }

        /// <summary>收到的阅后即焚语音下载完成：本地库里的消息内容改为"本地路径@原内容"</summary>
        public static void ReceiveVoiceUpdateChat(Chat chat, XmppMessage message)
        {
            ReadAfterBurnMessage burnMessage = message as ReadAfterBurnMessage;
            MsgReadBurn record = IMPPDAL.Instance.GetOneReadBurnList(message.id);
            if (burnMessage == null || record == null)
            {
                return;
            }
            record.MsgText = burnMessage.ReadBurnText;
            IMPPDAL.Instance.AddMsgReadBurn(record);
        }
    }
}
