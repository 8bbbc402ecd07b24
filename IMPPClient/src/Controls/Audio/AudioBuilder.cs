/*
 * Turns recorded and received voice clips into chat controls and carries the audio to and from the
 * file server. On receive, GetReceiveAudioControl stores its arguments and starts a download; the
 * download notification converts the AMR file to WAV, builds an AudioControl or a read-after-burn
 * control, and raises ReceiveCompleted or MsgBurnReceiveCompleted. On send, GetSendAudioControl
 * converts WAV to AMR and uploads it; the upload notification sends a semicolon-delimited chat
 * message, then raises TransCompleted or MsgBurnTransCompleted. ReadAfterBurnState picks the
 * branch and is read when each handler runs, so set it before the entry call. Every call
 * overwrites the shared fields, so a second transfer on one instance replaces the first's state.
 */
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Client.Business.MessageReadBurned.Classes;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Controls.Audio
{
	public class AudioBuilder
	{
		/// <summary>
		/// Set by both the receive and send paths; the completion handlers use it to send the chat
		/// message.
		/// </summary>
		private Chat _chat;
		private string _localFilePath = string.Empty;
		/// <summary>
		/// On receive, this is the remote path to download. On send, it is first upload path plus
		/// file name, then it is replaced by the server's FileID.
		/// </summary>
		private string _ftpFilePath = string.Empty;
		/// <summary>
		/// Duration as text. On receive it is parsed with int.TryParse, and a non-numeric value
		/// builds the control without a duration.
		/// </summary>
		private string _seconds = string.Empty;
		/// <summary>
		/// The converted AMR file being uploaded. Its name and length go into the message, and it
		/// is deleted after upload success or failure.
		/// </summary>
		private FileInfo fileInfo;
		private AudioControl _audio;//语音控件
		private XmppMessage _xmppMessage;
		/// <summary>
		/// Only the receive path assigns this, from the incoming message. On the send path the
		/// controls get its prior value, which is null on a fresh instance.
		/// </summary>
		private string MessageTime { get; set; }//新增消息时间
		private UC_MsgVoiceReadBurn _msgVoiceReadBurn;//阅后即焚消息控件


		private bool readafterburn = false;
		public bool ReadAfterBurnState { get { return readafterburn; } set { readafterburn = value; } }

		private VoiceMsgBurn _voiceMsgBurn;
		public VoiceMsgBurn VoiceMsgBurn { get { return _voiceMsgBurn; } set { _voiceMsgBurn = value; } }

		public event TransCompletedHandler TransCompleted;
		public event TransCompletedHandler ReceiveCompleted;
		/// <summary>
		/// On failures the control argument may be null, and the message argument is left at its
		/// default of null.
		/// </summary>
		public delegate void MsgBurnTransCompletedHandler(UC_MsgVoiceReadBurn audio, Exception ex, XmppMessage message = null);
		public event MsgBurnTransCompletedHandler MsgBurnTransCompleted;
		public event MsgBurnTransCompletedHandler MsgBurnReceiveCompleted;

		/// <summary>
		/// The result arrives later through the download notification, not as a return value.
		/// Element 0 of the server list is the IP and element 1 the port; Convert.ToUInt16 throws
		/// for a port outside 0..65535.
		/// </summary>
		public void GetReceiveAudioControl(Chat chat, string ftpFilePath, string localFilePath, string seconds, XmppMessage xmppMessage)
		{
			this._chat = chat;
			this._ftpFilePath = ftpFilePath;
			this._localFilePath = localFilePath;
			this._seconds = seconds;
			this._xmppMessage = xmppMessage;
			// xmppMessage is dereferenced here, so it must not be null.
			this.MessageTime = this._xmppMessage.Time;

			string domain = FileTransferManager.GetDomain(this._chat, "remote");
			List<string> list = Config.GetFileServerIPAddress(domain);
			string ip_address = list[0];
			string port = list[1];

			// 1024 * 4 gives a 4096-byte buffer, and 1000 * 60 * 60 gives a timeout of 3,600,000
			// ms, one hour.
			FileDownPara downloadPara = new FileDownPara(ip_address, Convert.ToUInt16(port), Config.FileURLDomain(domain), localFilePath, this._ftpFilePath, 1024 * 4, 1000 * 60 * 60, 0, null);
			downloadPara.FileTransferNodity += downloadPara_FileTransferNodity;
			IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
		}

		/// <summary>
		/// Only the Completed and Error statuses act; others are ignored. Exceptions thrown on
		/// completion, such as a missing file or a failed conversion, are logged and routed to the
		/// download error path. The inner try keeps a throwing subscriber from escaping the
		/// handler.
		/// </summary>
		private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
		{
			try
			{
				//完成
				if (e.Status == FileTransferStatus.Completed)
				{
					trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
				}
				else if (e.Status == FileTransferStatus.Error)
				{
					trans_DownloadErrorEvent(e.ErrorInfo.Exception, this._localFilePath);
				}
			}
			catch (Exception ex)
			{
				Utilities.Lib.Base.NLog.Loger.Error("downloadPara_FileTransferNodity:", ex);
				try
				{
					trans_DownloadErrorEvent(ex, this._localFilePath);
				}
				catch (Exception inner)
				{
					Utilities.Lib.Base.NLog.Loger.Error("downloadPara_FileTransferNodity:", inner);
				}
			}
		}

		private void trans_DownloadCompletedEvent(string saveedFileName)
		{
			if (File.Exists(this._localFilePath))
			{
				FileInfo finfo = new FileInfo(this._localFilePath);
				// Same directory and name with a new extension, for example C:\v\a.amr becomes
				// C:\v\a.wav.
				string filename_new = finfo.DirectoryName + "\\" + finfo.Name.Replace(finfo.Extension, ".wav");
				if (AudioConvertor.AmrToWav(this._localFilePath, filename_new))
				{
					int nSeconds = 0;
					if (readafterburn)
					{
						// For example, "12" gives a 12-second control, while "abc" falls to the
						// constructor without a duration.
						if (int.TryParse(this._seconds, out nSeconds))
						{
                            _msgVoiceReadBurn = new UC_MsgVoiceReadBurn(filename_new, nSeconds, MessageTime)
                            {
                                IsMySend = false
                            };
                        }
                        else
						{
                            _msgVoiceReadBurn = new UC_MsgVoiceReadBurn(filename_new, MessageTime)
                            {
                                IsMySend = false
                            };
                        }
						if (MsgBurnReceiveCompleted != null)
						{
							MsgBurnReceiveCompleted(this._msgVoiceReadBurn, null, this._xmppMessage);
						}
					}
					else
					{
						if (int.TryParse(this._seconds, out nSeconds))
						{
							this._audio = new AudioControl(filename_new, nSeconds, MessageTime);
						}
						else
						{
							this._audio = new AudioControl(filename_new, MessageTime);
						}
						if (this.ReceiveCompleted != null)
						{
							this.ReceiveCompleted(this._audio, null, this._xmppMessage);
						}
					}
					// The downloaded AMR file is removed only after a successful conversion. The
					// WAV stays because the control plays it.
					UtilsFile.DeleteFile(_localFilePath, false);
				}
				else
				{
					// Thrown to the transfer notification handler, whose catch logs it and
					// reports it through the download failure event.
					throw new Exception("自定义错误：音频转码失败。");
				}
			}
			else
			{
				throw new Exception("自定义错误：未能接收到文件“" + this._ftpFilePath + "”到本地文件“" + this._localFilePath + "”。");
			}
		}

		/// <summary>
		/// 获取发送音频文件消息
		/// </summary>
		/// <param name="chat"></param>
		/// <param name="localFilePath"></param>
		public void GetSendAudioControl(Chat chat, string localFilePath)
		{
			// _localFilePath keeps the WAV path, which the displayed control uses later, while the
			// AMR copy is what gets uploaded. The duration is measured from the WAV.
			this._localFilePath = localFilePath;
			if (File.Exists(localFilePath))
			{
				FileInfo finfo = new FileInfo(localFilePath);
				// For example, rec.wav becomes rec.amr in the same folder.
				string filename_new = finfo.DirectoryName + "\\" + finfo.Name.Replace(finfo.Extension, ".amr");
				if (AudioConvertor.WavToAmr(localFilePath, filename_new))
				{
					try
					{
						if (readafterburn)
						{
							this.SendMsgBurnFile(chat, filename_new, GetAudioSeconds.GetSeconds(localFilePath).ToString());
						}
						else
						{
							this.SendFile(chat, filename_new, GetAudioSeconds.GetSeconds(localFilePath).ToString());
						}
					}
					catch (WebException)
					{
						// Network errors are passed up unchanged. Any other failure during upload
						// is replaced by a custom-message exception.
						throw;
					}
					catch (Exception)
					{
						throw new Exception("自定义错误：无法完成录音，录音设备已经断开连接。");
					}
				}
				else
				{
					throw new Exception("自定义错误：音频转码失败。");
				}
			}
			else
			{
				throw new Exception("自定义错误：音频文件不存在。");
			}
		}
		/// <summary>
		/// The upload server comes from ServerInfo rather than the per-domain lookup used for
		/// downloads, and the domain is resolved with "localhost" instead of "remote".
		/// </summary>
		private void SendFile(Chat chat, string localFilePath, string seconds)
		{
			this._chat = chat;
			this._seconds = seconds;
			this.fileInfo = new FileInfo(localFilePath);
			string targetFtpFilePath = FileTransferManager.GetUploadAmrPath(this._chat);//文件服务器上的存放路径
			// This is a provisional value: the FileID from the returned result, or from the
			// Completed notification, overwrites it.
			this._ftpFilePath = targetFtpFilePath + this.fileInfo.Name;
			int timeout = 1000 * 60 * 60;//传输超时时间
			string ip = Config.ServerInfo.HTTPFileServer.IP;
			string port = Config.ServerInfo.HTTPFileServer.Port;
			string domain = FileTransferManager.GetDomain(this._chat, "localhost");
			FileUploadPara uploadPara = new FileUploadPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(domain), localFilePath, 1024 * 4, timeout, false, null);
			uploadPara.FileTransferNodity += uploadPara_FileTransferNodity;
			FileUploadResult result = IMPPManager.Instance.Service.FileTransfer.FileUpload(uploadPara);
			this._ftpFilePath = result.FileID;
		}
		/// <summary>
		/// Error builds a failed control; Completed sends the message. A COMException shows a
		/// warning box about Windows Media Player as well as logging, while other exceptions are
		/// only logged.
		/// </summary>
		private void uploadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
		{
			try
			{
				switch (e.Status)
				{
					//网络错误中断
					case FileTransferStatus.Error:
						trans_UploadErrorEvent(e.ErrorInfo.Exception);
						break;

					//完成
					case FileTransferStatus.Completed:
						this._ftpFilePath = ((FileUploadResult)e.FileTransferResult).FileID;
						trans_UploadCompleted();
						break;
				}
			}
			catch (COMException ex)
			{
				MessageBoxEx.Show("检测到Windows media player组件已损坏或未注册！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Utilities.Lib.Base.NLog.Loger.Error("uploadPara_FileTransferNodity:", ex);
			}
			catch (Exception ex)
			{
				Utilities.Lib.Base.NLog.Loger.Error("uploadPara_FileTransferNodity:", ex);
			}
		}
		/// <summary>
		/// The message body is
		/// "OFFLINE_VOICE_TRANSFER;&lt;FileID&gt;;&lt;name&gt;;&lt;length&gt;;&lt;seconds&gt;", for
		/// example OFFLINE_VOICE_TRANSFER;abc;rec.amr;2048;5.
		/// </summary>
		private void trans_UploadCompleted()
		{
            StringBuilder sbFtpPath = new StringBuilder();
            sbFtpPath.Append("OFFLINE_VOICE_TRANSFER");
            sbFtpPath.Append(";");
            sbFtpPath.Append(this._ftpFilePath);
            sbFtpPath.Append(";");
            sbFtpPath.Append(fileInfo.Name);
            sbFtpPath.Append(";");
            // fileInfo.Length is read before the AMR file is deleted below; reading it after
            // deletion would throw.
            sbFtpPath.Append(fileInfo.Length);
            sbFtpPath.Append(";");
            sbFtpPath.Append(this._seconds);

            UtilsFile.DeleteFile(fileInfo.FullName, false);
            XmppMessage message = null;

            // This is an exact type check, so subclasses of P2PChat take the else branch. There
            // _audio is not rebuilt, and TransCompleted receives whatever it held before.
            if (this._chat.GetType() == typeof(P2PChat))
			{
                message = ((P2PChat)this._chat).CreateXmppMessage(null, sbFtpPath.ToString(), true, null);
                ((P2PChat)this._chat).SendXmppMessage(message);
                // The control shows the original WAV, not the uploaded AMR.
                this._audio = new AudioControl(this._localFilePath, MessageTime);
                if (readafterburn)
                {
                    // The burn image is tied to the id of the message just sent.
                    this._audio.SetBurnImg(readafterburn, message.id);
                }
            }
            else
            {
                message = this._chat.sendMessage(null, sbFtpPath.ToString(), false, null);//构造一个语音类型的消息JID
            }

            if (this.TransCompleted != null)
            {
                this.TransCompleted(this._audio, null, message);
            }
        }
        /// <summary>
        /// Removes the AMR copy and reports a SendFailed control built from the WAV, with a null
        /// message.
        /// </summary>
        private void trans_UploadErrorEvent(Exception ex)
		{
			UtilsFile.DeleteFile(this.fileInfo.FullName, false);
			this._audio = new AudioControl(this._localFilePath, MessageTime);
			this._audio.SetState(AudioControl.AudioControlState.SendFailed);
			if (this.TransCompleted != null)
			{
				this.TransCompleted(this._audio, ex, null);
			}
		}
		private void trans_DownloadErrorEvent(Exception ex, string errorFileName)
		{
			if (readafterburn)
			{
				if (MsgBurnReceiveCompleted != null)
				{
					// Passes no control; the message argument falls to its null default.
					MsgBurnReceiveCompleted(null, ex);
				}
			}
			else
			{
				if (this.ReceiveCompleted != null)
				{
					this.ReceiveCompleted(null, ex, null);
				}
			}
		}

		#region 阅后即焚
		/// <summary>
		/// Same as SendFile except that completion goes to the read-after-burn notification
		/// handler.
		/// </summary>
		private void SendMsgBurnFile(Chat chat, string localFilePath, string seconds)
		{
			this._chat = chat;
			this._seconds = seconds;
			this.fileInfo = new FileInfo(localFilePath);
			string targetFtpFilePath = FileTransferManager.GetUploadAmrPath(this._chat);//文件服务器上的存放路径
			this._ftpFilePath = targetFtpFilePath + this.fileInfo.Name;
			int timeout = 1000 * 60 * 60;//传输超时时间
			string ip = Config.ServerInfo.HTTPFileServer.IP;
			string port = Config.ServerInfo.HTTPFileServer.Port;
			string domain = FileTransferManager.GetDomain(this._chat, "localhost");
			FileUploadPara uploadPara = new FileUploadPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(domain), localFilePath, 1024 * 4, timeout, false, null);
			uploadPara.FileTransferNodity += uploadPara_UploadMsgBurnFileTransferNodity;
			FileUploadResult result = IMPPManager.Instance.Service.FileTransfer.FileUpload(uploadPara);
			this._ftpFilePath = result.FileID;
		}
		/// <summary>
		/// Unlike the normal upload handler, any exception here is caught without logging or a
		/// message box.
		/// </summary>
		private void uploadPara_UploadMsgBurnFileTransferNodity(object sender, FileTransferNodityArgs e)
		{
			try
			{
				switch (e.Status)
				{
					//网络错误中断
					case FileTransferStatus.Error:
						trans_UploadMsgBurnErrorEvent(e.ErrorInfo.Exception);
						break;

					//完成
					case FileTransferStatus.Completed:
						this._ftpFilePath = ((FileUploadResult)e.FileTransferResult).FileID;
						trans_UploadMsgBurnCompleted();
						break;
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Builds the same five-field body and deletes the AMR copy. P2P chats send a
		/// read-after-burn message and build a sender-side control; other chats use sendMessage and
		/// leave _msgVoiceReadBurn as it was.
		/// </summary>
		private void trans_UploadMsgBurnCompleted()
		{
			StringBuilder sbFtpPath = new StringBuilder();
			sbFtpPath.Append("OFFLINE_VOICE_TRANSFER");
			sbFtpPath.Append(";");
			sbFtpPath.Append(this._ftpFilePath);
			sbFtpPath.Append(";");
			sbFtpPath.Append(this.fileInfo.Name);
			sbFtpPath.Append(";");
			sbFtpPath.Append(this.fileInfo.Length);
			sbFtpPath.Append(";");
			sbFtpPath.Append(this._seconds);

			UtilsFile.DeleteFile(this.fileInfo.FullName, false);
			XmppMessage message = null;

			if (this._chat.GetType() == typeof(P2PChat))
			{
				message = ((P2PChat)this._chat).CreateReadAfterBurnMessage(null, sbFtpPath.ToString(), false, null);
				((P2PChat)this._chat).SendXmppMessage(message);
				this._msgVoiceReadBurn = new UC_MsgVoiceReadBurn(this._localFilePath, MessageTime)
				{
					IsMySend = true
				};
			}
			else
			{
				message = this._chat.sendMessage(null, sbFtpPath.ToString(), false, null);//构造一个语音类型的消息JID
			}

			if (this.MsgBurnTransCompleted != null)
			{
				this.MsgBurnTransCompleted(this._msgVoiceReadBurn, null, message);
			}
		}

		/// <summary>
		/// Reports the failure with a sender-side control built from the WAV; the message argument
		/// defaults to null.
		/// </summary>
		private void trans_UploadMsgBurnErrorEvent(Exception ex)
		{
			UtilsFile.DeleteFile(this.fileInfo.FullName, false);
			this._msgVoiceReadBurn = new UC_MsgVoiceReadBurn(this._localFilePath, MessageTime)
			{
				IsMySend = true
			};
			if (this.MsgBurnTransCompleted != null)
			{
				this.MsgBurnTransCompleted(this._msgVoiceReadBurn, ex);
			}
		}
		#endregion
	}
}
