using System.Text.RegularExpressions;
using IMPP.Common;
using IMPP.UI;

namespace IMPP.Client
{
    /// <summary>
    /// 客户端使用的字符串扩展方法
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format 的扩展写法："{0}:{1}".FormatWith(a, b)
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// 取 Jid 的用户名部分（@ 之前），如 "alice@im.local/pc" 得 "alice"
        /// </summary>
        public static string GetUserNameFormJid(this string jid)
        {
            if (string.IsNullOrEmpty(jid))
            {
                return jid;
            }
            int index = jid.IndexOf('@');
            return index < 0 ? jid : jid.Substring(0, index);
        }

        /// <summary>
        /// 按字节长度截取字符串，超出时以 suffix 结尾
        /// </summary>
        public static string CutByteString(this string str, int length, string suffix)
        {
            return RegValue.CutByteString(str, length, suffix);
        }

        /// <summary>
        /// 按过滤类型校验输入，不合格时返回提示，合格时返回空串
        /// </summary>
        public static string GetRegular(this string str, FilterType filterType)
        {
            switch (filterType)
            {
                case FilterType.FormatString:
                    // 查询条件拼进服务地址和 SQL 的模糊匹配，其中的特殊字符不允许出现
                    if (Regex.IsMatch(str ?? string.Empty, @"[\\/:*?""<>|'%&#;=+]"))
                    {
                        return "查询条件中不能包含特殊字符";
                    }
                    break;
            }
            return string.Empty;
        }
    }
}
