/*
 * Sends XMPP ping get IQs to the server domain of the connection's own jid for as long as Proccess
 * runs.
 */
namespace com.vision.smack.ping
{
    public class PingThread
    {
        private XMPPConnection Connection;

        public bool IsPing { get; set; }

        public PingThread(XMPPConnection p_conn)
        {
            Connection = p_conn;
            IsPing = true;
        }

        public void Proccess()
        {
            while (true)
            {
                if (IsPing)
                {
                    // Each ping gets a new Guid id. Clearing IsPing stops the sending, but the
                    // loop keeps running.
                    Connection.send(new PingRequest(System.Guid.NewGuid().ToString(), Connection.Jid.ToString(), Connection.Jid.Domain, "get") { childElementXML = "<ping xmlns='urn:xmpp:ping'/>" }.toXML());
                }
            }
        }
    }
}
