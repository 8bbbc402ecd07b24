/*
 * A Label that paints its own text wrapped to the control width, with LineDistance extra pixels
 * between lines. Each paint estimates a row count, resets Height to fit, then finds break points
 * by measuring prefixes one character at a time. Since Height changes while painting, owners
 * watching SizeChanged can reflow controls placed below the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.vnc.ui
{
    public class MyLabel :Label
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Extra pixels between lines, used both in the Height estimate and in each line's y
        /// position.
        /// </summary>
        private int lineDistance = 5;
        public MyLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Added to the container so the label is disposed along with that container.
        /// </summary>
        public MyLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        public int LineDistance
        {
            get { return lineDistance; }
            set { lineDistance = value; }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                string s = Text;
                Font f = Font;
                SolidBrush m_sbrush = new SolidBrush(ForeColor);
                SizeF strSize = g.MeasureString(Text, Font);
                // Convert.ToInt16 rounds rather than truncates: 300px of text in a 143px label
                // gives 2.1, which becomes 2, plus 1 for 3 rows.
                int rows = Convert.ToInt16(strSize.Width / (Width)) + 1;
                // Setting Height here raises SizeChanged, and AutoSize is switched off next so
                // this height is not governed by auto-sizing.
                Height = Convert.ToInt16((strSize.Height + lineDistance) * rows);
                AutoSize = false;
                float x = 0;
                //在这创建一个StringFormat 对象
                StringFormat format = new StringFormat();
                int lIndex = 1;
                int lineCount = s.Length;
                // Each pass draws one line at y = i × text height + i × LineDistance and removes
                // that line from the front of s.
                for (int i = 0; i < lineCount; i++)
                {
                    int j = 0;
                    // Breaks at the first j whose j-character prefix fits Width but whose j+1
                    // prefix does not, so each line costs up to two MeasureString calls per
                    // character.
                    for (; j < s.Length; j++)
                    {
                        string sub1 = s.Substring(0, j);//前j个字符串 "k"
                        string sub2 = s.Substring(0, j + 1);//前j+1个字符串 "ko"
                        //如果k的宽度小于帧宽度而ko的宽度大于帧宽度，则在那里断行
                        if (g.MeasureString(sub1, Font).Width <= (Width))
                        {
                            if (g.MeasureString(sub2, Font).Width > Width)
                            {
                                lIndex = j;
                                break;
                            }
                        }
                    }
                    //这样就把所有的字符串切短到比帧宽度还小了。
                    if (j == s.Length)
                    {
                        // Reached when no break was found: the rest of s fits, so it is drawn as
                        // the last line and painting ends.
                        string str = s;
                        e.Graphics.DrawString(str, f, m_sbrush, x, Convert.ToInt16(strSize.Height * i) + i * LineDistance, format);
                        break;
                    }
                    string str2 = s.Substring(0, lIndex);
                    s = s.Substring(lIndex);
                    e.Graphics.DrawString(str2, f, m_sbrush, x, Convert.ToInt16(strSize.Height * i) + i * LineDistance, format);
                }
                m_sbrush.Dispose();
            }
            catch (NullReferenceException err)
            {
                Loger.Error(err);//空引用异常
            }
            catch (Exception err)
            {
                Loger.Error(err);
            }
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
