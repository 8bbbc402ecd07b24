using System.Drawing;
using System.IO;
using System.Reflection;

namespace DataRecovery.Properties
{
    /// <summary>
    /// The tool's resources: three strings and four images (Resources/*.png, embedded).
    /// </summary>
    internal class Resources
    {
        private static Bitmap GetBitmap(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DataRecovery.Resources." + name + ".png"))
            {
                return new Bitmap(new Bitmap(stream));
            }
        }

        /// <summary>
        /// 企业ID: the organisation of the stand-in server's data (stubs/server/data.xml)
        /// </summary>
        internal static string 企业ID { get { return "10001"; } }

        /// <summary>
        /// 连接地址: the server the new version connects to, here the stand-in server on this machine
        /// </summary>
        internal static string 连接地址 { get { return "127.0.0.1:8080"; } }

        /// <summary>
        /// 程序名称: blank, the code then uses its own default name
        /// </summary>
        internal static string 程序名称 { get { return ""; } }

        internal static Bitmap button_close_normal { get { return GetBitmap("button_close_normal"); } }
        internal static Bitmap loading { get { return GetBitmap("loading"); } }
        internal static Bitmap logo_32_32 { get { return GetBitmap("logo_32_32"); } }
        internal static Bitmap window_btn_close_down { get { return GetBitmap("window_btn_close_down"); } }
    }
}
