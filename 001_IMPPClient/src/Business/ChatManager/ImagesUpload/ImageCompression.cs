using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    /// <summary>
    /// Makes big pictures smaller before they are sent: a picture file over 1 MB, or with a side
    /// over 1920 pixels, is sent as a JPEG copy at most 1920 pixels on its longer side. Animated GIFs
    /// are sent as they are.
    /// </summary>
    public static class ImageCompression
    {
        private const long MaxFileLength = 1024 * 1024;
        private const int MaxSide = 1920;
        private const long JpegQuality = 80L;

        /// <summary>
        /// Compresses the pictures that need it; their uploaders then send the copy, and the message's
        /// reference to each such picture names the copy.
        /// </summary>
        public static void ImageCompress(List<ImageUploader> uploaders, XmppMessage message)
        {
            var copies = new Dictionary<int, string>();
            for (int i = 0; i < uploaders.Count; i++)
            {
                string copy = Compress(uploaders[i].FileName);
                if (copy != null)
                {
                    uploaders[i].UploadFileName = copy;
                    copies[i] = Path.GetFileName(copy);
                }
            }
            if (copies.Count > 0)
            {
                ImagesUploadManager.RewriteReferences(message, (index, path) =>
                    copies.ContainsKey(index) ? path.Substring(0, path.Length - Path.GetFileName(path).Length) + copies[index] : path);
            }
        }

        /// <summary>The compressed copy of a picture (beside it), or null when it is sent as it is.</summary>
        private static string Compress(string fileName)
        {
            try
            {
                FileInfo file = new FileInfo(fileName);
                if (!file.Exists)
                {
                    return null;
                }
                using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName))))
                {
                    bool animated = ImageAnimator.CanAnimate(image);
                    int side = Math.Max(image.Width, image.Height);
                    if (animated || (file.Length <= MaxFileLength && side <= MaxSide))
                    {
                        return null;
                    }
                    double scale = side > MaxSide ? (double)MaxSide / side : 1d;
                    int width = Math.Max(1, (int)(image.Width * scale));
                    int height = Math.Max(1, (int)(image.Height * scale));
                    string copy = Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(fileName) + "_c.jpg");
                    using (Bitmap bitmap = new Bitmap(width, height))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(image, 0, 0, width, height);
                        }
                        ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        using (EncoderParameters parameters = new EncoderParameters(1))
                        {
                            parameters.Param[0] = new EncoderParameter(Encoder.Quality, JpegQuality);
                            bitmap.Save(copy, jpeg, parameters);
                        }
                    }
                    return copy;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }
    }
}
