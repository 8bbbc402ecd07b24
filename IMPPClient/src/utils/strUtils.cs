namespace IMPP.Client.utils
{
    /// <summary>
    /// 字符串校验
    /// </summary>
    public static class strUtils
    {
        /// <summary>
        /// 文件服务器地址中不能出现的字符（文件名会拼进上传、下载的地址）
        /// </summary>
        private const string IllegalChars = "#%&+;'=";

        /// <summary>
        /// 校验文件名是否含有非法字符
        /// </summary>
        /// <param name="name">不带扩展名的文件名</param>
        /// <param name="errMsg">含有非法字符时的提示</param>
        /// <returns>含有非法字符时为 true</returns>
        public static bool VerifyIllegalChar(string name, out string errMsg)
        {
            errMsg = null;
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(IllegalChars.ToCharArray()) < 0)
            {
                return false;
            }
            errMsg = "文件名中不能包含以下字符：" + IllegalChars;
            return true;
        }
    }
}
