using System;
using System.Text;

namespace com.vision.smack.muc.packet
{
    /// <summary>
    /// 进入聊天室的出席请求：发往 room@conference/昵称，带上要补发的历史消息秒数。
    /// </summary>
    public class PresenceMucRequest : com.vision.smack.packet.Presence
    {
        public long Seconds { set; get; }

        public PresenceMucRequest(String p_id, String p_from, String p_to, String p_type, long p_seconds)
            : base(p_id, p_from, p_to, p_type)
        {
            Seconds = p_seconds;
        }

        public override String getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<x xmlns='http://jabber.org/protocol/muc'>");
            sb.Append("<history seconds='" + Seconds + "'/>");
            sb.Append("</x>");
            return sb.ToString();
        }
    }

    /// <summary>
    /// 聊天室成员的出席（带 muc#user item，无 show）：进入或离开聊天室。
    /// </summary>
    public class PresenceMucResponse : com.vision.smack.packet.Presence
    {
        public Item item { get; set; }

        public PresenceMucResponse(String p_id, String p_from, String p_to, String p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }
    }

    /// <summary>
    /// 聊天室成员的状态出席（带 muc#user item 和 show）。
    /// </summary>
    public class PresenceMucStatus : com.vision.smack.packet.Presence
    {
        public Item item { get; set; }

        public PresenceMucStatus(String p_id, String p_from, String p_to, String p_type, String p_show, String p_status, String p_priority)
            : base(p_id, p_from, p_to, p_type, p_show, p_status, p_priority)
        {
        }
    }
}
