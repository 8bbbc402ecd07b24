/*
 * Borderless tooltip form that shows a line of text just below the mouse. The constructor removes
 * line breaks, then GetTipMsgSize measures the text, wraps it at 236 pixels when needed, sizes the
 * form and text box, and calls GetFormLocation to keep the form inside the screen's working area.
 * SetTimer closes the form after 5 seconds. SetTimerClose polls _closedChatFile every 100 ms and
 * closes the form when it is true. If the tip text is blank, none of this runs: the form keeps its
 * designer size and no timer is started.
 */
namespace IMPP.Client.Business.ShowTip.WinForm
{
    using IMPP.UI.SkinControl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Timers;
    using System.Windows.Forms;

    public class FrmShowTipCommon : Form
    {
        /// <summary>
        /// Final form size, cached by GetTipMsgSize for GetFormLocation's overflow checks.
        /// </summary>
        private int _formHeight;
        private int _formWidth;
        private string _showTipMsg = string.Empty;
        /// <summary>
        /// Measuring font, with the same face and size the form sets in InitializeComponent. The
        /// text box inherits that font, so measured widths match what is drawn.
        /// </summary>
        private System.Drawing.Font _fontTip = new System.Drawing.Font("微软雅黑", 9f);
        private Point _mousePos;
        private System.Timers.Timer _timer;
        private System.Timers.Timer _timerChatFile;
        /// <summary>
        /// CloseFrmChatFile closes the form only while this is true; the constructor sets it false
        /// once a tip is shown.
        /// </summary>
        private bool _closedChatFile = true;
        private IContainer components;
        private SkinWaterTextBox skinWaterTextBox1;

        public FrmShowTipCommon(string showTip, Point mousePosition)
        {
            this.InitializeComponent();
            base.Disposed += new EventHandler(this.FrmShowTipCommon_Disposed);
            if (!string.IsNullOrEmpty(showTip) && !string.IsNullOrWhiteSpace(showTip))
            {
                // "\r\n" is removed before "\n", so both Windows and Unix line breaks disappear
                // and the text is re-wrapped by width alone.
                if ((showTip.Contains("\r\n") || showTip.Contains("\n")) == true)
                {
                    string[] strArray = new string[] { "\r\n", "\n" };
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        showTip = showTip.Replace(strArray[i], string.Empty);
                    }
                }
                this._showTipMsg = showTip;
                this._mousePos = mousePosition;
                this._mousePos.X = mousePosition.X;
                // The tip appears 20 pixels below the cursor so it doesn't cover the pointer.
                this._mousePos.Y = mousePosition.Y + 20;
                // Sizing must come first, because GetTipMsgSize also places the form and the
                // timers assume it is ready.
                this.GetTipMsgSize();
                this.SetTimer();
                this.SetTimerClose();
                this._closedChatFile = false;
            }
        }

        private void CloseFrmChatFile(object source, ElapsedEventArgs e)
        {
            if (this._closedChatFile)
            {
                this._timerChatFile.Enabled = false;
                this._timer.Enabled = false;
                base.Close();
            }
        }

