/*
 * Shared string keys and a precompiled pattern for the message alert module.
 */
using System.Text.RegularExpressions;

namespace IMPP.Client.Business.MessageAlert
{
    public class MessageKeys
    {
        /// <summary>
        /// 离线文件传输
        /// </summary>
        public const string FILE_TRANS = "OFFLINE_FILE_TRANSFER";

        /// <summary>
        /// 语音消息
        /// </summary>
        public const string VOICE_TRANS = "OFFLINE_VOICE_TRANSFER";

        /// <summary>
        /// Matches text that begins like a JSON object with AppId, Title and Body keys in that
        /// order. The trailing part matches zero or more dots, so in practice only that prefix is
        /// tested, never a full JSON document.
        /// </summary>
        private const string _regex = @"\{""AppId"":""[^,]*,""Title"":[^,]*,""Body"":\.*";

        private static Regex _regex_json = new Regex(_regex, RegexOptions.IgnoreCase);

        public static Regex REGEX_JSON
        {
            get { return MessageKeys._regex_json; }
        }

        /// <summary>
        /// 社区公告
        /// </summary>
        public const string GROUP_NOTICE = "group_notice";
    }
}
