using System.Drawing;

namespace IMPP.RaldeRia.ButtonManage
{
    /// <summary>
    /// 悬浮球按钮信息（助手服务 /v1/common/suspendedBallList 返回的一项）
    /// </summary>
    public class ButtonInfo
    {
        /// <summary>
        /// 按钮ID（ruleId：OneKeyReport、OneKeyScreenShot、ScreenRecording、BusinessConsulting 或常用网站）
        /// </summary>
        public string BtnID { get; set; }

        /// <summary>
        /// 按钮名称（提示文本、菜单文本、窗体标题）
        /// </summary>
        public string BtnName { get; set; }

        /// <summary>
        /// 按钮图片
        /// </summary>
        public Image BtnImg { get; set; }

        /// <summary>
        /// 按钮圆环的颜色（不可用时为灰色）
        /// </summary>
        public Brush BtnColor { get; set; }

        /// <summary>
        /// 按钮在圆环上的顺序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 按钮打开的页面地址
        /// </summary>
        public string NavigationUrl { get; set; }

        /// <summary>
        /// 不可用时的按钮图片地址
        /// </summary>
        public string BtnGreyUrl { get; set; }

        /// <summary>
        /// 是否显示在悬浮球右键菜单（"1"显示）
        /// </summary>
        public string ContextMenu { get; set; }

        /// <summary>
        /// 悬浮球右键菜单中的顺序
        /// </summary>
        public string ContextSort { get; set; }

        /// <summary>
        /// 是否显示在通知栏右键菜单（"1"显示）
        /// </summary>
        public string NotifyMenu { get; set; }

        /// <summary>
        /// 通知栏右键菜单中的顺序
        /// </summary>
        public string NotifySort { get; set; }

        /// <summary>
        /// 是否可用（"1"可用，"0"不可用）
        /// </summary>
        public string EnabledType { get; set; }
    }
}
