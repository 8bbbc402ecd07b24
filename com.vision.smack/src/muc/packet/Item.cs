/*
 * Holds one room occupant as a JID, an affiliation and a role. Each is a plain string with no
 * validation; the field comments list the expected values.
 */
using System;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
     public class Item
     {
             private String _jid;
             private String _affiliation;   //owner,admin,member,outcast,none
             private String _role;   //moderator, participant, visitor

            /// <summary>
            /// The arguments come in the order jid, affiliation, role, unlike
            /// GrantMemberRequest.Item, which takes the affiliation first.
            /// </summary>
            public Item(String p_jid, String p_affiliation, String p_role)
            {
                _jid = p_jid;
                _affiliation = p_affiliation;
                _role = p_role;
            }

            public String jid
            {
                get { return _jid; }
                set { _jid = value; }
            }

            public String affiliation
            {
                get { return _affiliation; }
                set { _affiliation = value; }
            }

            public String role
            {
                get { return _role; }
                set { _role = value; }
            }
     }

}
