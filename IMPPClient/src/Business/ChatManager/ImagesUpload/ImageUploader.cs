using System;
using System.IO;
using com.vision.smack;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.ImagesUpload
{
    /// <summary>The steps of one picture's upload.</summary>
    public enum ImageUploadState
    {
        Waiting,
        Uploading,
        Completed,
        Failed
    }

    /// <summary>
    /// One picture of a message on its way to the file server. The picture shown in the chat stays
    /// FileName; what is sent is UploadFileName (the picture, or its compressed copy).
    /// </summary>
    public class ImageUploader
    {
        /// <summary>Upload timeout, one hour, as for the other uploads of a chat.</summary>
        private const int Timeout = 1000 * 60 * 60;

        public ImageUploader(string fileName)
        {
            FileName = fileName;
            UploadFileName = fileName;
            State = ImageUploadState.Waiting;
        }

        /// <summary>The picture as it is shown.</summary>
        public string FileName { get; private set; }

        /// <summary>The file sent to the file server.</summary>
        public string UploadFileName { get; set; }

        /// <summary>The id the file server gave the picture; null until it is uploaded.</summary>
        public string FileID { get; private set; }

        public ImageUploadState State { get; private set; }

        /// <summary>Percent sent so far.</summary>
        public float Percent { get; private set; }

        /// <summary>Raised (on the uploading thread) when State or Percent change.</summary>
        public event EventHandler StateChanged;

        /// <summary>Uploads the picture to the file server of a chat; true when the server gave it an id.</summary>
        public bool Upload(Chat chat)
        {
            SetState(ImageUploadState.Uploading, 0);
            try
            {
                string domain = FileTransferManager.GetDomain(chat, "localhost");
                FileUploadPara para = new FileUploadPara(Config.ServerInfo.HTTPFileServer.IP, Convert.ToUInt16(Config.ServerInfo.HTTPFileServer.Port),
                    Config.FileURLDomain(domain), UploadFileName, 1024 * 4, Timeout, true, null);
                para.FileTransferNodity += Para_FileTransferNodity;
                FileUploadResult result = IMPPManager.Instance.Service.FileTransfer.FileUpload(para);
                if (result != null && result.Status == FileTransferStatus.Complete && !string.IsNullOrEmpty(result.FileID))
                {
                    FileID = result.FileID;
                    SetState(ImageUploadState.Completed, 100);
                    return true;
                }
            }
            catch (IOException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            SetState(ImageUploadState.Failed, Percent);
            return false;
        }

        private void Para_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            if (e.ProgressInfo != null)
            {
                SetState(State, e.ProgressInfo.Percent);
            }
        }

        private void SetState(ImageUploadState state, float percent)
        {
            State = state;
            Percent = percent;
            EventHandler handler = StateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
