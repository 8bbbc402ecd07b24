using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.UI.SkinControl;

namespace IMPP.RaldeRia.Utils
{
    /// <summary>
    /// 一键截图：选取屏幕区域，截下的图片加入截图面板（frmScreenshot），在面板上保存或转问题上传
    /// </summary>
    public static class ScreenShotManage
    {
        public static void StartScreenShot()
        {
            FrmCapture frmCapture = new FrmCapture(new List<ToolButton>());
            frmCapture.FormClosed += frmCapture_FormClosed;
            frmCapture.Show();
        }

        private static void frmCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmCapture frmCapture = (FrmCapture)sender;
            // 取消截图时没有图片，面板不变
            if (frmCapture.Image != null)
            {
                frmScreenshot.Instance.SetImage(frmCapture.Image);
                frmScreenshot.Instance.Show();
                frmScreenshot.Instance.Activate();
            }
        }
    }
}
