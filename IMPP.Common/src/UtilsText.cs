using System;
using System.Collections.Generic;

namespace IMPP.Common
{
    /// <summary>
    /// 文本处理
    /// </summary>
    public static partial class UtilsText
    {
        /// <summary>
        /// 转义 SQLite LIKE 的通配符，与 escape '/' 配合使用：'/' 变为 '//'，'%' 变为 '/%'，'_' 变为 '/_'
        /// </summary>
        public static string SqliteEscape(string keyWord)
        {
            keyWord = keyWord.Replace("/", "//");
            keyWord = keyWord.Replace("%", "/%");
            keyWord = keyWord.Replace("_", "/_");
            return keyWord;
        }

        /// <summary>
        /// 截取讨论组名称：名称由逗号分隔的成员名组成，只保留前 limitNum 个，多出时以 "..." 结尾
        /// </summary>
        public static string CutDistucssName(string names, int limitNum)
        {
            if (string.IsNullOrEmpty(names))
            {
                return names;
            }
            string[] nameArray = names.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (nameArray.Length <= limitNum)
            {
                return string.Join(",", nameArray);
            }
            List<string> kept = new List<string>();
            for (int i = 0; i < limitNum; i++)
            {
                kept.Add(nameArray[i]);
            }
            return string.Join(",", kept.ToArray()) + "...";
        }
    }
}
