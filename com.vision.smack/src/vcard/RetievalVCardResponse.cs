/*
 * Packages one VCard inside an IQ packet through a plain get/set property, and the four
 * constructor strings go straight to IQ.
 */
using com.vision.smack.packet;

namespace com.vision.smack.vcard
{
    public class RetievalVCardResponse : IQ
    {
        private VCard _vCard;

        public RetievalVCardResponse(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        public VCard vCard
        {
            get { return _vCard; }
            set { _vCard = value; }
        }
    }
}
