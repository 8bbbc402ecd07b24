/*
 * Shows one conversation's stored history page by page in a chat rich text box and wires the
 * toolbar buttons that move between pages. The constructor settles which contact or group id to
 * query, renders the newest page through LoadMessage, and only then attaches the click, mouse,
 * resize and scroll handlers; closing the parent form detaches them again. LoadMessage asks
 * SetPageIndexCount for the starting row, then queries IMPPDAL for person or group records (plain
 * or super messages) and renders each one into rchEdit. The paging fields pageIndex, pageCount,
 * remainder and startRecordRow are shared by LoadMessage, SetPageIndexCount and the four
 * navigation handlers, and isLoadData makes the page count be recomputed only on first load or
 * after a roaming-message load begins.
 */
using RalreRio;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Controls;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.VirtualGroup;
using IMPP.Client.Business.MessageManage;
using IMPP.Client.Business.MessageRoam.WindowForm;
using IMPP.Client.Business.MessageRoam;
using IMPP.Client.Controls.Audio;

namespace IMPP.Client.Forms
{
    public class ChatRecordLoader
    {
        MsgType msgType;
        Chat chat;
        int pageCount;//总页数
        /// <summary>
        /// Records left over after dividing the total by pageSize, taken at the first count; pages
        /// are aligned to the newest record and this value shifts every start row back, e.g. 25
        /// records give remainder 5.
        /// </summary>
        int remainder;
        /// <summary>
        /// Zero-based offset of the first record of the current page, recomputed by
        /// SetPageIndexCount before each page query.
        /// </summary>
        int startRecordRow = 0;//开始行
        XMPPConnection xmppConn;
        string objID = "";
        IMPP.UI.CCSkinMain parentForm;
        ChatRichTextBox rchEdit;
        SkinPanel pnl_AllMessage;
        private ToolStripButton toolMessage;
        int pageSize = 10;//分页大小
        int pageIndex = 1;//页码
        /// <summary>
        /// While true, SetPageIndexCount recomputes pageCount and jumps to the last page; it is
        /// cleared there and set again when a roaming-message load begins.
        /// </summary>
        bool isLoadData = true;//是否第一次加载数据库中的数据
        private ToolStripButton toolUpHeadN;
        private ToolStripButton toolUpN;
        private ToolStripButton toolDownHeadN;
        private ToolStripButton toolDownN;
        private ToolStripLabel toolPageCountN;
        private ToolStripButton toolSettings;
        private MessageRecordType messageType;//标识是消息记录，还是超级消息
        /// <summary>
        /// True while rchEdit has been widened by 7 pixels because its vertical scroll bar showed;
        /// SetScrollposition and frmChatRecord_Resize read it so the extra width is added or
        /// removed only once.
        /// </summary>
        internal bool _isAddWidth = false;
        /// <summary>
        /// Window style bit for a vertical scroll bar, and below it the index GetWindowLong uses to
        /// read the style; both are used by IsVerticalScrollBarVisible.
        /// </summary>
        const int WS_VSCROLL = 0x00200000;
        const int GWL_STYLE = (-16);
    
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int GetWindowLong(IntPtr hwnd, int nIndex);


