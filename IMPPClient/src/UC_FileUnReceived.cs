/*
 * A control that stands for a file that was not received. It shows the file's icon and its name,
 * taken from the semicolon-separated message body. A mouse press rebuilds an XmppMessage from the
 * stored message data, opens the chat form for the sender or room, and asks that form to download
 * the file again. The form's FileReceiveCompletedEvent is passed on with this control as the first
 * argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Model;
using ChatRecord = IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using com.vision.smack.packet;

namespace IMPP.Client
{
	[ToolboxItem(false)]
	public class UC_FileUnReceived : UserControl
	{
		private IContainer components;
		private SkinPictureBox picFileTypeImg;
		private SkinLabel lblFileName;
		private SkinPictureBox picShowClose;
		private SkinPanel panel1;

		private string _messageId { get; set; }

		private string _senderId { get; set; }

		private string _messageTime { get; set; }

		private string _bodyText { get; set; }

		private FileTransferType _fileType { get; set; }

		private ChatRecord.MsgType _msgType { get; set; }

		private string _receivJid { get; set; }

		/// <summary>
		/// Stores the message data for a later re-download. LoadFileInfo then parses the body,
		/// which is expected as fileGuid;fileSize;fileName;fileResult.
		/// </summary>
		public UC_FileUnReceived(string messageId, string senderId, string messageTime, string bodyText, FileTransferType fileType, ChatRecord.MsgType msgType, string receivJid)
		{
			InitializeComponent();
			this.MouseDown += UC_FileUnReceived_MouseDown;
			this.BackColor = IMPPManager.SessionColor;
			_messageId = messageId;
			_senderId = senderId;
			_messageTime = messageTime;
			_bodyText = bodyText;
			_fileType = fileType;
			_msgType = msgType;
			_receivJid = receivJid;
			LoadFileInfo();
		}

		private void LoadFileInfo()
		{
			// An empty body, or one with fewer than three fields, leaves the designer's icon,
			// label text and width unchanged.
			if (!string.IsNullOrWhiteSpace(_bodyText))
			{
				string[] fileInfo = _bodyText.Split(';');
				if (fileInfo.Length > 2)
				{
					// fileGuid;fileSize;fileName;fileResult
					var fileName = fileInfo[2];
					//获取文件的类型
					var icon = SystemIcon.GetIcon(fileName, true);
					picFileTypeImg.Image = icon.ToBitmap();
					//显示文件的名称
					string showFileName = UtilsText.CaptureFileName(fileName, 38, true);
					lblFileName.Text = showFileName;

					// The label auto-sizes, so the control's width follows the shortened name plus
					// 30 pixels of padding.
					this.Width = this.lblFileName.Width + 30;
				}
			}
		}

		private void UC_FileUnReceived_MouseDown(object sender, MouseEventArgs e)
		{
			DownLoadUnSuccessfulFile();
		}

		private bool _fileDownloadState;

		/// <summary>
		/// 重新下载未接收的文件
		/// </summary>
		private void DownLoadUnSuccessfulFile()
		{
			// The flag is set and cleared within this one synchronous call, so it only blocks a
			// nested call made while the download request is being issued.
			if (!_fileDownloadState)
			{

				_fileDownloadState = true;
				com.vision.smack.Jid chatJid = null;
				string command = "chat";  //chat:单聊  groupchat：群聊
				Helper.Utils.UtilsEnum.ChatType chatType = Helper.Utils.UtilsEnum.ChatType.AloneChat;
				switch (_msgType)
				{
					// A sender id without "@" gets the configured message server's domain. With
					// "@" present, or with no server configured, the domain passed to Jid is null.
					case ChatRecord.MsgType.Chat:
						string domain = null;
						if (!_senderId.Contains("@"))
						{
							var messageServer = Config.ServerInfo.MessageServer;
							if (messageServer != null)
							{
							    domain = messageServer.Domain;
							}
						}
						command = "chat";
						chatType = Helper.Utils.UtilsEnum.ChatType.AloneChat;
						chatJid = new com.vision.smack.Jid(_senderId, domain, null);
						break;
					// Room and session messages address the room JID, with the sender as resource
					// and the "groupchat" command. Session messages open as TempChat, and room
					// messages as RoomChat.
					case ChatRecord.MsgType.GroupChat:
					case ChatRecord.MsgType.SessionChat:
						chatJid = new com.vision.smack.Jid(_receivJid);
						chatJid.Resource = _senderId;
						command = "groupchat";
						chatType = Helper.Utils.UtilsEnum.ChatType.RoomChat;
						if (this._msgType == ChatRecord.MsgType.SessionChat)
						{
							chatType = Helper.Utils.UtilsEnum.ChatType.TempChat;
						}
						break;
				}
				var chatForm = UtilsForm.ShowChatFrmAll(chatJid.getBareJid(), chatType, null, ""); 
				// The message is addressed from the chat JID to this client's bare JID and carries
				// the original id, body, time and file type, so the chat form handles it like the
				// original incoming file.
				com.vision.smack.packet.XmppMessage message = new com.vision.smack.packet.XmppMessage(_messageId, chatJid.ToString(), IMPPManager.Instance.Connection.Jid.getBareJid(), command);
				message.body.text = _bodyText;
				message.Time = _messageTime;
				message.FileType = _fileType;

				chatForm.DownloadFtpFile(message, true, null);
				chatForm.FileReceiveCompletedEvent += chatForm_FileReceiveCompletedEvent;

				_fileDownloadState = false;
			}
		}

		private void chatForm_FileReceiveCompletedEvent(UC_FileReceive fileReceiveControl)
		{
			if (FileReceiveCompletedEvent != null)
			{
				FileReceiveCompletedEvent(this, fileReceiveControl);
			}
		}

		/// <summary>
		/// 文件接收完成跳转的委托
		/// </summary>
		/// <param name="fileUnreceived"></param>
		/// <param name="fileReceiveControl"></param>
		public delegate void FileReceiveCompletedHandler(UC_FileUnReceived fileUnreceived, UC_FileReceive fileReceiveControl);

		/// <summary>
		/// 文件接收完成跳转的事件
		/// </summary>
		public event FileReceiveCompletedHandler FileReceiveCompletedEvent;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.picFileTypeImg = new SkinPictureBox();
			this.lblFileName = new SkinLabel();
			this.picShowClose = new SkinPictureBox();
			this.panel1 = new SkinPanel();
			((ISupportInitialize)this.picFileTypeImg).BeginInit();
			((ISupportInitialize)this.picShowClose).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// picFileTypeImg
			// 
			this.picFileTypeImg.Anchor = AnchorStyles.Top;
			this.picFileTypeImg.BackColor = Color.Transparent;
			this.picFileTypeImg.Location = new Point(39, 9);
			this.picFileTypeImg.Name = "picFileTypeImg";
			this.picFileTypeImg.Size = new Size(32, 32);
			this.picFileTypeImg.TabIndex = 0;
			this.picFileTypeImg.TabStop = false;
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.BackColor = Color.Transparent;
			this.lblFileName.BorderColor = Color.White;
			this.lblFileName.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblFileName.ForeColor = Color.Red;
			this.lblFileName.Location = new Point(20, 3);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new Size(43, 17);
			this.lblFileName.TabIndex = 1;
			this.lblFileName.Text = "lable1";
			// 
			// picShowClose
			// 
			this.picShowClose.BackColor = Color.Transparent;
			this.picShowClose.Image = ResManager<Image>.Resource("img_delete");
			this.picShowClose.Location = new Point(4, 6);
			this.picShowClose.Name = "picShowClose";
			this.picShowClose.Size = new Size(10, 10);
			this.picShowClose.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picShowClose.TabIndex = 2;
			this.picShowClose.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.Transparent;
			this.panel1.BorderColor = Color.FromArgb(170, 170, 170);
			this.panel1.BorderDownShowColor = true;
			this.panel1.BorderLeftShowColor = true;
			this.panel1.BorderRightShowColor = true;
			this.panel1.BorderTopShowColor = true;
			this.panel1.Controls.Add(this.picShowClose);
			this.panel1.Controls.Add(this.lblFileName);
			this.panel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.DownBack = null;
			this.panel1.Location = new Point(0, 47);
			this.panel1.MouseBack = null;
			this.panel1.Name = "panel1";
			this.panel1.NormlBack = null;
			this.panel1.Size = new Size(110, 22);
			this.panel1.TabIndex = 3;
			// 
			// UC_FileUnReceived
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.picFileTypeImg);
			this.Name = "UC_FileUnReceived";
			this.Size = new Size(110, 69);
			((ISupportInitialize)this.picFileTypeImg).EndInit();
			((ISupportInitialize)this.picShowClose).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
