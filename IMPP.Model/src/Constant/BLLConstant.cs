using IMPP.Model;

namespace IMPP.Model.Constant
{
    /// <summary>
    /// 常量类
    /// </summary>
    public class BLLConstant
    {
        /// <summary>
        /// 历史消息显示的条数默认为3条
        /// </summary>
        public const int HistoryMessageShowCount = 3;

        /// <summary>
        /// 图片的过滤器
        /// </summary>
        public const string ImgFilter = "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|gif(*.gif)|*.gif|jpeg(*.jpeg)|*.jpeg|jpg(*.jpg)|*.jpg|bmp(*.bmp)|*.bmp|png(*png)|*.png";

        /// <summary>
        /// 图片的过滤器
        /// </summary>
        public const string HeadImgFilter = "图像文件 (*.jpg;*.png;*.gif;*.bmp)|*.jpg;*.jpeg;*.png;*.gif;*.bmp|JPEG 文件 (*.jpg;*.jpeg)|*.jpg;*.jpeg|PNG 文件 (*.png)|*.png|GIF 文件 (*.gif)|*.gif|位图文件 (*.bmp)|*.bmp|所有文件 (*.*)|*.*";

        /// <summary>
        /// 发送文件对话框的过滤规则
        /// </summary>
        public const string SendFileFilter = "所有文件(*.*)|*.*";

        /// <summary>
        /// 保存文件对话框的过滤规则
        /// </summary>
        public const string SaveFileFilter = "所有文件(*.*)|*.*";

        /// <summary>
        /// 音频文件对话框过滤规则
        /// </summary>
        public const string SoundFileFilter = "音频文件(*.wav)|*.wav;";
    }
}
