/*
 * Orders objects by the number in their file name once the extension and every "Face_" are
 * removed, with nulls first; names that do not parse as a short, including numbers above 32767,
 * count as 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace IMPP.Client.Framework.Utils
{
    /// <summary>
    /// 排序方法
    /// </summary>
    public class UtilsSort : IComparer
    {
        /// <summary>
        /// 空值排在前面，否则按文件名（去掉"Face_"）中的序号排序
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0;
            }
            else if (x == null)
            {
                return -1;
            }
            else if (y == null)
            {
                return 1;
            }
            
            // Example: "C:\img\Face_12.png" becomes "12".
            string sortA = Path.GetFileNameWithoutExtension(x.ToString()).Replace("Face_", "");
            string sortB = Path.GetFileNameWithoutExtension(y.ToString()).Replace("Face_", "");

            short a = 0;
            short b = 0;
            if (short.TryParse(sortA, out a))
            {
                // If y's name fails to parse, b becomes 0, so "Face_5" sorts after it.
                short.TryParse(sortB, out b);
                return a.CompareTo(b);
            }
            else
            {
                // Here a is 0 and b is never parsed, so the result is always 0, meaning equal.
                return a.CompareTo(b);
            }

        }
    }
}
