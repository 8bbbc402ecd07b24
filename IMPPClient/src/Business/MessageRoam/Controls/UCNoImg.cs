using System.Windows.Forms;

namespace IMPP.Client.Business.MessageRoam.Controls
{
    /// <summary>
    /// 占位图：漫游或未读消息里取不到的图片、已删除的语音，以调用方设置的背景图（no_img、audio_del）显示。
    /// </summary>
    public class UCNoImg : UserControl
    {
        public UCNoImg()
        {
            this.DoubleBuffered = true;
            this.BackgroundImageLayout = ImageLayout.Center;
        }
    }
}
