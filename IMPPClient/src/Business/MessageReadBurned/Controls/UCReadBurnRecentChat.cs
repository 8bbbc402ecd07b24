/*
 * Shows one read-after-burn group in a chat list with one entry per contact. The group is filled
 * from stored history the first time and then kept current by two arrival events that share one
 * handler. Each entry stores the contact JID in both Tag and OnlyGuid, and double-click, duplicate
 * detection and the hover tooltip read it back from there. Double-clicking opens the burn window
 * for the selected contact. When the group is empty, a placeholder background image is shown
 * instead.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.control;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.Business.MessageReadBurned.Controls
{
    public class UCReadBurnRecentChat : ChatListBox
    {
        public UCReadBurnRecentChat()
        {
            // Both sources are long-lived instances, so these subscriptions are undone in Dispose;
            // both events end in the same arrival handler.
            IMPPManager.Instance.GetMessageCenter().OnMsgReadBurnArrive += UCReadBurnRecentChat_OnMsgReadBurnArrive;
            MessageReadBurnManage.GetInstance().OnMsgReadBurnedEntranceArrive += MessageCenter_OnMsgReadBurnedEntranceArrive;

            this.DoubleClick += UCReadBurnRecentChat_DoubleClick;

            this.MouseEnterSubItemText += UCChatRoomMember_MouseEnterDisplayName;
            this.MouseLeaveSubItemContains += UCRoster_MouseLeaveContains;

            // One-shot delay: hovering a long name starts the timer, and the tooltip appears on
            // the first tick 150 ms later.
            this._timerShowTip = new Timer();
            this._timerShowTip.Interval = 150;     //第一个提示出现的时间
            this._timerShowTip.Tick += new EventHandler(this.timerTip_Tick);
        }

        void timerTip_Tick(object sender, EventArgs e)
        {
            // Disabling first means one hover shows at most one tip, and any previous tip window
            // is closed before the new one is created.
            if (this._timerShowTip.Enabled)
            {
                this._timerShowTip.Enabled = false;
                this.hiddenTipFrm();
                this.showTipFrm(_toolTipText);
            }
        }

        /// <summary>
        /// Does nothing when no tip is open, so callers can invoke it unconditionally; clearing the
        /// field lets the next show start fresh.
        /// </summary>
        private void hiddenTipFrm()
        {
            if (this._frmShowTipCommon != null)
            {
                this._frmShowTipCommon.Hide();
                this._frmShowTipCommon.Dispose();
                this._frmShowTipCommon = null;
            }
        }

        private void showTipFrm(string showTip)
        {
            Point pt = Control.MousePosition;
            _frmShowTipCommon = null;
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            { return; }
            this._frmShowTipCommon = new FrmShowTipCommon(showTip, pt);
            // Command 4 is the Win32 show mode that displays a window without activating it, so
            // focus stays in the list.
            UCReadBurnRecentChat.ShowWindow(this._frmShowTipCommon.Handle, 4);
        }
        #region 消息处理事件
        private void MessageCenter_OnMsgReadBurnedEntranceArrive(Chat pChat, XmppMessage pMessage)
        {
            UCReadBurnRecentChat_OnMsgReadBurnArrive(pChat, pMessage);
        }

        private void UCReadBurnRecentChat_DoubleClick(object sender, EventArgs e)
        {
            MessageReadBurnManage.GetInstance().ConsumReadBurnNotify();

            if (this._chat != null)
            {
                // Drains the queue of the last chat that delivered a burn message. After a
                // ReadAfterBurnMessage the following item is also taken, and the loop ends only
                // when the queue is empty, even if the click hit no entry.
                while (this._chat.MessageQueeue.Count > 0)
                {
                    if (_chat.MessageQueeue.Take().GetType() == typeof(ReadAfterBurnMessage))
                    {
                        if (_chat.MessageQueeue.Count == 0)
                            break;
                        _chat.MessageQueeue.Take();
                    }
                }
            }

            if (this.SelectSubItem == null)
                return;

            string userId = SelectSubItem.Tag.ToString();

            Chat chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userId);

            //需要判断是否打开过窗口
            if (FrmMessageReadBurned.GetInstance() != null)
            {
                // A burn window that already holds a chat is closed first, so the window is
                // reopened for the newly selected contact.
                if (FrmMessageReadBurned.GetInstance().chat != null)
                { FrmMessageReadBurned.GetInstance().OnCloseClick(); }
            }

            FrmMessageReadBurned.GetInstance(chat).Show();

            // When the chat has ConsumeFormOpened set, the regular chat form is hidden if it was
            // created, leaving only the burn window visible.
            frmChatBase form = UtilsForm.GetChatCreateForm(chat, null, false, "");

            if (chat.ConsumeFormOpened == true)
            {
                frmP2PChat frm = (frmP2PChat)form;
                if (frm.Created)
                    frm.Hide();
            }
        }
        #endregion

        #region 加载页面

        private void UCReadBurnRecentChat_OnMsgReadBurnArrive(Chat chat, XmppMessage message)
        {
            this.BackgroundImage = null;
            _chat = chat;
            this._message = message;
            // The sender is looked up by the bare form of the other party's JID; the cast assumes
            // a one-to-one chat.
            UserInfo ChatUser = UserInfoManager.getUserInfo(((P2PChat)chat).OtherJid.getBareJid(), true);
            MsgReadBurn readBurnModel = new MsgReadBurn();
            readBurnModel.DialogPerson = ChatUser.Name;
            readBurnModel.DialogPersonId = ChatUser.Jid;
            readBurnModel.ActionTime = Convert.ToDateTime(message.Time);
            // Builds the group and loads history on the first arrival; later calls only refresh
            // the stored user info.
            Load();
            ChatListSubItem readBurnItem = CreateSubItem(_thisChatItems, readBurnModel);
            //存在已存会话
            if (IsHave(readBurnItem, ChatUser))
            {
                // IsHave has already removed any older entry for this contact, so both branches
                // insert at the top, leaving one entry per contact ordered newest first.
                _thisChatItems.SubItems.Insert(0, readBurnItem);
                return;
            }
            _thisChatItems.SubItems.Insert(0, readBurnItem);
        }

        public void Load()
        {
            _myUserInfo = IMPPManager.Instance.UserInfo;
            // The group is created only once; later calls skip both setup and the history load.
            if (this._thisChatItems == null)
            {
                this.IconSizeMode = ChatListItemIcon._40X40;
                this.ChatListBoxEnum = ChatListBoxEnum.RecentChat;
                this._thisChatItems = new ChatListItem();
                this._thisChatItems.IsSort = false;
                this._thisChatItems.Bounds = new System.Drawing.Rectangle(0, 1, 200, 133);
                this._thisChatItems.IsOpen = true;
                this._thisChatItems.IsTwinkleHide = false;
                this._thisChatItems.OwnerChatListBox = this;
                this._thisChatItems.TwinkleSubItemNumber = 0;
                this._thisChatItems.Text = "阅后即焚";
                this._thisChatItems.IsGroupChildMove = false;

                this.Items.AddRange(new ChatListItem[] { this._thisChatItems });

                if (this._thisChatItems.SubItems.Count > 0)
                    return;

                // If no history rows survive filtering, the placeholder background replaces the
                // empty list.
                List<MsgReadBurn> items = GetHisItem();
                for (int i = 0; i < items.Count; i++)
                {
                    ChatListSubItem UCSubItem = CreateSubItem(_thisChatItems, items[i]);
                    if (UCSubItem != null)
                        this._thisChatItems.SubItems.Add(UCSubItem);
                }
                if (this._thisChatItems.SubItems.Count == 0)
                { this.BackgroundImage = ResManager<Image>.Resource("message_readburn_pnl"); }
            }

        }
        /// <summary>
        /// 删除组件里指定项
        /// </summary>
        /// <param name="otherJid"></param>
        public void DeleteItems(string otherJid)
        {
            foreach (ChatListSubItem item in this._thisChatItems.SubItems)
            {
                if (item != null)
                {
                    string jid = item.Tag.ToString();
                    System.Threading.Thread.Sleep(200);
                    // An entry is removed only when its JID matches and the store holds no message
                    // records for it; removing the last entry brings the placeholder back.
                    if (otherJid == jid && IMPPDAL.Instance.GetMessageRecordCount(jid) == 0)
                    {
                        this._thisChatItems.SubItems.Remove(item);
                        if (_thisChatItems.SubItems.Count == 0)
                        {
                            this._thisChatItems.SubItems.Clear();
                            this.BackgroundImage = ResManager<Image>.Resource("message_readburn_pnl");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the formatted time of the entry whose OnlyGuid, the contact JID, matches, or
        /// fixed fallback text when none does.
        /// </summary>
        public override string GetLastMessageDate(string onlyGuid)
        {
            foreach (ChatListSubItem item in this._thisChatItems.SubItems)
            {
                if (item != null && item.OnlyGuid == onlyGuid)
                {
                    return item.LastMessageDate;
                }
            }
            return "之前";
        }


        private List<IMPP.Model.ChatRecord.MsgReadBurn> GetHisItem()
        {
            // A null result from the store yields an empty list rather than null.
            _readReadBurnlist = IMPPDAL.Instance.GetReadBurnList();
            List<IMPP.Model.ChatRecord.MsgReadBurn> listchat = new List<IMPP.Model.ChatRecord.MsgReadBurn>();
            if (_readReadBurnlist == null)
                return listchat;
            foreach (var item in _readReadBurnlist)
            {
                UserInfo sender = MemoryCacheHelper.GetUserInfo(item.SendPersonId, true);
                UserInfo reciver = MemoryCacheHelper.GetUserInfo(item.RecvPersonId, true);
                // A record is kept only if both parties resolve, both have chatAble equal to "1",
                // and both companies appear in Config.Companys.
                if (sender == null || reciver == null)
                    continue;//二者中某一个为null就过滤掉本次循环
                if (sender.chatAble != "1" || reciver.chatAble != "1")
                    continue;
                else
                {

                    if (Config.Companys.Any(company => company.ID == sender.CompanyID) && Config.Companys.Any(company => company.ID == reciver.CompanyID))
                    {
                        listchat.Add(item);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            return listchat;
        }


        private ChatListSubItem CreateSubItem(ChatListItem chatListItem, IMPP.Model.ChatRecord.MsgReadBurn recent)
        {
            ChatListSubItem item = new ChatListSubItem();
            item.HeadImage = ResManager<Image>.Resource("message_readburn_from_entry");
            // The entry shows the roster remark shortened to 14 with an ellipsis; the hover
            // tooltip shows the full remark.
            item.DisplayName = IMPP.Common.RegValue.CutByteString(RosterRemarksManager.GetRosterRemarksByJid(recent.DialogPersonId, ""), 14, "...");


            item.PersonalMsg = "阅后即焚消息";

            Console.WriteLine(recent.ActionTime);
            item.LastMessageDate = GetLastMessageDate(recent.ActionTime);
            item.IsShowNicName = false;

            item.Status = ChatListSubItem.UserStatus.Online;
            item.Bounds = new Rectangle(0, 27, 200, 53);
            item.Sortable = false;
            item.HeadRect = new Rectangle(5, 33, 40, 40);
            item.ID = 0;
            item.IpAddress = null;
            item.IsTwinkle = false;
            item.IsTwinkleHide = false;
            item.IsVip = false;
            // Double-click, IsHave, GetLastMessageDate and the tooltip all read the contact JID
            // from Tag or OnlyGuid.
            item.Tag = recent.DialogPersonId;
            item.OnlyGuid = recent.DialogPersonId;
            return item;
        }

        /// <summary>
        /// Reports whether an entry for the same bare JID exists and removes that entry as a side
        /// effect. Returning immediately stops the enumeration right after the change, and
        /// comparing bare JIDs ignores resources.
        /// </summary>
        private bool IsHave(ChatListSubItem newItem, IMPP.Common.UserInfo otherInfo)
        {
            foreach (ChatListSubItem item in this._thisChatItems.SubItems)
            {
                if (new Jid(item.Tag.ToString()).getBareJid() == new Jid(otherInfo.Jid).getBareJid())
                {
                    _thisChatItems.SubItems.Remove(item);
                    return true;
                }
            }
            return false;
        }


        private string GetLastMessageDate(DateTime actionTime)
        {
            // Month and day have no zero padding and are joined by a hyphen, then two spaces and
            // the culture's short time follow, so month 4 and day 9 give "4-9" plus the time.
            return actionTime.Month.ToString() + "-" + actionTime.Day.ToString() + "  " + actionTime.ToShortTimeString().ToString();

        }
        #endregion

        #region  //释放对象
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached whether or not disposing, so the long-lived sources stop
            // calling this control; the timer and tip window are released only on explicit
            // disposal.
            IMPPManager.Instance.GetMessageCenter().OnMsgReadBurnArrive -= UCReadBurnRecentChat_OnMsgReadBurnArrive;
            MessageReadBurnManage.GetInstance().OnMsgReadBurnedEntranceArrive -= MessageCenter_OnMsgReadBurnedEntranceArrive;
            this.DoubleClick -= UCReadBurnRecentChat_DoubleClick;

            this.MouseEnterSubItemText -= UCChatRoomMember_MouseEnterDisplayName;
            this.MouseLeaveSubItemContains -= UCRoster_MouseLeaveContains;
            this._timerShowTip.Tick -= new EventHandler(this.timerTip_Tick);
            if (disposing)
            {
                this._timerShowTip.Dispose();
                this.hiddenTipFrm();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 成员变量

        private UserInfo _myUserInfo;
        //预设置总项
        private ChatListItem _thisChatItems;
        private List<IMPP.Model.ChatRecord.MsgReadBurn> _readReadBurnlist;
        /// <summary>
        /// 聊天窗口
        /// </summary>
        private Chat _chat;

        private XmppMessage _message;

        //用于实现弹出提示
        private ChatListSubItem _oldChatListSubItem;
        /// <summary>
        /// Entry under the pointer; _oldChatListSubItem holds the last entry a tip was started for,
        /// so staying on one entry does not restart it.
        /// </summary>
        private ChatListSubItem _chatListSubItem;
        private Timer _timerShowTip;
        private FrmShowTipCommon _frmShowTipCommon;
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        private string _toolTipText = string.Empty;
        #endregion
        #region 头像上移
        private void UCChatRoomMember_MouseEnterDisplayName(object sender, ChatListSubItemEventArgs e)
        {
            this._chatListSubItem = e.MouseOnSubItem;
            if (this._chatListSubItem == null)
                return;

            // A tip starts only for names longer than 14 characters and only when the pointer
            // reached a different entry; the timer runs only if a remark was found.
            if (this._chatListSubItem != null && this._chatListSubItem.DisplayName.Length > 14 && this._chatListSubItem != this._oldChatListSubItem)   // 截断文字
            {
                this._oldChatListSubItem = this._chatListSubItem;
                this._toolTipText = RosterRemarksManager.GetRosterRemarksByJid(this._chatListSubItem.OnlyGuid, "");  //提示文本
                if (this._toolTipText != string.Empty)
                {
                    this._timerShowTip.Enabled = true;
                }
            }
        }

        private void UCRoster_MouseLeaveContains(object sender, ChatListSubItemEventArgs e)
        {
            // A leave event with no tracked entry is ignored. Otherwise all hover state is reset,
            // the pending timer stops and any open tip closes, so re-entering the same entry shows
            // the tip again.
            if (this._chatListSubItem == null)
            {
                return;
            }
            this._chatListSubItem = null;
            this._oldChatListSubItem = null;
            this._timerShowTip.Enabled = false;
            this._toolTipText = string.Empty;
            this.hiddenTipFrm();

        }

        #endregion
    }
}
