/*
 * Extends a chat rich text box so that resting the mouse over it shows the box's whole text in a
 * tooltip, wrapped at 15 characters per line. Hovering starts a 500 ms timer. Each mouse move
 * resets the elapsed count and records where the tooltip will appear. Leaving the box hides the
 * tooltip and stops the timer. The timer's handler hands the display to the UI thread once the
 * mouse has been still long enough.
 */
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using Timer = System.Timers.Timer;

namespace IMPP.Client.Forms
{
    internal class ToolTipRichTextBox : SkinChatRichTextBox
    {
        private readonly ToolTip tooltip = new ToolTip();
        private Timer timer;
        /// <summary>
        /// Milliseconds of stillness counted by the timer, set back to zero by every mouse move.
        /// </summary>
        private int cout;
        /// <summary>
        /// Tooltip anchor in control coordinates, 5 pixels right of and 5 above the cursor.
        /// </summary>
        private Point pt;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            timer = new Timer();
            timer.Elapsed += timer_Elapsed;
            timer.Interval = 500;
            timer.Enabled = false;
        }

        protected override void OnMouseHover(System.EventArgs e)
        {
            base.OnMouseHover(e);
            timer.Enabled = true;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            tooltip.Hide(this);
            timer.Enabled = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            cout = 0;
            pt.X = e.Location.X + 5;
            pt.Y = e.Location.Y - 5;
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The count rises by 500 per tick, so with no movement the ticks at 500 and 1000 ms
            // only count up, and the tooltip appears on the third tick, about 1.5 s after hover.
            if (cout >= 1000)
            {
                timer.Enabled = false;
                func();
            }
            else
            {
                cout += 500;
            }
        }

        private void func()
        {
            // Elapsed from System.Timers.Timer runs on a thread-pool thread, so the tooltip must
            // be shown through Invoke on the control's thread.
            Invoke(new MethodInvoker(() =>
             {
                 tooltip.Show(GetToolTipText(this.Text, 15), this, pt, 5000);
             }
                 ));
        }

        /// <summary>
        /// 获取Tooltip的文本
        /// </summary>
        /// <param name="originalText">原始文本</param>
        /// <param name="countPerLine">每行多少个字符</param>
        /// <returns>转换后的文本</returns>
        private string GetToolTipText(string originalText, int countPerLine)
        {
            int tmp;
            string result = string.Empty;
            int total = originalText.Length;
            // For 35 characters at 15 per line this gives 3 lines: 15 characters plus CRLF, 15
            // plus CRLF, then the last 5 with no break.
            double linecount = System.Math.Ceiling((float)total / countPerLine);
            if (total > countPerLine)
            {
                for (int i = 0; i < linecount; i++)
                {
                    tmp = total - (i * countPerLine);
                    if (tmp < countPerLine)
                    {
                        result += originalText.Substring(i * countPerLine, tmp);
                    }
                    else
                    {
                        result += originalText.Substring(i * countPerLine, countPerLine);
                        result += "\r\n";
                    }
                }
            }
            else
            {
                result = originalText;
            }
            return result;
        }
    }
}
