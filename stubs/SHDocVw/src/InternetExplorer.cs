// Stand-in for Internet Explorer's automation objects (SHDocVw.InternetExplorer, IWebBrowser2): a plain browser
// window; it shows the address it was sent to and loads nothing.
using System.Windows.Forms;

namespace SHDocVw
{
    public interface IWebBrowser2
    {
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);

        bool Visible { get; set; }
    }

    public class InternetExplorer : IWebBrowser2
    {
        private readonly Form _window = new Form { Text = "Internet Explorer", Width = 640, Height = 200 };
        private readonly TextBox _page = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };

        public InternetExplorer()
        {
            _window.Controls.Add(_page);
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            _page.Text = URL;
        }

        public bool Visible
        {
            get { return _window.Visible; }
            set { if (value) _window.Show(); else _window.Hide(); }
        }
    }
}
