using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.ChatManager
{
    /// <summary>
    /// The bar under a chat window's file tab while several files wait: "receive all" and "save all
    /// as" act on every waiting file at once.
    /// </summary>
    public class UC_FileReceiveAll : UserControl
    {
        public delegate void FileReceiveAllHandler();

        public delegate void FileSaveAsAllHandler();

        public event FileReceiveAllHandler FileReceiveAllEvent;

        public event FileSaveAsAllHandler FileSaveAsAllEvent;

        public UC_FileReceiveAll()
        {
            Color linkColor = Color.FromArgb(34, 153, 238);
            Font font = new Font("微软雅黑", 9F);
            LinkLabel lbtnReceiveAll = new LinkLabel { Text = "全部接收", AutoSize = true, Font = font, LinkColor = linkColor, LinkBehavior = LinkBehavior.NeverUnderline, Location = new Point(8, 5) };
            LinkLabel lbtnSaveAsAll = new LinkLabel { Text = "全部另存为...", AutoSize = true, Font = font, LinkColor = linkColor, LinkBehavior = LinkBehavior.NeverUnderline, Location = new Point(80, 5) };
            lbtnReceiveAll.LinkClicked += (sender, e) =>
            {
                FileReceiveAllHandler handler = FileReceiveAllEvent;
                if (handler != null)
                {
                    handler();
                }
            };
            lbtnSaveAsAll.LinkClicked += (sender, e) =>
            {
                FileSaveAsAllHandler handler = FileSaveAsAllEvent;
                if (handler != null)
                {
                    handler();
                }
            };
            Controls.Add(lbtnReceiveAll);
            Controls.Add(lbtnSaveAsAll);
            Height = 28;
        }
    }
}
