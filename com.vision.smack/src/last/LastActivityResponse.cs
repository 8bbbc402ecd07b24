/*
 * Holds a received last-activity IQ, keeping its original id and type and the reported number of
 * seconds.
 */
using System;
using com.vision.smack.packet;
namespace com.vision.smack.last
{
    public class LastActivityResponse : IQ
    {
        public long Seconds { set; get; }

        public LastActivityResponse(String p_id,String p_from,String p_to,String p_type,long p_Seconds) : 
            base(p_id,p_from,p_to,p_type)
        {
            this.Seconds = p_Seconds;
        }
    }
}
