namespace IMPP.Common
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtend
    {
        /// <summary>
        /// string.Format 的扩展写法
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// jid 中的用户名（@ 之前的部分）
        /// </summary>
        public static string GetUserNameFormJid(this string jid)
        {
            if (string.IsNullOrEmpty(jid))
            {
                return string.Empty;
            }
            int at = jid.IndexOf('@');
            return at >= 0 ? jid.Substring(0, at) : jid;
        }

        /// <summary>
        /// 按长度（汉字计2）截取，超出时加上 suffix，同 RegValue.CutByteString
        /// </summary>
        public static string CutByteString(this string str, int length, string suffix)
        {
            return RegValue.CutByteString(str, length, suffix);
        }
    }
}
