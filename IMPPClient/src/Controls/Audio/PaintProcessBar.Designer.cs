using System.ComponentModel;
using System.Threading;
using System.Drawing;
using System;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.UI.SkinControl;
using IMPP.UI.SkinClass;

namespace IMPP.Client.Controls.Audio
{
    /// <summary>
    /// 自绘进度条控件
    /// </summary>
    public class PaintProcessBar : UserControl
    {
        #region 属性

        private Color _processColor = Color.FromArgb(192, 255, 255);
        /// <summary>
        /// 进度条填充颜色
        /// </summary>
        [Browsable(true), Editor("System.ComponentModel.Design.ColorEditor,System.Design", typeof(System.Drawing.Design.UITypeEditor)), Description("进度条填充颜色")]
        public Color ProcessColor
        {
            get { return _processColor; }
            set { _processColor = value; }
        }
        private Color _processBackeColor = Color.White;
        /// <summary>
        /// 进度条背景颜色
        /// </summary>
        [Browsable(true), Editor("System.ComponentModel.Design.ColorEditor,System.Design", typeof(System.Drawing.Design.UITypeEditor)), Description("进度条背景颜色")]
        public Color ProcessBackeColor
        {
            get { return _processBackeColor; }
            set 
            { 
                _processBackeColor = value;
                this.picBox_Process.BackColor = value;
                this.skinPanel2.BackColor = value;
            }
        }

