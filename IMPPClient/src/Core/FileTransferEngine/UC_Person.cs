/*
 * A WinForms user control that shows one recipient in a file-forwarding list: a 32-pixel head
 * image, a name with an optional account number, an optional department line, and a close icon
 * while the mouse is over it. The constructor picks the head image from the type of the
 * recipient's Tag: department, company or user, and for a user the image also reflects online
 * status. On the first OnPaint the texts are filled in from the RosterContactsArgs, and
 * CalculateCanvas shortens them, builds the tooltip and fixes the layout once; later paints reuse
 * that layout through an off-screen bitmap. A press on the close icon raises
 * FileRetransmssionDeleteEvent and a click raises FileRetransmssionClickEvent, each followed by
 * SetFocusDelegateEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Common;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.FileTransferEngine
{
    public class UC_Person : System.Windows.Forms.UserControl
    {
        public object Tag { get; set; }

        #region 属性


        public RosterContactsArgs Roster { get; set; }  

        /// <summary>
        /// 控件的类型
        /// </summary>
        public FileForwardingCtrlType CtrlType
        {
            get { return _ctrlType; }
            set { _ctrlType = value; }
        }
       
        private System.Drawing.Font _font = new System.Drawing.Font("微软雅黑", 9f);
        private System.Drawing.Point _headImageLocation = System.Drawing.Point.Empty;
        private string _displayName = string.Empty;
        private string _displayCount = string.Empty;
        private string _displayDepartment = string.Empty;
        private string _displayContent = string.Empty;
        private bool _isShowDepartment = true;

        private System.Drawing.Rectangle _fontRect = System.Drawing.Rectangle.Empty;
        private System.Drawing.Rectangle _depRect = System.Drawing.Rectangle.Empty;

        private System.Drawing.Color _backColor = System.Drawing.Color.FromArgb(221, 240, 255);
        private System.Drawing.Color _foreColor = System.Drawing.Color.FromArgb(51, 51, 51);
        private System.Drawing.Rectangle _closeImageRect = System.Drawing.Rectangle.Empty;
        #endregion

        #region 成员变量
        private System.Drawing.Bitmap _bmpContent;
        private bool _isCalculateCanvas = false;
        private bool _isMouseEnter = false;
        private System.Drawing.Image _closeImage;
        /// <summary>
        /// When false, CalculateCanvas sets up no close icon or hit area, so the icon is never
        /// drawn or pressed.
        /// </summary>
        private bool _drawError = true;
        /// <summary>
        /// Close is the default and is the only value that makes CalculateCanvas load the close
        /// icon; it is read there once, so a change after the first paint does not alter the hit
        /// area.
        /// </summary>
        private FileForwardingCtrlType _ctrlType = FileForwardingCtrlType.Close;
        /// <summary>
        /// Set once the department turned out to be the text "NULL", so OnPaint stops reading it
        /// again.
        /// </summary>
        private bool _calcDepartment = false;
        private System.ComponentModel.IContainer components;
        #endregion


        public UC_Person(int width,int height, RosterContactsArgs rosterArgs,bool showAccNo=false,bool showDepartment=true,bool isDrawError=true)
        {        
            InitializeComponent();

            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.StandardDoubleClick, false);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);

            // The control is made 7 pixels narrower than the given width, and that reduced width
            // is also the canvas width.
            this.Width = width - 7;
            _controlWidth = this.Width;
            // Height comes from InitializeComponent (40), and the vertical centring in
            // CalculateCanvas is based on it.
            _controlHeight = this.Height;
            _isShowAcctNo = showAccNo;
            _isShowDepartment = showDepartment;
            _drawError = isDrawError;

            this.toolTip = new System.Windows.Forms.ToolTip();
            _fileForwardingArgs = rosterArgs;
            UserInfo userInfo = null;
            // Department and company entries get fixed images; any other Tag, including null, is
            // treated as a user.
            if (_fileForwardingArgs.Tag is DepartmentDTO)
            {
                _headImage = ResManager<Image>.Resource("department_linkman_56");
            }
            else if (_fileForwardingArgs.Tag is ConfigRootModel)
            {
                _headImage = ResManager<Image>.Resource("company_linkman_56");
            }
            else
            {
                if (_fileForwardingArgs.RosterUserInfo != null)
                {
                    userInfo = _fileForwardingArgs.RosterUserInfo;
                }
                else
                {
                    // When the args carry no user info, it is looked up by the bare JID.
                    userInfo= UserInfoManager.getUserInfo(_fileForwardingArgs.RosterJid.getBareJid(), true);
                }
                CustomEffigyType customEffigyType = CustomEffigyType.Online_56;
                try
                {
                    // Only the status text "Unavailable" switches to the offline image; if
                    // userInfo is null, the exception is logged and the online image stays.
                    if (StatusMonitor.GetStatus(userInfo.Jid) == "Unavailable")
                    {
                        customEffigyType = CustomEffigyType.Offline_56;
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
                // The head image is built from a new lookup by bare JID, not from the userInfo
                // chosen above.
                CustomEffigyManager customEffigyManager = new CustomEffigyManager(UserInfoManager.getUserInfo(_fileForwardingArgs.RosterJid.getBareJid(), true), customEffigyType);
                _headImage = customEffigyManager.CustomEffigyImage;
            }

            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                //显示的名称 
                if (string.IsNullOrWhiteSpace(this._displayName) && this._fileForwardingArgs != null)
                {
                    // Users show the remark name from RosterRemarksManager; other entries, such as
                    // departments and companies, show their own DisplayName.
                    if (this._fileForwardingArgs.Tag == null || ((this._fileForwardingArgs.Tag != null) && (this._fileForwardingArgs.Tag is UserInfo)))
                    {
                        this._displayName = RosterRemarksManager.GetRosterRemarksByJid(this._fileForwardingArgs.RosterJid.getBareJid(), "");
                    }
                    else
                    {
                        this._displayName = this._fileForwardingArgs.DisplayName;
                    }
                }

                //人员编号
                if (_isShowAcctNo && string.IsNullOrWhiteSpace(this._displayCount) && _fileForwardingArgs.RosterUserInfo!=null)
                {
                    this._displayCount = _fileForwardingArgs.RosterUserInfo.Id;
                }

                //人员部门
                if (_isShowDepartment && !_calcDepartment && string.IsNullOrWhiteSpace(this._displayDepartment) && _fileForwardingArgs.RosterUserInfo!=null)
                {
                    // Keeps the text after the first "/", e.g. "Head Office/Sales" shows "Sales";
                    // a leading "/" gives index 0, and then the whole text is kept.
                    int lastIndex = _fileForwardingArgs.RosterUserInfo.DeptName.IndexOf("/");
                    if (lastIndex > 0)
                    {
                        this._displayDepartment = _fileForwardingArgs.RosterUserInfo.DeptName.Substring(lastIndex + 1);
                    }
                    else
                    {
                        this._displayDepartment = _fileForwardingArgs.RosterUserInfo.DeptName;
                    }
                    // The literal "NULL", in any case, means there is no department.
                    if (this._displayDepartment.ToUpper() == "NULL")
                    {
                        this._displayDepartment = string.Empty;
                        _calcDepartment = true;
                    }
                }

                // Must run after the texts above are set, because it measures and shortens them;
                // it runs only once, which also keeps the account number from being wrapped in
                // brackets twice.
                if (!_isCalculateCanvas)
                {
                    CalculateCanvas(this.CreateGraphics());
                }

                Graphics g = Graphics.FromImage(_bmpContent);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;             

                if(_isMouseEnter)
                {
                    this.BackColor = _backColor;
                }
                else
                {
                    this.BackColor = Color.White;
                }           

                // Fills with the current BackColor, light blue while hovered and white otherwise.
                Brush sb1 = new SolidBrush(this.BackColor);
                g.FillRectangle(sb1, 0, 0, this.Width, this.Height);

                //画图
                g.DrawImage(_headImage, _headImageLocation.X, _headImageLocation.Y, 32, 32);

                //绘制人员姓名和账户
                StringFormat sf1 = new StringFormat();
                sf1.Trimming = StringTrimming.EllipsisCharacter;
                sf1.FormatFlags = StringFormatFlags.NoWrap;
                Brush sb2 = new SolidBrush(_foreColor);
                g.DrawString(_displayName, _font, sb2, _fontRect, sf1);            
                if (!string.IsNullOrWhiteSpace(_displayDepartment))
                {
                    Brush sb3 = new SolidBrush(Color.FromArgb(152, 153, 155));
                    g.DrawString(_displayDepartment, _font, sb3, _depRect, sf1);
                    sb3.Dispose();
                }

                // The close icon shows only on hover, and only when error drawing is on, the type
                // is not Hide and CalculateCanvas loaded the icon.
                if (_drawError && _ctrlType != FileForwardingCtrlType.Hide && _closeImage != null && _isMouseEnter)
                {
                    g.DrawImage(_closeImage, _closeImageRect);
                }

                e.Graphics.DrawImage(this._bmpContent, 0, 0);

                sb2.Dispose();
                sb1.Dispose();
                g.Dispose();
            }
            catch (NullReferenceException ex)
            {
                // Any failure is logged, and that paint ends without copying the bitmap to the
                // screen.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 计算画布的大小
        /// </summary>
        /// <param name="g"></param>
        private string CalculateCanvas(Graphics g)
        {
            // Wraps the account number in full-width brackets, e.g. "1001" becomes "（1001）".
            if (!string.IsNullOrWhiteSpace(_displayCount))
            {
                _displayCount = "（" + _displayCount + "）";
            }

            // Name and account number are shortened together with limit 130; if the result
            // differs, the full text goes to the tooltip and the short one is drawn, otherwise the
            // number is appended to the name.
            String shortName = UtilsText.CaptureString(_displayName + _displayCount, 130, 1, _font);
            if (shortName.Length > 0)
            {
                if (this._displayName + _displayCount != shortName)
                {
                    //Tooltips
                    this._displayContent = this._displayContent + this._displayName + this._displayCount;
                    this._displayName = shortName;
                }
                else
                {
                    this._displayName += this._displayCount;
                    this._displayContent += this._displayName;
                }
            }
            SizeF sizeF1 = g.MeasureString(_displayName, _font);
            
            // The department is shortened the same way, and the tooltip gets it on a new line
            // whether it was shortened or not.
            String strDepartment = UtilsText.CaptureString(_displayDepartment, 130, 1, _font);
            if (strDepartment.Length > 0)
            {
                if (strDepartment != _displayDepartment)
                {
                    //Tooltips
                    this._displayContent = this._displayContent + "\n" + _displayDepartment;
                    this._displayDepartment = strDepartment;
                }
                else
                {
                    this._displayContent = this._displayContent + "\n" + _displayDepartment;
                }
            }

            if (!string.IsNullOrWhiteSpace(this._displayContent))
            {
                this.toolTip.SetToolTip(this, this._displayContent);
            }        

            // Text starts at x 46, to the right of the 32-pixel head image drawn at x 5.
            int x = 46;
            
            // With a department, the two lines are centred as a pair: for height 40 and 17-pixel
            // text, the name starts at y 3 and the department at y 20; without one, the name alone
            // starts at y 11.
            if (!string.IsNullOrWhiteSpace(this._displayDepartment))
            {
                //有部门的时候
                int y = (_controlHeight - ((int)sizeF1.Height * 2)) / 2;
                this._fontRect = new Rectangle(x, y, (int)sizeF1.Width + 2, (int)sizeF1.Height * 2);

                SizeF sizeFDep = g.MeasureString(this._displayDepartment, _font);
                int yDep = ((_controlHeight - ((int)sizeF1.Height * 2)) / 2) + (int)sizeF1.Height;
                this._depRect = new Rectangle(x, yDep, (int)sizeFDep.Width + 2, (int)sizeFDep.Height);
            }
            else
            {
                //没有部门的时候
                int y = (_controlHeight - (int)sizeF1.Height) / 2;
                this._fontRect = new Rectangle(x, y, (int)sizeF1.Width + 2, (int)sizeF1.Height);
            }

            // The head image is centred vertically, at y 4 for a 40-pixel control.
            this._headImageLocation = new Point(5, (_controlHeight - 32) / 2);
            // The close hit area is a 16-by-16 square 27 pixels in from the right edge, centred
            // vertically; otherwise it stays empty, so OnMouseDown never matches it.
            if (_drawError && _ctrlType == FileForwardingCtrlType.Close)
            {
                //关闭按钮的位置
                this._closeImageRect = new Rectangle(this._controlWidth - 27, (this.Height - 16) / 2, 16, 16);

                this._closeImage = ResManager<Image>.Resource("file_transfer_forwarding_close");           
            }
            this._bmpContent = new Bitmap(_controlWidth, this._controlHeight);
            this._isCalculateCanvas = true;

            return _displayContent;
        }

        #region 生命周期

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press inside the close area raises the delete event with this control and its
            // args; OnMouseClick can also run for the same click and then raises the click event.
            if (_closeImageRect.Contains(e.X, e.Y))
            {
                if (FileRetransmssionDeleteEvent != null)
                {
                    FileRetransmssionDeleteEvent(this, _fileForwardingArgs);
                }
                if (this.SetFocusDelegateEvent != null)
                {
                    this.SetFocusDelegateEvent();
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.Cursor != Cursors.Hand)
            {
                this.Cursor = Cursors.Hand;
            }
            _isMouseEnter = true;
            // Refresh repaints at once, so the hover background and the close icon appear
            // immediately.
            this.Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
            this.BackColor = Color.White;
            _isMouseEnter = false;
            this.Refresh();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Raised for every click anywhere on the control, carrying its args.
            if (FileRetransmssionClickEvent != null)
            {
                FileRetransmssionClickEvent(this._fileForwardingArgs);
            }
            if (this.SetFocusDelegateEvent != null)
            {
                this.SetFocusDelegateEvent();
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
            // 
            // UC_Person
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UC_Person";
            this.Size = new System.Drawing.Size(103, 40);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Delete handlers receive the control as well as its args; click handlers receive only the
        /// args.
        /// </summary>
        public delegate void FileSendForwardingDeleteHandler(UC_Person sender, RosterContactsArgs rosterArgs);
        public delegate void FileSendForwardingClickHandler(RosterContactsArgs rosterArgs);
        public delegate void SetFocusDelegate();


        /// <summary>
        /// Defaults only; the constructor replaces both with the actual size.
        /// </summary>
        int _controlWidth = 103;
        int _controlHeight = 41;


        System.Drawing.Image _headImage = null;
        /// <summary>
        /// The args passed to the constructor; the events and all the lazily filled texts read from
        /// it.
        /// </summary>
        IMPP.Client.Business.RosterContacts.RosterContactsArgs _fileForwardingArgs = null;

        bool _isShowAcctNo = false;

        System.Windows.Forms.ToolTip toolTip;
        public event FileSendForwardingDeleteHandler FileRetransmssionDeleteEvent;
        public event FileSendForwardingClickHandler FileRetransmssionClickEvent;
        public event SetFocusDelegate SetFocusDelegateEvent;
     
    }
}
