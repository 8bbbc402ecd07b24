using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using RalreRio;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageRoam.Controls
{
    /// <summary>
    /// Stands in a chat box for a picture of a message that is not in the picture folder (a message
    /// taken from the server's store, or one whose download failed): it fetches the picture from the
    /// file server and then puts it in its own place. A failed fetch is tried again on a click.
    /// </summary>
    public class RoamImg : Label
    {
        private static readonly Regex PictureReference = new Regex(@"#(?:ftp|img)#([^#]*)#/(?:ftp|img)#");

        private int _loading;

        public RoamImg()
        {
            AutoSize = false;
            Size = new Size(110, 22);
            TextAlign = ContentAlignment.MiddleLeft;
            ForeColor = Color.Gray;
            Font = new Font("宋体", 9f);
            Cursor = Cursors.Hand;
            Text = "[图片]加载中...";
        }

        /// <summary>The message body the picture belongs to.</summary>
        public string Body { get; set; }

        /// <summary>The chat partner (or the group) whose file server holds the picture.</summary>
        public string MsgFrom { get; set; }

        public string MsgId { get; set; }

        /// <summary>The kind of chat the message belongs to (a group's pictures are on the group's server).</summary>
        public MsgType MsgType { get; set; }

        /// <summary>Which picture of the body this is, counting from 1.</summary>
        public int RoamCount { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The box makes the handle while inserting; the caller sets Body and RoamCount after it.
            BeginInvoke(new MethodInvoker(Load));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Load();
        }

        /// <summary>Fetches the picture in the background, unless a fetch is running.</summary>
        private void Load()
        {
            if (Interlocked.CompareExchange(ref _loading, 1, 0) != 0)
            {
                return;
            }
            Text = "[图片]加载中...";
            ThreadPool.QueueUserWorkItem(state =>
            {
                string file = Download();
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                BeginInvoke(new MethodInvoker(() =>
                {
                    _loading = 0;
                    if (file == null)
                    {
                        Text = "[图片]加载失败，点击重试";
                        return;
                    }
                    ChatRichTextBox box = Parent as ChatRichTextBox;
                    if (box != null)
                    {
                        int position = box.RemoveControl(this);
                        if (position >= 0)
                        {
                            box.InsertImage(file, position);
                            Dispose();
                        }
                    }
                }));
            });
        }

        /// <summary>The picture's local file after the download, or null.</summary>
        private string Download()
        {
            try
            {
                MatchCollection references = PictureReference.Matches(Body ?? string.Empty);
                if (RoamCount < 1 || RoamCount > references.Count)
                {
                    return null;
                }
                string reference = references[RoamCount - 1].Groups[1].Value;
                string[] parts = reference.Split(';');
                string localFile = ConfigPath.User.ImagesPath + Path.GetFileName(parts.Length > 1 ? parts[1] : parts[0]);
                if (File.Exists(localFile))
                {
                    return localFile;
                }
                string fileId = parts[0].Split('_')[0];
                Chat chat = MsgType == MsgType.GROUP
                    ? IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, MsgFrom, null, "RESERVED")
                    : IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, MsgFrom, null, null);
                string domain = FileTransferManager.GetDomain(chat, "remote");
                var server = Config.GetFileServerIPAddress(domain);
                string saveFile = UtilsFile.GetNewPathForDupes(localFile);
                FileDownPara para = new FileDownPara(server[0], Convert.ToUInt16(server[1]), Config.FileURLDomain(domain), saveFile, fileId, 4096, 3600000, 0, null);
                IMPPManager.Instance.Service.FileTransfer.FileDownload(para);
                return File.Exists(saveFile) ? saveFile : null;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }
    }
}
