/*
 * A Presence that only carries an Item and a status code as settable properties; nothing here
 * writes them into XML.
 */
using System;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class RevokeMemberShipPresence : Presence
    {
        public Item Item { get; set; }
        public String StatusCode { get; set; }
        public RevokeMemberShipPresence(String p_id, String p_from, String p_to,
             String p_type):base(p_id, p_from, p_to, p_type)
        { }
    }
}
