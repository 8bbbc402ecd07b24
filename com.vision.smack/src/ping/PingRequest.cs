/*
 * Marks an IQ as a ping so PingManager can recognise it by type. The sender sets the payload.
 */
using com.vision.smack.packet;

namespace com.vision.smack.ping
{
    public class PingRequest:IQ
    {
        public PingRequest(string p_id, string p_from, string p_to, string p_type) :
			base(p_id,p_from,p_to,p_type)
		{

		}
    }
}
