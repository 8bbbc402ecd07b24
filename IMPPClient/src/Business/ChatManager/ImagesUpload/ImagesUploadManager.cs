using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using com.vision.smack.packet;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    /// <summary>
    /// Uploads the pictures of one message, in the background, then hands the message back. The
    /// message carries one #ftp#path#/ftp# reference per picture, in the order of the uploaders;
    /// each becomes #ftp#fileId;path#/ftp#, the form a receiver downloads by.
    /// </summary>
    public class ImagesUploadManager
    {
        private static readonly Regex FtpReference = new Regex(@"#ftp#([^#]*)#/ftp#");

        private readonly List<ImageUploader> _uploaders;

        public ImagesUploadManager(List<ImageUploader> uploaders)
        {
            _uploaders = uploaders;
        }

        /// <summary>
        /// Starts the upload; the callback gets the message with success true when every picture is
        /// on the server (then the references name the uploaded files), false otherwise.
        /// </summary>
        public void UploadImages(MessageInfo info, AsynUploadCallBack callback, AutoResetEvent resetEvent)
        {
            Thread thread = new Thread(() =>
            {
                bool success = _uploaders.All(u => u.Upload(info.Chat));
                if (success)
                {
                    RewriteReferences(info.MessageEntity, (index, path) => _uploaders[index].FileID + ";" + path);
                }
                callback(info, success, resetEvent);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Replaces the n-th #ftp# reference of a message's text by what the rewrite gives for it (the
        /// text of a read-after-burn message too).
        /// </summary>
        internal static void RewriteReferences(XmppMessage message, System.Func<int, string, string> rewrite)
        {
            message.body.text = Rewrite(message.body.text, rewrite);
            ReadAfterBurnMessage burnMessage = message as ReadAfterBurnMessage;
            if (burnMessage != null && burnMessage.ReadBurnText != null)
            {
                burnMessage.ReadBurnText = Rewrite(burnMessage.ReadBurnText, rewrite);
            }
        }

        private static string Rewrite(string text, System.Func<int, string, string> rewrite)
        {
            if (text == null)
            {
                return null;
            }
            int index = 0;
            return FtpReference.Replace(text, m => "#ftp#" + rewrite(index++, m.Groups[1].Value) + "#/ftp#");
        }
    }
}
