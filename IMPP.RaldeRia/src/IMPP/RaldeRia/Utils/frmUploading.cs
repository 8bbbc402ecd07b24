using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.RaldeRia.Utils
{
    /// <summary>
    /// 截图上传进度窗体：Hint 显示进度文本；有图片上传失败时 ShowFailedPic 显示失败图标，窗体留给用户关闭
    /// </summary>
    public class frmUploading : CCSkinMain
    {
        private readonly PictureBox _picFailed = new PictureBox();

        /// <summary>
        /// 进度提示文本
        /// </summary>
        public Label Hint { get; private set; }

        public frmUploading()
        {
            Text = "截图上传";
            ClientSize = new Size(300, 90);
            StartPosition = FormStartPosition.CenterScreen;
            CanResize = false;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;

            _picFailed.Image = Properties.Resources.upload_failed;
            _picFailed.SizeMode = PictureBoxSizeMode.CenterImage;
            _picFailed.Bounds = new Rectangle(12, 40, 20, 20);
            _picFailed.Visible = false;
            Hint = new Label { AutoSize = false, Bounds = new Rectangle(36, 40, 252, 20), BackColor = Color.Transparent, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(_picFailed);
            Controls.Add(Hint);
        }

        /// <summary>
        /// 显示上传失败图标
        /// </summary>
        public void ShowFailedPic()
        {
            _picFailed.Visible = true;
        }
    }
}
