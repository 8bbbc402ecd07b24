/*
 * A message interceptor that acts only on SuperXmppMessage instances. It starts a file download
 * for each content item that has a src, and gives the item a new local path under the user's
 * images folder when it has none. It then serializes the entity back into the message body text.
 * Download faults are only logged.
 */
using System;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.utils;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Util;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.SuperMessage
{
	public class SuperMessageImagesInterceptor : MessageInterceptor
	{
		private readonly XMPPConnection _connection;

		public SuperMessageImagesInterceptor(XMPPConnection conn)
		{
			_connection = conn;
		}

		public void Intercept(XmppMessage message)
		{
			SuperXmppMessage superXmppMessage = message as SuperXmppMessage;
			if (superXmppMessage == null)
			{
				return;
			}
			string imagesPath = ConfigPath.User.ImagesPath;
			if (superXmppMessage.Entity.contents != null)
			{
				foreach (Contents content in superXmppMessage.Entity.contents)
				{
					if (content.src != null)
					{
						// A path is assigned only when the content has none, so an existing
						// localImageSavePath is reused as the download target.
						if (string.IsNullOrWhiteSpace(content.localImageSavePath))
						{
							content.localImageSavePath = UtilsFile.GetNewPathForDupes(imagesPath + Guid.NewGuid());
						}
						FileDownPara obj = new FileDownPara("supermessage", 0, null, content.localImageSavePath, content.src, 4096, 3600000);
						obj.FileTransferNodity += downloadPara_FileTransferNodity;
						IMPPManager.Instance.Service.FileTransfer.FileDownload(obj);
					}
				}
			}
			// Runs even when contents is null, and the body text then carries the
			// localImageSavePath values assigned in the loop.
			message.body.text = JSON.stringify(superXmppMessage.Entity);
		}

		private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
		{
			try
			{
				// Only the Fault status is handled, and other statuses are ignored; any exception
				// raised while logging is swallowed.
				switch (e.Status)
				{
				case FileTransferStatus.Fault:
					trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		private void trans_DownloadErrorEvent(Exception ex, string errorFileName)
		{
			Loger.Error(ex);
		}
	}
}
