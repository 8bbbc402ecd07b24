/*
 * Shows a 55x55 account logo that opens the account form when the left button is pressed and
 * released over it, and can show a hover popup with the full balance. SetAccountInfo stores the
 * count and account type, and the hover handler later passes them to the shared frmAccountHover
 * instance. A press is recorded by pnlLogo's MouseDown setting _isMouseDown. The release arrives
 * through a GlobalMessageHandler registered in the constructor, so a click counts only when these
 * two handlers fire in that order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using IMPP.UI.SkinClass;
using IMPP.Client.Business.ResourceManage;


namespace IMPP.Client.Business.Account {
    public partial class UCAccount : UserControl {
        #region 成员
        /// <summary>
        /// Source of the LeftButtonUp event that completes a click; the constructor registers it as
        /// a message filter.
        /// </summary>
        private IMPP.UI.SkinClass.GlobalMessageHandler _globalMeg = new IMPP.UI.SkinClass.GlobalMessageHandler();
        /// <summary>
        /// Kept as the raw string passed to SetAccountInfo. The hover handler parses it on each
        /// hover, and text that fails to parse still opens the popup.
        /// </summary>
        private string _count = "0";
        private AccountType _accountType;
        private const string _maxLabCount = "999+";
        /// <summary>
        /// Threshold for the hover popup: a parsed count must be above 999 to show it.
        /// </summary>
        private const int _maxCount = 999;
        /// <summary>
        /// Set by a press on pnlLogo and cleared on every release the global handler reports, so a
        /// release opens the account form only when the press began on the logo.
        /// </summary>
        private bool _isMouseDown = false;
        #endregion       
        #region 构造函数
        public UCAccount() {
            InitializeComponent();
            _globalMeg.LeftButtonUp += new MouseEventHandler(_globalMeg_LeftButtonUp);
            // Registered through the static AddMessageFilter; the release event comes from this
            // handler, not from any child control.
            GlobalMessageHandler.AddMessageFilter(_globalMeg);
            // Only the logo panel records presses. pnlLogo fills the whole 55x55 control, so a
            // press anywhere on it counts.
            this.pnlLogo.MouseDown += new MouseEventHandler(UCAccount_MouseDown);
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 设置账号信息
        /// </summary>
        /// <param name="hasTask">有没有待办任务</param>
        /// <param name="logoType">账户类型</param>
        /// <param name="count">账户数目</param>
        public void SetAccountInfo(bool hasTask, AccountType logoType, string count) {
            try {
                switch (logoType) {
                    case AccountType.RalderiaBean:
                        this.pnlLogo.BackgroundImage = ResManager<Image>.Resource("account_noTask_logo");
                        break;
                    case AccountType.GoldCoin:
                        this.pnlLogo.BackgroundImage = ResManager<Image>.Resource("account_noTask_logo");
                        break;
                    case AccountType.ShoeShapedGold:
                        this.pnlLogo.BackgroundImage = ResManager<Image>.Resource("account_noTask_logo");
                        break;
                }
                // The final logo depends only on hasTask: true gives the task logo and false the
                // no-task logo, replacing whatever the switch above assigned.
                this.pnlLogo.BackgroundImage = hasTask ? ResManager<Image>.Resource("account_hasTask_logo") : ResManager<Image>.Resource("account_noTask_logo");
                _count = count;
                _accountType = logoType;
            }
            catch (Exception ex) {
                // Exceptions are logged and swallowed, so _count and _accountType keep their
                // previous values if the failure happens before they are set.
                Utilities.Lib.Base.NLog.Loger.Error("SetAccountInfo", ex);
            }
        }
        #endregion
        
        #region 窗体事件
        void _globalMeg_LeftButtonUp(object sender, MouseEventArgs e) {
            if (_isMouseDown) {
                // pnlLogo sits at (0,0) inside pnlMain, which sits at (0,0) in this control, so
                // this rectangle is (0,0,55,55). The event's X and Y are tested against it
                // directly.
                Rectangle rect = new Rectangle(this.pnlLogo.Location, this.pnlLogo.Size);
                if (rect.Contains(e.X, e.Y) && this.Visible) {
                    GeneralFormManager.OpenFormByType(GeneralFormType.Account);
                }
            }
            // Reset on every release, whether or not the form opened, so the next click needs a
            // fresh press.
            _isMouseDown = false;
        }

        void _globalMeg_LeftButtonDownScreen(object sender, MouseEventArgs e) {
            Point upPoint = base.PointToScreen(this.pnlMain.Location);
            Rectangle rect = new Rectangle(upPoint.X, upPoint.Y, this.pnlMain.Width, this.pnlMain.Height);
            if (rect.Contains(e.X, e.Y) && this.Visible) {
                GeneralFormManager.OpenFormByType(GeneralFormType.Account);
            }
        }

        private void UCAccount_MouseDown(object sender, MouseEventArgs e) {
            _isMouseDown = true;
        }

        private void labCount_MouseHover(object sender, EventArgs e) {
            // labCount's location is relative to pnlMain, which is at (0,0), so converting it
            // through this control gives the label's screen position. The popup is placed 20
            // pixels right of and below the label's top-left corner.
            Point mouse = base.PointToScreen(new Point(this.labCount.Location.X, this.labCount.Location.Y));
            Point desPoint = base.PointToScreen(new Point(this.labCount.Location.X + 20, this.labCount.Location.Y + 20));
            Rectangle rec = new Rectangle(mouse.X, mouse.Y, labCount.Size.Width, labCount.Size.Height);
            try {
                // Example: "1500" parses above 999 and shows the popup, while "42" shows nothing.
                // Text such as "abc" throws and falls to the catch, which shows the popup anyway.
                if (Convert.ToDouble(_count) > _maxCount) {
                    frmAccountHover.GetInstance().SetAccountType(_accountType, _count);
                    frmAccountHover.GetInstance().Show();
                    frmAccountHover.GetInstance().SetLocation(desPoint, rec);
                } 
            }
            catch (Exception) {
                frmAccountHover.GetInstance().SetAccountType(_accountType, _count);
                frmAccountHover.GetInstance().Show();
                frmAccountHover.GetInstance().SetLocation(desPoint, rec);
            }
                      
        }

        private void labCount_MouseLeave(object sender, EventArgs e) {
            // Hides the popup rather than closing it, so the single instance from GetInstance can
            // be reused on the next hover.
            frmAccountHover.GetInstance().Hide();
        }
        #endregion

        #region 函数
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer-created components before the base control releases its own
            // resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        
        #region 调用静态变量
        /// <summary>
        /// 我的账户页面相对地址
        /// </summary>
        public const string AccountRelativeUrl = "/plugins-account/pc/index";
        /// <summary>
        /// 我的账户查询接口相对地址
        /// </summary>
        public const string AccountRelativeQueryUrl = "/plugins-account/rpc";
        /// <summary>
        /// 账户余额转账相对地址
        /// </summary>
        public const string AccountBalanceAddUrl = "/plugins-account/rpc/balanceAdd";
        #endregion

        #region 初始账户数据
        /// <summary>
        /// 初始账户
        /// </summary>
        public bool IsInitialAccount = false;
        #endregion
    }
}
