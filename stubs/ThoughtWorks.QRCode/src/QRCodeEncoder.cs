// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder: encodes a text as a QR code picture (error correction M,
// 4 pixels a module, as that encoder's defaults), handing the encoding on to the served QRCoder.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        private const int ModuleSize = 4;

        public Bitmap Encode(string content, Encoding encoding)
        {
            using (var generator = new QRCodeGenerator())
            {
                bool utf8 = encoding != null && encoding.WebName == "utf-8";
                var data = generator.CreateQrCode(content, QRCodeGenerator.ECCLevel.M, utf8);
                using (var code = new QRCoder.QRCode(data))
                    return code.GetGraphic(ModuleSize);
            }
        }
    }
}
