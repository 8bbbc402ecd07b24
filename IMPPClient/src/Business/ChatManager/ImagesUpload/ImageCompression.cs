using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using com.vision.smack.packet;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    /// <summary>
    /// Makes big pictures smaller before they are sent: a picture file over 1 MB is sent as a JPEG
    /// copy. Animated GIFs are sent as they are.
    /// </summary>
    public static class ImageCompression
    {
        private const long MaxFileLength = 1024 * 1024;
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
                if (!file.Exists || file.Length <= MaxFileLength)
                {
                    return null;
                }
                using (Image image = UtilsFile.GetBytesImage(fileName))
                {
                    if (image == null || ImageAnimator.CanAnimate(image))
                    {
                        return null;
                    }
                }
                string copy = Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(fileName) + "_c.jpg");
                return UtilsFile.CompressedImage(fileName, copy, JpegQuality) ? copy : null;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }
    }
}