        /// <summary>
        /// Stores the form, box, panel and toolbar items it is given, renders the newest page and
        /// then registers its handlers; because handlers are attached after the first LoadMessage,
        /// text added during that first fill does not reach rchEdit_TextChanged.
        /// </summary>
        public ChatRecordLoader(IMPP.UI.CCSkinMain parentForm, string _personId, MsgType _msgType, string _objId, XMPPConnection _conn,
            ChatRichTextBox chatRichTextBox, SkinPanel pnlContainer, ToolStripButton toolMessage, ToolStripButton toolUpHeadN,
            ToolStripButton toolUpN, ToolStripButton toolDownHeadN, ToolStripButton toolDownN,
            ToolStripLabel toolPageCountN, ToolStripButton toolSettings, MessageRecordType type)
        {
            this.parentForm = parentForm;
            msgType = _msgType;
            objID = _objId;
            this.xmppConn = _conn;
            rchEdit = chatRichTextBox;
            pnl_AllMessage = pnlContainer;
            this.toolMessage = toolMessage;
            this.toolUpHeadN = toolUpHeadN;
            this.toolUpN = toolUpN;
            this.toolDownHeadN = toolDownHeadN;
            this.toolDownN = toolDownN;
            this.toolPageCountN = toolPageCountN;
            this.toolSettings = toolSettings;
            messageType = type;
            // Group chats of type GC get no settings button, so the roaming-message setup in
            // toolSettings_Click cannot be opened from this loader for them.
            if (msgType.Equals(MsgType.GC))
            {
                this.toolSettings.Visible = false;
            }
            // When the node part of the target id ends with the configured customer-service
            // suffix, the query id is replaced by one id built from the configured customer name
            // and the current user's domain; any exception here is swallowed and the id passed in
            // is kept.
            try
            {
                if (Config.BaseConfig != null)
                {
                    string customeSuffix = Config.BaseConfig.CustomerServiceSuffix();
                    if (!string.IsNullOrEmpty(customeSuffix) && !string.IsNullOrEmpty(_objId))
                    {
                        Jid fromjid = new Jid(_objId);
                        if (fromjid != null && !string.IsNullOrEmpty(fromjid.Name))
                        {
                            if (fromjid.Name.EndsWith(customeSuffix))
                            {
                                string customeCN = Config.BaseConfig.CustomerCN();
                                if (!string.IsNullOrEmpty(customeCN))
                                {
                                    string jid = customeCN + "@" + IMPPManager.Instance.UserInfo.Domain;
                                    objID = jid;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            LoadMessage();
            rchEdit.BackColor = IMPPManager.SessionColor;
            pnl_AllMessage.BackColor = IMPPManager.SessionColor;
            this.RegisterEvent();

        }
        #region 逻辑代码
        /// <summary>
        /// Pairs with UnRegisterEvent, which removes each of these handlers; the roaming-message
        /// event is attached later, in toolSettings_Click.
        /// </summary>
        void RegisterEvent()
        {
            this.toolUpHeadN.Click += new EventHandler(toolUpHead_Click);
            this.toolUpN.Click += new EventHandler(toolUp_Click);
            this.toolDownHeadN.Click += new EventHandler(toolDownHead_Click);
            this.toolDownN.Click += new EventHandler(toolDown_Click);
            this.toolMessage.Click += new EventHandler(toolMessage_Click);

            rchEdit.MouseDown += new MouseEventHandler(rchEdit_MouseDown);
            rchEdit.MouseMove += new MouseEventHandler(rchEdit_MouseMove);
            rchEdit.MouseUp += new MouseEventHandler(rchEdit_MouseUp);
            rchEdit.LinkClicked += new LinkClickedEventHandler(rchEdit_LinkClicked);
            parentForm.Resize += frmChatRecord_Resize;
            rchEdit.TextChanged += new EventHandler(rchEdit_TextChanged);
            rchEdit.Resize += new EventHandler(rchEdit_Resize);
            rchEdit.VScroll += new EventHandler(rchEdit_VScroll);

            this.toolSettings.Click += new EventHandler(toolSettings_Click);
            // Closing the parent form detaches everything, so the toolbar items and the
            // SetRoamMessage object held by IMPPManager no longer call into this loader.
            parentForm.Closing += ParentForm_Closing;
        }
        private void ParentForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UnRegisterEvent();
        }
        /// <summary>
        /// 注销事件监听
        /// </summary>
        public void UnRegisterEvent()
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method, so this detaches the handler added in RegisterEvent.
            this.toolUpHeadN.Click -= new EventHandler(toolUpHead_Click);
            this.toolUpN.Click -= new EventHandler(toolUp_Click);
            this.toolDownHeadN.Click -= new EventHandler(toolDownHead_Click);
            this.toolDownN.Click -= new EventHandler(toolDown_Click);
            this.toolMessage.Click -= new EventHandler(toolMessage_Click);

            rchEdit.MouseDown -= rchEdit_MouseDown;
            rchEdit.MouseMove -= rchEdit_MouseMove;
            rchEdit.MouseUp -= rchEdit_MouseUp;
            rchEdit.LinkClicked -= rchEdit_LinkClicked;
            parentForm.Resize -= frmChatRecord_Resize;
            rchEdit.TextChanged -= rchEdit_TextChanged;
            rchEdit.Resize -= rchEdit_Resize;
            rchEdit.VScroll -= rchEdit_VScroll;

            this.toolSettings.Click -= new EventHandler(toolSettings_Click);
            // SetRoamMessage is created on demand by toolSettings_Click, so it can still be null
            // here.
            if (IMPPManager.Instance.SetRoamMessage != null)
            {
                IMPPManager.Instance.SetRoamMessage.BeginLoadRoamMessage -= SetRoamMessage_BeginLoadRoamMessage;
            }
        }
        /// <summary>
        /// 根据配置加载消息界面
        /// </summary>
        private void LoadMessage()
        {

            try
            {
                // Clears the previous page before rendering; a failure is logged and rendering
                // continues into whatever content remains.
                rchEdit.FreeMemory();
                rchEdit.ResetText();
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            string imgPath = ConfigPath.User.ImagesPath;
            // CUSTOMER renders nothing and leaves the paging buttons untouched; the other types
            // count records first so SetPageIndexCount can set startRecordRow before the page
            // query runs.
            switch (msgType)
            {
                case MsgType.SINGLE:
                    // The count and the page query both follow messageType, so the page bounds
                    // refer to the same set of rows that the query returns.
                    int recordNum = (int)(messageType == MessageRecordType.SuperMessage ? IMPPDAL.Instance.GetPersonSuperMessageRecordNum(objID) : IMPPDAL.Instance.GetPersonRecordNum(objID));
                    SetPageIndexCount(recordNum);
                    var db_P2PMsg = messageType == MessageRecordType.SuperMessage ? IMPPDAL.Instance.GetPersonSuperMsg(objID, startRecordRow, pageSize) : IMPPDAL.Instance.GetPersonMsg(objID, startRecordRow, pageSize);
                    // One try covers the whole loop: an exception on any record is logged and
                    // stops the rest of this page, leaving the records already inserted on screen.
                    try
                    {
                        for (int i = 0; i < db_P2PMsg.Count; i++)
                        {
                            tblPersonMsg oBean = db_P2PMsg[i];
                            // Only person messages with a receipt get the prefix, and the prefix
                            // is written into the record object itself.
                            if (oBean.IsReceipt && oBean.MsgType.Equals("PERSON"))
                            {
                                oBean.MsgText = "[回执消息]" + oBean.MsgText;
                            }
                            string us = oBean.SndPerson;
                            // A message whose sender and recipient are the same account is
                            // labelled as coming from this computer, unless the stored sender name
                            // is the phone label or client devices are not enabled.
                            if (oBean.SndPersonId == oBean.RecvPersonId && oBean.SndPerson != "我的手机" && RosterContactsManager.IsClientDevices)
                            {
                                us = "我的电脑";
                            }
                            string nickName = "";
                            string groupJid = "";
                            DateTime dtime = oBean.ActionTime;
                            string actionTime = UtilsDateTime.getDTime(oBean.ActionTime);
                            //发送者
                            Jid senderJid = new Jid(oBean.SndPersonId);
                            //接受者
                            Jid receiveJid = new Jid(oBean.RecvPersonId);
                            // Group card messages are rebuilt as a card sent from the current user
                            // with the current server time; the delegate hands
                            // Operation.AddUserTitle the record's own sender, receiver and time.
                            if (Operation.IsGroupCardMsg(oBean.MessageBody, out groupJid, out nickName))
                            {
                                string sendjid = IMPPManager.Instance.UserInfo.Jid;
                                GroupCardMessage gcm = new GroupCardMessage(Guid.NewGuid().ToString(), sendjid, groupJid, "chat");
                                gcm.body = new XmppMessage.Body("推荐群组：" + nickName);
                                gcm.GroupCardName = nickName;
                                gcm.GroupCardJid = groupJid;
                                gcm.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                                frmChatBase.InsertGroupCardMessage(rchEdit, gcm, delegate
                                {
                                    Operation.AddUserTitle(rchEdit, oBean.SndPerson, senderJid, receiveJid, actionTime, oBean.Id, oBean.MsgRecaptionState, oBean.MsgType, oBean.InterOut, oBean.MsgVersion);
                                }, false);
                            }
                            else
                            {
                                string time = UtilsDateTime.getDTimeAll(oBean.ActionTime);
                                try
                                {
                                    // The display name is passed to CutByteString with a limit of
                                    // 25 and a "..." suffix; if that throws, the full name is
                                    // kept.
                                    us = RegValue.CutByteString(us, 25, "...");
                                }
                                catch { }

                                // fnShowMsg returns the control it inserted, if any; only an audio
                                // control is adjusted afterwards.
                                var control = rchEdit.fnShowMsg(oBean.InterOut, oBean.MsgType, us + " " + time, oBean.MsgText, time, msgType, imgPath,
                                    oBean.Id, oBean.SndPersonId, oBean.MsgRecaptionState, oBean.RecvPersonId, true, oBean.BurnAfterRead, oBean.IsBurned, oBean.FStatus);
                                if (control != null && control.GetType() == typeof(AudioControl))
                                {
                                    // An audio message whose receipt state is set is shown as sent
                                    // successfully.
                                    if (oBean.MsgReceiptState)
                                        ((AudioControl)control).SetState(AudioControl.AudioControlState.SendSuccess);
                                }
                                // Receipt controls are shown for messages that were not recalled,
                                // or for any message sent by the current user.
                                if (!oBean.MsgRecaptionState || oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                                {
                                    if (oBean.IsReceipt && oBean.MsgType.Equals("PERSON"))
                                    {
                                        ReceiptProcessor.GetInstance().InsertP2PReceiptControl(oBean, objID, rchEdit);
                                    }
                                }
                                // A message the current user recalled gets an inline notice
                                // control followed by a line break, so the next message starts on
                                // its own line.
                                if (oBean.MsgRecaptionState && oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                                {
                                    UCFetchBack ucfb = new UCFetchBack();
                                    ucfb.SetMessage("你撤回了这条消息", 1);
                                    ucfb.BackColor = rchEdit.BackColor;
                                    rchEdit.InsertControl(ucfb);
                                    rchEdit.SelectedText = "\r\n";
                                }
                            }
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        Loger.Error(ex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                    break;
                case MsgType.MUC:
                case MsgType.GC:
                    // MUC and GC share the group tables; the count and page query both follow
                    // messageType just as in the single-chat branch.
                    int recordNum1 = (int)(messageType == MessageRecordType.SuperMessage ? IMPPDAL.Instance.GetGroupSuperMessageRecordNum(objID) : IMPPDAL.Instance.GetGroupRecordNum(objID));
                    SetPageIndexCount(recordNum1);
                    var db_GroupMsg = messageType == MessageRecordType.SuperMessage ? IMPPDAL.Instance.GetGroupRecentSuperMsg(objID, startRecordRow, pageSize) : IMPPDAL.Instance.GetGroupRecentMsg(objID, startRecordRow, pageSize);
                    try
                    {
                        for (int i = 0; i < db_GroupMsg.Count; i++)
                        {
                            tblMsgGroupPersonMsg oBean = db_GroupMsg[i];
                            // Unlike the single-chat branch, every group message with a receipt
                            // gets the prefix, whatever its MsgType.
                            if (oBean.IsReceipt)
                            {
                                oBean.MsgText = "[回执消息]" + oBean.MsgText;
                            }
                            var time = UtilsDateTime.getDTimeAll(oBean.MsgTime);
                            string nickName = "";
                            string groupJid = "";
                            DateTime dtime = oBean.MsgTime;
                            string actionTime = UtilsDateTime.getDTime(oBean.MsgTime);
                            //发送者
                            Jid senderJid = new Jid(oBean.SndPersonId);

                            // Group cards are rebuilt the same way as in the single-chat branch,
                            // but the delegate passes the record to Operation.AddLinkID with the
                            // sender only.
                            if (Operation.IsGroupCardMsg(oBean.MessageBody, out groupJid, out nickName))
                            {
                                string sendjid = IMPPManager.Instance.UserInfo.Jid;
                                GroupCardMessage gcm = new GroupCardMessage(Guid.NewGuid().ToString(), sendjid, groupJid, "chat");
                                gcm.body = new XmppMessage.Body("推荐群组：" + nickName);
                                gcm.GroupCardName = nickName;
                                gcm.GroupCardJid = groupJid;
                                gcm.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                                frmChatBase.InsertGroupCardMessage(rchEdit, gcm, delegate
                                {
                                    Operation.AddLinkID(rchEdit, oBean.SndPerson, senderJid, actionTime, oBean.Id, oBean.MsgRecaptionState, oBean.MsgType, oBean.InterOut, oBean.MsgVersion);
                                }, false);
                            }
                            else
                            {
                                try
                                {
                                    // The shortened name is written back into the record object,
                                    // and kept in full if shortening throws.
                                    oBean.SndPerson = RegValue.CutByteString(oBean.SndPerson, 25, "...");
                                }
                                catch { }
                                // Group messages pass the group id in the recipient position and
                                // pass false for the two burn-after-read flags; the returned
                                // control is not used.
                                rchEdit.fnShowMsg(oBean.InterOut, oBean.MsgType, oBean.SndPerson + " " + time, oBean.MsgText, time, msgType, imgPath,
                                    oBean.Id, oBean.SndPersonId, oBean.MsgRecaptionState, oBean.MsgGroupId, true, false, false, oBean.SessionTitle);
                                if (!oBean.MsgRecaptionState || oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                                {
                                    if (oBean.IsReceipt)
                                    {
                                        ReceiptProcessor.GetInstance().InsertGroupReceiptControl(oBean, rchEdit);
                                    }
                                }
                                if (oBean.MsgRecaptionState && oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                                {
                                    UCFetchBack ucfb = new UCFetchBack();
                                    ucfb.SetMessage("你撤回了这条消息", 1);
                                    ucfb.BackColor = rchEdit.BackColor;
                                    rchEdit.InsertControl(ucfb);
                                    rchEdit.SelectedText = "\r\n";
                                }

                            }
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        Loger.Error(ex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                    break;
                case MsgType.CUSTOMER:
                    break;
            }
            // Scrolls the box so the caret position is in view once the page is rendered.
            rchEdit.ScrollToCaret();
        }
        /// <summary>
        /// 设置页码
        /// </summary>
        /// <param name="count"></param>
        private void SetPageIndexCount(int count)
        {
            if (isLoadData)
            {
                this.pageCount = count / this.pageSize;
                this.remainder = count % this.pageSize;
                if (this.remainder > 0)
                {
                    this.pageCount++;
                }
                this.pageIndex = this.pageCount;
                if (this.pageIndex == 0)
                {
                    this.pageIndex = 1;
                }
                isLoadData = false;
            }
            // Start row with pages aligned to the newest record: for 25 records, page 3 starts at
            // 20 - (10 - 5) = 15 and page 2 at 5; page 1 would give -5, so it is set to 0 and
            // reads rows 0 to 9.
            startRecordRow = this.pageSize * this.pageIndex - this.pageSize;
            // Only when there is a remainder does this method set the previous buttons; with an
            // even division their state comes from the click handlers alone.
            if (this.remainder > 0)
            {
                startRecordRow = startRecordRow - (this.pageSize - this.remainder);
                if (this.pageIndex == 1)
                {
                    startRecordRow = 0;
                    this.toolUpHeadN.Enabled = false;
                    this.toolUpN.Enabled = false;
                }
                else
                {
                    this.toolUpHeadN.Enabled = true;
                    this.toolUpN.Enabled = true;
                }
            }
            // With no records (pageCount 0) the label text is left as it was and all four
            // navigation buttons are disabled.
            if (this.pageIndex != 0 && this.pageCount != 0)
            {
                this.toolPageCountN.Text = this.pageIndex + "/" + this.pageCount;
            }
            else
            {
                this.toolUpHeadN.Enabled = false;
                this.toolUpN.Enabled = false;
                this.toolDownN.Enabled = false;
                this.toolDownHeadN.Enabled = false;
            }
        }
        #endregion

        #region 事件代码

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolUpHead_Click(object sender, EventArgs e)
        {
            // The button states are set after LoadMessage, so they override whatever
            // SetPageIndexCount set.
            pageIndex = 1;
            LoadMessage();
            this.toolUpHeadN.Enabled = false;
            this.toolUpN.Enabled = false;
            this.toolDownN.Enabled = true;
            this.toolDownHeadN.Enabled = true;
        }
        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDownHead_Click(object sender, EventArgs e)
        {
            // Jumps to the newest page; with no records pageCount is 0, but the buttons that lead
            // here were disabled by SetPageIndexCount.
            pageIndex = pageCount;
            LoadMessage();
            this.toolUpHeadN.Enabled = true;
            this.toolUpN.Enabled = true;
            this.toolDownN.Enabled = false;
            this.toolDownHeadN.Enabled = false;

        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolUp_Click(object sender, EventArgs e)
        {
            // The guard keeps pageIndex between 1 and pageCount; on the first page the click does
            // nothing.
            if (pageIndex <= pageCount && pageIndex > 1)
            {
                pageIndex--;
                LoadMessage();
                this.toolDownN.Enabled = true;
                this.toolDownHeadN.Enabled = true;
                if (pageIndex == 1)
                {
                    this.toolUpHeadN.Enabled = false;
                    this.toolUpN.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDown_Click(object sender, EventArgs e)
        {
            // Next is ignored on the last page; reaching it disables both forward buttons.
            if (pageIndex < pageCount)
            {
                pageIndex++;
                LoadMessage();
                this.toolUpHeadN.Enabled = true;
                this.toolUpN.Enabled = true;
                if (pageIndex == pageCount)
                {
                    this.toolDownN.Enabled = false;
                    this.toolDownHeadN.Enabled = false;
                }
            }

        }
        /// <summary>
        /// 打开对应的消息记录
        /// </summary>
        void toolMessage_Click(object sender, EventArgs e)
        {
            // Opens the message management form for this conversation type and the resolved objID,
            // which may be the shared customer-service id.
            Operation.OpenMsgManageForm(msgType, objID);
        }
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        void rchEdit_MouseDown(object sender, MouseEventArgs e)
        {
            FrmUtils.DoMouseDragFile(parentForm, rchEdit, e);
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        void rchEdit_MouseMove(object sender, MouseEventArgs e)
        {
            FrmUtils.RecvMouseMove(rchEdit, e);
        }
        /// <summary>
        /// 鼠标左键抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rchEdit_MouseUp(object sender, MouseEventArgs e)
        {
            // Builds the chat object the right-click menu works with; for CUSTOMER it stays null.
            Chat chatnew = null;
            switch (msgType)
            {
                case MsgType.SINGLE:
                    // Single chats resolve objID against the message server's domain, which is
                    // null when no message server is configured.
                    Server server = Config.ServerInfo.MessageServer;
                    string expression = null;
                    if (server != null) { expression = server.Domain; }
                    Jid toP2PJid = new Jid(objID, expression, null);
                    XMPPConnection conn = IMPPManager.Instance.Connection;
                    chatnew = IMPPManager.Instance.P2PChatManager.GetChat(conn, toP2PJid.getBareJid(), null, null);
                    break;
                case MsgType.MUC:
                    Jid mucJid = new Jid(objID);
                    chatnew = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, mucJid.getBareJid(), null, null);
                    break;
                case MsgType.GC:
                    Jid gcJid = new Jid(objID);
                    chatnew = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, gcJid.getBareJid(), null, null);
                    break;
            }
            FrmUtils.MouseRightContentMenu(rchEdit, e, chatnew, true, null);
        }
        #endregion
        /// <summary>
        /// Link连接，用指定浏览器打开
        /// </summary>
        void rchEdit_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link text is handed to CommUtils.LoadBrowser as shown.
            CommUtils.LoadBrowser(e.LinkText);
        }
        private void rchEdit_VScroll(object sender, EventArgs e)
        {
            // Scrolling sets the static close flags of the file and GIF tip windows and stops the
            // static timers of the file and GIF controls if they are running.
            FrmShowTip.IsClosedChatFile = true;
            FrmShowTipGif.IsClosedGif = true;
            try
            {
                if (UC_ChatFile._timer != null && UC_ChatFile._timer.Enabled)
                {
                    UC_ChatFile._timer.Enabled = false;
                }
                if (GifBox._timer != null && GifBox._timer.Enabled)
                {
                    GifBox._timer.Enabled = false;
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error("rchEdit_VScroll", ex);
            }
        }
        /// <summary>
        /// 判断垂直滚动条是否可见
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            // Without a window handle the style cannot be read, so it reports false instead of
            // forcing handle creation through ctrl.Handle.
            if (!ctrl.IsHandleCreated)
            {
                return false;
            }
            // Reads the window style through GetWindowLong and tests the WS_VSCROLL bit.
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }
        private void frmChatRecord_Resize(object sender, EventArgs e)
        {
            // Size follows the panel, leaving 10 pixels of width and the toolbar button's height;
            // the 7-pixel widening is reapplied when it was in effect, so the flag and the actual
            // width stay in step.
            rchEdit.Width = pnl_AllMessage.Width - 10;
            rchEdit.Height = pnl_AllMessage.Height - toolMessage.Height;
            if (_isAddWidth)
            {
                rchEdit.Width = rchEdit.Width + 7;
            }
        }
        /// <summary>
        /// 滚动条位置设置
        /// </summary>
        private void rchEdit_TextChanged(object sender, EventArgs e)
        {
            SetScrollposition();
        }

        private void rchEdit_Resize(object sender, EventArgs e)
        {
            SetScrollposition();
        }
        /// <summary>
        /// 设置滚动条位置
        /// </summary>
        private void SetScrollposition()
        {
            // Widens rchEdit by 7 pixels when its scroll bar appears and narrows it when the bar
            // disappears; the flag stops repeat adjustments when the width change itself raises
            // Resize again.
            if (IsVerticalScrollBarVisible(rchEdit) && !_isAddWidth)
            {
                rchEdit.Width = rchEdit.Width + 7;
                _isAddWidth = true;
            }
            else if (!IsVerticalScrollBarVisible(rchEdit) && _isAddWidth)
            {
                rchEdit.Width = rchEdit.Width - 7;
                _isAddWidth = false;
            }
        }

        /// <summary>
        /// When a roaming load begins, isLoadData makes SetPageIndexCount recount and move to the
        /// new last page; setting pageIndex to 0 is overwritten there, and afterwards the forward
        /// buttons are disabled and the backward ones enabled.
        /// </summary>
        private void SetRoamMessage_BeginLoadRoamMessage(bool IsBegin)
        {
            if (IsBegin)
            {
                isLoadData = true;
                pageIndex = 0;
                LoadMessage();
                this.toolUpHeadN.Enabled = true;
                this.toolUpN.Enabled = true;
                this.toolDownN.Enabled = false;
                this.toolDownHeadN.Enabled = false;
            }
        }

        private void toolSettings_Click(object sender, EventArgs e)
        {
            // The SetRoamMessage object is kept on IMPPManager and created on first use.
            if (IMPPManager.Instance.SetRoamMessage == null)
            {
                IMPPManager.Instance.SetRoamMessage = new SetRoamMessage();
            }
            // Removing before adding leaves exactly one subscription from this loader however
            // often the button is clicked.
            IMPPManager.Instance.SetRoamMessage.BeginLoadRoamMessage -= SetRoamMessage_BeginLoadRoamMessage;
            IMPPManager.Instance.SetRoamMessage.BeginLoadRoamMessage += SetRoamMessage_BeginLoadRoamMessage;
            // Passes the bare JIDs of the conversation and of the current connection's user.
            MessageRoamManage.OpenSetRoamMessageForm(msgType, new Jid(objID).getBareJid(), IMPPManager.Instance.Connection.Jid.getBareJid());
        }
    }
}
