using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Cef4CSharp.Win;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    /// <summary>
    /// 新建下载：在浏览器窗口中打开输入的网页地址，网页中的下载由下载列表接收。
    /// </summary>
    public class FrmHtmlFileDownloadDemo : CCSkinMain
    {
        private readonly TextBox _txtUrl = new TextBox();
        private readonly WinCefBrowser _browser = new WinCefBrowser();

        public FrmHtmlFileDownloadDemo()
        {
            Text = "新建下载";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;

            var top = new Panel { Dock = DockStyle.Top, Height = 32, Padding = new Padding(6, 5, 6, 4) };
            var btnOpen = new Button { Text = "打开", Dock = DockStyle.Right, Width = 70 };
            btnOpen.Click += btnOpen_Click;
            _txtUrl.Dock = DockStyle.Fill;
            top.Controls.Add(_txtUrl);
            top.Controls.Add(btnOpen);
            _browser.Dock = DockStyle.Fill;
            Controls.Add(_browser);
            Controls.Add(top);
            AcceptButton = btnOpen;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_txtUrl.Text))
            {
                _browser.NavigateTo(_txtUrl.Text.Trim());
            }
        }
    }
}
