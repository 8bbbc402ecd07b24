/*
 * A borderless popup that lists members for an @-mention in a chat text box. When a member is
 * chosen by click or Enter, the text typed from the recorded start index up to the caret is
 * removed and an inline mention control carrying the item's Tag is inserted there. Hovering an
 * item starts a 150 ms timer that then shows a tip window with the item's HoverText, and leaving
 * the item hides it. The popup closes on an application activation change, or on a left click
 * outside its bounds while OnFrmclosed has a subscriber. Closing raises OnFrmclosed and detaches
 * the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.Client.Business;
using IMPP.Client.Controls;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.UI.SkinControl;
using System.Runtime.InteropServices;
using IMPP.UI.SkinClass;


namespace IMPP.Client.Forms
{
    public partial class frmAtMemberList : CCSkinMain
    {
        /// <summary>
        /// WndProc closes the popup on this message whether the application is gaining or losing
        /// activation.
        /// </summary>
        private const int WM_ACTIVATEAPP = 0x001C;

        /// <summary>
        /// Remembers which item last started the tip timer, so moving within one item does not
        /// restart the delay.
        /// </summary>
        private SkinListBoxItem _oldListBoxItem;
        /// <summary>
        /// The item currently under the mouse; it is null once the mouse has left every item.
        /// </summary>
        private SkinListBoxItem _newListBoxItem;
        private string _toolText;
        private Timer _timerShowTip;
        private FrmShowTipCommon _frmShowTipCommon;
        private RalreRio.ChatRichTextBox _textbox;
        /// <summary>
        /// Character index in _textbox where the mention text starts; the text from here to the
        /// caret is replaced on selection.
        /// </summary>
        private int starindex;

        public delegate void AtMemberListClosedHandler(bool AtMemberListClosed);
        public event AtMemberListClosedHandler OnFrmclosed;

        [DllImport("user32.dll", EntryPoint = "ShowWindow", CallingConvention = CallingConvention.StdCall)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private GlobalMessageHandler _globalMeg = new GlobalMessageHandler();

        public frmAtMemberList()
        {
            InitializeComponent();
            // No items exist right after InitializeComponent, so the count used here is zero.
            this.Height = MemberLB.Items.Count * 25;
        }

        public System.Windows.Forms.ListBox GetListBox()
        {
            return MemberLB;
        }

        public frmAtMemberList(List<SkinListBoxItem> list, int atstar, RalreRio.ChatRichTextBox textbox)
        {
            InitializeComponent();
            this.MemberLB.Items.AddRange(list.ToArray());
            // Each row is 22 pixels plus 2 for the one-pixel frame around the list; for example, 5
            // members give 5 * 22 + 2 = 112.
            this.Height = list.Count * 22 + 2;
            this.MemberLB.SelectedItem = 0 ;
            _textbox = textbox;
            this.starindex = atstar;

            // This handler is unsubscribed again in OnClosed.
            _globalMeg.LeftButtonDownScreen += new System.Windows.Forms.MouseEventHandler(_globalMeg_LeftButtonDownScreen);
            GlobalMessageHandler.AddMessageFilter(_globalMeg);
            MemberLB.MouseEnterBoxItem += new SkinListBox.ListBoxItemEventHandler(MemberLB_MouseEnterBoxItem);
            MemberLB.MouseLeaveBoxItem += new SkinListBox.ListBoxItemEventHandler(MemberLB_MouseLeaveBoxItem);

            // The timer starts disabled; MouseEnterBoxItem enables it when a new item is entered.
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += new System.EventHandler(timerTip_Tick);
        }
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ACTIVATEAPP)
            {
                this.Close();
            }
            base.WndProc(ref m);
        }

        private void MemberLB_MouseLeaveBoxItem(object sender, ListBoxItemEventArgs e)
        {
            // Leave events with no tracked item are ignored, so a repeated leave does not hide the
            // tip again.
            if (_newListBoxItem == null)
            {
                return;
            }

            // Clearing both fields lets re-entering the same item start the timer again.
            _oldListBoxItem = null;
            _newListBoxItem = null;

            _timerShowTip.Enabled = false;
            _toolText = string.Empty;

            hiddenTipFrm();
        }

        private void MemberLB_MouseEnterBoxItem(object sender, ListBoxItemEventArgs e)
        {
            _newListBoxItem = e.MouseOnBoxItem;
            if (_newListBoxItem == null)
            {
                return;
            }

            // Only a change of item restarts the timer, so small moves inside one item keep the
            // running delay.
            if (_oldListBoxItem != _newListBoxItem)
            {
                _oldListBoxItem = _newListBoxItem;

                _toolText = _newListBoxItem.HoverText;

                _timerShowTip.Enabled = true;
            }
        }

        private void timerTip_Tick(object sender, EventArgs e)
        {
            // Disabling the timer on its first tick shows each tip once, about 150 ms after the
            // item was entered.
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(_toolText);
            }
        }

        /// <summary>
        /// 隐藏名称提示框
        /// </summary>
        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        /// <summary>
        /// 显示提示框
        /// </summary>
        private void showTipFrm(string showTip)
        {
            // The tip is placed at the cursor's screen position at tick time, not at entry time.
            Point point = System.Windows.Forms.Control.MousePosition;

            // Cleared before the blank-text check, so that when no tip is shown, hiddenTipFrm
            // later finds nothing to dispose.
            _frmShowTipCommon = null;
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))//不显提示
            {
                return;
            }

            _frmShowTipCommon = new FrmShowTipCommon(showTip, point);
            // 4 is SW_SHOWNOACTIVATE, which shows the tip without taking focus away from the chat
            // text box.
            ShowWindow(_frmShowTipCommon.Handle, 4);
        }

        #region 窗人体关闭处理
        private void _globalMeg_LeftButtonDownScreen(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != OnFrmclosed)
            {
                System.Drawing.Point point = new Point(e.Location.X, e.Location.Y);
                // The right and bottom edges count as inside. For a form at (100,200) sized
                // 82x112, a click at (190,250) has X > 182, so the popup closes.
                if ((point.X < (base.Location.X)) || (point.Y < base.Location.Y)
                    || (point.X > (base.Location.X + base.Width)) || (point.Y > (base.Location.Y + base.Height)))
                {
                    this.Close();
                }
            }
        }
        #endregion

        #region 选中@成员

        private void MemberLB_Click(object sender, EventArgs e)
        {
            string name = string.Empty;
            name = ((SkinListBoxItem)(MemberLB.SelectedItem)).HoverText;
            int index = MemberLB.SelectedIndex;
            string jid = MemberLB.Items[index].Tag.ToString();
            // Selects the typed text from starindex up to the caret and deletes it; for example,
            // starindex 10 with the caret at 13 removes 3 characters.
            _textbox.Select(starindex, _textbox.SelectionStart - starindex);
            _textbox.SelectedText = "";
            AtOtherLable atOther = new Controls.AtOtherLable("@" + name.Trim(), _textbox.Font);
            atOther.AtMemberJid = jid;
            // The mention goes where the removed text began.
            _textbox.InsertControl(atOther, starindex);
            this.Close();
        }
        private void MemberLB_KeyDown(object sender, KeyEventArgs e)
        {
            // Also raises the form's own KeyDown event with the list's key arguments.
            base.OnKeyDown(e);
            string name = string.Empty;
            string jid = string.Empty;
            // Only Enter commits a member; other keys keep the list's normal navigation.
            if (e.KeyCode == Keys.Enter)
            {
                name = ((SkinListBoxItem)(MemberLB.SelectedItem)).HoverText;
                int index = MemberLB.SelectedIndex;
                jid = MemberLB.Items[index].Tag.ToString();
                _textbox.Select(starindex, _textbox.SelectionStart - starindex);
                _textbox.SelectedText = "";

                AtOtherLable atOther = new Controls.AtOtherLable("@" + name.Trim(), _textbox.Font);
                atOther.AtMemberJid = jid;
                _textbox.InsertControl(atOther, starindex);
                
                this.Close();
            }
        }

        #endregion


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (null != OnFrmclosed)
            {

                OnFrmclosed(true);
            }
            // Detached so that a closed form no longer reacts to screen clicks.
            _globalMeg.LeftButtonDownScreen -= new System.Windows.Forms.MouseEventHandler(_globalMeg_LeftButtonDownScreen);
            if (this.MemberLB != null)
            {
                MemberLB.MouseEnterBoxItem -= new SkinListBox.ListBoxItemEventHandler(MemberLB_MouseEnterBoxItem);
                MemberLB.MouseLeaveBoxItem -= new SkinListBox.ListBoxItemEventHandler(MemberLB_MouseLeaveBoxItem);
            }
            _timerShowTip.Tick -= new System.EventHandler(timerTip_Tick);
            // Removes any visible tip, as hiddenTipFrm does, so no tip outlives the popup.
            if (_frmShowTipCommon != null)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }
        /// <summary>
        /// Showing without activation keeps keyboard focus in the chat text box while the user goes
        /// on typing.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
    }
}
