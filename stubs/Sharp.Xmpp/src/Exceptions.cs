// Stands in for the missing library Sharp.Xmpp (a fork used by com.vision.smack as a raw XMPP transport):
// the exceptions its XmppCore raises.
using System;

namespace Sharp.Xmpp
{
    /// <summary>The stream was lost or closed by the server.</summary>
    public class XmppDisconnectionException : Exception
    {
        public XmppDisconnectionException(string message) : base(message) { }
        public XmppDisconnectionException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The server closed the stream with a &lt;conflict/&gt; stream error (the same account logged in elsewhere).</summary>
    public class XmppConflictException : Exception
    {
        public XmppConflictException(string message) : base(message) { }
    }

    /// <summary>SASL authentication was refused.</summary>
    public class XmppAuthenticationException : Exception
    {
        public XmppAuthenticationException(string message) : base(message) { }
    }

    /// <summary>The server answered the stream negotiation with something unexpected.</summary>
    public class XmppException : Exception
    {
        public XmppException(string message) : base(message) { }
    }
}
