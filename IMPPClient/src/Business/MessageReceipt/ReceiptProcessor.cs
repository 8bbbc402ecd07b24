/*
 * Handles message receipts for one-to-one and group chats: it records incoming receipts in the
 * local store, sends receipts of several kinds over the XMPP connection, and puts receipt controls
 * into chat rich text boxes. One shared instance is created on first use, and it subscribes to
 * connection error and reconnect events to keep an online flag. SendReceiptMessage reads that flag
 * before sending anything. The insert methods wire the controls' click events back to
 * SendReceiptMessage and CheckDetail, so a control inserted for history or a new message drives
 * the later send, store-update and detail-view steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using AxWMPLib;
using RalreRio;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.Model.Constant;
using IMPP.Util;
using IMPP.UI;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.util;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// 回执业务类,负责发送回执，显示回执状态
    /// </summary>

    public class ReceiptProcessor
    {
        /// <summary>
        /// The single shared instance; it stays null until GetInstance is first called.
        /// </summary>
        private static ReceiptProcessor _instance;
        public static ReceiptProcessor GetInstance()
        {
            // Creates the instance lazily on the first call, so the constructor's event
            // subscriptions happen only once. IMPPManager.Instance.Connection must already exist
            // at that point.
            if (_instance == null)
            {
                _instance = new ReceiptProcessor();
            }
            return _instance;
        }
        /// <summary>
        /// Starts true and is changed only by the connection event handlers; SendReceiptMessage
        /// refuses to send while it is false.
        /// </summary>
        private bool userOnLine = true;
        private ReceiptProcessor()
        {
            // A connection error marks the user offline, and a successful reconnect marks them
            // online again.
            IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(_connection_OnConnectError);
            IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(OnReConnectOk);
        }

        /// <summary>
        /// 处理回执
        /// </summary>
        /// <param name="pChat"></param>
        /// <param name="pMessage"></param>
        public void ProcessReceipt(Chat pChat, ReceiptMessage pMessage)
        {
            try
            {
                // Each receipt type updates a different store record; types not listed here skip
                // the switch and only reach the group-chat step below.
                switch (pMessage.ReceiptType)
                {
                    case ReceiptMessage.ReceiptTypes.Normal:
                        // A one-to-one receipt marks the person message with the given ID as
                        // receipted at ReceiptTime.
                        if (XmppMessage.TYPE_CHAT.Equals(pMessage.type))
                        {
                            IMPPDAL.Instance.UpdatePersonMsg(pMessage.MessageID, pMessage.ReceiptTime);
                        }
                        else if (XmppMessage.TYPE_GROUPCHAT.Equals(pMessage.type))
                        {
                            //群回执
                            Jid jidFrom = new Jid(pMessage.from);
                            // In a group receipt the resource of the from address is itself parsed
                            // as a JID, and only its bare part is stored as the person who sent
                            // the receipt.
                            Jid jid = new Jid(jidFrom.Resource);//发送者
                          
                            IMPPDAL.Instance.AddGroupReceiptMessage(pMessage.MessageID, jid.getBareJid(),pMessage.ReceiptTime);
                        }
                        break;
                    case ReceiptMessage.ReceiptTypes.File_Receipt:
                    case ReceiptMessage.ReceiptTypes.Audio_Receipt:
                        // If the referenced message is already stored, the receipt message is
                        // flagged so it is not shown; either way WaitEvent is set to release
                        // whatever is waiting on this receipt.
                        if(IMPPDAL.Instance.IsExist(pMessage.MessageID))
                        {
                            // This variable points to the same object as pMessage, so setting
                            // IgnoreToShow changes pMessage itself.
                            XmppMessage message = pMessage;
                            message.IgnoreToShow = true;
                            pMessage.WaitEvent.Set();
                        }
                        else
                        {
                            pMessage.WaitEvent.Set();
                            // Here WaitEvent is set before the store update, so a waiter may
                            // resume before the receipt time is written.
                            IMPPDAL.Instance.UpdatePersonMsg(pMessage.MessageID, pMessage.ReceiptTime);
                        }
                        break;
                    case ReceiptMessage.ReceiptTypes.Read_Burned:
                        // Assumes the chat is one-to-one. Any other chat type makes the cast
                        // throw, and the general catch below logs it.
                        P2PChat chatUser = (P2PChat)(object)pChat;
                        // The resource check applies only when the other party of the chat is the
                        // logged-in user's own bare JID.
                        if (chatUser.OtherJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                        {
                            string resource = new Jid(pMessage.from).Resource;
                            if (!string.IsNullOrWhiteSpace(resource))
                            {
                                string[] resources = resource.Split('_');
                                // The resource is split on underscores. For example "x_pc_y" gives
                                // three parts with "pc" second, so the method returns early,
                                // skipping both the store update and the group-chat step.
                                if (resources.Length > 2 && resources[1] == "pc")
                                {
                                    return;
                                }
                            }
                        }
                        IMPPDAL.Instance.UpdatePersonMsg(pMessage.MessageID, pMessage.ReceiptTime);
                        break;
                    default:
                        break;
                }
                // Runs after any receipt type that did not return early, but only for group-chat
                // receipts.
                if (XmppMessage.TYPE_GROUPCHAT.Equals(pMessage.type))
                {
                    //添加群聊回执时间
                    IMPP.Model.ChatRecord.SystemMessageRecord msg = new SystemMessageRecord(pMessage.id,
                            "receipt", pMessage.ReceiptType.ToString() + ":" + pMessage.MessageID);//送回执的消息ID
                    // The record's text is the receipt type and the referenced message ID joined
                    // by a colon, for example "Normal:m1". Its time is local now shifted back by
                    // OpenfireTimeSpan.
                    IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), msg);
                }
            }
            catch (NullReferenceException ex)
            {
                // Both handlers only log, so no failure while processing a receipt reaches the
                // caller.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            
        }

        /// <summary>
        /// 发送回执消息
        /// </summary>
        /// <param name="messageID">回执的是哪个消息的回执</param>
        /// <param name="otherJid">要发送给的人</param>
        /// <param name="type">消息类型，消息按此类型存储到各自的数据表,chat为单聊天，groupchat为群聊天</param>
        /// <param name="groupJid"></param>
        public void SendReceiptMessage(string messageID, string otherJid, string type, string groupJid,UCReceiptControl control)
        {
            // When offline the send link is re-enabled so the user can click again after
            // reconnecting, and nothing is sent.
            if (!userOnLine)
            {
                control.SetSendReceiptLink(true);
                MessageBoxEx.Show("您已处于离线状态，无法发送回执，请上线后再次尝试！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The link is disabled before the already-sent check and the send, which blocks
            // repeated clicks while this runs.
            control.SetSendReceiptLink(false);
            // If the stored message already has its receipt flag set, the control just shows the
            // after state and nothing is sent again.
            if (CheckReceiptSended(messageID,type))
            {
                control.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
                return;
            }
            ReceiptMessage message = null;
            // A one-to-one receipt goes from "cmdsender" to the other person. A group receipt goes
            // from the user's own bare JID to the group, and the original sender is carried in
            // SenderJid.
            if (type.Equals(XmppMessage.TYPE_CHAT))
            {
                message = new ReceiptMessage(Guid.NewGuid().ToString(), "cmdsender", otherJid, XmppMessage.TYPE_CHAT, messageID);
            }
            else
            {
                message = new ReceiptMessage(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(),
                    groupJid, XmppMessage.TYPE_GROUPCHAT, messageID);
                message.SenderJid = otherJid;
            }
            message.body = new XmppMessage.Body("回执消息");
            message.ReceiptType = ReceiptMessage.ReceiptTypes.Normal;
            // The receipt time comes from the server clock and is formatted as a date string
            // before the message is serialised and sent.
            DateTime dt = UtilsDateTime.GetOpenfireDateTime(); //取得openfire服务时间
            message.ReceiptTime = UtilsDateTime.getDTimeAll(dt);//取得横杠格式日期
            IMPPManager.Instance.Connection.send(message.toXML());//发送出去
            control.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
            // The local record is marked only after send returns. One-to-one messages get the
            // receipt time, while group messages only get their receipt state set.
            if (XmppMessage.TYPE_CHAT.Equals(type))
            {
                IMPPDAL.Instance.UpdatePersonMsg(messageID, message.ReceiptTime);
            }
            else if (XmppMessage.TYPE_GROUPCHAT.Equals(type))
            {
                IMPPDAL.Instance.UpdateGroupReceiptState(messageID);
            }
        }

        /// <summary>
        /// 查看详细信息
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="groupJid"></param>
        public void CheckDetail(string messageID, string groupJid)
        {
            // Registers the form as the main window's current modal form, then blocks in
            // ShowDialog until the user closes it.
            FrmGroupReceiptDetail frm = new FrmGroupReceiptDetail();
            frm.MessageID = messageID;
            frm.GroupJid = groupJid;
            IMPPManager.Instance.frmMain.CurrentModalForm = frm;
            frm.ShowDialog();
        }

        /// <summary>
        /// P2P在富文本框里插入查询回执详情的控件
        /// </summary>
        /// <param name="bean"></param>
        /// <param name="otherJid"></param>
        /// <param name="rchEdit"></param>
        public void InsertP2PReceiptControl(
            IMPP.Model.ChatRecord.tblPersonMsg bean, 
            string otherJid,
            RalreRio.ChatRichTextBox rchEdit)
        {
            // Used for one-to-one history; the control takes the rich text box's background
            // colour.
            UCReceiptControl receiptControl = new UCReceiptControl(bean.Id, otherJid);
            receiptControl.BackColor = rchEdit.BackColor;
            string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
            // For the user's own message the control is inserted only after a receipt has come
            // back, showing the receipt time. Otherwise the method returns and inserts nothing.
            if (myJid.Equals(bean.SndPersonId))
            {
                if (bean.MsgReceiptState)
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.SenderAfter, bean.ReceiptTime.ToString());
                }
                else
                {
                    return;
                }
            }
            else if (myJid.Equals(bean.RecvPersonId))
            {
                // For a received message the control shows either the sent state or a clickable
                // send link wired to the shared instance's SendReceiptMessage.
                if (bean.MsgReceiptState)
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
                }
                else
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                    receiptControl.SendReceiptClicked += new SendReceiptHandler(
                        ReceiptProcessor.GetInstance().SendReceiptMessage);
                }
            }
            // If the user is neither sender nor recipient, the control is still inserted with no
            // state set.
            receiptControl.ReceiptType = XmppMessage.TYPE_CHAT;
            rchEdit.InsertControl(receiptControl);
            rchEdit.AppendText("\r\n");
        }

        /// <summary>
        /// P2P在富文本框里插入查询回执详情的控件
        /// </summary>
        /// <param name="bean"></param>
        /// <param name="otherJid"></param>
        /// <param name="rchEdit"></param>
        /// <param name="position">0:尾部插入</param>
        public void InsertP2PReceiptControl(
          IMPP.Model.ChatRecord.tblPersonMsg bean,
          string otherJid,
          RalreRio.ChatRichTextBox rchEdit, int position = 0)
        {
            // Same choice of state as the overload above, except it does not copy the background
            // colour and it can insert at a position. A call with three arguments binds to the
            // other overload.
            UCReceiptControl receiptControl = new UCReceiptControl(bean.Id, otherJid);
            string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
            if (myJid.Equals(bean.SndPersonId))
            {
                if (bean.MsgReceiptState)
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.SenderAfter, bean.ReceiptTime.ToString());
                }
                else
                {
                    return;
                }
            }
            else if (myJid.Equals(bean.RecvPersonId))
            {
                if (bean.MsgReceiptState)
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
                }
                else
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                    receiptControl.SendReceiptClicked += new SendReceiptHandler(
                        ReceiptProcessor.GetInstance().SendReceiptMessage);
                }
            }
            receiptControl.ReceiptType = XmppMessage.TYPE_CHAT;
            // Position 0 appends the control and a line break at the end. Any other value inserts
            // at that index and replaces the current selection with the line break.
            if (position == 0)
            {
                rchEdit.InsertControl(receiptControl);
                rchEdit.AppendText("\r\n");
            }
            else
            {
                rchEdit.InsertControl(receiptControl, position);
                rchEdit.SelectedText = "\r\n";
            }
        }

        /// <summary>
        /// 在富文本框里插入查询回执详情的控件
        /// </summary>
        /// <param name="bean"></param>
        /// <param name="rchEdit"></param>
        public void InsertGroupReceiptControl(IMPP.Model.ChatRecord.tblMsgGroupPersonMsg bean, RalreRio.ChatRichTextBox rchEdit)
        {
            string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
            string sendPersonID = bean.SndPersonId;
            // The control is keyed by the message ID and the original sender's bare JID.
            UCReceiptControl receiptControl = new UCReceiptControl(bean.Id, sendPersonID);
            receiptControl.BackColor = rchEdit.BackColor;
            if (myJid.Equals(sendPersonID))
            {
                // For the user's own group message, read and unread counts come from the stored
                // group receipts and the room's current occupants.
                ChatRoom chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, bean.MsgGroupId, null, null) as ChatRoom;
                List<GroupReceiptMessage> list = IMPPDAL.Instance.GetGroupReceiptList(bean.Id);
                int allReadCount = GetReadedCount(list, chat);
                // Unread is the occupant count minus the user and minus readers. For example, 10
                // occupants with 4 counted receipts gives 4 read and 5 unread.
                receiptControl.SetCountInfo(allReadCount, chat.Occupants.Count - 1 - allReadCount);//向图标发送数据
                receiptControl.SetState(UCReceiptControl.ReceiptControlState.GroupSender, null);
                receiptControl.GroupJid = bean.MsgGroupId;//传入群ID
                // Clicking the sender's control opens the detail dialog for this message and
                // group.
                receiptControl.CheckDetailClicked += new CheckDetailHandler(CheckDetail);
            }
            else //收到的消息
            {
                // For a received group message, the group ID is set only together with the send
                // link, because SendReceiptMessage needs it as the destination.
                if (bean.MsgReceiptState)//已发送回执则显示已发回执
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
                }
                else
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                    receiptControl.GroupJid = bean.MsgGroupId;//传入群ID
                    receiptControl.SendReceiptClicked += new SendReceiptHandler(
                        ReceiptProcessor.GetInstance().SendReceiptMessage);
                }
            }
            receiptControl.ReceiptType = XmppMessage.TYPE_GROUPCHAT;
            rchEdit.InsertControl(receiptControl);
            rchEdit.AppendText("\r\n");
        }

        /// <summary>
        /// 群聊在富文本框里插入回执控件详情
        /// </summary>
        /// <param name="bean"></param>
        /// <param name="rchEdit"></param>
        /// <param name="position">0:尾部插入</param>
        /// <returns></returns>
        public UCReceiptControl InsertGroupReceiptControl(IMPP.Model.ChatRecord.tblMsgGroupPersonMsg bean, RalreRio.ChatRichTextBox rchEdit, int position = 0)
        {
            string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
            string sendPersonID = bean.SndPersonId;
            UCReceiptControl receiptControl = new UCReceiptControl(bean.Id, sendPersonID);
            if (myJid.Equals(sendPersonID))
            {
                ChatRoom chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, bean.MsgGroupId, null, null) as ChatRoom;
                List<GroupReceiptMessage> list = IMPPDAL.Instance.GetGroupReceiptList(bean.Id);
                int allReadCount = GetReadedCount(list, chat);
                // Unlike the overload above, this one also gives the control the IDs of the people
                // who sent receipts and returns the control to the caller.
                receiptControl.ReceiptMessageList = ToStrList(list);
                receiptControl.SetCountInfo(allReadCount, chat.Occupants.Count - 1 - allReadCount);//向图标发送数据
                receiptControl.SetState(UCReceiptControl.ReceiptControlState.GroupSender, null);
                receiptControl.GroupJid = bean.MsgGroupId;//传入群ID
                receiptControl.CheckDetailClicked += new CheckDetailHandler(CheckDetail);
            }
            else //收到的消息
            {
                if (bean.MsgReceiptState)//已发送回执则显示已发回执
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
                }
                else
                {
                    receiptControl.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
                    receiptControl.GroupJid = bean.MsgGroupId;//传入群ID
                    receiptControl.SendReceiptClicked += new SendReceiptHandler(
                        ReceiptProcessor.GetInstance().SendReceiptMessage);
                }
            }
            receiptControl.ReceiptType = XmppMessage.TYPE_GROUPCHAT;
            if (position == 0)
            {
                rchEdit.InsertControl(receiptControl);
                rchEdit.AppendText("\r\n");
            }
            else
            {
                rchEdit.InsertControl(receiptControl, position);
                rchEdit.SelectedText = "\r\n";
                // After inserting at a position, the left indent of the selection is reset to
                // zero.
                rchEdit.SelectionIndent = 0;//左边距
            }
            return receiptControl;
        }

        /// <summary>
        /// 获取已读人数
        /// </summary>
        /// <param name="list"></param>
        /// <param name="chat"></param>
        /// <returns></returns>
        private int GetReadedCount(List<GroupReceiptMessage> list, ChatRoom chat)
        {
            int allReadCount = 0;
            // Only receipts from people who are still occupants of the room are counted. Each list
            // entry counts separately, so two entries with the same PersonID add two.
            foreach (GroupReceiptMessage grm in list)
            {
                if (chat.Occupants[grm.PersonID] != null)
                {
                    allReadCount = allReadCount + 1;
                }
            }
            return allReadCount;
        }

        /// <summary>
        /// 发送文件及音频回执
        /// </summary>
        /// <param name="message"></param>
        /// <param name="type"></param>
        public void SendFileReceipt(XmppMessage message, ReceiptMessage.ReceiptTypes type,string fileName)
        {
            // The receipt goes to the bare JID of whoever sent the file or audio message and
            // references that message's ID.
            string otherJid = new Jid(message.from).getBareJid();
            ReceiptMessage receipt = new ReceiptMessage(Guid.NewGuid().ToString(),
                                            IMPPManager.Instance.Connection.Jid.getBareJid(),
                                            otherJid, XmppMessage.TYPE_CHAT, message.id);
            // The body carries the file name escaped for XML. No receipt time is set on this kind
            // of receipt.
            receipt.body = new XmppMessage.Body(StringUtils.escapeForXML(fileName));//表示收到的文件名
            receipt.ReceiptType = type;
            IMPPManager.Instance.Connection.send(receipt.toXML());
        }

        /// <summary>
        /// 发送音频文件回执
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="otherJid"></param>
        public void SendAudioReceipt(string messageID, string otherJid)
        {
            ReceiptMessage messageReceipt =
                new ReceiptMessage(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(),
                    otherJid, XmppMessage.TYPE_CHAT, messageID);
            messageReceipt.body = new XmppMessage.Body("回执消息");
            // Despite the method's audio wording, the receipt is sent with the Read_Burned type
            // and a server-clock receipt time. ProcessReceipt handles that type on the receiving
            // end.
            messageReceipt.ReceiptType = ReceiptMessage.ReceiptTypes.Read_Burned;//设置回执类型
            DateTime dt = UtilsDateTime.GetOpenfireDateTime(); //取得openfire服务时间
            messageReceipt.ReceiptTime = UtilsDateTime.getDTimeAll(dt);
            IMPPManager.Instance.Connection.send(messageReceipt.toXML());//发送出去
        }

        /// <summary>
        /// 发送阅后即焚
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="otherJid"></param>
        public void SendReadBurnReceipt(string messageID, string otherJid)
        {
            // Uses the separate BurnedReceiptMessage type; this method sets no body, receipt type
            // or time on it.
            BurnedReceiptMessage messageReceipt =
                new BurnedReceiptMessage(Guid.NewGuid().ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(),
                    otherJid, XmppMessage.TYPE_CHAT, messageID);
            IMPPManager.Instance.Connection.send(messageReceipt.toXML());//发送出去
        }

        /// <summary>
        /// 检查回执是否已发送
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        private bool CheckReceiptSended(string messageID,string type)
        {
            // Compares against the literal "chat". Any other type value is looked up as a group
            // message.
            if (type == "chat")
            {
                IMPP.Model.ChatRecord.tblPersonMsg bean = ChatRecordDbHelper.GetPersonMessaeByID(messageID);
                return bean.MsgReceiptState;
            }
            else
            {
                IMPP.Model.ChatRecord.tblMsgGroupPersonMsg bean = IMPPDAL.Instance.GetGroupMessaeByID(messageID);
                return bean.MsgReceiptState;
            }
        }

        /// <summary>
        /// 重连成功事件
        /// </summary>
        /// <param name="p_conn"></param>
        /// <param name="pSeconds"></param>
        private void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            // Lets SendReceiptMessage send again once the connection has come back.
            userOnLine = true;
        }

        /// <summary>
        /// 连接错误事件
        /// </summary>
        /// <param name="p_error_code"></param>
        private void _connection_OnConnectError(int p_error_code)
        {
            // Any connection error code marks the user offline until the next successful
            // reconnect.
            userOnLine = false;
        }

        /// <summary>
        ///转成字符串列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<string> ToStrList(List<GroupReceiptMessage> list)
        {
            // A null input list gives a null result rather than an empty list. Otherwise the
            // PersonIDs are copied in list order.
            List<string> ret = null;
            if (list != null)
            {
                ret = new List<string>();
                foreach (var item in list)
                {
                    ret.Add(item.PersonID);
                }
            }
            return ret;
        }
    }
}
