namespace IMPP.RaldeRia.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类：Resources.resx 中的图片（占位图见 IMPP.RaldeRia/Resources，构建时由 resgen 生成 .resources）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("IMPP.RaldeRia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Button_Login_Default { get { return (Bitmap)ResourceManager.GetObject("Button_Login_Default"); } }
        internal static Bitmap Button_Login_Down { get { return (Bitmap)ResourceManager.GetObject("Button_Login_Down"); } }
        internal static Bitmap Button_Login_Hover { get { return (Bitmap)ResourceManager.GetObject("Button_Login_Hover"); } }
        internal static Bitmap delete_hover { get { return (Bitmap)ResourceManager.GetObject("delete_hover"); } }
        internal static Bitmap delete_normal { get { return (Bitmap)ResourceManager.GetObject("delete_normal"); } }
        internal static Bitmap loading { get { return (Bitmap)ResourceManager.GetObject("loading"); } }
        internal static Bitmap no_img { get { return (Bitmap)ResourceManager.GetObject("no_img"); } }
        internal static Bitmap ralderia_robot { get { return (Bitmap)ResourceManager.GetObject("ralderia_robot"); } }
        internal static Bitmap upload_failed { get { return (Bitmap)ResourceManager.GetObject("upload_failed"); } }
        internal static Icon ralderia_notify { get { return (Icon)ResourceManager.GetObject("ralderia_notify"); } }
        internal static Icon sys_logo_all { get { return (Icon)ResourceManager.GetObject("sys_logo_all"); } }
    }
}
