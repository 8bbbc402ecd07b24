/*
 * Runs the dialog that adds a batch of users as contacts and, where needed, collects one
 * verification message for them. On Load it drops users already in the roster and hands the rest
 * to a background thread, which adds plain users to the roster directly and gathers into
 * _userInfoNeedList those whose profile value says a request is required. The form starts with
 * only the "processing" label showing. If nobody is left, a result message appears; otherwise the
 * input area is shown listing those users. The submit button sends one auth request for all listed
 * users from a second thread that marshals back onto the UI thread.
 */
using IMPP.Client.Business.AddMoreFriends.Contorls;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.status;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.AddMoreFriends.WindowForm
{
    /// <summary>
    /// 附言窗体
    /// </summary>
    public partial class frmAddMoreFriend : CCSkinMain
    {
        /// <summary>
        /// Delegate run by the thread started from the submit button; it only calls
        /// sendPersonInviInfo.
        /// </summary>
        private ThreadStart threadGetGroupInfo;
        /// <summary>
        /// 联系人信息集合
        /// </summary>
        public List<UserInfo> UserJid
        {
            // Read by the Load handler, so the list must be assigned before the form is shown; an
            // empty list leads straight to the "already a contact" message.
            get { return _userInfoList; }
            set { _userInfoList = value; }
        }
        /// <summary>
        /// Default group for new contacts, kept when the caller's selected group is "我的设备";
        /// otherwise IsPersonNeedChecking overwrites it with that group.
        /// </summary>
        private string _groupName = "我的联系人";
        /// <summary>
        /// 联系人信息集合
        /// </summary>
        private List<IMPP.Common.UserInfo> _userInfoList = new List<UserInfo>();
        /// <summary>
        /// Users who need a verification message; filled on the background thread, then shown as
        /// list items and shrunk by their delete events.
        /// </summary>
        private List<IMPP.Common.UserInfo> _userInfoNeedList = new List<UserInfo>();
        /// <summary>
        /// Jids collected only when the request is sent, passed as one batch to SendPersonAuth.
        /// </summary>
        private List<string> _userJidList = new List<string>();

        private string _selectGroupItem = string.Empty;

        /// <summary>
        /// Thread started by the submit button; the close button aborts it if it exists.
        /// </summary>
        private Thread star;

        /// <summary>
        /// Message sent with the request; either the cleaned text box content or a default built
        /// from the current user's name.
        /// </summary>
        private string _lastAuthInfo = string.Empty;

        /// <summary>
        /// Worker running IsPersonNeedChecking; aborted when the form is disposed if still alive.
        /// </summary>
        private Thread _getPersonInfo;
        
        /// <summary>
        /// 初始化列表数据
        /// </summary>
        /// <param name="selectGroupItem"></param>
        public frmAddMoreFriend(string selectGroupItem)
        {
            // Stored before InitializeComponent so the group choice is ready before any Load work
            // starts.
            _selectGroupItem = selectGroupItem;
            InitializeComponent();
            // 设置鼠标滚轮在FlowLayoutPanel控件上时滚动视图的行为
            this.skinFlowLayoutPanel1.MouseWheel += new MouseEventHandler(skinFlowLayoutPanel1_MouseWheel);
            // Disposal ends the background check, and OnClosed disposes the form, so closing also
            // stops that thread.
            this.Disposed += new EventHandler(frmAddMoreFriend_Disposed);
        }

        private void frmAddMoreFriend_Disposed(object sender, EventArgs e)
        {
            if (_getPersonInfo != null)
                if (_getPersonInfo.IsAlive)
                    _getPersonInfo.Abort();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this.Dispose(true);
        }

        /// <summary>
        /// Toggles every control of the message-entry area together; true when users need
        /// verification, false after the request is sent.
        /// </summary>
        private void IsLblVisisble(bool isVisisble)
        {
            this.panel1.Visible = isVisisble;
            this.skinLabel1.Visible = isVisisble;
            this.skinLabel2.Visible = isVisisble;
            this.skinLabel3.Visible = isVisisble;
            this.skinWaterTextBox1.Visible = isVisisble;
            this.panelRightBottom.Visible = isVisisble;
            this.panelBorder.Visible = isVisisble;
            this.skinFlowLayoutPanel1.Visible = isVisisble;
            this.skinButton1.Visible = isVisisble;
            this.skinButton2.Visible = isVisisble;
            this.skinPanel3.Visible = isVisisble;
        }

        private void IsReminderVisisble(bool isLblVisisble)
        {
            // Resets the status label to its processing text and position, since the result
            // branches move it and replace its text.
            this.skinLabel4.Location = new System.Drawing.Point(132, 112);
            this.skinLabel4.Text = "正在处理,请稍后...";
            this.skinLabel4.Visible = isLblVisisble;
        }

        /// <summary>
        /// 获得添加好友列表
        /// </summary>
        /// <param name="frm"></param>
        private void GetContactsList(frmAddMoreFriend frm)
        {
            // Roster entries are matched by Jid only; if the roster list is null, every requested
            // user is treated as new.
            List<UserInfo> rosteridslIST = IMPPManager.Instance.RosterUserInfoList;
            List<UserInfo> userInfoExceptList = new List<UserInfo>();
            if (rosteridslIST != null)
            {
                foreach (IMPP.Common.UserInfo item in _userInfoList)
                {
                    if (!rosteridslIST.Exists(p => p.Jid == item.Jid))
                    {
                        userInfoExceptList.Add(item);
                    }
                }
            }
            else
            {
                userInfoExceptList = _userInfoList;
            }
            try
            {
                // All requested users are already contacts, so the "cannot add again" message and
                // a Close button are shown and no background thread starts.
                if (userInfoExceptList.Count == 0)
                {
                    if (frm != null && !frm.IsDisposed)
                    {
                        this.labIcon.Visible = true;
                        this.labIcon.Location = new System.Drawing.Point(35, 105);
                        this.skinLabel4.Location = new System.Drawing.Point(90, 112); 
                        this.skinLabel4.Text = "对方已是您的联系人，不能重复添加！";
                        this.skinPanel3.Visible = true;
                        this.skinButton2.Visible = true;
                        this.skinButton2.Text = "关闭";
                    }
                    return;
                }
            }
            catch (NullReferenceException err)
            {
                Loger.Error(err);
            }
            catch (Exception err)
            {
                Loger.Error("GetContactsList", err);
            }
            // Runs the roster calls off the UI thread; the form passes itself so the worker can
            // check disposal and marshal back through Invoke.
            _getPersonInfo = new Thread(() => IsPersonNeedChecking(userInfoExceptList, this));
            _getPersonInfo.Start();
        }
        /// <summary>
        /// 验证碰碰车信息是否是我的好友
        /// </summary>
        /// <param name="_userInfoExceptList"></param>
        /// <param name="frm"></param>
        /// <returns></returns>
        private void IsPersonNeedChecking(List<UserInfo> _userInfoExceptList, frmAddMoreFriend frm)
        {
            try
            {
                com.vision.smack.RosterManager rosterManager = IMPPManager.Instance.RosterManager;
                List<UserInfo> rosteridslIST = IMPPManager.Instance.RosterUserInfoList;

                if (frm != null && !frm.IsDisposed)
                {
                    foreach (IMPP.Common.UserInfo _item in _userInfoExceptList)
                    {
                        // The profile value ExistFirendByPhoneNumber is parsed as an int, with
                        // empty treated as 0; a status of 0 means the user is added without a
                        // message, and any other value queues them for verification.
                        string _expansion = UserInfoManager.getUserInfo(_item.Jid, false).GetExpansion(UserInfoExpansionType.ExistFirendByPhoneNumber);
                        int _firendStatus = string.IsNullOrEmpty(_expansion) ? 0 : int.Parse(_expansion);

                        // Reassigned each pass, but the value is the same for every user, so all
                        // of them go into one group.
                        if (_selectGroupItem != "我的设备")
                        {
                            _groupName = _selectGroupItem;
                        }

                        if (_firendStatus == 0)
                        {
                            // A user not yet in the roster is added to the chosen group. A user
                            // already present is only moved there, with their first group and
                            // nickname updated locally, when the roster entry is marked as a
                            // stranger.
                            if (!rosterManager.IsContain(new Jid(_item.Jid)))
                            {
                                rosterManager.addContact(new Contact(_item.Jid, null, _groupName), true);
                            }
                            else
                            {
                                string jid = new Jid(_item.Jid).getBareJid();
                                MyRoster contact = rosterManager.GetRosterByJid(jid);

                                if (StatusCachePool.GetInstance().IsStranger(contact))
                                {
                                    Contact appearInfo = new Contact(jid, _item.Id, _groupName);
                                    rosterManager.ChangeRoster2Group(appearInfo, _groupName);
                                    contact.Groups[0] = _groupName;
                                    contact.Nick = _item.Name;
                                }
                            }
                        }
                        else
                        {
                            _userInfoNeedList.Add(_item);
                        }
                    }
                }

                // Nobody needs a message, so every user was handled directly and the success text
                // is shown on the UI thread; the entry area stays hidden.
                if (_userInfoNeedList.Count == 0)
                {
                    if (frm != null && !frm.IsDisposed)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            this.labIcon.Visible = true;
                            this.labIcon.Image = ResManager<System.Drawing.Image>.Resource("addfriendtipsuccend");
                            this.labIcon.Location = new System.Drawing.Point(97, 105);
                            this.skinLabel4.Location = new System.Drawing.Point(149, 112);
                            this.skinLabel4.Text = "联系人添加成功！";
                            this.skinPanel3.Visible = true;
                            this.skinButton2.Visible = true;
                            this.skinButton2.Text = "关闭";
                        }));
                    }
                    return;
                }

                // Also checks Disposing, because Invoke on a form that is being torn down would
                // fail.
                if (frm != null && !frm.IsDisposed && !frm.Disposing)
                {
                    frm.Invoke(new Action(() =>
                    {
                        // Building the list on the UI thread is required, because the item
                        // controls are created and added to skinFlowLayoutPanel1 here.
                        AddInviteInfo(frm);
                    }));
                }

            }
            catch (NullReferenceException err)
            {
                Loger.Error(err);
            }
            catch (Exception err)
            {
                Loger.Error(err);
            }
        }
        /// <summary>
        /// 绑定验证信息
        /// </summary>
        /// <param name="frm"></param>
        private void AddInviteInfo(frmAddMoreFriend frm)
        {
            try
            {
                // The entry area is revealed and the processing label hidden before the empty
                // check, so even an empty need list leaves the input controls showing.
                IsLblVisisble(true);
                IsReminderVisisble(false);
                if (_userInfoNeedList.Count == 0)
                {
                    return;
                }

                if (frm != null && !frm.IsDisposed)
                {
                    for (int i = 0; i < _userInfoNeedList.Count; i++)
                    {
                        // Each user gets a list item whose delete event removes that user from
                        // both the need list and the panel, keeping the two in step.
                        UserInfoLists fileRetran = new UserInfoLists(_userInfoNeedList[i]);
                        fileRetran.FileRetransmssionDeleteEvent += new UserInfoLists.FileSendForwardingDeleteHandler(fileRetran_FileRetransmssionDeleteEvent);
                        this.skinFlowLayoutPanel1.Controls.Add(fileRetran);
                    }
                }
                if (_getPersonInfo != null)
                    _getPersonInfo.Abort();
            }
            catch (NullReferenceException err)
            {
                Loger.Error(err);
            }
            catch (Exception err)
            {
                Loger.Error(err);
            }
        }

        /// <summary>
        /// After removing every item, the need list is empty, and submitting then shows the "no
        /// contacts to verify" box and closes the form.
        /// </summary>
        private void fileRetran_FileRetransmssionDeleteEvent(UserInfoLists sender, UserInfo e)
        {
            if (sender != null)
            {
                this._userInfoNeedList.Remove(e);
                skinFlowLayoutPanel1.Controls.Remove(sender);
            }
        }

        /// <summary>
        /// 如果Panel中滚动条滚动的区域超过显示区域 (Panel中控件的总高 > Panel的高),则本控件重绘制
        /// 解决滚轮快速滚动时，出现内容显示不全
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinFlowLayoutPanel1_MouseWheel(object sender, MouseEventArgs e)
        {
            int _intitindex = this.skinFlowLayoutPanel1.VerticalScroll.Value;
            // Scrollindex is a property of the skin panel; while the scroll position is at or
            // below it, the panel is redrawn so fast wheel scrolling does not leave items half
            // painted.
            if (this.skinFlowLayoutPanel1.VerticalScroll.Value <= skinFlowLayoutPanel1.Scrollindex)
            {
                this.skinFlowLayoutPanel1.Invalidate();
            }
        }

        private void skinButton1_Click_1(object sender, EventArgs e)
        {
            // RegStr returning true means the text holds characters that are not allowed; the send
            // is refused and focus returns to the box.
            this._lastAuthInfo = this.skinWaterTextBox1.Text.Trim();
            if (RegValue.RegStr(this._lastAuthInfo))
            {
                MessageBoxEx.Show("不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                skinWaterTextBox1.Focus();
                return;
            }
            // Any CRLF that slipped past the TextChanged filter is stripped again here, so the
            // sent message is a single line.
            if (this._lastAuthInfo.Contains("\r\n"))
            {
                string[] _spaceChars = { "\r\n" };
                for (int i = 0; i < _spaceChars.Length; i++)
                {
                    this._lastAuthInfo = this._lastAuthInfo.Replace(_spaceChars[i], string.Empty);
                }
            }

            // An empty message falls back to "我是" plus the current user's name; for a user named
            // Li the text sent is "我是Li".
            if (this._lastAuthInfo == string.Empty)
            {
                UserInfo _userInfo = IMPPManager.Instance.UserInfo;
                this._lastAuthInfo = "我是" + _userInfo.Name + "";
            }
            // The box closes the form whether it returns OK or Cancel.
            if (_userInfoNeedList.Count == 0)
            {
                DialogResult dialogresult = MessageBoxEx.Show("没有需要验证的联系人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (dialogresult == DialogResult.OK || dialogresult == DialogResult.Cancel)
                    this.Close();
                return;
            }
            try
            {
                threadGetGroupInfo = delegate()
                {
                    sendPersonInviInfo();
                };
                star = new Thread(threadGetGroupInfo);
                star.Start();
            }
            catch (Exception e2)
            {
                Loger.Error("skinButton1_Click_1", e2);
            }
        }

        private void sendPersonInviInfo()
        {
            // Although started on a thread, the whole body runs on the UI thread through Invoke,
            // including SendPersonAuth.
            this.Invoke(new Action(() =>
            {
                foreach (UserInfo item in _userInfoNeedList)
                {
                    this._userJidList.Add(item.Jid);
                }
                PersonAuthManager.GetInstance().SendPersonAuth(this._userJidList, this._lastAuthInfo, this._groupName);
                // After sending, the entry controls are hidden, which also hides the submit button
                // so the same batch cannot be sent twice from this form.
                this.labIcon.Visible = true;
                this.labIcon.Image = ResManager<System.Drawing.Image>.Resource("addfriendtipsuccend");
                this.labIcon.Location = new System.Drawing.Point(50, 105);
                this.skinLabel4.Location = new System.Drawing.Point(105, 112);
                this.skinLabel4.Text = "联系人添加请求已经发送成功！";
                this.skinLabel4.Visible = true;
                this.IsLblVisisble(false);
                this.skinButton2.Visible = true;
                this.skinPanel3.Visible = true;
                this.skinButton2.Text = "关闭";
            }));

        }

        /// <summary>
        /// Used both as Cancel and as the Close button of each result message.
        /// </summary>
        private void skinButton2_Click_1(object sender, EventArgs e)
        {
            if (star != null)
            {
                star.Abort();
            }
            this.Close();
        }

        /// <summary>
        /// 申请信息长度验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinWaterTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Spaces and line breaks are removed as they are typed and the caret moves to the end.
            // Typing "ab c" leaves "abc" and the counter shows "3/50", matching the box's
            // 50-character MaxLength.
            if (skinWaterTextBox1.Text.Contains(Environment.NewLine) || skinWaterTextBox1.Text.Contains(" "))
            {
                skinWaterTextBox1.Text = skinWaterTextBox1.Text.Replace(Environment.NewLine, string.Empty).Replace(" ", string.Empty);
                skinWaterTextBox1.SelectionStart = skinWaterTextBox1.Text.Length;
            }
            skinLabel2.Text = skinWaterTextBox1.Text.Length + "/" + 50;
        }

        private void skinWaterTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed so the multiline box never gets a line break from the keyboard.
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void skinFlowLayoutPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the list gives it focus so that its MouseWheel handler receives wheel
            // events.
            this.skinFlowLayoutPanel1.Focus();
        }

        private void frmAddMoreFriend_Load(object sender, EventArgs e)
        {
            // Any exception from the roster filter or the UI update is logged so loading the form
            // does not fail.
            if (_userInfoList != null)
            {
                try
                {
                    GetContactsList(this);
                }catch(Exception ex)
                {
                    Loger.Error(ex);
                }
            }
        }
    }
}
