/*
 * A Presence subtype that adds nothing; it passes id, from, to and type straight to the base
 * constructor.
 */
using System;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class PresenceChatRoomDestroy : com.vision.smack.packet.Presence
    {
        public PresenceChatRoomDestroy(String p_id, String p_from, String p_to,
            String p_type)
            : base(p_id, p_from, p_to, p_type) { }

    }
}
