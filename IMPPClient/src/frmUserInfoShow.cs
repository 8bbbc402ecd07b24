/*
 * Shows a borderless, top-most contact card beside the pointer with a user's avatar, remark name,
 * duty, gender and a drawn list of phone, mobile, email, fax and department values. Each
 * constructor first resolves a UserInfo, then calls GetUserInformation to fill the header controls
 * and subscribe to nickname changes, then calls DrawClient. DrawClient renders the lower rows into
 * a bitmap, copies it onto pnlContent, resizes the form, and stores each row's rectangle in
 * fields. pnlContent_MouseDown and pnlContent_MouseMove hit-test those rectangles to open the
 * email or short-message plugins and to pick the cursor. A 500 ms timer hides the card once the
 * cursor is outside both the form and the source item rectangle; entering a header control stops
 * the timer and leaving restarts it.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;

using System.Windows.Forms;
using System.Diagnostics;

using System.Drawing;
using IMPP.UI.SkinClass;

using IMPP.Common;
using IMPP.Client.Core.Plugins.Manager;


using com.vision.smack;
using Utilities.Lib.Base.NLog;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.QuickMark;

namespace IMPP.Client
{
    public partial class frmUserInfoShow : CCSkinMain
    {
        /// <summary>
        /// Screen position used by Show. Show may move Y up to fit the working area and writes the
        /// result back to the same field, so after Show this property returns the adjusted point.
        /// </summary>
        public Point LoactionPoint
        {
            set { _loactionPoint = value; }
            get { return _loactionPoint; }
        }
        /// <summary>
        /// 备注名
        /// </summary>
        private string _rosterRemarksName = string.Empty;
        /// <summary>
        /// 聊天方法
        /// </summary>
        private ChatType _type;
        /// <summary>
        /// 员工信息
        /// </summary>
        private UserInfo _userInfo;
        /// <summary>
        /// 头像所在rec
        /// </summary>
        private Rectangle _itemRec;
        /// <summary>
        /// 要显示的位置
        /// </summary>
        private Point _loactionPoint;
        /// <summary>
        /// 总的高度
        /// </summary>
        private int _height;

        /// <summary>
        /// DrawClient sets each flag on every pass: false when all of that section's values
        /// normalise to an empty string through Message, otherwise true.
        /// </summary>
        bool _isDrawTele = true;        //是否画 “固话”
        bool _isDrawMibile = true;      //是否画 “手机”
        bool _isDrawEmail = true;       //是否画 “Email”
        bool _isDrawFax = true;         //是否画 “传真”

        #region //固话－－
        /// <summary>
        /// Phone rectangles are in pnlContent client coordinates, the same space as the mouse
        /// coordinates in pnlContent_MouseDown and pnlContent_MouseMove. DrawClient assigns them
        /// only when the matching value is drawn, so a rectangle from an earlier pass keeps its
        /// value.
        /// </summary>
        private Rectangle _rcTeleTitle;           //固话 标题
        private Rectangle _rcTeleContentOne;      //固话第一行
        private Rectangle _rcTeleContentTwo;      //固话第二行
        #endregion
        #region //手机
        private Rectangle _rcMobileTitle;         //手机 标题
        private Rectangle _rcMobileContentOne;    //手机第一行
        private Rectangle _rcMobileContentTwo;    //手机第二行
        /// <summary>
        /// pnlContent_MouseDown sets this to the number on the clicked mobile row just before it
        /// calls picMobile_Click. picMobile_Click then writes it into the Mobile of the object that
        /// goes to the short-message plugin.
        /// </summary>
        private string _sMobileNum = "";          //存储选择  第一行手机，第二行手机
        #endregion
        #region //邮箱
        private Rectangle _rcEmailTitle;          //邮箱 标题
        private Rectangle _rcEmailContentOne;     //邮箱第一行
        private Rectangle _rcEmailContentTwo;     //邮箱第二行
        private Rectangle _rcEmailContentThree;   //邮箱第三行
        #endregion
        #region //传真
        private Rectangle _rcFaxTitle;            //传真 标题
        private Rectangle _rcFaxContent;          //传真
        #endregion
        #region //部门
        private Rectangle _rcDeptNameTitle;       //部门 标题
        private Rectangle _rcDeptNameContent;     //部门 内容
        #endregion

        #region //绘画准备工作
        /// <summary>
        /// Each field receives a new Graphics from the shared DrawClient bitmap whenever that part
        /// is drawn, and keeps only the most recent one.
        /// </summary>
        Graphics _TeleTitle;
        Graphics _TeleOneContent;
        Graphics _TeleTwoContent;

        Graphics _MobileTitle;
        Graphics _MobileOneContent;
        Graphics _MobileTwoContent;

        Graphics _EmailTitle;
        Graphics _EmailOneContent;
        Graphics _EmailTwoContent;
        Graphics _EmailThreeContent;

        Graphics _FaxTitle;
        Graphics _FaxOneContent;

        Graphics _DeptNameTitle;
        Graphics _DeptNameContent;

        /// <summary>
        /// Measured wrapped heights of each email line and of the department. DrawClient adds them
        /// into the Y position of later rows and into the form height, and writes each one only
        /// when its value is non-empty.
        /// </summary>
        float fEmailOneHeight = 0;     //存储第一行Email的高度
        float fEmailTwoHeight = 0;     //存储第二行Email的高度
        float fEmailThreeHeight = 0;     //存储第三行Email的高度
        float fDeptNameHeight = 0;     //存储部门的高度
        #endregion

        /// <summary>
        /// Builds the card for an item in a chat list. For a one-to-one chat the user is resolved
        /// in this order: the signed-in user if the item's id matches, then the UserInfo stored in
        /// the item's Tag, then a lookup by id. Group and temp chats leave _userInfo unset, and
        /// DrawClient then draws nothing.
        /// </summary>
        public frmUserInfoShow(ChatListSubItem Item, Point point, ChatType type)
        {
            // Must run first: it creates lbl_Name, pnlContent, the timer and every other control
            // that the rest of the constructor uses.
            this.InitializeComponent();
            // The list item's avatar rectangle. timer_Tick keeps the card open while the cursor is
            // inside it, so moving from the avatar onto the card does not close the card.
            _itemRec = Item.HeadRect;
            _loactionPoint = point;
            _type = type;

            // Only a one-to-one chat gets a user. For group and temp chats _userInfo stays null,
            // GetUserInformation is skipped and DrawClient returns at once.
            switch (_type)
            {
                case ChatType.P2PChat:          //单聊
                    this.UserInfoVisiable(true);
                    // If the item is the signed-in user, that user's own UserInfo is used. This
                    // lets lbl_Name_Click open the detail form in edit mode.
                    if (IMPPManager.Instance.UserInfo.Jid == Item.OnlyGuid)
                    {
                        _userInfo = IMPPManager.Instance.UserInfo;
                    }
                    else if (Item.Tag != null && !string.IsNullOrEmpty(Item.Tag.ToString()))
                    {
                        // Reached whenever Tag is non-null and its ToString is non-empty, so Tag
                        // must hold a UserInfo here; a cast of any other type throws
                        // InvalidCastException.
                        _userInfo = (UserInfo)Item.Tag;
                    }
                    else
                    {
                        // Last resort when the item carries no usable Tag: the user is looked up
                        // by the item's OnlyGuid.
                        _userInfo = UserInfoManager.getUserInfo(Item.OnlyGuid, true);
                    }
                    // Fills the header labels and avatar, and subscribes myRoster_NickChanged on
                    // the user's roster entry. frmUserInfoShow_Disposed removes that subscription.
                    GetUserInformation();
                    break;
                case ChatType.GroupChat:        //自定义组聊
                    this.UserInfoVisiable(false);
                    break;
                case ChatType.TempChat:         //元聊
                    this.UserInfoVisiable(false);
                    break;
            }
            this.Height += _height;
            // DrawClient assigns this.Height itself, so the card's final height is known once this
            // returns. That matters because Show relies on Height to keep the card on screen.
            DrawClient();
            // MouseMove is wired here rather than in InitializeComponent and is removed again in
            // frmUserInfoShow_Disposed.
            this.pnlContent.MouseMove += new MouseEventHandler(pnlContent_MouseMove);
            this.Disposed += new EventHandler(frmUserInfoShow_Disposed);

            // GetUserInformation shortens long names with CutByteString and a trailing "...", so
            // finding "..." past index 0 means the label is cut. The tooltip then shows the full
            // remark name stored in _rosterRemarksName.
            if (this.lbl_Name.Text.IndexOf("...") > 0)   //如果加....为了防止重叠，不要了。
            {
                toolTip1.SetToolTip(this.lbl_Name, _rosterRemarksName);
            }
        }

        /// <summary>
        /// Removing handlers with newly created delegates works because delegate equality compares
        /// target and method. The early return covers group and temp cards, which never subscribed.
        /// </summary>
        void frmUserInfoShow_Disposed(object sender, EventArgs e)
        {
            this.pnlContent.MouseMove -= new MouseEventHandler(pnlContent_MouseMove);
            //注销Roster昵称改变的事件
            if (_userInfo == null)
            {
                return;
            }
            // Looks the roster entry up again by jid. If the roster no longer holds the user, the
            // nickname handler stays attached to the entry that GetUserInformation found.
            MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(_userInfo.Jid);
            if (roster != null)
            {
                roster.NickChanged -= new NickChangeHandler(myRoster_NickChanged);
            }
        }

        /// <summary>
        /// Card for the signed-in user, shown from a skin panel. The keep-open rectangle is built
        /// from the panel's Location and size, and timer_Tick compares it with Cursor.Position.
        /// </summary>
        public frmUserInfoShow(SkinPanel Item, Point point)
        {
            this.InitializeComponent();
            _itemRec = new Rectangle(Item.Location.X, Item.Location.Y, Item.Width, Item.Height);
            _loactionPoint = point;
            this.UserInfoVisiable(true);
            _userInfo = IMPPManager.Instance.UserInfo;
            GetUserInformation();
            this.Height += _height;
            this.pnlContent.MouseMove += new MouseEventHandler(pnlContent_MouseMove);
            DrawClient();
            this.Disposed += new EventHandler(frmUserInfoShow_Disposed);
        }

        /// <summary>
        /// 显示联系人最近聊天面板指定用户的信息
        /// </summary>
        /// <param name="uInfo">指定联系人</param>
        /// <param name="point">显示名片的坐标</param>
        public frmUserInfoShow(UserInfo uInfo, Point point)
        {
            this.InitializeComponent();
            _loactionPoint = point;
            this.UserInfoVisiable(true);
            _userInfo = uInfo;
            GetUserInformation();

            this.Height += _height;
            this.pnlContent.MouseMove += new MouseEventHandler(pnlContent_MouseMove);
            DrawClient();

            this.Disposed += new EventHandler(frmUserInfoShow_Disposed);
        }

        /// <summary>
        /// Stops the auto-hide timer while the pointer is over the card's header controls. The
        /// designer wires this to the labels, the sex and avatar panels and the header panels.
        /// </summary>
        private void frmUserInfoShow_MouseEnter(object sender, EventArgs e)     //鼠标进入
        {
            string ctrlName = (sender as Control).Name;
            timer.Enabled = false;
        }

        /// <summary>
        /// Restarts the timer. The next tick, up to 500 ms later, decides whether the pointer has
        /// really left the card or the source item.
        /// </summary>
        private void frmUserInfoShow_MouseLeave(object sender, EventArgs e)     //鼠标离开
        {
            string ctrlName = (sender as Control).Name;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// The designer wires this to panelHeadImg.Click, so clicking the avatar runs it. It reuses
        /// the single frmLinkmainInfo held on IMPPManager and shows it only when it has to create a
        /// new one. Editing is enabled only when the card is for the signed-in user's own jid. Any
        /// exception is logged and the card stays visible.
        /// </summary>
        private void lbl_Name_Click(object sender, EventArgs e)
        {
            switch (_type)
            {
                case ChatType.P2PChat:          //单聊
                    try
                    {
                        if (IMPPManager.Instance.frmLinkmainInfo == null)
                        {
                            IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                            IMPPManager.Instance.frmLinkmainInfo.Show();
                        }

                        IMPPManager.Instance.frmLinkmainInfo.UserJid = _userInfo.Jid;
                        if (_userInfo.Jid != IMPPManager.Instance.UserInfo.Jid)
                        {
                            IMPPManager.Instance.frmLinkmainInfo.EditFlag = false;
                        }
                        else
                        {
                            IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                        }
                        IMPPManager.Instance.frmLinkmainInfo.Activate();
                        this.Hide();
                    }
                    catch (System.Exception ex)
                    {
                        Loger.Error(ex);
                    }
                    break;
                case ChatType.GroupChat:        //自定义组聊
                    System.Diagnostics.Debug.WriteLine("组聊");
                    break;
                case ChatType.TempChat:
                    System.Diagnostics.Debug.WriteLine("元聊");
                    break;
            }
        }

        /// <summary>
        /// label动态的显示下划线
        /// </summary>
        private void lblChatName_MouseEnter(object sender, EventArgs e)
        {
            // Switches lbl_Name to a 16 pt underlined font on enter and back to a plain 16 pt font
            // on leave.
            this.lbl_Name.Font = new Font("微软雅黑", 16, System.Drawing.FontStyle.Underline);
        }

        private void lblChatName_MouseLeave(object sender, EventArgs e)
        {
            this.lbl_Name.Font = new Font("微软雅黑", 16);
        }

        /// <summary>
        /// Entry point for callers when the pointer leaves the source item: it starts the timer so
        /// the next tick decides whether to hide.
        /// </summary>
        public void PointLeave()
        {
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Declared with new, so this version runs only through a frmUserInfoShow reference; a call
        /// through a Form reference runs the base Hide. The timer stays on after hiding, and each
        /// tick calls Hide again until the cursor enters the form bounds or _itemRec, which
        /// switches it off.
        /// </summary>
        public new void Hide()
        {
            base.Hide();
            if (!timer.Enabled)
            {
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// 重定义show函数，实现在屏幕底不会显示不全
        /// </summary>
        public new void Show()
        {
            // Keeps the card from running off the bottom of the screen. Example: working-area
            // height 1040, card height 300, requested Y 900; 900 + 300 = 1200 > 1040, so Y becomes
            // 740. X is never adjusted.
            if (_loactionPoint.Y + this.Height > Screen.GetWorkingArea(this).Height)
            {
                _loactionPoint.Y = Screen.GetWorkingArea(this).Height - this.Height;
            }
            this.Location = new Point(_loactionPoint.X, _loactionPoint.Y);
            base.Show();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, the same space as Bounds. The card hides
            // only when the cursor is outside both the card and the item rectangle.
            if ((!this.Bounds.Contains(Cursor.Position)) && (!_itemRec.Contains(Cursor.Position)))      //鼠标不再范围内
            {
                this.Hide();
            }
            else                                                                                        //范围内
            {
                // The cursor is back over the card or the item, so polling stops until a
                // MouseLeave or PointLeave starts the timer again.
                timer.Enabled = false;
            }
        }

        /// <summary>
        /// 获取用户信息（除头像）
        /// </summary>
        public void GetUserInformation()
        {
            // Does nothing for a null user, which leaves the designer's placeholder texts in the
            // header.
            if (_userInfo != null)
            {
                // Only users found in the roster get the nickname subscription and a remark-name
                // lookup. Everyone else is shown by UserInfo.Name.
                MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(_userInfo.Jid);
                if (roster != null)
                {
                    /* 注册roster昵称改变的事件 */
                    roster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                    //获取备注名
                    _rosterRemarksName = RosterRemarksManager.GetRosterRemarksByJid(_userInfo.Jid, "");
                    // Cut to 11 with a "..." suffix. The constructor's tooltip check depends on
                    // that exact suffix.
                    this.lbl_Name.Text = RegValue.CutByteString(_rosterRemarksName, 11, "...");  //名片以前是11
                }
                else
                {
                    _rosterRemarksName = _userInfo.Name;
                    this.lbl_Name.Text = RegValue.CutByteString(_rosterRemarksName, 11, "...");  //名片以前是11
                }
                this.lblJob.Text = _userInfo.Duty;
                // Only the exact value "男" selects the male sex icon; any other value, including
                // empty, selects the female icon.
                this.spnlSex.BackgroundImage = _userInfo.Sex == "男" ? Business.ResourceManage.ResManager<Image>.Resource("userinfoshow_man") : Business.ResourceManage.ResManager<Image>.Resource("userinfoshow_woman");
                this.slabSex.Text = _userInfo.Sex;
            
                //头像 自定义
                if (_userInfo.EmpExArray == null)//不是 origin 头像
                {
                    if (_userInfo.Sex == "女")
                    {
                        this.panelHeadImg.BackgroundImage = Business.ResourceManage.ResManager<Image>.Resource("head_Woman");
                    }
                    else
                    {
                        this.panelHeadImg.BackgroundImage = Business.ResourceManage.ResManager<Image>.Resource("head_Man");
                    }
                }
                else//origin 头像
                {
                    Image image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(_userInfo, CustomEffigyType.Online_70);
                    this.panelHeadImg.BackgroundImage = image;
                }
            }
        }

        /// <summary>
        /// Raised by the roster entry subscribed in GetUserInformation. The remark is looked up
        /// again by the bare jid and shortened the same way as in GetUserInformation.
        /// </summary>
        void myRoster_NickChanged(MyRoster roster)
        {
            if (roster != null)
            {
                _rosterRemarksName = RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid(), "");
                this.lbl_Name.Text = RegValue.CutByteString(_rosterRemarksName, 11, "...");  //名片以前是11
            }
        }

        private void picMobile_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when pnlContent_MouseDown calls it; a non-mouse EventArgs or any button other
        /// than the left one does nothing. The caller has already checked that the ShortMessage
        /// plugin exists, since GetPlugin is dereferenced here without a check.
        /// </summary>
        private void picMobile_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null)
            {
                if (mouse.Button == MouseButtons.Left)
                {
                    #region//发送短信.
                    // The clicked number goes only into the object returned by Colone. _userInfo
                    // itself is what is later handed to the chat-form lookup and to ToUserInfo.
                    UserInfo _userInfoCopy = _userInfo.Colone();
                    _userInfoCopy.Mobile = this._sMobileNum;
                    CCSkinMain childForm = PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage").DoUserAction("SENDSHORTMESSAGE", _userInfoCopy);
                    if (childForm != null)
                    {
                        this.Hide();
                        // Looks for an already open form of the plugin form's type for this user.
                        // If one is found it is brought to the front and the newly returned
                        // childForm is not shown.
                        CCSkinMain main = CommMethod.GetOpenFormByP2P(childForm.GetType().FullName, _userInfo);//已经打开的聊天窗体
                        if (main == null)
                        {
                            childForm.ToUserInfo = _userInfo;
                            childForm.Show();
                        }
                        else
                        {
                            main.BringToFront();
                        }

                    }
                    #endregion
                }
            }//end mouse
        }

        /// <summary>
        /// Turns null, empty or any casing of "NULL" into an empty string and returns other values
        /// as they are; for example "null" becomes "". DrawClient compares this result with "" to
        /// decide which rows and sections exist.
        /// </summary>
        private string Message(string name)
        {
            string strmessage = null;

            try
            {
                if (string.IsNullOrEmpty(name) || name.ToUpper() == "NULL")
                {
                    strmessage = "";
                }
                else
                {
                    strmessage = name;
                }
            }
            catch (Exception)
            {
                strmessage = "未登记";
            }
            return strmessage;
        }

        #region 函数
        /// <summary>
        /// 控制控件的显示与隐藏
        /// </summary>
        /// <param name="isVisiable"></param>
        private void UserInfoVisiable(bool isVisiable)
        {
        }


        #endregion
        #region 替换插件
        /// <summary>
        /// 调用邮件插件给当前用户发送邮件
        /// </summary>
        private void CallPlugin(string pluginName)
        {
            //传递参数
            CCSkinMain child = PluginManager.GetInstance().GetPlugin("plugins.emaillib").DoUserAction("SENDMAIL", _userInfo);
            // DoUserAction can return null, and then nothing opens. Callers hide the card before
            // calling this.
            if (child != null)
            {
                child.Show();
            }

        }
        #endregion
        #region 鼠标进入出现小手判断                 //单聊界面
        /// <summary>
        /// Only a left click opens mail, and the card hides first so it does not cover the new
        /// form.
        /// </summary>
        private void lbl_EMail_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null)
            {
                if (mouse.Button == MouseButtons.Left)
                {
                    this.Hide();
                    CallPlugin("plugins.emaillib");

                }
            }
        }
        /// <summary>
        /// These enter and leave pairs set the form cursor to a hand on enter and back to default
        /// on leave.
        /// </summary>
        private void lbl_EMail_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        private void lbl_EMail_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        private void lbl_EMail1_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lbl_EMail1_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lbl_EMail_add1_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lbl_EMail_add1_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lbl_EMail_add11_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lbl_EMail_add11_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lbl_EMail_add2_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lbl_EMail_add2_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lbl_EMail_add21_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lbl_EMail_add21_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        #endregion
        #region//绘画用户信息界面



        /// <summary>
        /// Paints a white strip across the top of the client area, as tall as Padding.Top, which
        /// the designer sets to 1 pixel.
        /// </summary>
        private void frmUserInfoShow_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(brush, new Rectangle(0, 0, ClientRectangle.Width, Padding.Top));
        }

        /// <summary>
        /// DrawClient paints through pnlContent.CreateGraphics, and that drawing is not kept, so
        /// every panel repaint has to rebuild it.
        /// </summary>
        private void pnlContent_Paint(object sender, PaintEventArgs e)
        {
            DrawClient();
        }

        /// <summary>
        /// Returns the wrapped height of content in font when the text is laid out in a box of the
        /// given width and 2000 pixels tall. A single character range covers the whole string, so
        /// its region bounds span every wrapped line. Null or empty content returns 0. Callers
        /// truncate the result to int.
        /// </summary>
        private static float GetContentHeight(string content, Graphics graphics, Font font, int width)
        {
            if (string.IsNullOrEmpty(content))
            {
                return 0;
            }
            CharacterRange[] characterRanges = { new CharacterRange(0, content.Length) };

            RectangleF rectf = new RectangleF(0, 0, width, 2000);

            StringFormat sf = new StringFormat();
            sf.SetMeasurableCharacterRanges(characterRanges);

            Region[] regions = graphics.MeasureCharacterRanges(content, font, rectf, sf);
            RectangleF resultRectf = new RectangleF(0, 0, 0, 0);
            // MeasureCharacterRanges returns one region per range. If no region comes back the
            // height stays 0.
            if (Enumerable.Count<Region>(regions) > 0)
            {
                resultRectf = regions[0].GetBounds(graphics);
            }
            return resultRectf.Height;
        }

        /// <summary>
        /// e.X and e.Y are pnlContent client coordinates, matching the stored rectangles. All three
        /// email rows send the same SENDMAIL request for _userInfo, whichever address was clicked.
        /// </summary>
        private void pnlContent_MouseDown(object sender, MouseEventArgs e)
        {
            //点击写给谁发邮件
            if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
            {
                if (_rcEmailContentOne.Contains(e.X, e.Y))
                {
                    MouseEventArgs mouse = e;
                    if (mouse != null)
                    {
                        if (mouse.Button == MouseButtons.Left)
                        {
                            this.Hide();
                            CallPlugin("plugins.emaillib");

                        }
                    }
                }
                if (_rcEmailContentTwo.Contains(e.X, e.Y))
                {
                    MouseEventArgs mouse = e;
                    if (mouse != null)
                    {
                        if (mouse.Button == MouseButtons.Left)
                        {
                            this.Hide();
                            CallPlugin("plugins.emaillib");

                        }
                    }
                }
                if (_rcEmailContentThree.Contains(e.X, e.Y))
                {
                    MouseEventArgs mouse = e;
                    if (mouse != null)
                    {
                        if (mouse.Button == MouseButtons.Left)
                        {
                            this.Hide();
                            CallPlugin("plugins.emaillib");

                        }
                    }
                }
            }
            // The first mobile row sends Mobile and the second sends Mobile_Add1. The chosen
            // number goes through Message, so "NULL" becomes an empty string.
            if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
            {
                if (_rcMobileContentOne.Contains(e.X, e.Y))
                {
                    this._sMobileNum = Message(_userInfo.Mobile);
                    this.picMobile_Click(sender, e);
                }
                if (_rcMobileContentTwo.Contains(e.X, e.Y))
                {
                    this._sMobileNum = Message(_userInfo.Mobile_Add1);
                    this.picMobile_Click(sender, e);
                }
            }
        }

        private void DrawClient()
        {
            #region       //准备数据
            // With no user nothing is drawn and Height is left unchanged, which is why group and
            // temp cards keep their designer size.
            if (_userInfo == null)
            {
                return;
            }
            // Mouse position in pnlContent coordinates. Only the email and mobile rows use it, to
            // underline the row under the pointer.
            Point p = System.Windows.Forms.Control.MousePosition;
            p = this.pnlContent.PointToClient(p);

            string strTeleTitle = "电话 :";
            string sTelePhone1 = Message(_userInfo.Tel);
            string sTelePhone2 = Message(_userInfo.Tel_Add1);

            string strMobileTitle = "手机 :";
            string sMibile1 = Message(_userInfo.Mobile);
            string sMibile2 = Message(_userInfo.Mobile_Add1);

            string strEmailTitle = "邮箱 :";
            string sEmail1 = Message(_userInfo.Email);
            string sEmail2 = Message(_userInfo.Email_Add1);
            string sEmail3 = Message(_userInfo.Email_Add2);

            string strFaxTitle = "传真 :";
            string sFax = Message(_userInfo.Fax);

            string strDeptNameTitle = "部门 :";
            string sDeptNameContent = Message(_userInfo.DeptName);

            // Layout constants: rows start at x 8 and y 12, values start at x 44, each phone,
            // mobile or fax row steps 25 pixels down, and each email or department line adds a 9
            // pixel gap plus its measured height.
            int heightTitle = 17;       //标题高度
            int leftTitle = 8;          //距左端8个象素
            int topFirstRow = 12;       //距顶端12个象素

            // idrawHeightTele counts 25-pixel rows taken by phone, mobile and fax. idrawHeightFax,
            // despite its name, counts email lines plus the department line.
            int idrawHeightTele = 0;     //其中用于获取文本的高度
            int idrawHeightMbile = 25;
            int idrawHeightEmail = 9;
            int idrawHeightFax = 0;

            int widhtContent = 44;       //距标题左侧44个长度
            #endregion

            // Everything is composed on an off-screen bitmap the size of pnlContent and copied to
            // the panel in one DrawImage at the end.
            Bitmap bitmap = new Bitmap(this.pnlContent.Width, this.pnlContent.Height);
            Graphics graphics = Graphics.FromImage(bitmap);

            graphics.FillRectangle(System.Drawing.Brushes.White, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

            Font font = new Font("微软雅黑", 9f);
            Font fontU = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Underline);

            #region //固话
            // The phone section appears only if at least one of Tel and Tel_Add1 is non-empty
            // after Message.
            if (("" == Message(_userInfo.Tel)) && ("" == Message(_userInfo.Tel_Add1)))
            {
                _isDrawTele = false;
            }
            else
            {
                _isDrawTele = true;
                //电话 标题
                _rcTeleTitle = new Rectangle(leftTitle, topFirstRow, widhtContent, heightTitle);
                _TeleTitle = Graphics.FromImage(bitmap);
                _TeleTitle.DrawString(strTeleTitle, font, Brushes.Black, leftTitle, topFirstRow);

                //电话
                if (("" == Message(_userInfo.Tel)) && ("" != Message(_userInfo.Tel_Add1)))
                {
                    _rcTeleContentTwo = new Rectangle(widhtContent, topFirstRow, (widhtContent + 73), heightTitle);
                    _TeleTwoContent = Graphics.FromImage(bitmap);
                    _TeleTwoContent.DrawString(sTelePhone2, font, Brushes.Black, widhtContent, topFirstRow);

                    idrawHeightTele += 1;
                }
                else if (("" != Message(_userInfo.Tel)) && ("" == Message(_userInfo.Tel_Add1)))
                {
                    _rcTeleContentOne = new Rectangle(widhtContent, topFirstRow, (widhtContent + 73), heightTitle);
                    _TeleOneContent = Graphics.FromImage(bitmap);
                    _TeleOneContent.DrawString(sTelePhone1, font, Brushes.Black, widhtContent, topFirstRow);

                    idrawHeightTele += 1;
                }
                else
                {
                    // Both numbers: the first at y 12, the second one row lower at 12 + 25 = 37,
                    // both 180 wide. The section then takes two rows.
                    _rcTeleContentOne = new Rectangle(widhtContent, topFirstRow, (widhtContent + 136), heightTitle);
                    _TeleOneContent = Graphics.FromImage(bitmap);
                    _TeleOneContent.DrawString(sTelePhone1, font, Brushes.Black, widhtContent, topFirstRow);

                    idrawHeightTele += 1;

                    _rcTeleContentTwo = new Rectangle(widhtContent, topFirstRow + 25, (widhtContent + 136), heightTitle);
                    _TeleTwoContent = Graphics.FromImage(bitmap);
                    _TeleTwoContent.DrawString(sTelePhone2, font, Brushes.Black, widhtContent, topFirstRow + 25);

                    idrawHeightTele += 1;
                }
            }
            #endregion
            #region //手机
            if (("" == Message(_userInfo.Mobile)) && ("" == Message(_userInfo.Mobile_Add1)))
            {
                _isDrawMibile = false;
            }
            else
            {
                _isDrawMibile = true;
                //手机 标题
                _rcMobileTitle = new Rectangle(leftTitle, topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                _MobileTitle = Graphics.FromImage(bitmap);
                _MobileTitle.DrawString(strMobileTitle, font, Brushes.Black, _rcMobileTitle);

                //手机
                if (("" == Message(_userInfo.Mobile)) && ("" != Message(_userInfo.Mobile_Add1)))
                {
                    _rcMobileContentTwo = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                    _MobileTwoContent = Graphics.FromImage(bitmap);
                    // The number is underlined only when it is under the pointer and the
                    // ShortMessage plugin is loaded. This matches the hand cursor in
                    // pnlContent_MouseMove.
                    if (_rcMobileContentTwo.Contains(p))
                    {
                        if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                            _MobileTwoContent.DrawString(sMibile2, fontU, Brushes.Black, _rcMobileContentTwo);
                        else
                            _MobileTwoContent.DrawString(sMibile2, font, Brushes.Black, _rcMobileContentTwo);
                    }
                    else
                    {
                        _MobileTwoContent.DrawString(sMibile2, font, Brushes.Black, _rcMobileContentTwo);
                    }
                    // Whether one or two mobiles exist, the section takes exactly one row.
                    idrawHeightTele += 1;
                }
                else
                {
                    if (("" != Message(_userInfo.Mobile)) && ("" == Message(_userInfo.Mobile_Add1)))
                    {
                        _rcMobileContentOne = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                        _MobileOneContent = Graphics.FromImage(bitmap);
                        if (_rcMobileContentOne.Contains(p))
                        {
                            if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                                _MobileOneContent.DrawString(sMibile1, fontU, Brushes.Black, _rcMobileContentOne);
                            else
                                _MobileOneContent.DrawString(sMibile1, font, Brushes.Black, _rcMobileContentOne);
                        }
                        else
                        {
                            _MobileOneContent.DrawString(sMibile1, font, Brushes.Black, _rcMobileContentOne);
                        }
                    }
                    else
                    {
                        _rcMobileContentOne = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                        _MobileOneContent = Graphics.FromImage(bitmap);
                        if (_rcMobileContentOne.Contains(p))
                        {
                            if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                                _MobileOneContent.DrawString(sMibile1, fontU, Brushes.Black, _rcMobileContentOne);
                            else
                                _MobileOneContent.DrawString(sMibile1, font, Brushes.Black, _rcMobileContentOne);
                        }
                        else
                        {
                            _MobileOneContent.DrawString(sMibile1, font, Brushes.Black, _rcMobileContentOne);
                        }

                        // Both mobiles share the same row; the second starts at x 44 + 98 = 142.
                        _rcMobileContentTwo = new Rectangle((widhtContent + 98), topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                        _MobileTwoContent = Graphics.FromImage(bitmap);
                        if (_rcMobileContentTwo.Contains(p))
                        {
                            if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                                _MobileTwoContent.DrawString(sMibile2, fontU, Brushes.Black, _rcMobileContentTwo);
                            else
                                _MobileTwoContent.DrawString(sMibile2, font, Brushes.Black, _rcMobileContentTwo);
                        }
                        else
                        {
                            _MobileTwoContent.DrawString(sMibile2, font, Brushes.Black, _rcMobileContentTwo);
                        }
                    }
                    idrawHeightTele += 1;
                }
            }
            #endregion
            #region //Email
            // The email section appears if any of the three addresses is non-empty. Each address
            // gets its own line, whose height is measured because a long address wraps.
            if (("" == Message(_userInfo.Email)) && ("" == Message(_userInfo.Email_Add1)) && ("" == Message(_userInfo.Email_Add2)))
            {
                _isDrawEmail = false;
            }
            else
            {
                _isDrawEmail = true;
                //Email 标题
                _rcEmailTitle = new Rectangle(leftTitle, topFirstRow + idrawHeightMbile * idrawHeightTele, 85, heightTitle);
                _EmailTitle = Graphics.FromImage(bitmap);
                _EmailTitle.DrawString(strEmailTitle, font, Brushes.Black, _rcEmailTitle);

                //Email
                if ("" != Message(_userInfo.Email))
                {
                    _EmailOneContent = Graphics.FromImage(bitmap);

                    // Width is the measured text width plus 1, capped at 186. Example: a measured
                    // width of 150.4 gives 151 and stays on one line, while 240 is capped at 186
                    // and wraps, so GetContentHeight returns about two lines.
                    SizeF size = _EmailOneContent.MeasureString(_userInfo.Email, font);
                    int iLenthOne = (int)size.Width + 1;
                    fEmailOneHeight = GetContentHeight(sEmail1, graphics, font, iLenthOne < 186 ? iLenthOne : 186);
                    _rcEmailContentOne = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele, iLenthOne < 186 ? iLenthOne : 186, (int)fEmailOneHeight);
                    if (_rcEmailContentOne.Contains(p))
                    {

                        if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                            _EmailOneContent.DrawString(sEmail1, fontU, Brushes.Black, _rcEmailContentOne);
                        else
                            _EmailOneContent.DrawString(sEmail1, font, Brushes.Black, _rcEmailContentOne);
                    }
                    else
                    {
                        _EmailOneContent.DrawString(sEmail1, font, Brushes.Black, _rcEmailContentOne);
                    }

                    // Counts this email line so the next lines and later sections add a 9 pixel
                    // gap for it.
                    idrawHeightFax += 1;
                }

                if ("" != Message(_userInfo.Email_Add1))
                {
                    _EmailTwoContent = Graphics.FromImage(bitmap);

                    SizeF size2 = _EmailTwoContent.MeasureString(_userInfo.Email_Add1, font);
                    int iLenthTwo = (int)size2.Width + 1;
                    fEmailTwoHeight = GetContentHeight(sEmail2, graphics, font, iLenthTwo < 186 ? iLenthTwo : 186);
                    _rcEmailContentTwo = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight, iLenthTwo < 186 ? iLenthTwo : 186, (int)fEmailTwoHeight);
                    if (_rcEmailContentTwo.Contains(p))
                    {
                        if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                            _EmailTwoContent.DrawString(sEmail2, fontU, Brushes.Black, _rcEmailContentTwo);
                        else
                            _EmailTwoContent.DrawString(sEmail2, font, Brushes.Black, _rcEmailContentTwo);
                    }
                    else
                    {
                        _EmailTwoContent.DrawString(sEmail2, font, Brushes.Black, _rcEmailContentTwo);
                    }
                    idrawHeightFax += 1;
                }
                if ("" != Message(_userInfo.Email_Add2))
                {
                    _EmailThreeContent = Graphics.FromImage(bitmap);
                    SizeF size3 = _EmailThreeContent.MeasureString(_userInfo.Email_Add2, font);
                    int iLenthThree = (int)size3.Width + 1;
                    fEmailThreeHeight = GetContentHeight(sEmail3, graphics, font, iLenthThree < 186 ? iLenthThree : 186);
                    // The third line adds the first and second measured heights on top of the 9
                    // pixel gaps.
                    _rcEmailContentThree = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight + (int)fEmailTwoHeight, iLenthThree < 186 ? iLenthThree : 186, (int)fEmailThreeHeight);
                    if (_rcEmailContentThree.Contains(p))
                    {
                        if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                            _EmailThreeContent.DrawString(sEmail3, fontU, Brushes.Black, _rcEmailContentThree);
                        else
                            _EmailThreeContent.DrawString(sEmail3, font, Brushes.Black, _rcEmailContentThree);
                    }
                    else
                    {
                        _EmailThreeContent.DrawString(sEmail3, font, Brushes.Black, _rcEmailContentThree);
                    }
                    idrawHeightFax += 1;
                }
            }
            #endregion
            #region //传真
            if ("" == Message(_userInfo.Fax))
            {
                _isDrawFax = false;
            }
            else
            {
                _isDrawFax = true;
                //标题
                _rcFaxTitle = new Rectangle(leftTitle, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight + (int)fEmailTwoHeight + (int)fEmailThreeHeight, widhtContent, heightTitle);
                _FaxTitle = Graphics.FromImage(bitmap);
                _FaxTitle.DrawString(strFaxTitle, font, Brushes.Black, _rcFaxTitle);

                //内容
                _rcFaxContent = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight + (int)fEmailTwoHeight + (int)fEmailThreeHeight, widhtContent + 111, heightTitle);
                _FaxOneContent = Graphics.FromImage(bitmap);
                _FaxOneContent.DrawString(sFax, font, Brushes.Black, _rcFaxContent);

                idrawHeightTele += 1;
            }
            #endregion
            #region//部门
            // The department value wraps at 186 pixels and its measured height feeds the form
            // height below.
            if ("" != Message(_userInfo.DeptName))
            {
                //标题
                _DeptNameTitle = Graphics.FromImage(bitmap);
                _DeptNameTitle.DrawString(strDeptNameTitle, font, Brushes.Black, leftTitle, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight + (int)fEmailTwoHeight + (int)fEmailThreeHeight);


                //内容
                _DeptNameContent = Graphics.FromImage(bitmap);
                fDeptNameHeight = GetContentHeight(sDeptNameContent, graphics, font, 186);
                _rcDeptNameContent = new Rectangle(widhtContent, topFirstRow + idrawHeightMbile * idrawHeightTele + idrawHeightEmail * idrawHeightFax + (int)fEmailOneHeight + (int)fEmailTwoHeight + (int)fEmailThreeHeight, (186), (int)fDeptNameHeight);
                _DeptNameContent.DrawString(sDeptNameContent, font, Brushes.Black, _rcDeptNameContent);

                idrawHeightFax += 1;
            }
            #endregion
            //不同号码长度不一致
            this.Height = 12 + idrawHeightMbile * (idrawHeightTele + 1) + idrawHeightEmail * idrawHeightFax + 50 + (int)fEmailOneHeight + (int)fEmailTwoHeight + (int)fEmailThreeHeight + (int)fDeptNameHeight;


            // Draws straight onto the panel instead of through a Paint event, so the image lasts
            // only until the next repaint. pnlContent_Paint and pnlContent_MouseMove redraw it.
            using (Graphics screen = this.pnlContent.CreateGraphics())
            {
                screen.DrawImage(bitmap, 0, 0);
            }
            graphics.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// A hand cursor appears only over an email row when the email plugin is loaded, or over a
        /// mobile row when the ShortMessage plugin is loaded. The outer test skips the checks while
        /// the pointer is on the first phone rectangle and the cursor is not already a hand, which
        /// leaves an arrow there.
        /// </summary>
        private void pnlContent_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor cur = System.Windows.Forms.Cursors.Arrow;

            if (!(_rcTeleContentOne.Contains(e.X, e.Y)) || (this.pnlContent.Cursor == Cursors.Hand))
            {
                // The third email rectangle is checked before the first and second. The chain
                // stops at the first rectangle that contains the point.
                if (_rcEmailContentThree.Contains(e.X, e.Y))
                {
                    if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                        cur = System.Windows.Forms.Cursors.Hand;
                }
                else if (_rcEmailContentOne.Contains(e.X, e.Y))
                {
                    if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                        cur = System.Windows.Forms.Cursors.Hand;
                }
                else if (_rcEmailContentTwo.Contains(e.X, e.Y))
                {
                    if (PluginManager.GetInstance().GetPlugin("plugins.emaillib") != null)
                        cur = System.Windows.Forms.Cursors.Hand;
                }
                else if (_rcMobileContentOne.Contains(e.X, e.Y))
                {
                    if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                        cur = System.Windows.Forms.Cursors.Hand;
                }
                else if (_rcMobileContentTwo.Contains(e.X, e.Y))
                {
                    if (PluginManager.GetInstance().GetPlugin("Plugins.ShortMessage") != null)
                        cur = System.Windows.Forms.Cursors.Hand;
                }
            }
            this.pnlContent.Cursor = cur;
            // Redraws on every move so the underline follows the pointer. This runs a full
            // DrawClient, including the height recalculation, for each mouse move event.
            DrawClient();
        }

        #endregion

        /// <summary>
        /// Press and release swap the quick-mark button between its down and default images.
        /// </summary>
        private void btnQuickMark_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnQuickMark.Image = ResManager<Image>.Resource("callingcard_quickmark_down");
        }

        private void btnQuickMark_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnQuickMark.Image = ResManager<Image>.Resource("callingcard_quickmark_default");
        }

        private void btnQuickMark_Click(object sender, EventArgs e)
        {
            // Opens the quick-mark chat window for the card's user. On group and temp cards
            // _userInfo is null and is passed as null.
            FrmQuickMark.OpenFrmQuickMarkChatWindow(_userInfo);
        }
    }
}
