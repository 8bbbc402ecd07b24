/*
 * A skinned search box that waits for a pause in typing, looks up users matching the entered key
 * and shows them as one group in the attached ChatListBox. Each qualifying text change resets the
 * shared search flags on IMPPManager.Instance, stamps the time and keeps a 10 ms polling timer
 * running. Once 500 ms pass with no new input, the timer thread marshals onto the UI thread,
 * clears the list and calls SearchShow, which builds one sub-item per returned user. Arrow keys
 * move the selection and Enter opens a chat. The close icon, Escape, losing focus or a click
 * outside the box clear or dismiss the results. ChatList must be assigned before the user types,
 * because every handler uses it directly.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Framework.Utils;
using IMPP.Common.Soap;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Controls
{
    /// <summary>
    /// 搜索框
    /// </summary>
    public class UC_Search : SkinTextBox
    {
        //输入检测计数器
        System.Timers.Timer _inputTimer;

        /// <summary>
        /// Time of the last qualifying text change; the timer compares the current time against it
        /// to detect a pause in typing.
        /// </summary>
        DateTime _inputDt;

        /// <summary>
        /// Added to the current time in inputTimer_Elapsed, so the search fires once now minus 500
        /// ms has reached _inputDt.
        /// </summary>
        double _overTime = -500d;

        /// <summary>
        /// Result list set through ChatList; it stays null until a caller assigns it.
        /// </summary>
        private ChatListBox _chatList;

        //是否选中搜索框
        bool _isFocus = false;

        /// <summary>
        /// 当前图标为放大镜还是关闭按钮  Close：关闭按钮， Search：放大镜
        /// </summary>
        string IcoName;

        /// <summary>
        /// Disposed in Dispose when present; InitializeComponent never assigns it, so it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Loading indicator, hidden at start and hidden again on cancel or after results are
        /// shown.
        /// </summary>
        private System.Windows.Forms.PictureBox picLoad;

        /// <summary>
        /// ChatListBox列表
        /// </summary>
        [Description("ChatListBox列表")]
        public ChatListBox ChatList
        {
            get { return _chatList; }
            set { _chatList = value; }
        }

        public UC_Search()
        {
            InitializeComponent();
            // Replaces the shared result group on IMPPManager.Instance that SearchShow refills and
            // the key handlers walk; each new instance of this control replaces it again.
            IMPPManager.Instance.chatItem = new ChatListItem();
            LoadEvent();

            this.SkinTxt.WaterText = "按帐号、姓名、拼音查询联系人";

            // The timer only polls; restarting it per keystroke is unnecessary because each
            // keystroke just moves _inputDt forward. It is not started until the text changes.
            _inputTimer = new System.Timers.Timer();
            _inputTimer.Interval = 10;
            _inputTimer.Elapsed += new ElapsedEventHandler(inputTimer_Elapsed);
        }

        /// <summary>
        /// Runs for a left-button press anywhere, delivered by the global message filter. It acts
        /// only while the box has focus, clears that flag, and moves focus to Parent when the press
        /// is outside this control, which runs the LostFocus handling.
        /// </summary>
        void _globalMeg_LBUTTONDOWNSCREEN(object sender, MouseEventArgs e)
        {
            if (!_isFocus)
            {
                return;
            }

            _isFocus = false;

            // Converts the control's top-left corner to screen coordinates so the rectangle can be
            // compared with e.X and e.Y.
            Point p = this.PointToScreen(Point.Empty);
            Rectangle selfRect = new Rectangle(p.X, p.Y, this.Width, this.Height);

            if (!selfRect.Contains(e.X, e.Y))
            {
                this.Parent.Focus();
            }
        }
        /// <summary>
        /// 添加事件
        /// </summary>
        private void LoadEvent()
        {
            this.IconClick += new EventHandler(txtSearch_IconClick);
            this.SkinTxt.GotFocus += new EventHandler(SkinTxt_GotFocus);
            this.SkinTxt.LostFocus += new EventHandler(SkinTxt_LostFocus);
            this.SkinTxt.TextChanged += new EventHandler(SkinTxt_TextChanged);
            this.SkinTxt.Click += new EventHandler(SkinTxt_Click);
            this.SkinTxt.KeyDown += new KeyEventHandler(SkinTxt_KeyDown);

            // Registering the filter lets clicks outside this control reach
            // _globalMeg_LBUTTONDOWNSCREEN.
            GlobalMessageHandler _globalMeg = new GlobalMessageHandler();

            _globalMeg.LeftButtonDownScreen += _globalMeg_LBUTTONDOWNSCREEN;
            GlobalMessageHandler.AddMessageFilter(_globalMeg);
        }


        void SkinTxt_TextChanged(object sender, EventArgs e)
        {
            // After RegValue.ReplaceErrStr and trimming, a key longer than one character starts a
            // search: "ab" has length 2, so flags reset, paging returns to 1 and the timer runs.
            // One character or whitespace cancels any pending search instead.
            if (RegValue.ReplaceErrStr(this.Text.Trim()).Length > 1)
            {
                IMPPManager.Instance.searchCanceled = false;
                IMPPManager.Instance.searchFinished = false;
                IMPPManager.Instance.searchPage = 1;
                this.Icon = ResManager<Image>.Resource("tool_main_search_close");

                _inputDt = DateTime.Now;

                // Starting an already running timer keeps it going, so fast typing only pushes the
                // deadline later.
                _inputTimer.Start();

                // 模糊搜索请求后快速清空输入搜索框文本后
                // 出现遮挡已在线的用户
                this._chatList.Visible = true;

                // With no results yet, the selection is cleared so the key handlers find no stale
                // sub-item.
                if (this._chatList.Items.Count < 1)
                {
                    this._chatList.SelectSubItem = null;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(this.Text))
                {
                    // The cancel flag makes a timer callback that already passed its deadline skip
                    // SearchShow.
                    IMPPManager.Instance.searchCanceled = true;
                    picLoad.Visible = false;
                    _inputTimer.Stop();
                    _chatList.Items.Clear();
                    _chatList.Visible = false;
                    this.Icon = ResManager<Image>.Resource("tool_main_search_search");
                    this._chatList.Visible = false;
                    this._chatList.SelectSubItem = null;
                }
                else
                {
                    // A single character cancels the pending search but leaves earlier results on
                    // screen.
                    IMPPManager.Instance.searchCanceled = true;
                    picLoad.Visible = false;
                    _inputTimer.Stop();
                }
            }
        }

        /// <summary>
        /// 检测搜索输入输入文本时间超过500毫秒后执行程序
        /// </summary>
        void inputTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Example: last keystroke at 10:00:00.000; a poll at 10:00:00.300 compares
                // 09:59:59.800 with the stamp and waits, and the first poll at or after
                // 10:00:00.500 passes, stops the timer and runs the search.
                if (DateTime.Now.AddMilliseconds(_overTime) >= _inputDt)
                {
                    this._inputTimer.Stop();
                    // The UI work runs through Invoke only, and only while the control is not
                    // disposed. The list and scroll are reset before searchCanceled is checked, so
                    // a canceled search still leaves an empty list.
                    if (this.InvokeRequired && !this.IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            this._chatList.Items.Clear();
                            this._chatList.chatVScroll.Value = 0;
                            IMPPManager.Instance.chatItem.SubItems.Clear();

                            if (!IMPPManager.Instance.searchCanceled)
                            {
                                SearchShow();
                                picLoad.Visible = false;
                            }
                        }));
                    }
                }
            }
            catch (NullReferenceException nullRef)
            {
                Loger.Error(nullRef);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 搜索结果
        /// </summary>
        private void SearchShow()
        {
            try
            {
                int index;
                // A request is sent only when ReplaceIllegalChat leaves the trimmed text
                // unchanged; if it alters any character, nothing is requested and the list stays
                // empty.
                string strKey = RegValue.ReplaceIllegalChat(this.Text.Trim());
                if (strKey.Equals(this.Text.Trim()))
                {
                    bool limited = false;

                    // Asks for page 1 within Config.OrganizeID; limited is passed by ref but not
                    // read afterwards.
                    var list = UtilsPweb.GetUserInfoListBySearch(Config.OrganizeID, strKey, 1, ref limited);

                    if (list != null && list.Length > 0)
                    {
                        var tlist = list.ToList();
                        IMPPManager.Instance.chatItem.IsOpen = false;
                        foreach (UserInfoDTO_ userInfo in tlist)
                        {
                            var ct = new IMPP.Common.UserInfo(userInfo);

                            ChatListSubItem sub = new ChatListSubItem(userInfo.name, userInfo.name, "");
                            // Tag keeps the UserInfo that the Enter handler casts back to open a
                            // chat; NicName holds its Id.
                            sub.NicName = ct.Id;
                            sub.Tag = ct;

                            // Any value other than "女", including empty or null, gets the male
                            // head image.
                            if (userInfo.sex == "女")
                            {
                                sub.HeadImage = ResManager<Image>.Resource("chat_Woman_Online");
                            }
                            else
                            {
                                sub.HeadImage = ResManager<Image>.Resource("chat_Man_Online");
                            }
                            // Shows the department after the first "/": "A/B/C" becomes "B/C".
                            // With no slash, or a slash at index 0, the whole name is kept.
                            index = ct.DeptName.IndexOf("/");

                            if (index > 0)
                            {
                                sub.PersonalMsg = ct.DeptName.Substring(index+1);
                            }
                            else
                            {
                                sub.PersonalMsg = ct.DeptName;
                            }
                            sub.PersonalDeptName = ct.DeptName;
                            IMPPManager.Instance.chatItem.SubItems.Add(sub);
                        }
                        this._chatList.Items.Add(IMPPManager.Instance.chatItem, true);
                        this._chatList.SelectItem = IMPPManager.Instance.chatItem;
                        // SubItems[0] exists because the list was non-empty, and selecting it lets
                        // Enter work at once.
                        this._chatList.SelectSubItem = IMPPManager.Instance.chatItem.SubItems[0];

                        this._chatList.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A ticket-validation failure raises Tickets.StCount and requests a new ticket.
                // Once the count exceeds ServiceTicket.CASRequestCount(), the user is told to log
                // in again, whether the renewal succeeded or threw. The network message is shown
                // for every exception.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount += 1;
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
                MessageBoxEx.Show("无法加载数据，网络连接存在异常！", "信息提示", MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
            }
        }


        private void SkinTxt_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape acts like clicking the icon, which does something only while IcoName is
            // "Close".
            if (e.KeyData == Keys.Escape)
            {
                txtSearch_IconClick(this, EventArgs.Empty);
                return;
            }

            // Enter and the arrow keys need a non-empty list with a selected group; Enter also
            // needs SelectSubItem to be set.
            if (_chatList.Items.Count > 0 && _chatList.SelectItem != null)
            {
                int index;
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        IMPP.Common.UserInfo ento = (IMPP.Common.UserInfo)_chatList.SelectSubItem.Tag;
                        var conn = IMPPManager.Instance.Connection;
                        UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(conn, ento.Jid, null, null), false);
                        break;
                    // Down finds the current sub-item and moves to the next one, staying on the
                    // last. From index 8 onward it also adds 53 to the scroll value.
                    case Keys.Down:
                        for (int i = 0; i < _chatList.SelectItem.SubItems.Count; i++)
                        {
                            if (_chatList.SelectSubItem == _chatList.SelectItem.SubItems[i])
                            {
                                index = i;

                                if (index != _chatList.SelectItem.SubItems.Count - 1)
                                {
                                    _chatList.SelectSubItem = _chatList.SelectItem.SubItems[index + 1];
                                }
                                else
                                {
                                    _chatList.SelectSubItem = _chatList.SelectItem.SubItems[index];
                                }

                                if (index > 7)
                                {
                                    _chatList.chatVScroll.Value += 53;
                                }

                                break;
                            }
                        }
                        break;
                    // Up moves to the previous sub-item, staying on the first. With 20 results,
                    // leaving index 5 selects index 4; since 5 < 13, the scroll jumps to that
                    // item's Y.
                    case Keys.Up:
                        for (int i = 0; i < _chatList.SelectItem.SubItems.Count; i++)
                        {
                            if (_chatList.SelectSubItem == _chatList.SelectItem.SubItems[i])
                            {
                                index = i;

                                if (index != 0)
                                {
                                    _chatList.SelectSubItem = _chatList.SelectItem.SubItems[index - 1];
                                }
                                else
                                {
                                    _chatList.SelectSubItem = _chatList.SelectItem.SubItems[index];
                                }

                                if (index < _chatList.SelectItem.SubItems.Count - 7)
                                {
                                    _chatList.chatVScroll.Value = _chatList.SelectSubItem.Bounds.Y;
                                }

                                break;

                            }
                        }
                        break;
                }
            }
        }

        private void SkinTxt_Click(object sender, EventArgs e)
        {
            // Clicking reapplies the focused look and the "Close" icon state even if focus did not
            // change.
            SkinTxt_GotFocus(sender, e);
        }

        private void SkinTxt_LostFocus(object sender, EventArgs e)
        {
            // Only empty or whitespace text resets the icon and hides the list; the grey
            // background is applied in every case.
            if (string.IsNullOrWhiteSpace(this.SkinTxt.Text))
            {
                this.SkinTxt.Text = "";
                this.Icon = ResManager<Image>.Resource("tool_main_search_search");
                _chatList.Items.Clear();
                _chatList.Visible = false;

                IcoName = "Search";
            }
            this.SkinTxt.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
        }

        private void SkinTxt_GotFocus(object sender, EventArgs e)
        {
            _isFocus = true;
            // Layout is suspended so the icon and colour changes are applied together; IcoName
            // "Close" lets the icon click clear the box.
            this.SuspendLayout();
            this.Icon = ResManager<Image>.Resource("tool_main_search_close");
            this.SkinTxt.BackColor = Color.FromArgb(250, 250, 250);
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.ResumeLayout();
            IcoName = "Close";
        }

        private void txtSearch_IconClick(object sender, EventArgs e)
        {
            if (IcoName == "Close")
            {
                // Runs the LostFocus handling first. Setting Text to "" then raises TextChanged,
                // which cancels any pending search before the list is hidden.
                SkinTxt_LostFocus(sender, e);
                if (this.SkinTxt.Text != "")
                {
                    this.SkinTxt.Text = "";
                    this.Icon = ResManager<Image>.Resource("tool_main_search_search");
                    _chatList.Items.Clear();
                    _chatList.chatVScroll.Value = 0;
                    _chatList.Visible = false;

                    IcoName = "Search";
                }
                this.Parent.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the box at 252×29 with a 28-pixel right padding; picLoad is anchored right at x
        /// 233, inside that padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.picLoad = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).BeginInit();
            this.SuspendLayout();
            // 
            // picLoad
            // 
            this.picLoad.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picLoad.Location = new System.Drawing.Point(233, 9);
            this.picLoad.Name = "picLoad";
            this.picLoad.Size = new System.Drawing.Size(16, 11);
            this.picLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoad.TabIndex = 1;
            this.picLoad.TabStop = false;
            this.picLoad.Visible = false;
            // 
            // UC_Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.picLoad);
            this.Icon = ResManager<Image>.Resource("tool_main_search_search");
            this.IconIsButton = true;
            this.Name = "UC_Search";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 28, 5);
            this.Size = new System.Drawing.Size(252, 29);
            this.Controls.SetChildIndex(this.picLoad, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
