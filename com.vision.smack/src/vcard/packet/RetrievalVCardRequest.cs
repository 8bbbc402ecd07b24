/*
 * Builds a get-type IQ whose only child is an empty vCard element in the vcard-temp namespace.
 */
using System.Linq;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.vcard.packet
{
    public class RetrievalVCardRequest : IQ
    {
        public RetrievalVCardRequest(string p_id, string p_from, string p_to)
            : base(p_id, p_from, p_to, "get")
        { }

        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();

            // The returned string begins with a space, which XML treats as whitespace between
            // elements.
            xml.Append(" <vCard xmlns='vcard-temp'/>");

            return xml.ToString();
        }
    }
}
