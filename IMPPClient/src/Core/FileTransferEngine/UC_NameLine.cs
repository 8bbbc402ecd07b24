/*
 * A WinForms user control that draws a group label followed by a horizontal gradient line running
 * toward the right edge. The constructor fixes the drawing width and takes the height from the
 * designer size. The first OnPaint calls CalculateCanvas, which shortens a long name and moves the
 * full name into a tooltip, measures the text, and lays out the text box, the line and an
 * off-screen bitmap. Later paints redraw into that bitmap and copy it to the screen, so the layout
 * is worked out only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IMPP.Common;

namespace IMPP.Client.Core.FileTransferEngine
{
    public class UC_NameLine : System.Windows.Forms.UserControl
    {
        public UC_NameLine(string groupName, int width, int height)
        {
            InitializeComponent();
            // Keeps a 10-pixel margin, and the line stops a further 10 pixels short; e.g. width
            // 200 gives a 190-pixel canvas with the line ending at x 180.
            _controlWidth = width - 10;
            // Takes the control's height as set by InitializeComponent, replacing the field
            // default of 41.
            _controlHeight = this.Height;
            _displayName = groupName;

            this.toolTip = new System.Windows.Forms.ToolTip();

            // Double buffering together with user painting lets OnPaint draw the whole control
            // itself without flicker.
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.StandardDoubleClick, false);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);

            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Layout is worked out once, on the first paint, using a Graphics from CreateGraphics
            // so the text can be measured with the control's device context.
            if (!_isCalculateCanvas)
            {
                CalculateCanvas(this.CreateGraphics());
            }

            // No bitmap exists when the group name was empty or whitespace, so nothing is drawn.
            if (_bmpContent == null)
            {
                return;
            }

            // Each paint rebuilds the whole bitmap (white background, then the name, then the
            // line) before making one copy to the screen.
            Graphics g = Graphics.FromImage(_bmpContent);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Brush sb1 = new SolidBrush(Color.White);
            g.FillRectangle(sb1, 0, 0, _controlWidth, _controlHeight);
            if (_isMouseEnter)
            {
                this.BackColor = Color.White;
            }
            else
            {
                this.BackColor = Color.White;
            }

            StringFormat sf1 = new StringFormat();
            sf1.Trimming = StringTrimming.EllipsisCharacter;
            sf1.FormatFlags = StringFormatFlags.NoWrap;

            Brush sb4 = new SolidBrush(this._foreColor);
            g.DrawString(_displayName, _font, sb4, _fontRect, sf1);

            // The line fades from grey at its start next to the text to near white at its end.
            System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrushPen = new System.Drawing.Drawing2D.LinearGradientBrush(_linePointBegin, _linePointEnd, Color.FromArgb(182, 182, 182), Color.FromArgb(253, 253, 253));
            System.Drawing.Pen myPen = new System.Drawing.Pen(myLinearGradientBrushPen);
            g.DrawLine(myPen, _linePointBegin, _linePointEnd);


            e.Graphics.DrawImage(this._bmpContent, 0, 0);

            myLinearGradientBrushPen.Dispose();
            myPen.Dispose();
            sb4.Dispose();
            sb1.Dispose();
            g.Dispose();
        }

        private void CalculateCanvas(Graphics g)
        {
            // With no name, only the flag at the end is set, so later paints do not try the
            // calculation again.
            if(!string.IsNullOrWhiteSpace(_displayName))
            {
                // CaptureString is given the limit 120 and the font; when its result is non-empty
                // and differs from the name, the full name goes into the tooltip and the shortened
                // text is drawn.
                String shortName = UtilsText.CaptureString(_displayName, 120, 1, _font);
                if (shortName.Length > 0 && this._displayName != shortName)
                {
                    //Tooltips
                    this._content = this._displayName;
                    this.toolTip.SetToolTip(this, this._content);
                    this._displayName = shortName;
                }

                SizeF sizeF1 = g.MeasureString(_displayName, _font);

                int x = 5;
                // Centres the text vertically, e.g. a 35-pixel control with 17-pixel text gives y
                // = 9.
                int y = (this._controlHeight - (int)sizeF1.Height) / 2;
                this._fontRect = new Rectangle(x, y, (int)sizeF1.Width + 2, (int)sizeF1.Height);

                // The line begins just after the measured text and sits at half the height, y 17
                // for a 35-pixel control.
                this._linePointBegin = new Point(x + (int)sizeF1.Width + 2, this._controlHeight / 2);
                this._linePointEnd = new Point(_controlWidth - 10, this._controlHeight / 2);
                
                // The bitmap uses the reduced width, not the full control width.
                this._bmpContent = new Bitmap(_controlWidth, this._controlHeight);
            }

            this._isCalculateCanvas = true;
        }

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
            // UC_NameLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Name = "UC_NameLine";
            this.Size = new System.Drawing.Size(168, 35);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        #region 成员变量
        private System.Drawing.Bitmap _bmpContent;
        private bool _isCalculateCanvas = false;
        private bool _isMouseEnter = false;
        #endregion

        #region 属性


        private System.Drawing.Font _font = new System.Drawing.Font("微软雅黑", 9f);

        private string _displayName = string.Empty;
        private string _content = string.Empty;

        private int _controlWidth = 90;
        private int _controlHeight = 41;
        
        private System.Drawing.Color _foreColor = System.Drawing.Color.Black;

        private System.Drawing.Rectangle _fontRect = System.Drawing.Rectangle.Empty;
        private System.Drawing.Point _linePointBegin = System.Drawing.Point.Empty;
        private System.Drawing.Point _linePointEnd = System.Drawing.Point.Empty;   
        #endregion

        private System.Windows.Forms.ToolTip toolTip;
    }
}