        private int _maximum = 100;
        /// <summary>
        /// 进度条范围上限值
        /// </summary>
        [Browsable(true), Description("进度条范围上限值")]
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                if (value < 1)
                    _maximum = 1;
                else
                    _maximum = value;
            }
        }

        private int _step = 1;
        /// <summary>
        /// 进度变化每次增量值
        /// </summary>
        [Browsable(true), Description("进度变化每次增量值")]
        public int Step
        {
            get { return _step; }
            set
            {
                if (value < 1)
                    _step = 1;
                else if (value > _maximum)
                    _step = _maximum;
                else
                    _step = value;
            }
        }

        private int _value;
        /// <summary>
        /// 进度当前值
        /// </summary>
        [Browsable(true), Description("进度当前值")]
        public int Value
        {
            get { return _value; }
            set
            {
                if (value < 0)
                    this._value = 0;
                else if (value > this._maximum)
                    this._value = _maximum;
                else
                    this._value = value;
                this.Draw(_value);
            }
        }

        private bool _isAuto = false;
        [Browsable(true), Description("进度自动变化")]
        public bool IsAuto
        {
            get { return _isAuto; }
            set { _isAuto = value; }
        }

        private string _showText = string.Empty;
        [Browsable(true), Description("进度条上显示的文字")]
        public string ShowText
        {
            get { return _showText; }
            set
            {
                _showText = value.Trim();
            }
        }

        private Point _textPosition;
        [Browsable(true), Description("显示的文字在进度条上的位置")]
        public Point TextPosition
        {
            get { return _textPosition; }
            set
            {
                this._textPosition = value;
            }
        }


        private Color _textColor = Color.Black;
        /// <summary>
        /// 进度条上文字颜色
        /// </summary>
        [Browsable(true), Editor("System.ComponentModel.Design.ColorEditor,System.Design", typeof(System.Drawing.Design.UITypeEditor)), Description("进度条上文字颜色")]
        public Color TextColor 
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                this.Invalidate();
            }
        }

        private Font _textFont = new Font("Microsoft Sans Serif", 9);
        public Font TextFont
        {
            get
            {
                return _textFont;
            }
            set
            {
                _textFont = value;
                this.Invalidate();
            }
        }
        #endregion

        public event EventHandler SendButtonClick;
        public event EventHandler CancelButtonClick;

        public PaintProcessBar()
        {
            InitializeComponent();
            this.Resize += new EventHandler(PaintProcessBar_Resize);
            this.btn_Send.Click += new EventHandler(btn_Send_Click);
            this.btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
        }

        void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (CancelButtonClick != null)
                CancelButtonClick(sender, e);
        }

        void btn_Send_Click(object sender, EventArgs e)
        {
            if (SendButtonClick != null)
                SendButtonClick(sender, e);
        }

        void PaintProcessBar_Resize(object sender, EventArgs e)
        {
            int x = this.Width - 10 - btn_Send.Width - btn_Cancel.Width;
            int y = (this.Height - btn_Send.Height) / 2;
            this.btn_Send.Location = new Point(x, y);
            x = this.Width - 5 - btn_Cancel.Width;
            y = (this.Height - btn_Cancel.Height) / 2;
            this.btn_Cancel.Location = new Point(x, y);
        }
        #region 线程操作
        /// <summary>
        /// 线程操作
        /// </summary>
        private BackgroundWorker bgdWorker;

        /// <summary>
        /// 线程运行完成时触发
        /// </summary>
        private void bgdWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.bgdWorker = null;
        }

        /// <summary>
        /// 该事件在线程调用ReportProgess方法时触发
        /// </summary>
        private void bgdWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.Draw(this._value);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 线程入口点
        /// </summary>
        private void bgdWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_isAuto)//自动完成
            {
                while (this._value < this._maximum)
                {
                    if (bgdWorker != null)
                    {
                        if (bgdWorker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }
                        else
                        {
                            this._value++;
                            bgdWorker.ReportProgress(this._value);////异步调用bgdWorker_ProgressChanged
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            else //由方法手工赋值
            {
                if (bgdWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// 线程开始
        /// </summary>
        public void Start()
        {
            this.bgdWorker = new BackgroundWorker();
            this.bgdWorker.WorkerReportsProgress = true;
            this.bgdWorker.WorkerSupportsCancellation = true;
            this.bgdWorker.DoWork += new DoWorkEventHandler(bgdWorker_DoWork);
            this.bgdWorker.ProgressChanged += new ProgressChangedEventHandler(bgdWorker_ProgressChanged);
            this.bgdWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgdWorker_RunWorkerCompleted);
            this.bgdWorker.RunWorkerAsync(); //异步调用bgdWorker_DoWork           
            this.BackColor = this._processBackeColor;
        }

        /// <summary>
        /// 线程结束
        /// </summary>
        public void Abort()
        {
            if (this.bgdWorker != null)
            {
                this.bgdWorker.CancelAsync();
            }
        }

        /// <summary>
        /// 绘图
        /// </summary> 
        /// <param name="percentage">进度值</param>
        protected virtual void Draw(float percentage)
        {
            //创建与控件同样大小的Bitmap
            Bitmap barImage = new Bitmap(this.Width, this.Height);
            Graphics gp = Graphics.FromImage(barImage);
            int width = (int)(percentage / this._maximum * this.picBox_Process.Width);
            int fillWidth = width <= this.picBox_Process.Width ? width : this.picBox_Process.Width;
            if (fillWidth > 0)
            {
                gp.FillRectangle(new SolidBrush(_processColor), 0, 0, (float)fillWidth, (float)this.picBox_Process.Height);
            }
            else
            {
                gp.FillRectangle(new SolidBrush(_processBackeColor), 0, 0, (float)this.picBox_Process.Width, (float)this.picBox_Process.Height);
            }

            //背景画刷
            gp.FillRectangle(new SolidBrush(_processBackeColor), (float)fillWidth, 0, this.Width - (float)fillWidth, (float)this.picBox_Process.Height);
            SolidBrush fontBrush = new SolidBrush(_textColor);

            int percent = _value * 100 / _maximum;
            percent = percent > 100 ? 100 : percent;
            if (string.IsNullOrEmpty(_showText))
            {
                string str = string.Format("{0}%", _value * 100 / _maximum);
                SizeF sf = gp.MeasureString(str, _textFont);
                int textX = (int)(this.Width - sf.Width) / 2;
                int textY = (int)(this.Height - sf.Height) / 2;
                _textPosition = new Point(textX, textY);
                gp.DrawString(str, this._textFont, fontBrush, textX, textY);
            }
            else
            {
                SizeF sf = gp.MeasureString(_showText, _textFont);
                int textX = 20;
                int textY = (int)(this.Height - sf.Height) / 2;
                _textPosition = new Point(textX, textY);
                gp.DrawString(_showText, this._textFont, fontBrush, textX, textY);
            }
            this.picBox_Process.Image = barImage;
            fontBrush.Dispose();
            gp.Dispose();
        }

        #region 组件设计器生成的代码

        private IContainer components = null;
        private PictureBox picBox_Process;
        private SkinButton btn_Send;
        private SkinButton btn_Cancel;
        private SkinPanel skinPanel1;
        private SkinPanel skinPanel2;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PaintProcessBar));
            this.skinPanel1 = new SkinPanel();
            this.skinPanel2 = new SkinPanel();
            this.btn_Send = new SkinButton();
            this.btn_Cancel = new SkinButton();
            this.picBox_Process = new PictureBox();
            this.skinPanel1.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            ((ISupportInitialize)(this.picBox_Process)).BeginInit();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = Color.FromArgb(223, 223, 223);
            this.skinPanel1.BorderColor = Color.FromArgb(170, 170, 170);
            this.skinPanel1.Controls.Add(this.skinPanel2);
            this.skinPanel1.ControlState = ControlState.Normal;
            this.skinPanel1.Dock = DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Padding = new Padding(0, 1, 0, 0);
            this.skinPanel1.Size = new Size(200, 27);
            this.skinPanel1.TabIndex = 3;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = Color.Transparent;
            this.skinPanel2.BorderColor = Color.FromArgb(170, 170, 170);
            this.skinPanel2.Controls.Add(this.btn_Send);
            this.skinPanel2.Controls.Add(this.btn_Cancel);
            this.skinPanel2.Controls.Add(this.picBox_Process);
            this.skinPanel2.ControlState = ControlState.Normal;
            this.skinPanel2.Dock = DockStyle.Fill;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new Point(0, 1);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new Size(200, 26);
            this.skinPanel2.TabIndex = 0;
            // 
            // btn_Send
            // 
            this.btn_Send.BackColor = Color.Transparent;
            this.btn_Send.ControlState = ControlState.Normal;
            this.btn_Send.DownBack = ((Image)(resources.GetObject("btn_Send.DownBack")));
            this.btn_Send.DrawNarrowImage = null;
            this.btn_Send.DrawNarrowText = null;
            this.btn_Send.DrawRightCircle = false;
            this.btn_Send.DrawRightCircleText = null;
            this.btn_Send.DrawType = DrawStyle.Img;
            this.btn_Send.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_Send.ForeColor = Color.FromArgb(51, 51, 51);
            this.btn_Send.IsShowToolText = false;
            this.btn_Send.IsToolText = null;
            this.btn_Send.Location = new Point(92, 3);
            this.btn_Send.MouseBack = ((Image)(resources.GetObject("btn_Send.MouseBack")));
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.NormlBack = ((Image)(resources.GetObject("btn_Send.NormlBack")));
            this.btn_Send.Size = new Size(45, 22);
            this.btn_Send.TabIndex = 1;
            this.btn_Send.Text = "发送";
            this.btn_Send.UseCompatibleTextRendering = true;
            this.btn_Send.UseVisualStyleBackColor = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = Color.Transparent;
            this.btn_Cancel.ControlState = ControlState.Normal;
            this.btn_Cancel.DownBack = ((Image)(resources.GetObject("btn_Cancel.DownBack")));
            this.btn_Cancel.DrawNarrowImage = null;
            this.btn_Cancel.DrawNarrowText = null;
            this.btn_Cancel.DrawRightCircle = false;
            this.btn_Cancel.DrawRightCircleText = null;
            this.btn_Cancel.DrawType = DrawStyle.Img;
            this.btn_Cancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_Cancel.ForeColor = Color.FromArgb(51, 51, 51);
            this.btn_Cancel.IsShowToolText = false;
            this.btn_Cancel.IsToolText = null;
            this.btn_Cancel.Location = new Point(145, 3);
            this.btn_Cancel.MouseBack = ((Image)(resources.GetObject("btn_Cancel.MouseBack")));
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.NormlBack = ((Image)(resources.GetObject("btn_Cancel.NormlBack")));
            this.btn_Cancel.Size = new Size(45, 22);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseCompatibleTextRendering = true;
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // picBox_Process
            // 
            this.picBox_Process.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.picBox_Process.Location = new Point(0, 0);
            this.picBox_Process.Name = "picBox_Process";
            this.picBox_Process.Size = new Size(98, 28);
            this.picBox_Process.TabIndex = 0;
            this.picBox_Process.TabStop = false;
            // 
            // PaintProcessBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.skinPanel1);
            this.Name = "PaintProcessBar";
            this.Size = new Size(200, 27);
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.picBox_Process)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
