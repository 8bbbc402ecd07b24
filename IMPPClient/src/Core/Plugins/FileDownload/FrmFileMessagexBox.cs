using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    /// <summary>
    /// 删除下载任务的确认框：未完成的任务提示将取消下载（断网时提示下载已出错），完成的任务可勾选同时删除
    /// 本地文件（IsDeleteFile）。
    /// </summary>
    public class FrmFileMessagexBox : CCSkinMain
    {
        private readonly CheckBox _chkDeleteFile = new CheckBox();

        public bool IsDeleteFile
        {
            get { return _chkDeleteFile.Checked; }
        }

        public FrmFileMessagexBox(DownloadState state)
        {
            Text = "提示";
            Size = new Size(340, 170);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            CanResize = false;

            string message;
            switch (state)
            {
                case DownloadState.Completed:
                    message = "确定要删除该下载任务吗？";
                    break;
                case DownloadState.DownloadError:
                    message = "下载已出错，确定要删除该下载任务吗？";
                    break;
                default:
                    message = "文件正在下载，删除将取消下载，确定要删除吗？";
                    break;
            }
            var lblMessage = new Label { Text = message, Bounds = new Rectangle(20, 45, 300, 20) };
            _chkDeleteFile.Text = "同时删除本地文件";
            _chkDeleteFile.Bounds = new Rectangle(20, 72, 200, 20);
            _chkDeleteFile.Checked = state != DownloadState.Completed;
            var btnOK = new Button { Text = "确定", Bounds = new Rectangle(165, 100, 70, 26), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Bounds = new Rectangle(245, 100, 70, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblMessage, _chkDeleteFile, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
