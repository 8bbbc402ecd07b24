using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;

namespace IMPP.Client
{
    /// <summary>
    /// 公共方法：打开链接、灰度图、本机IP，以及登录时记下的本单位域名。
    /// </summary>
    public static class CommUtils
    {
        /// <summary>登录成功时取到的各单位域名</summary>
        public static List<string> CompanysDomains { get; set; }

        /// <summary>用系统默认浏览器打开聊天记录里点击的链接</summary>
        public static void LoadBrowser(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            Process.Start(url);
        }

        /// <summary>彩色图转灰度图（未订阅、已停用的应用图标）</summary>
        public static Bitmap RgbToGrayScale(Bitmap source)
        {
            if (source == null)
            {
                return null;
            }
            Bitmap gray = new Bitmap(source.Width, source.Height);
            for (int x = 0; x < source.Width; x++)
            {
                for (int y = 0; y < source.Height; y++)
                {
                    Color c = source.GetPixel(x, y);
                    int g = (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114);
                    gray.SetPixel(x, y, Color.FromArgb(c.A, g, g, g));
                }
            }
            return gray;
        }

        /// <summary>本机第一个 IPv4 地址，没有时为 127.0.0.1</summary>
        public static string GetLocalIPAddress()
        {
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }
    }
}
