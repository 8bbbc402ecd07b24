/*
 * Shows an @-mention of a chat member as a label whose text is clipped to a character budget and
 * sized to fit. The text/font constructor colours the label and sizes it at once. UpdateText later
 * puts in the member's remark name, looked up by AtMemberJid, and resizes through the same
 * UpdateWidthAndHeightValue path, which also escapes ampersands.
 */
using System.Windows.Forms;
using System.Drawing;
using IMPP.Client.Business.RosterRemarks;
using System;
using System.ComponentModel;
namespace IMPP.Client.Controls
{
    /// <summary>
    /// 带边框label
    /// </summary>
    public class AtOtherLable : Label
    {
        private IContainer components;

        public System.Windows.Forms.AutoScaleMode AutoScaleMode { get; set; }

        public string AtMemberJid { get; set; }

        private int _inputWidth = 300;

        public AtOtherLable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the parameterless constructor runs InitializeComponent, so labels built here have
        /// no MouseHover handler attached.
        /// </summary>
        public AtOtherLable(string text, Font font)
        {
            AutoSize = true;
            BackColor = IMPPManager.SessionColor;

            ForeColor = System.Drawing.Color.FromArgb(43, 145, 175);

            Text = text;
            Font = font;
            this.UpdateWidthAndHeightValue(this.Text);
        }

        private void UpdateWidthAndHeightValue(string text)
        {
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));
            SizeF textSize;
            if (text.Length > GetStringCount(text))
            {
                // Text longer than the budget is cut and gets an ellipsis. Each & is doubled so
                // the label prints it instead of taking it as a mnemonic marker, while measuring
                // uses the unescaped string.
                this.Text = (text.Substring(0, GetStringCount(text)) + "...").Replace("&", "&&");
                textSize = g.MeasureString(text.Substring(0, GetStringCount(text)) + "...", this.Font);
            }
            else
            {
                textSize = g.MeasureString(text, this.Font);
                this.Text = text.Replace("&", "&&");
            }
            SizeF ch = g.MeasureString("亿", this.Font);
            // Beyond the measured text, the width adds a quarter of one full-width glyph plus one
            // pixel as slack, and the height adds two pixels.
            Width = (int)textSize.Width + (int)(ch.Width / 4) + 1;
            Height = (int)textSize.Height + 2;
            TextAlign = ContentAlignment.MiddleLeft;

            g.Dispose();
        }
        /// <summary>
        /// 获取文本框字符串最后要显示的数量，要符合字符串占显示宽度的原则
        /// </summary>
        /// <returns></returns>
        private int GetStringCount(string text)
        {
            // The budget comes from the fixed 300 width by integer division: a 9pt font gives 300
            // / (9 + 1) = 30 characters, and a 10.5pt font truncates to 10 and gives 300 / 11 =
            // 27.
            return _inputWidth / (((int)Font.Size) + 1);
        }
        /// <summary>
        /// 修改显示文本
        /// </summary>
        public void UpdateText()
        {
            string atOtherMemberRemarkName = string.Empty;
            if (AtMemberJid != string.Empty)
            {
                atOtherMemberRemarkName = RosterRemarksManager.GetRosterRemarksByJid(AtMemberJid, "");
                // When the lookup returns an empty remark name, the current text and size are
                // kept.
                if (atOtherMemberRemarkName != string.Empty)
                {
                    Text = "@" + atOtherMemberRemarkName;
                    UpdateWidthAndHeightValue(this.Text);
                }

            }

        }
        private void AtOtherLable_MouseHover(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AtOtherLable
            // 

            this.MouseHover += new System.EventHandler(this.AtOtherLable_MouseHover);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
