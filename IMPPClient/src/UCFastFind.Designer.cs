namespace IMPP.Client
{
    using IMPP.Client.Business.ResourceManage;
    using IMPP.Client.Business.ShowTip.WinForm;
    using IMPP.Client.Framework;
    using IMPP.Client.Framework.Utils;
    using IMPP.Client.utils;
    using IMPP.Common;
    using IMPP.Common.Soap;
    using IMPP.ServiceBase;
    using IMPP.UI.SkinControl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using com.vision.smack;
    using IMPP.Client.control.ContextMenu;
    using IMPP.UI;
    using IMPP.Client.Business.ChatManager.WorkGroup;

    public class UCFastFind : ChatListBox
    {
        private Timer _timerShowTip;
        private FrmShowTipCommon _frmShowTipCommon;
        private IContainer components;

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        //搜索线程
        private BackgroundWorker backSearch = new BackgroundWorker();
        private string _toolTipText = string.Empty;
        private ChatListSubItem _chatListSubItem;
        private ChatListSubItem _oldChatListSubItem;

        #region BackgroundWorker线程

        private void searchBw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IMPPManager.Instance.searchPage++;
                Boolean isFinished = false;
                UserInfoDTO_[] arr = UtilsPweb.GetUserInfoListBySearch(Config.OrganizeID, e.Argument.ToString(), IMPPManager.Instance.searchPage, ref isFinished);
                if (isFinished == true)
                    IMPPManager.Instance.searchFinished = true;
                if (!backSearch.CancellationPending && !IMPPManager.Instance.searchCanceled)
                {
                    if (arr != null && arr.Length > 0)
                    {
                        this.Invoke(new Action(() => SearchShow(arr)));
                    }
                    else
                        IMPPManager.Instance.searchFinished = true;
                }
            }
            catch (Exception ex)
            {
                // 票据验证失败时重新获取票据
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
            }
        }

        private void UCFastFind_MoveToBottom(object sender, EventArgs e)
        {
            if (!IMPPManager.Instance.searchFinished)
            {
                if (!backSearch.IsBusy)
                {
                    string findText = IMPPManager.Instance.frmMain.getFastFindText();
                    if (!string.IsNullOrWhiteSpace(findText))
                        backSearch.RunWorkerAsync(findText);
                }
            }
        }

        #endregion

        public UCFastFind()
        {
            this.InitializeComponent();
            backSearch.DoWork += new DoWorkEventHandler(searchBw_DoWork);
            backSearch.WorkerSupportsCancellation = true;
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += timerTip_Tick;
            this.MoveToBottom += new EventHandler(UCFastFind_MoveToBottom);
            this.MouseEnterSignature += new ChatListSubItemEventHandler(UCFastFind_MouseEnterSignature);
            this.MouseLeaveSubItemContains += new ChatListSubItemEventHandler(UCFastFind_MouseLeaveSubItemContains);
            this.Disposed += new EventHandler(UCFastFind_Disposed);
        }

        #region Search

        private void SearchShow(UserInfoDTO_[] arr)
        {
            List<UserInfoDTO_> list = arr.ToList<UserInfoDTO_>();
            if (list.Count > 0)
            {
                IMPPManager.Instance.chatItem.IsOpen = true;
                foreach (UserInfoDTO_ user in list)
                {
                    UserInfo info = new UserInfo(user);
                    ChatListSubItem subItem = new ChatListSubItem(user.name, user.name, "");

                    subItem.NicName = info.Id;
                    subItem.Tag = info;
                    if (user.sex == "女")
                        subItem.HeadImage = ResManager<Image>.Resource("chat_Woman_Online");
                    else
                        subItem.HeadImage = ResManager<Image>.Resource("chat_Man_Online");
                    int firstIndex = info.DeptName.IndexOf("/");
                    if (firstIndex > 0)
                        subItem.PersonalMsg = info.DeptName.Substring(firstIndex + 1);
                    else
                        subItem.PersonalMsg = info.DeptName;
                    subItem.PersonalDeptName = info.DeptName;

                    IMPPManager.Instance.chatItem.SubItems.Add(subItem);
                }
            }
        }

        #endregion

        #region UC_FastFind Event

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.SelectItem != null && this.SelectSubItem != null)
                {
                    UserInfo entity = MemoryCacheHelper.GetUserInfo(((UserInfo)this.SelectSubItem.Tag).Jid, true);
                    UtilsForm.ShowChatFrmLevel((Chat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, entity.Jid, null, null));
                }
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            ChatListSubItem subItem = this.SelectSubItem;
            if (subItem == null)
            {
                return;
            }
            UserInfo user = MemoryCacheHelper.GetUserInfo(((UserInfo)subItem.Tag).Jid, true);
            UtilsForm.ShowChatFrmLevel((Chat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, user.Jid, null, null));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Right)
            {
                ChatListSubItem subItem = this.SelectSubItem;
                if (subItem == null)
                {
                    return;
                }
                UserContextMenuFactory
                    .BuildContextMenu(UserContextMenuFactory.ContextMenuType.Orgnigation, (UserInfo)subItem.Tag, null)
                    .Show(this, e.X, e.Y);
            }
        }

        #endregion

        #region TemplateUserList

        private void UCFastFind_MouseLeaveSubItemContains(object sender, ChatListSubItemEventArgs e)
        {
            if (_chatListSubItem == null) return;
            _chatListSubItem = null;
            _oldChatListSubItem = null;
            _timerShowTip.Enabled = false;
            _toolTipText = string.Empty;
            hiddenTipFrm();
        }

        private void timerTip_Tick(object sender, EventArgs e)
        {
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(_toolTipText);
            }
        }

        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        private void showTipFrm(string showTip)
        {
            Point point = Control.MousePosition;
            _frmShowTipCommon = null;
            if (
                string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }
            _frmShowTipCommon = new FrmShowTipCommon(showTip, point);
            ShowWindow(_frmShowTipCommon.Handle, 4);
        }

        private void UCFastFind_Disposed(object sender, EventArgs e)
        {
            this.MoveToBottom -= new EventHandler(UCFastFind_MoveToBottom);
            this.MouseEnterSignature -= new ChatListSubItemEventHandler(UCFastFind_MouseEnterSignature);
            this.MouseLeaveSubItemContains -= new ChatListSubItemEventHandler(UCFastFind_MouseLeaveSubItemContains);
        }

        private void UCFastFind_MouseEnterSignature(object sender, ChatListSubItemEventArgs e)
        {
            _chatListSubItem = e.MouseOnSubItem;
            if (_chatListSubItem == null) return;
            if (_chatListSubItem != null && _chatListSubItem != _oldChatListSubItem)
            {
                _oldChatListSubItem = _chatListSubItem;
                UserInfo userInfo = (UserInfo)_chatListSubItem.Tag;
                _toolTipText = userInfo.DeptName;
                if (_toolTipText != string.Empty)
                {
                    _timerShowTip.Enabled = true;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ChatListBoxEnum = ChatListBoxEnum.FastFind;
            this.DrawHorizontalOffset = 10;
            this.SubItemColor = Color.FromArgb(249, 249, 249);
            this.ResumeLayout(false);
        }
    }
}
