using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client
{
    /// <summary>
    /// The organisation's sensitive words (loaded with the server settings) and the check of a text
    /// against them.
    /// </summary>
    public static class KeywordsManager
    {
        /// <summary>The sensitive words; null or empty when the filter is off.</summary>
        public static List<string> Keywords { get; set; }

        /// <summary>
        /// The sensitive words a text contains, each once and each followed by a full-width comma
        /// ("a，b，"); empty when it contains none.
        /// </summary>
        public static string CheckContent(string content)
        {
            if (string.IsNullOrEmpty(content) || Keywords == null)
            {
                return string.Empty;
            }
            return string.Concat(Keywords.Where(k => !string.IsNullOrEmpty(k) && content.Contains(k)).Distinct().Select(k => k + "，"));
        }

        /// <summary>Shows the found words (separated by '|' or by full-width commas) in a message box.</summary>
        public static DialogResult ShowKeywordsMessageBox(string content, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBoxEx.Show((content ?? string.Empty).Replace("|", "，"), title, buttons, icon);
        }
    }
}
