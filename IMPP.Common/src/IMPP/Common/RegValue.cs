using System.Text.RegularExpressions;

namespace IMPP.Common
{
    /// <summary>
    /// 输入校验与文本替换
    /// </summary>
    public static class RegValue
    {
        /// <summary>
        /// 帐号、验证信息中不允许的特殊字符（ASCII 符号中除 @ . _ - 以外的）
        /// </summary>
        private static readonly Regex SpecialChars = new Regex(@"[`~!#$%^&*()+=|{}\[\]:;'"",<>/?\\]");

        /// <summary>
        /// 工作组、讨论组名称和描述中不允许的特殊字符
        /// </summary>
        private static readonly Regex GroupSpecialChars = new Regex(@"[`~#$%^&*|<>/\\'""]");

        /// <summary>
        /// 查询条件中的非法字符
        /// </summary>
        private static readonly Regex SearchIllegalChars = new Regex(@"['""%_\\/<>&;|*?\[\]]");

        /// <summary>
        /// 会破坏查询串的字符
        /// </summary>
        private static readonly Regex ErrChars = new Regex(@"['""\\%&<>]");

        /// <summary>
        /// @某人的标记 #label#@名称"序号#/label#
        /// </summary>
        private static readonly Regex AtLabel = new Regex("#label#([^#]*)#/label#");

        /// <summary>
        /// 是否含有特殊字符
        /// </summary>
        public static bool RegStr(string str)
        {
            return !string.IsNullOrEmpty(str) && SpecialChars.IsMatch(str);
        }

        /// <summary>
        /// 群组名称或描述是否含有特殊字符
        /// </summary>
        public static bool GroupRegStr(string str)
        {
            return !string.IsNullOrEmpty(str) && GroupSpecialChars.IsMatch(str);
        }

        /// <summary>
        /// 是否为手机号码（1开头的11位数字）
        /// </summary>
        public static bool RegMobile(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 查询条件是否含有非法字符
        /// </summary>
        public static bool IsIllegalCharacter(string str)
        {
            return !string.IsNullOrEmpty(str) && SearchIllegalChars.IsMatch(str);
        }

        /// <summary>
        /// 去掉查询条件中的非法字符
        /// </summary>
        public static string ReplaceIllegalChat(string str)
        {
            return string.IsNullOrEmpty(str) ? string.Empty : SearchIllegalChars.Replace(str, string.Empty);
        }

        /// <summary>
        /// 去掉会破坏查询串的字符
        /// </summary>
        public static string ReplaceErrStr(string str)
        {
            return string.IsNullOrEmpty(str) ? string.Empty : ErrChars.Replace(str, string.Empty);
        }

        /// <summary>
        /// 把消息中的@标记 #label#@名称"序号#/label# 换成 @名称
        /// </summary>
        public static string ReplaceAtStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            return AtLabel.Replace(str, m =>
            {
                string text = m.Groups[1].Value;
                int quote = text.LastIndexOf('"');
                return quote >= 0 ? text.Substring(0, quote) : text;
            });
        }

        /// <summary>
        /// 按长度（汉字计2）截取，超出时截到 length 不加后缀
        /// </summary>
        public static string CutByteString(string str, int length)
        {
            return CutByteString(str, length, string.Empty);
        }

        /// <summary>
        /// 按长度（汉字计2）截取，超出时截到 length 并加上 suffix
        /// </summary>
        public static string CutByteString(string str, int length, string suffix)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            if (UtilsText.GetStringLenght(str) <= length)
            {
                return str;
            }
            return UtilsText.CutByLength(str, length) + suffix;
        }

        /// <summary>
        /// 截取公告标题：换行换成空格后按 CutByteString 截取
        /// </summary>
        public static string CutNoticeByteString(string str, int length, string suffix)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            return CutByteString(str.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '), length, suffix);
        }
    }
}
