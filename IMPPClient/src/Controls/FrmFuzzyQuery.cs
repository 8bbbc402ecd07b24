/*
 * Provides a collapsible search bar that looks users up by the typed text and fills a shared
 * ChatListBox with the matches. Each text change long enough to search records a time and starts a
 * 10 ms polling timer. Once a second passes with no further typing, the timer clears the list and
 * starts a BackgroundWorker. The worker calls the search service and marshals the results back to
 * the UI thread for SearchUserShow. The result group lives in IMPPManager.Instance.chatItem, and
 * the searchCanceled flag there lets text edits stop pending searches. ChatList must be assigned
 * before any text is typed, because the handlers use it without a null check.
 */
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Framework.Utils;
using System.Timers;
using IMPP.UI.SkinControl;
using IMPP.Common.Soap;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Controls
{
    public class FrmFuzzyQuery : CCSkinMain
    {
        public FrmFuzzyQuery()
        {
            InitializeComponent();
            // The results' group, shared with the result list as UC_Search shares it.
            IMPPManager.Instance.chatItem = new ChatListItem();
            _buttonState = ButtonState.Search;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so inputTimer_Elapsed
            // marshals its UI work with Invoke.
            _inputTimer = new System.Timers.Timer();
            // Polls every 10 ms; the quiet period itself comes from _overTime, so this only bounds
            // how late after that period the search starts.
            _inputTimer.Interval = 10;
            _inputTimer.Elapsed += new ElapsedEventHandler(inputTimer_Elapsed);
            skinAlphaTxt.ImeMode = ImeMode.Hangul;

            backSearchWorker.DoWork += backSearchWorker_DoWork;
            backSearchWorker.WorkerSupportsCancellation = true;

            // Runs after InitializeComponent so that Width and Height already hold the designer's
            // 286 by 32 when the background is sampled.
            updateControlBackColor();

            this.skinAlphaTxt.LostFocus += new System.EventHandler(this.skinAlphaTxt_LostFocus);
            this.Disposed += new System.EventHandler(this.FrmFuzzyQuery_Disposed);
        }
        /// <summary>
        /// Time of the last text change long enough to search; inputTimer_Elapsed compares it
        /// against the quiet period.
        /// </summary>
        private DateTime _inputDt;
        private System.Timers.Timer _inputTimer;
        /// <summary>
        /// 查询
        /// </summary>
        private BackgroundWorker backSearchWorker = new BackgroundWorker();
        /// <summary>
        /// Negative offset in milliseconds added to the current time in inputTimer_Elapsed. The
        /// search fires once now minus 1000 ms reaches _inputDt, so typing at T and again at T+600
        /// ms delays the search until T+1600 ms.
        /// </summary>
        private double _overTime = -1000;
        
        private ChatListBox _chatList = null;
        public ChatListBox ChatList
        {
            get { return _chatList; }
            set { _chatList = value; }
        }

        #region 后台检索Worker

        private void backSearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string searchKey = RegValue.ReplaceIllegalChat(this.skinAlphaTxt.Text.Trim());
                // Searches only when cleaning removed nothing from the trimmed text; input that
                // ReplaceIllegalChat changes runs no search and leaves the list empty.
                if (searchKey.Equals(skinAlphaTxt.Text.Trim()))
                {
                    bool isBegin = false;
                    // Always asks for page 1; the call fills isBegin, but nothing here reads it.
                    var list = UtilsPweb.GetUserInfoListBySearch(Config.OrganizeID, searchKey, 1, ref isBegin);
                    // Checked after the blocking call, so results from a search cancelled during
                    // it, for example by emptying the box, are dropped.
                    if (backSearchWorker.CancellationPending)
                    {
                        return;
                    }
                    if (list != null && list.Length > 0)
                    {
                        List<UserInfoDTO_> arrList = list.ToList();
                        IMPPManager.Instance.chatItem.IsOpen = false;

                        // SearchUserShow creates and adds controls, so it is run on the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                this.SearchUserShow(arrList);

                            }));
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // When the message contains the ticket-validation failure text, the failure is
                // counted and a new service ticket is requested. The user is told to log in again
                // only once the count exceeds ServiceTicket.CASRequestCount(), whether or not the
                // renewal threw.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        IMPP.Common.Soap.GetTicket.GetSt(Tickets.TokenUrl);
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
                backSearchWorker.CancelAsync();
                Loger.Error(ex);
            }
        }


        #endregion

        #region 事件
        /// <summary>
        /// Collapses only when the box is left empty. Setting Close first makes UpdateControlsState
        /// take its Close branch, which restores the watermark and hides the list.
        /// </summary>
        private void skinAlphaTxt_LostFocus(object sender, EventArgs e)
        {

            if (this.skinAlphaTxt.Text.Trim() == string.Empty)
            {
                _buttonState = ButtonState.Close;
                this.UpdateControlsState();
            }
        }

        /// <summary>
        /// Unhooks the handler added in the constructor and sets the cancellation flag of a search
        /// that is still running.
        /// </summary>
        private void FrmFuzzyQuery_Disposed(object sender, EventArgs e)
        {
            this.skinAlphaTxt.LostFocus -= new System.EventHandler(this.skinAlphaTxt_LostFocus);
            if (backSearchWorker.IsBusy)
            {
                backSearchWorker.CancelAsync();
                backSearchWorker.Dispose();
            }
        }

        private void inputTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

            try
            {
                // True once at least 1000 ms have passed since _inputDt (see _overTime); earlier
                // ticks do nothing and leave the timer running.
                if (DateTime.Now.AddMilliseconds(_overTime) >= _inputDt)
                {
                    // Stopped before the marshalled work so that later ticks cannot start a second
                    // search; it is restarted below only when a previous search must finish first.
                    _inputTimer.Stop();
                    if (this.InvokeRequired && !IsDisposed)
                    {
                        this.Invoke(new Action(() =>
                        {
                            _chatList.Items.Clear();
                            _chatList.chatVScroll.Value = 0;
                            IMPPManager.Instance.chatItem.SubItems.Clear();

                            #region 后台检索
                            // If the previous search is still running, it is cancelled and the
                            // timer keeps polling until the worker is free to search again.
                            if (!IMPPManager.Instance.searchCanceled && !backSearchWorker.IsBusy)
                            {
                                backSearchWorker.RunWorkerAsync();
                            }
                            else if (!IMPPManager.Instance.searchCanceled)
                            {
                                // _inputDt is not updated here, so the restarted timer passes the
                                // quiet-period check on its next tick, about 10 ms later, and
                                // retries until the worker is free.
                                backSearchWorker.CancelAsync();
                                _inputTimer.Start();
                            }
                            #endregion
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// The label is visible only while the bar is collapsed, so a click on it opens the text
        /// box.
        /// </summary>
        private void skinLblWaterTxt_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateControlsState();
        }

        private void skinAlphaTxt_TextChanged(object sender, EventArgs e)
        {
            string str = RegValue.ReplaceErrStr(this.skinAlphaTxt.Text.Trim());

            // Searches only when the cleaned text is more than one UTF-8 byte: a single ASCII
            // letter is 1 byte and waits, while one CJK character is 3 bytes and searches.
            if (Encoding.UTF8.GetBytes(str).Length > 1)
            {
                // Resets the shared flags and page so that a new search may run;
                // inputTimer_Elapsed checks searchCanceled before starting the worker.
                IMPPManager.Instance.searchCanceled = false;
                IMPPManager.Instance.searchFinished = false;
                IMPPManager.Instance.searchPage = 1;

                // Each such keystroke pushes _inputDt forward, which restarts the quiet period.
                _inputDt = DateTime.Now;
                _inputTimer.Start();
                _chatList.Visible = true;
                if (_chatList.Items.Count < 1)
                {
                    _chatList.SelectSubItem = null;
                }
            }
            else if (this.skinAlphaTxt.Text.Trim() == string.Empty)
            {
                // Empty box: stop the timer and the worker, then empty and hide the result list.
                IMPPManager.Instance.searchCanceled = true;
                _inputTimer.Stop();
                backSearchWorker.CancelAsync();
                _chatList.Items.Clear();
                _chatList.Visible = false;
                _chatList.SelectSubItem = null;
            }
            else
            {
                // One-byte text stops any pending search but leaves results already shown in
                // place.
                IMPPManager.Instance.searchCanceled = true;
                _inputTimer.Stop();
            }

        }

        /// <summary>
        /// Keyboard navigation within the single result group; it acts only when results are listed
        /// and a group is selected.
        /// </summary>
        private void skinAlphaTxt_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyData == Keys.Escape)
            {
                return;
            }
            if (_chatList.Items.Count > 0 && _chatList.SelectItem != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        // Enter opens a one-to-one chat with the selected user, whose UserInfo
                        // SearchUserShow stored in Tag.
                        UserInfo user = (UserInfo)(_chatList.SelectSubItem.Tag);
                        XMPPConnection conn = IMPPManager.Instance.Connection;
                        IMPP.Client.Framework.Utils.UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(conn, user.Jid, null, null), false);
                        break;
                    case Keys.Down:
                        // Finds the position of the selected subitem, then moves one down and
                        // stays put on the last. When the old position is past the eighth row, the
                        // scrollbar advances by a fixed 53.
                        for (int i = 0; i < _chatList.SelectItem.SubItems.Count; i++)
                        {
                            if (_chatList.SelectSubItem == _chatList.SelectItem.SubItems[i])
                            {
                                int index = i;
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
                                    _chatList.chatVScroll.Value = _chatList.chatVScroll.Value + 53;
                                }
                                break;
                            }
                        }
                        break;
                    case Keys.Up:
                        // Mirror of Down: moves one up and stays put on the first. It scrolls to
                        // the new item's top while the old position is more than seven rows from
                        // the end; with 20 items, positions 0 to 12 scroll.
                        for (int i = 0; i < _chatList.SelectItem.SubItems.Count; i++)
                        {
                            if (_chatList.SelectSubItem == _chatList.SelectItem.SubItems[i])
                            {
                                int index = i;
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

        private void skinPBImg_Click(object sender, EventArgs e)
        {
            // The icon clears and collapses the bar only in Close state, that is, while the text
            // box is open.
            if (_buttonState == ButtonState.Close)
            {
                UpdateControlsState();
            }
        }

        private void FrmFuzzyQuery_MouseUp(object sender, MouseEventArgs e)
        {
            // A click anywhere on the form opens the text box while the bar is collapsed.
            if (_buttonState == ButtonState.Search)
            {
                UpdateControlsState();
            }
        }

        #endregion
        /// <summary>
        /// 显示模糊查询结果
        /// </summary>
        /// <param name="arrList"></param>
        private void SearchUserShow(List<UserInfoDTO_> arrList)
        {
            int index;
            // Turns each DTO into a subitem of the shared group and keeps a UserInfo in Tag for
            // the Enter-key chat.
            foreach (var user in arrList)
            {
                UserInfo us = new UserInfo(user);
                ChatListSubItem userItem = new ChatListSubItem(user.name, user.name, string.Empty);
                // Read from config for each user: when it is set, the account Id is shown as the
                // nickname; otherwise no nickname is shown.
                _isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
                if (!_isShowAcctNo)
                {
                    userItem.NicName = null;
                }
                else
                {
                    userItem.NicName = us.Id;
                }
                userItem.Tag = us;
                // Picks the head image by comparing sex with a fixed literal; any other value,
                // including null, gets the man image.
                if(user.sex == "女")
                {
                    userItem.HeadImage = ResManager<System.Drawing.Image>.Resource("chat_Woman_Online");
                }
                else
                {
                    userItem.HeadImage = ResManager<System.Drawing.Image>.Resource("chat_Man_Online");
                }
                // PersonalMsg drops the first path segment: "A/B/C" gives "B/C". With no slash, or
                // a slash at position 0, the full name is kept.
                index = us.DeptName.IndexOf("/");
                if (index > 0)
                {
                    userItem.PersonalMsg = us.DeptName.Substring(index + 1);
                }
                else
                {
                    userItem.PersonalMsg = us.DeptName;
                }
                userItem.PersonalDeptName = us.DeptName;
                IMPPManager.Instance.chatItem.SubItems.Add(userItem);
            }
            // inputTimer_Elapsed emptied both the list and the group before the worker ran, so the
            // group is added once per search.
            _chatList.Items.Add(IMPPManager.Instance.chatItem, true);
            _chatList.SelectItem = IMPPManager.Instance.chatItem;
            // SubItems[0] exists because the worker calls this only with a non-empty list.
            _chatList.SelectSubItem = IMPPManager.Instance.chatItem.SubItems[0];
            _chatList.Visible = true;
        }


        #region 显示样式
        /// <summary>
        /// Gives the borderless text box the colour under the bar's centre. It paints the back
        /// colour and the search background onto a bitmap the size of the form, then reads the
        /// centre pixel, (143, 16) at 286 by 32. The colour is applied with full opacity.
        /// </summary>
        private void updateControlBackColor()
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics gp = Graphics.FromImage(bmp);
            gp.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            gp.DrawImage(ResManager<System.Drawing.Image>.Resource("toolstript_search_background"), this.ClientRectangle);

            var colorBound = bmp.GetPixel(this.Width / 2, this.Height / 2);
            gp.Dispose();
            bmp.Dispose();
            byte byteR = colorBound.R;
            byte byteG = colorBound.G;
            byte byteB = colorBound.B;
            this.skinAlphaTxt.BackColor = Color.FromArgb(byteR, byteG, byteB);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the watermark label and the text box overlap on the left, with the icon
        /// at the right of a borderless 286 by 32 form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFuzzyQuery));
            this.skinLblWaterTxt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPBImg = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinAlphaTxt = new System.Windows.Forms.TextBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.skinPBImg)).BeginInit();
            this.SuspendLayout();
            // 
            // skinLblWaterTxt
            // 
            this.skinLblWaterTxt.BackColor = System.Drawing.Color.Transparent;
            this.skinLblWaterTxt.BorderColor = System.Drawing.Color.White;
            this.skinLblWaterTxt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLblWaterTxt.ForeColor = System.Drawing.Color.White;
            this.skinLblWaterTxt.Location = new System.Drawing.Point(4, 7);
            this.skinLblWaterTxt.Name = "skinLblWaterTxt";
            this.skinLblWaterTxt.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.skinLblWaterTxt.Size = new System.Drawing.Size(261, 17);
            this.skinLblWaterTxt.TabIndex = 2;
            this.skinLblWaterTxt.Text = "按帐号、姓名、拼音查询联系人";
            this.skinLblWaterTxt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinLblWaterTxt_MouseUp);
            // 
            // skinPBImg
            // 
            this.skinPBImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPBImg.BackColor = System.Drawing.Color.Transparent;
            this.skinPBImg.Image = ((System.Drawing.Image)(resources.GetObject("skinPBImg.Image")));
            this.skinPBImg.Location = new System.Drawing.Point(267, 7);
            this.skinPBImg.Name = "skinPBImg";
            this.skinPBImg.Size = new System.Drawing.Size(16, 16);
            this.skinPBImg.TabIndex = 3;
            this.skinPBImg.TabStop = false;
            this.skinPBImg.Click += new System.EventHandler(this.skinPBImg_Click);
            // 
            // skinAlphaTxt
            // 
            this.skinAlphaTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinAlphaTxt.ForeColor = System.Drawing.Color.White;
            this.skinAlphaTxt.Location = new System.Drawing.Point(10, 7);
            this.skinAlphaTxt.Name = "skinAlphaTxt";
            this.skinAlphaTxt.Size = new System.Drawing.Size(254, 16);
            this.skinAlphaTxt.TabIndex = 4;
            this.skinAlphaTxt.TextChanged += new System.EventHandler(this.skinAlphaTxt_TextChanged);
            this.skinAlphaTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.skinAlphaTxt_KeyDown);
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.AutoPopDelay = 5000;
            this.toolTipInfo.InitialDelay = 200;
            this.toolTipInfo.ReshowDelay = 200;
            // 
            // FrmFuzzyQuery
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BorderPalace = null;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(286, 32);
            this.ControlBox = false;
            this.Controls.Add(this.skinPBImg);
            this.Controls.Add(this.skinLblWaterTxt);
            this.Controls.Add(this.skinAlphaTxt);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MobileApi = false;
            this.Name = "FrmFuzzyQuery";
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmFuzzyQuery_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.skinPBImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Toggles between collapsed (Search) and open (Close) modes. Clearing the text in the
        /// Close branch raises TextChanged, which cancels any search and hides the list.
        /// </summary>
        private void UpdateControlsState()
        {
            if (_buttonState == ButtonState.Search)
            {
                this.skinLblWaterTxt.Visible = false;
                this.skinPBImg.Image = ResManager<System.Drawing.Image>.Resource("tool_main_search_close");
                this.skinAlphaTxt.Visible = true;
                _buttonState = ButtonState.Close;
                this.skinAlphaTxt.Focus();
                this.toolTipInfo.SetToolTip(this.skinPBImg, "清除");
            }
            else if (_buttonState == ButtonState.Close)
            {
                this.skinLblWaterTxt.Visible = true;
                this.skinPBImg.Image = ResManager<System.Drawing.Image>.Resource("tool_main_search_search");
                this.skinAlphaTxt.Visible = false;
                this.skinAlphaTxt.Text = string.Empty;
                this.Focus();
                this.ChatList.Visible = false;
                _buttonState = ButtonState.Search;
                this.toolTipInfo.SetToolTip(this.skinPBImg, "");
            }
        }

        #endregion
        /// <summary>
        /// Names the mode the icon acts in: Search while the bar is collapsed, Close while the text
        /// box is open.
        /// </summary>
        private enum ButtonState
        {
            Search = 0,
            Close = 1
        }

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TextBox skinAlphaTxt;
        private IMPP.UI.SkinControl.SkinLabel skinLblWaterTxt;
        private IMPP.UI.SkinControl.SkinPictureBox skinPBImg;
        private System.Windows.Forms.ToolTip toolTipInfo;

        /// <summary>
        /// Set to Search in the constructor; only UpdateControlsState and the lost-focus handler
        /// change it afterwards.
        /// </summary>
        private ButtonState _buttonState;
        private bool _isShowAcctNo;


    }
}
