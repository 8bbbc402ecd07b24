using System;

namespace com.vision.smack.muc
{
    /// <summary>
    /// 聊天室成员。
    /// </summary>
    public class Occupant
    {
        public Occupant(String p_jid, String p_nick, String p_affiliation, String p_role)
        {
            Jid = p_jid;
            Nick = p_nick;
            Affiliation = p_affiliation;
            Role = p_role;
        }

        public String Jid { get; set; }

        public String Nick { get; set; }

        /// <summary>owner, admin, member, outcast, none</summary>
        public String Affiliation { get; set; }

        /// <summary>moderator, participant, visitor</summary>
        public String Role { get; set; }

        public String Show { get; set; }

        public String Status { get; set; }

        /// <summary>在父子群（虚拟群）中有发言权</summary>
        public bool HasSpeechAuth { get; set; }

        public Occupant Clone()
        {
            return (Occupant)MemberwiseClone();
        }
    }
}
