/*
 * Fixed-text tooltip shown 20 pixels below the mouse, with a constant size. It is clamped into the
 * screen's working area the same way as the common tip, but with a 2-pixel margin on every edge. A
 * 5-second timer closes it. A 100 ms timer closes it earlier once the public static IsClosedGif
 * becomes true. The static _isShowGifFrm is true from construction until FormClosing. Both flags
 * are static, so they are shared by every instance and can be set from outside the form.
 */
namespace IMPP.Client.Business.ShowTip.WinForm
{
    using IMPP.UI.SkinControl;
    using System.ComponentModel;
    using System.Drawing;
    using System.Timers;
    using System.Windows.Forms;

    public class FrmShowTipGif : Form
    {
        /// <summary>
        /// Other code sets this to true to ask an open tip to close. Each new instance resets it to
        /// false.
        /// </summary>
        public static bool IsClosedGif = true;
        public static bool _isShowGifFrm = false;
        /// <summary>
        /// Starting values only; GetTipMsgSize overwrites both with the real size, 83 by 22.
        /// </summary>
        private int _formHeight = 0x16;
        private int _formWidth = 0x55;
        private string _showTipMsg = string.Empty;
        private Point _mousePos;
        private System.Timers.Timer _timer;
        private System.Timers.Timer _timerGif;
        private IContainer components;
        private SkinWaterTextBox skinWaterTextBox1;

        public FrmShowTipGif(Point mousePosition)
        {
            this.InitializeComponent();
            this._showTipMsg = "双击打开图片";
            this._mousePos = mousePosition;
            this._mousePos.X = mousePosition.X;
            this._mousePos.Y = mousePosition.Y + 20;
            this.GetTipMsgSize();
            this.SetTimer();
            this.SetTimerCloseGif();
            _isShowGifFrm = true;
            IsClosedGif = false;
        }

        private void CloseFrmGif(object source, ElapsedEventArgs e)
        {
            // Polled every 100 ms; once the flag is set, the form stops both timers and closes.
            if (IsClosedGif)
            {
                this._timerGif.Enabled = false;
                this._timer.Enabled = false;
                base.Close();
            }
        }

        /// <summary>
        /// Handles the 5-second timeout: stops whichever timers are still running, then closes.
        /// </summary>
        private void CloseTipFrm(object source, ElapsedEventArgs e)
        {
            if (this._timerGif.Enabled)
            {
                this._timerGif.Enabled = false;
            }
            if (this._timer.Enabled)
            {
                this._timer.Enabled = false;
            }
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Same clamping as the common tip, except that vertical overflow always leaves a 2-pixel
        /// margin.
        /// </summary>
        private void FormLocation()
        {
            int height = Screen.GetWorkingArea(this).Height;
            int width = Screen.GetWorkingArea(this).Width;
            Point point = new Point(this._mousePos.X, this._mousePos.Y);
            if ((this._mousePos.X + this._formWidth) > width)
            {
                if ((this._mousePos.Y + this._formHeight) > height)
                {
                    point = new Point((width - this._formWidth) - 2, (height - this._formHeight) - 2);
                    base.Location = point;
                    return;
                }
                point = new Point((width - this._formWidth) - 2, this._mousePos.Y);
                base.Location = point;
            }
            else if ((this._mousePos.Y + this._formHeight) > height)
            {
                point = new Point(this._mousePos.X, (height - this._formHeight) - 2);
                base.Location = point;
            }
            else
            {
                base.Location = point;
            }
        }

        /// <summary>
        /// Clears the shared flag on every close, whichever timer triggered it.
        /// </summary>
        private void FrmShowTipGif_FormClosing(object sender, FormClosingEventArgs e)
        {
            _isShowGifFrm = false;
        }

        /// <summary>
        /// The text is fixed, so no measuring is needed. The form is 83 by 22 and the text box is
        /// 76 by 18, and the form is positioned once the size is set.
        /// </summary>
        private void GetTipMsgSize()
        {
            this.Height = 0x16;
            this.Width = 0x53;
            this.skinWaterTextBox1.Height = 0x12;
            this.skinWaterTextBox1.Width = 0x4c;
            this._formWidth = this.Width;
            this._formHeight = this.Height;
            this.skinWaterTextBox1.Text = this._showTipMsg;
            this.FormLocation();
        }

        private void InitializeComponent()
        {
            this.skinWaterTextBox1 = new SkinWaterTextBox();
            base.SuspendLayout();
            this.skinWaterTextBox1.BackColor = System.Drawing.Color.FromArgb(0xfe, 0xfe, 0xff);
            this.skinWaterTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinWaterTextBox1.Font = new System.Drawing.Font("微软雅黑", 9f);
            this.skinWaterTextBox1.ForeColor = System.Drawing.Color.FromArgb(0x57, 0x57, 0x57);
            this.skinWaterTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWaterTextBox1.Location = new System.Drawing.Point(6, 2);
            this.skinWaterTextBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.skinWaterTextBox1.Name = "skinWaterTextBox1";
            this.skinWaterTextBox1.Size = new System.Drawing.Size(100, 0x10);
            this.skinWaterTextBox1.TabIndex = 0;
            this.skinWaterTextBox1.WaterColor = System.Drawing.Color.FromArgb(0x7f, 0x7f, 0x7f);
            this.skinWaterTextBox1.WaterText = "";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(0xdf, 0x55);
            base.Controls.Add(this.skinWaterTextBox1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Location = new System.Drawing.Point(1, 1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(0x10, 0x12);
            base.Name = "FrmShowTipGif";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmShowTipGif";
            base.FormClosing += new FormClosingEventHandler(this.FrmShowTipGif_FormClosing);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen p = new Pen(System.Drawing.Color.FromArgb(0x76, 0x76, 0x76));
            // Drawn one pixel inside the form size so the border stays within the client area.
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.FillRectangle(Brushes.White, rectangle);
            e.Graphics.DrawRectangle(p, rectangle);
            p.Dispose();
        }

        private void SetTimer()
        {
            this._timer = new System.Timers.Timer();
            this._timer.Interval = 5000.0;
            this._timer.SynchronizingObject = this;
            this._timer.Elapsed += new ElapsedEventHandler(this.CloseTipFrm);
            this._timer.Enabled = true;
        }

        private void SetTimerCloseGif()
        {
            this._timerGif = new System.Timers.Timer();
            this._timerGif.Interval = 100.0;
            // Unlike the common tip, this polling timer also raises Elapsed on the form's UI
            // thread, so CloseFrmGif closes the form there.
            this._timerGif.SynchronizingObject = this;
            this._timerGif.Elapsed += new ElapsedEventHandler(this.CloseFrmGif);
            this._timerGif.Enabled = true;
        }
    }
}
