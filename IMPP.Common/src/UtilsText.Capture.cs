using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace IMPP.Common
{
    /// <summary>
    /// 显示文本的截取：长度按字节计（汉字等非ASCII字符计2，其余计1），宽度按字体测量的像素计
    /// </summary>
    public static partial class UtilsText
    {
        private const string Ellipsis = "...";

        /// <summary>
        /// 字符串的显示长度：汉字等非ASCII字符计2，其余计1
        /// </summary>
        public static int GetStringLenght(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int length = 0;
            foreach (char c in str)
            {
                length += c > 127 ? 2 : 1;
            }
            return length;
        }

        /// <summary>
        /// 取字符串开头不超过 maxLength 个长度（GetStringLenght 计）的部分
        /// </summary>
        internal static string CutByLength(string str, int maxLength)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            int length = 0;
            int count = 0;
            foreach (char c in str)
            {
                length += c > 127 ? 2 : 1;
                if (length > maxLength)
                {
                    break;
                }
                count++;
            }
            return str.Substring(0, count);
        }

        /// <summary>
        /// 截取人名等短文本：长度超过 maxLength 时截到 maxLength，isEllipsis 不为 false 时末尾加 "..."
        /// </summary>
        public static string CapturePersonName(string name, int maxLength = 30, bool? isEllipsis = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            if (GetStringLenght(name) <= maxLength)
            {
                return name;
            }
            string cut = CutByLength(name, maxLength);
            return isEllipsis == false ? cut : cut + Ellipsis;
        }

        /// <summary>
        /// 截取文件名：不超过 length 时原样返回（isShowExtension 为 false 时不带扩展名）；
        /// 超过时为 开头部分 + "..."，isShowExtension 为 true 时再接原名的最后两个字符和扩展名
        /// </summary>
        public static string CaptureFileName(string fileName, int length, bool isShowExtension = true)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            string extension = System.IO.Path.GetExtension(fileName);
            string name = fileName.Substring(0, fileName.Length - extension.Length);
            if (GetStringLenght(fileName) <= length)
            {
                return isShowExtension ? fileName : name;
            }
            string tail = string.Empty;
            if (isShowExtension)
            {
                tail = (name.Length > 2 ? name.Substring(name.Length - 2) : string.Empty) + extension;
            }
            int headLength = Math.Max(length - GetStringLenght(Ellipsis + tail), 2);
            return CutByLength(name, headLength) + Ellipsis + tail;
        }

        /// <summary>
        /// 按宽度把文本折成多行（每行不超过 width 像素）
        /// </summary>
        private static List<string> SplitByWidth(string text, int width, Font font)
        {
            List<string> lines = new List<string>();
            StringBuilder line = new StringBuilder();
            foreach (char c in text)
            {
                if (line.Length > 0 && TextRenderer.MeasureText(line.ToString() + c, font).Width > width)
                {
                    lines.Add(line.ToString());
                    line.Clear();
                }
                line.Append(c);
            }
            if (line.Length > 0)
            {
                lines.Add(line.ToString());
            }
            return lines;
        }

        /// <summary>
        /// 把末行截短到加上 suffix 后不超过 width 像素
        /// </summary>
        private static string FitWithSuffix(string line, string suffix, int width, Font font)
        {
            while (line.Length > 0 && TextRenderer.MeasureText(line + suffix, font).Width > width)
            {
                line = line.Substring(0, line.Length - 1);
            }
            return line + suffix;
        }

        /// <summary>
        /// 截取文本到 lineCount 行、每行 width 像素以内，放不下时末尾为 "..."；文本为空时返回空串
        /// </summary>
        public static string CaptureString(string text, int width, int lineCount, Font font)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            List<string> lines = SplitByWidth(text, width, font);
            if (lines.Count <= lineCount)
            {
                return text;
            }
            lines = lines.GetRange(0, lineCount);
            lines[lineCount - 1] = FitWithSuffix(lines[lineCount - 1], Ellipsis, width, font);
            return string.Concat(lines);
        }

        /// <summary>
        /// 把文件名折成最多 lineCount 行、每行 width 像素以内；放不下时末行以 "..." 结尾，
        /// isShowExtension 为 true 时 "..." 之后再接扩展名
        /// </summary>
        public static List<string> CaptureFileNameList(string fileName, int width, int lineCount, Font font, bool isShowExtension = false)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return new List<string>();
            }
            List<string> lines = SplitByWidth(fileName, width, font);
            if (lines.Count <= lineCount)
            {
                return lines;
            }
            lines = lines.GetRange(0, lineCount);
            string suffix = Ellipsis + (isShowExtension ? System.IO.Path.GetExtension(fileName) : string.Empty);
            lines[lineCount - 1] = FitWithSuffix(lines[lineCount - 1], suffix, width, font);
            return lines;
        }

        /// <summary>
        /// 按宽度折行显示的消息：每段文字折成 width 像素以内的行，行间以 newLine 连接
        /// </summary>
        public static string GetShowMsg(string msg, int width, Font font, string newLine = "\r\n")
        {
            if (string.IsNullOrEmpty(msg))
            {
                return string.Empty;
            }
            List<string> lines = new List<string>();
            foreach (string paragraph in msg.Replace("\r\n", "\n").Split('\n'))
            {
                List<string> wrapped = SplitByWidth(paragraph, width, font);
                if (wrapped.Count == 0)
                {
                    wrapped.Add(string.Empty);
                }
                lines.AddRange(wrapped);
            }
            return string.Join(newLine, lines.ToArray());
        }

        /// <summary>
        /// 消息正文加上字体样式标记 #font#n=字体;b=;i=;u=;s=字号;st=;v=;c=颜色#/font#（使用系统文字样式时）
        /// </summary>
        public static string GetMessageStyleBodyText(string msgText, bool useSystemTextStyle, string fontStyle, float fontSize, string fontColor)
        {
            if (!useSystemTextStyle)
            {
                return msgText;
            }
            StringBuilder body = new StringBuilder(msgText);
            body.Append("#font#");
            body.Append("n=" + fontStyle + ";");
            body.Append("b=False;");
            body.Append("i=False;");
            body.Append("u=False;");
            body.Append("s=" + fontSize + ";");
            body.Append("st=False;");
            body.Append("v=False;");
            body.Append("c=" + fontColor);
            body.Append("#/font#");
            return body.ToString();
        }

        /// <summary>
        /// 字符串(UTF-8)的MD5，32位小写十六进制
        /// </summary>
        public static string GetMd5String(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
                StringBuilder builder = new StringBuilder();
                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// 去掉首尾空白，null 为空串
        /// </summary>
        public static string TrimString(string str)
        {
            return str == null ? string.Empty : str.Trim();
        }
    }
}
