using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    /// <summary>
    /// 新建下载对话框：显示网页建议的文件名，由用户选定保存位置；确定后 DownloadArgs 为这次下载的参数。
    /// </summary>
    public class FrmFileDownloadNew : CCSkinMain
    {
        private readonly TextBox _txtFileName = new TextBox();
        private readonly TextBox _txtFolder = new TextBox();

        public FileDownloadArgs DownloadArgs { get; private set; }

        public FrmFileDownloadNew(string suggestedName)
        {
            Text = "新建下载任务";
            Size = new Size(420, 190);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            CanResize = false;

            var lblName = new Label { Text = "文件名：", Location = new Point(15, 45), AutoSize = true };
            _txtFileName.Text = suggestedName;
            _txtFileName.SetBounds(80, 42, 315, 21);
            var lblFolder = new Label { Text = "下载到：", Location = new Point(15, 80), AutoSize = true };
            _txtFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            _txtFolder.SetBounds(80, 77, 250, 21);
            var btnBrowse = new Button { Text = "浏览", Bounds = new Rectangle(335, 76, 60, 23) };
            btnBrowse.Click += btnBrowse_Click;
            var btnOK = new Button { Text = "下载", Bounds = new Rectangle(245, 120, 70, 26) };
            btnOK.Click += btnOK_Click;
            var btnCancel = new Button { Text = "取消", Bounds = new Rectangle(325, 120, 70, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblName, _txtFileName, lblFolder, _txtFolder, btnBrowse, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = _txtFolder.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _txtFolder.Text = dlg.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string fileName = _txtFileName.Text.Trim();
            if (fileName.Length == 0 || !System.IO.Directory.Exists(_txtFolder.Text))
            {
                MessageBoxEx.Show("请填写文件名并选择已存在的下载位置。", "提示");
                return;
            }
            DownloadArgs = new FileDownloadArgs
            {
                FileGuid = Guid.NewGuid(),
                FileName = fileName,
                LocalPath = System.IO.Path.Combine(_txtFolder.Text, fileName),
                FileDownloadState = DownloadState.None
            };
            DialogResult = DialogResult.OK;
        }
    }
}
