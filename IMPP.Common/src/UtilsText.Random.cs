using System;
using System.Text;

namespace IMPP.Common
{
    public static partial class UtilsText
    {
        private const string RandomChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random _random = new Random();

        /// <summary>
        /// 指定长度的随机字母数字串（用作 DES 的向量等）。
        /// </summary>
        public static string GetRandomString(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (_random)
            {
                for (int i = 0; i < length; i++)
                {
                    sb.Append(RandomChars[_random.Next(RandomChars.Length)]);
                }
            }
            return sb.ToString();
        }
    }
}
