using System;
using System.Security.Cryptography;
using System.Text;

namespace com.vision.smack.util
{
    public static class StringUtils
    {
        /// <summary>转义正文中的 &amp; &lt; &gt;（引号保留）。</summary>
        public static string escapeForXML(string p_text)
        {
            if (p_text == null)
            {
                return null;
            }
            return p_text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>把 XML 转义读回原文（&amp;lt; &amp;gt; &amp;quot; &amp;apos; &amp;amp; 还原为 &lt; &gt; " ' &amp;）。</summary>
        public static string escapeToXML(string p_text)
        {
            return p_text == null ? null : p_text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        /// <summary>时间文本：纯数字按毫秒时间戳（与 PacketUtils 相同的 08:00 起点），否则按日期文本解析。</summary>
        public static DateTime GetDateTime(string p_text)
        {
            double millis;
            if (double.TryParse(p_text, out millis))
            {
                return PacketUtils.ConvertTimestampToDateTime(millis);
            }
            return DateTime.Parse(p_text);
        }

        /// <summary>SHA-1 的小写十六进制（SOCKS5 字节流的目标地址）。</summary>
        public static string Sha1Hash(string p_text)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(p_text));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
