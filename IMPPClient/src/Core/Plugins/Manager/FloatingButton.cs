using System.Drawing;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件右侧悬浮按钮：由应用参数 linkurl 决定是否显示；位置取 left/right、top/bottom 之一（0 表示未设），
    /// 点击时以单点登录方式打开 LinkUrl（"custom" 时交给插件自己处理）。
    /// </summary>
    public class FloatingButton
    {
        public bool Visable { get; set; }

        public string LinkUrl { get; set; }

        public Image ImgNormal { get; set; }

        public Image ImgHover { get; set; }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        /// <summary>登录表单中用户名的字段名</summary>
        public string UserKey { get; set; }

        /// <summary>登录表单中密码的字段名</summary>
        public string RiddleKey { get; set; }

        /// <summary>登录表单中目标地址的字段名</summary>
        public string TargetKey { get; set; }

        /// <summary>单点登录地址</summary>
        public string AuthUrl { get; set; }
    }
}