        /// <summary>
        /// Handles the 5-second timeout: stops both timers, then closes the form.
        /// </summary>
        private void CloseTipFrm(object source, ElapsedEventArgs e)
        {
            if (this._timerChatFile.Enabled)
            {
                this._timerChatFile.Enabled = false;
            }
            this._timer.Enabled = false;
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
        /// Unhooks the timer handlers when the form is disposed. The null checks cover a blank tip,
        /// where no timers were created.
        /// </summary>
        private void FrmShowTipCommon_Disposed(object sender, EventArgs e)
        {
            if (this._timer != null)
            {
                this._timer.Elapsed -= new ElapsedEventHandler(this.CloseTipFrm);
            }
            if (this._timerChatFile != null)
            {
                this._timerChatFile.Elapsed -= new ElapsedEventHandler(this.CloseFrmChatFile);
            }
        }

        /// <summary>
        /// Clamps the form inside the working area. If it overflows to the right, its right edge
        /// sits 2 pixels inside the edge. If it overflows at the bottom, it sits 2 pixels above the
        /// bottom when both edges overflow, and 10 pixels above when only the bottom does. Example:
        /// width 1920, form width 243, mouse X 1800 gives 2043 &gt; 1920, so X becomes 1675.
        /// </summary>
        private void GetFormLocation()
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
                point = new Point(this._mousePos.X, (height - this._formHeight) - 10);
                base.Location = point;
            }
            else
            {
                base.Location = point;
            }
        }

        private void GetTipMsgSize()
        {
            string str = string.Empty;
            Graphics graphics = base.CreateGraphics();
            SizeF ef = graphics.MeasureString(this._showTipMsg, this._fontTip);
            // Text wider than 236 pixels is wrapped with "\r\n". Each line gets 17 pixels.
            // Example: three wrapped lines contain two breaks, giving a form height of 3 × 17 + 4
            // = 55 and a width of 243.
            if (((int) ef.Width) > 0xec)
            {
                str = IMPP.Common.UtilsText.GetShowMsg(this._showTipMsg, 0xec, this._fontTip, "\r\n");
                int count = Regex.Matches(str, @"\r\n").Count;
                this.Height = ((count + 1) * 0x11) + 4;
                this.Width = 243;
                this.skinWaterTextBox1.Height = 0x11 * (count + 1);
                this.skinWaterTextBox1.Width = 0xec;
            }
            else
            {
                // Short text stays on one line: the form is 22 pixels high and the measured width
                // plus 11 pixels wide, and the text box is the measured width plus 4.
                str = this._showTipMsg;
                this.Height = 0x16;
                this.Width = (((int) ef.Width) + 1) + 10;
                this.skinWaterTextBox1.Height = 0x11;
                this.skinWaterTextBox1.Width = (((int) ef.Width) + 1) + 3;
            }
            this._formWidth = this.Width;
            this._formHeight = this.Height;
            this.skinWaterTextBox1.Text = str;
            // Placement needs the final size, so it runs only after both dimensions are set.
            this.GetFormLocation();
            graphics.Dispose();
        }

        private void InitializeComponent()
        {
            this.skinWaterTextBox1 = new SkinWaterTextBox();
            base.SuspendLayout();
            this.skinWaterTextBox1.BackColor = System.Drawing.Color.FromArgb(0xfe, 0xfe, 0xff);
            this.skinWaterTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinWaterTextBox1.ForeColor = System.Drawing.Color.FromArgb(0x57, 0x57, 0x57);
            this.skinWaterTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWaterTextBox1.Location = new System.Drawing.Point(6, 2);
            this.skinWaterTextBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.skinWaterTextBox1.MaximumSize = new System.Drawing.Size(0x48e, 0x144);
            this.skinWaterTextBox1.Multiline = true;
            this.skinWaterTextBox1.Name = "skinWaterTextBox1";
            this.skinWaterTextBox1.Size = new System.Drawing.Size(0x10c, 0x41);
            this.skinWaterTextBox1.TabIndex = 0;
            this.skinWaterTextBox1.WaterColor = System.Drawing.Color.FromArgb(0x7f, 0x7f, 0x7f);
            this.skinWaterTextBox1.WaterText = "";
            this.skinWaterTextBox1.WordWrap = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(0x137, 0x59);
            base.Controls.Add(this.skinWaterTextBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 9f);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.Name = "FrmShowTipCommon";
            base.ShowInTaskbar = false;
            this.Text = "FrmShowTipCommon";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen p = new Pen(System.Drawing.Color.FromArgb(0x76, 0x76, 0x76));
            // The rectangle is one pixel smaller than the form so the right and bottom border
            // lines fall inside the client area.
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.FillRectangle(Brushes.White, rectangle);
            e.Graphics.DrawRectangle(p, rectangle);
            p.Dispose();
        }

        private void SetTimer()
        {
            this._timer = new System.Timers.Timer();
            this._timer.Interval = 5000.0;
            // SynchronizingObject raises Elapsed on the form's UI thread, so Close runs there.
            this._timer.SynchronizingObject = this;
            this._timer.Elapsed += new ElapsedEventHandler(this.CloseTipFrm);
            this._timer.Enabled = true;
        }

        private void SetTimerClose()
        {
            this._timerChatFile = new System.Timers.Timer();
            this._timerChatFile.Interval = 100.0;
            // Unlike _timer, this timer has no SynchronizingObject, so its Elapsed handler runs on
            // a thread-pool thread.
            this._timerChatFile.Elapsed += new ElapsedEventHandler(this.CloseFrmChatFile);
            this._timerChatFile.Enabled = true;
        }
    }
}
