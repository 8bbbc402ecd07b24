/*
 * IQ carrying the fixed XMPP session element. The parameterless constructor leaves id and type
 * null, so they need to be set before toXML.
 */
#region using System;

#endregion

namespace com.vision.smack.packet
{
    public class Session : IQ
    {
        public Session()
            : base()
        {

        }

        public override string getChildElementXML()
        {
            return "<session xmlns=\"urn:ietf:params:xml:ns:xmpp-session\"/>";
        }
    }
}
