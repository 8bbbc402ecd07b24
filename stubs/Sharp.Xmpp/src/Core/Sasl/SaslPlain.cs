// Stands in for the missing library Sharp.Xmpp: the SASL PLAIN mechanism (RFC 4616).
using System;
using System.Text;

namespace Sharp.Xmpp.Core.Sasl
{
    public static class SaslPlain
    {
        public const string Name = "PLAIN";

        /// <summary>The initial response: base64 of "\0user\0password".</summary>
        public static string InitialResponse(string username, string password)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + username + "\0" + password));
        }
    }
}
