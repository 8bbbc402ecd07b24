using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.UnreadMsgDisplay
{
    /// <summary>
    /// The link above a chat's messages that loads earlier (or further unread) messages; while a
    /// page loads it shows that it waits.
    /// </summary>
    public class UCMoreUnreaded : UserControl
    {
        private const string WaitText = "正在加载...";

        private readonly LinkLabel _link;
        private string _text = UnreadMsgManager.SHOW_MORE_MESSAGE;

        public event ShowMoreClickedHandler ShowMoreClicked;

        public UCMoreUnreaded()
        {
            _link = new LinkLabel();
            _link.Dock = DockStyle.Fill;
            _link.TextAlign = ContentAlignment.MiddleCenter;
            _link.Font = new Font("微软雅黑", 9F);
            _link.LinkColor = Color.FromArgb(34, 153, 238);
            _link.LinkBehavior = LinkBehavior.HoverUnderline;
            _link.Text = _text;
            _link.LinkClicked += Link_LinkClicked;
            Controls.Add(_link);
            Size = new Size(114, 18);
        }

        /// <summary>Sets the link's text ("查看更多消息" or "查看更多未读消息").</summary>
        public void SetState(string text)
        {
            _text = text;
            _link.Text = text;
        }

        /// <summary>Shows that a page is loading (the link can't be clicked meanwhile), or the link again.</summary>
        public void ShowWaitIcon(bool waiting)
        {
            _link.Enabled = !waiting;
            _link.Text = waiting ? WaitText : _text;
        }

        private void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowWaitIcon(true);
            ShowMoreClickedHandler handler = ShowMoreClicked;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
