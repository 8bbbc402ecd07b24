/*
 * Displays search results as UC_Person rows in a flow layout panel, split into two headed
 * sections. Users found in the cached roster list go under a contacts header kept at the top; all
 * others go after an organization header. ShowResult creates the flow panel on first use, with its
 * scroll mode chosen from that first result count, and sends each user other than the signed-in
 * one through displayResultsPlus. That method creates headers on demand and positions rows by
 * child index. Clicking a row raises SelectedEvent, and scrolling to the last page raises
 * MoveToBottom. ClearItems disposes everything, so the next ShowResult rebuilds the panel and
 * headers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI.SkinControl;

using Color = System.Drawing.Color;

using jid = com.vision.smack.Jid;

namespace IMPP.Client.Business.RosterContacts
{
    public class UC_SearchResult : Panel
    {
        #region 声明事件

        public event SelectedHandler SelectedEvent;
        public delegate void SelectedHandler(UserInfo userInfo);

        /// <summary>
        /// Raised when the scroll position reaches the last page, either through the scroll bar or
        /// the mouse wheel; it is invoked without a null check.
        /// </summary>
        public event MoveToBottomHandler MoveToBottom;
        public delegate void MoveToBottomHandler();

        #endregion

        #region 变量

        //流布局
        private SkinFlowLayoutPanel _flowPanel = null;

        //我的用户信息
        private UserInfo _myUserInfo = null;

        //点击选中的用户信息
        private UserInfo _clickUserInfo = null;

        //是否显示职场号
        private bool _isShowAcctNo;

        //是否显示部门
        private bool _isShowDepartment = true;

        //是否使用滚动条
        private bool _useScroll = false;

        //花名册列表
        private List<UserInfo> _rosterUserInfoList = null;

        //边框矩形
        private Rectangle _borderRect = Rectangle.Empty;

        //组织架构显示的控件
        private UC_NameLine _organizeContol;

        //常用联系人显示的控件
        private UC_NameLine _contactContol;

        /// <summary>
        /// Only the designer-style container is held here; Dispose releases it.
        /// </summary>
        private IContainer components;

        #endregion

        #region 构造函数

        public UC_SearchResult()
        {
            InitializeComponent();

            //显示账号以及部门的功能是否开启
            RosterContactsManager.GetServerConfigInfo(out _isShowAcctNo, out _isShowDepartment);

            // The roster list reference is taken once; membership in it decides which section a
            // result joins.
            _rosterUserInfoList = IMPPManager.Instance.RosterUserInfoList;

            this.BackColor = Color.White;
        }

        #endregion

        #region 方法

        /// <summary>
        /// The signed-in user is re-read on each call, so a result matching that user is always
        /// skipped. A null array does nothing.
        /// </summary>
        public void ShowResult(UserInfoDTO_[] arrUserInfoList)
        {
            _myUserInfo = IMPPManager.Instance.UserInfo;

            if (arrUserInfoList != null)
            {
                List<UserInfoDTO_> arrTempUserInfo = arrUserInfoList.ToList();
                // The panel is created only once per ClearItems cycle, so its scroll mode is fixed
                // by the first call. The count includes the signed-in user, because filtering
                // happens later. For example, 1 to 6 results fit inside the 1-pixel border. An
                // empty array, or 7 or more results, switches to scrolling, with the panel 6
                // pixels wider than this control so its right edge, where the scroll bar sits,
                // extends past the visible area.
                if (_flowPanel == null)
                {
                    _flowPanel = new SkinFlowLayoutPanel();
                    _flowPanel.Location = new Point(1, 1);

                    if (arrTempUserInfo.Count > 0 && arrTempUserInfo.Count < 7)
                    {
                        _flowPanel.Size = new Size(this.Width - 2, this.Height - 2);
                    }
                    else
                    {
                        _useScroll = true;
                        _flowPanel.AutoScroll = true;
                        _flowPanel.Size = new Size(this.Width + 6, this.Height - 2);
                        // The wheel is handled manually in 10-unit steps, and the scroll event is
                        // watched to detect reaching the bottom.
                        _flowPanel.MouseWheel += new MouseEventHandler(_flowPanel_MouseWheel);
                        _flowPanel.Scroll += new ScrollEventHandler(_flowPanel_Scroll);
                    }
                    this.Controls.Add(_flowPanel);
                }

                // 显示结果
                if (arrTempUserInfo.Count > 0)
                {
                    foreach (UserInfoDTO_ userInfoDTO in arrTempUserInfo)
                    {
                        UserInfo tempUserInfo = new UserInfo(userInfoDTO);

                        // 不是当前登录用户
                        if (tempUserInfo.Jid != _myUserInfo.Jid)
                        {
                            RosterContactsArgs roster = new RosterContactsArgs();
                            roster.RosterJid = new jid(tempUserInfo.Jid);
                            roster.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(tempUserInfo.Jid, "");
                            roster.ChatType = UtilsEnum.ChatType.Single;
                            roster.RosterUserInfo = tempUserInfo;
                            displayResultsPlus(roster);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list layout. For example, results A (contact), B (non-contact) and C
        /// (contact) produce contacts header, A, then contacts header, A, organization header, B,
        /// then contacts header, C, A, organization header, B. Contacts therefore appear in reverse
        /// arrival order below their header, and non-contacts in arrival order at the end.
        /// </summary>
        private void displayResultsPlus(RosterContactsArgs args)
        {
            if (_flowPanel.Controls.Count == 0)   //第一次
            {
                // A result counts as a contact when a roster entry's Jid equals the result's bare
                // Jid.
                if (_rosterUserInfoList.Exists(p => p.Jid == args.RosterJid.getBareJid()))
                {
                    _contactContol = new UC_NameLine("常用联系人", this.Width, 30);
                    _flowPanel.Controls.Add(_contactContol);
                    // Index 0 keeps the contacts header first, even when it is created after
                    // organization rows already exist.
                    _flowPanel.Controls.SetChildIndex(_contactContol, 0);
                    AddPersonControlFront(args);
                }
                else
                {
                    _organizeContol = new UC_NameLine("组织架构", this.Width, 30);
                    _flowPanel.Controls.Add(_organizeContol);
                    AddPersonControlBack(args);
                }
            }
            else   //不是第一次
            {
                if (_rosterUserInfoList.Exists(p => p.Jid == args.RosterJid.getBareJid()))   //在_rosterUserInfoList集合里
                {
                    if (_contactContol != null)   //常用联系人字样存在
                    {
                        AddPersonControlFront(args);
                    }
                    else   //常用联系人字样不存在
                    {
                        // A contact arriving after only non-contacts needs a header of its own,
                        // moved ahead of the organization section.
                        _contactContol = new UC_NameLine("常用联系人", this.Width, 30);
                        _flowPanel.Controls.Add(_contactContol);
                        _flowPanel.Controls.SetChildIndex(_contactContol, 0);
                        AddPersonControlFront(args);
                    }
                }
                else   //不在_rosterUserInfoList集合里
                {
                    if (_organizeContol != null)
                    {
                        AddPersonControlBack(args);
                    }
                    else
                    {
                        // Appended at the end, after every contact row, so the organization
                        // section always follows the contacts section.
                        _organizeContol = new UC_NameLine("组织架构", this.Width, 30);
                        _flowPanel.Controls.Add(_organizeContol); 
                        AddPersonControlBack(args);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the row at the end, which places it in the organization section.
        /// </summary>
        private void AddPersonControlBack(RosterContactsArgs roster)
        {
            UC_Person ucPerson = new UC_Person(this.Width + 9, this.Height, roster, _isShowAcctNo, _isShowDepartment, false);
            ucPerson.FileRetransmssionClickEvent += new UC_Person.FileSendForwardingClickHandler(ucPerson_FileRetransmssionClickEvent);
            if (_useScroll)
            {
                // In scrolling mode, rows hand focus back to the flow panel so it keeps receiving
                // the MouseWheel events handled below.
                ucPerson.SetFocusDelegateEvent += new UC_Person.SetFocusDelegate(personControl_SetFocusDelegateEvent);
            }
            _flowPanel.Controls.Add(ucPerson);
        }

        /// <summary>
        /// 在常用联系人后面添加人员
        /// </summary>
        /// <param name="roster"></param>
        private void AddPersonControlFront(RosterContactsArgs roster)
        {
            UC_Person ucPerson = new UC_Person(this.Width + 9, this.Height, roster, _isShowAcctNo, _isShowDepartment, false);
            ucPerson.FileRetransmssionClickEvent += new UC_Person.FileSendForwardingClickHandler(ucPerson_FileRetransmssionClickEvent);
            if (_useScroll)
            {
                ucPerson.SetFocusDelegateEvent += new UC_Person.SetFocusDelegate(personControl_SetFocusDelegateEvent);
            }
            _flowPanel.Controls.Add(ucPerson);
            // Index 1 puts the new row directly under the contacts header, ahead of contacts added
            // earlier.
            _flowPanel.Controls.SetChildIndex(ucPerson, 1);
        }

        /// <summary>
        /// For example, with Maximum 500 and LargeChange 200, NewValue 300 gives 300 + 200 = 500,
        /// which reaches the bottom and raises MoveToBottom.
        /// </summary>
        void _flowPanel_Scroll(object sender, ScrollEventArgs e)
        {
            _flowPanel.Focus();
            if (e.NewValue + _flowPanel.VerticalScroll.LargeChange >= _flowPanel.VerticalScroll.Maximum)
            {
                MoveToBottom();
            }
        }

        void personControl_SetFocusDelegateEvent()
        {
            _flowPanel.Focus();
        }

        /// <summary>
        /// Each wheel notch moves 10 units whatever the Delta size. Scrolling down from Value 295
        /// with Maximum 500 gives 305; if LargeChange is 200, 305 + 200 ≥ 500 raises MoveToBottom.
        /// When fewer than 10 units remain, Value jumps to Maximum without raising the event.
        /// Scrolling up clamps at 0.
        /// </summary>
        void _flowPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)   //鼠标滚轮向下滚动的次数.用户可以向下滚动一行.
            {
                if (_flowPanel.VerticalScroll.Maximum > _flowPanel.VerticalScroll.Value + 10)
                {
                    _flowPanel.VerticalScroll.Value += 10;

                    if (_flowPanel.VerticalScroll.Value + _flowPanel.VerticalScroll.LargeChange >= _flowPanel.VerticalScroll.Maximum)
                    {
                        MoveToBottom();
                    }
                }
                else
                {
                    _flowPanel.VerticalScroll.Value = _flowPanel.VerticalScroll.Maximum;
                }
            }
            else   //向上滚动
            {
                if (_flowPanel.VerticalScroll.Value > 10)
                {
                    _flowPanel.VerticalScroll.Value -= 10;
                }
                else
                {
                    _flowPanel.VerticalScroll.Value = 0;
                }
            }
        }

        /// <summary>
        /// The user is fetched again by bare Jid rather than using the row's own UserInfo; a null
        /// lookup result is ignored and raises nothing.
        /// </summary>
        private void ucPerson_FileRetransmssionClickEvent(RosterContactsArgs rosterArgs)
        {
            UserInfo tempUserInfo = UserInfoManager.getUserInfo(rosterArgs.RosterJid.getBareJid(), true);
            if (tempUserInfo != null)
            {
                _clickUserInfo = tempUserInfo;
                TriggerEvent(_clickUserInfo);
            }
        }

        private void TriggerEvent(object selectItem)
        {
            if (selectItem != null)
            {
                UserInfo userInfo = (UserInfo)selectItem;
                if (SelectedEvent != null)
                {
                    SelectedEvent(userInfo);
                }
            }
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        #region 重写

        /// <summary>
        /// The rectangle is shrunk by one pixel so the 1-pixel right and bottom lines fall inside
        /// the client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            //消除锯齿（使绘图质量最高，即看起来平滑）
            g.SmoothingMode = SmoothingMode.HighQuality;

            Color borderColor = Color.FromArgb(221, 221, 221);
            Pen p = new Pen(borderColor, 1f);
            p.Color = borderColor;
            _borderRect = new Rectangle(new Point(0, 0), new Size(this.Width - 1, this.Height - 1));
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawRectangle(p, _borderRect);
            p.Dispose();
        }

        /// <summary>
        /// The children are copied to an array before clearing, because disposing them while
        /// enumerating Controls would change the collection underneath the loop. The headers were
        /// children of the flow panel, so the loop already disposed them. The later blocks mainly
        /// reset the header fields to null, so displayResultsPlus creates fresh headers next time.
        /// </summary>
        public void ClearItems()
        {
            if (_flowPanel != null)
            {
                Control[] rows = _flowPanel.Controls.Cast<Control>().ToArray();
                _flowPanel.Controls.Clear();
                foreach (Control row in rows)
                {
                    row.Dispose();
                }
                _flowPanel.Dispose();
                this.Controls.Remove(_flowPanel);
                _flowPanel = null;
            }
            if (_contactContol != null)
            {
                _contactContol.Dispose();
                this.Controls.Remove(_contactContol);
                _contactContol = null;
            }
            if (_organizeContol != null)
            {
                _organizeContol.Dispose();
                this.Controls.Remove(_organizeContol);
                _organizeContol = null;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;
                //WS_EX_COMPOSITED 	
                baseParams.ExStyle |= 0x02000000;
                return baseParams;
            }
        }

        /// <summary>
        /// Disposes the component container; child controls are disposed by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
