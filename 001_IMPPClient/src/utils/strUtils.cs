using System.IO;
using System.Linq;

namespace IMPP.Client.utils
{
    /// <summary>String checks for names the client sends.</summary>
    public static class strUtils
    {
        /// <summary>
        /// Characters a sent file or folder name may not hold: those no file name may hold, and ';'
        /// and '#', which separate the parts of a file message's body.
        /// </summary>
        private static readonly char[] IllegalChars = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', ';', '#' }).Distinct().ToArray();

        /// <summary>True when the name holds an illegal character; the message then says which ones are not allowed.</summary>
        public static bool VerifyIllegalChar(string name, out string errMsg)
        {
            errMsg = null;
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(IllegalChars) < 0)
            {
                return false;
            }
            errMsg = "文件名“" + name + "”中含有非法字符，不能包含下列字符：\\ / : * ? \" < > | ; #";
            return true;
        }
    }
}
