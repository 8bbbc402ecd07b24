/*
 * A WinForms control that shows one file being relayed offline to a set of contacts and rooms,
 * with a progress bar and a cancel link. SendFile groups the recipients through GetSendGroupList
 * and starts one thread per group; each thread creates an OffLineFileSendForwarding and subscribes
 * to its progress, completed, cancel and error events. The progress handler folds every upload
 * into one percentage. The completed and error handlers remove their group from _groupList under
 * _lockGroup, and the handler that empties the list raises FileSendCompleted or
 * FileRelayUploadError. OnPaint draws the background and an optional border through an off-screen
 * bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.control;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.Client
{
	[ToolboxItem(false)]
	public class UC_FileSendForwarding : UserControl
	{
		/// <summary>
		/// Cleared by the cancel link; while false, progress reports are ignored.
		/// </summary>
		private bool _isCanUpload = true;
		/// <summary>
		/// When true, cancel notifications from uploads are not passed on through FileSendCancel.
		/// </summary>
		private bool isCloseCancel;
		private Color _borderColor = Color.FromArgb(221, 221, 221);
		private List<OffLineFileSendForwarding> _offLineFileSendForwardingList;
		private object _lockProgress = new object();
		private object _lockGroup = new object();
		/// <summary>
		/// Total bytes expected: file size times group count, lowered by one file size per failed
		/// group. Example: a 10 MB file to 3 groups gives 30 MB, and one failure makes it 20 MB.
		/// </summary>
		private double _fileAllSize;
		/// <summary>
		/// Running sum of every sendSize reported by any upload, guarded by _lockProgress.
		/// </summary>
		private double _sendAllSize;
		private double _fileSize;
		/// <summary>
		/// Args of uploads that finished, handed to FileSendCompleted.
		/// </summary>
		private List<FileTransferArgs> _sendList = new List<FileTransferArgs>();
		/// <summary>
		/// Groups still pending; the completed and error handlers remove entries, and an empty list
		/// means every upload has ended.
		/// </summary>
		private List<RosterContactsGroupArgs> _groupList;
        private bool _isShowBorder;

		private IContainer components;
		private SkinLabel lblCancelSend;
		private ToolTip toolTip1;
		private PictureBox picFileType;
		private GDIProgressBar progressBar1;
		private Label lblFileName;
		private Label lblFileSize;

        #region 重写方法和属性

        private Bitmap _contentMap { get; set; }
        private Rectangle _borderRect { get; set; }

        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Description("获得或设置控件的边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Refresh(); }
        }

        public bool IsShowBorder
        {
            get { return _isShowBorder; }
            set { _isShowBorder = value; this.Refresh(); }
        }

        #endregion

        public UC_FileSendForwarding()
		{
			InitializeComponent();
			this.BackColor = IMPPManager.SessionColor;
			// The bitmap and border rectangle take the control's size at construction, and OnPaint
			// draws through them.
			_contentMap = new Bitmap(this.Width, this.Height);
			// One pixel is taken off so the right and bottom border lines fall inside the bitmap.
			_borderRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			progressBar1.Height = 4;
			lblFileName.ForeColor = Color.FromArgb(51, 51, 51);
			lblFileSize.ForeColor = Color.FromArgb(156, 156, 156);
			lblFileName.BackColor = this.BackColor;
			lblFileSize.BackColor = this.BackColor;
		}
		/// <summary>
		/// 发送文件
		/// </summary>
		/// <param name="sendRosterList">发送的好友列表 </param>
		/// <param name="filePath">发送文件路径，本地文件路径</param>
		/// <returns></returns>
		public void SendFile(List<RosterContactsArgs> sendRosterList, string filePath, long fileSize)
		{
			string fileName = System.IO.Path.GetFileName(filePath);
			//获取文件的类型
			var icon = SystemIcon.GetIcon(filePath,true);
			picFileType.Image = icon.ToBitmap();
			//显示文件的名称
			string showFileName = UtilsText.CaptureFileName(fileName, 10, true);
			this.lblFileName.Text = showFileName;
			toolTip1.SetToolTip(this.lblFileName, fileName);
			this._fileSize = fileSize;
			//显示文件大小
			lblFileSize.Text = "(" + IMPP.Helper.Utils.UtilsFile.GetFileSize(fileSize) + ")";

			_groupList = GetSendGroupList(sendRosterList);
			// Each group gets its own upload, so the file counts once per group.
			_fileAllSize = fileSize * _groupList.Count;
			#region 发送文件

			if (_groupList.Count > 0)
			{
				// Created only when there are groups; with a null or empty recipient list, nothing
				// is sent and no event is raised, and lblCancel_Click treats the null list as
				// nothing to cancel.
				_offLineFileSendForwardingList = new List<OffLineFileSendForwarding>();

				foreach (var groupAgrs in _groupList)
				{
					FileTransferArgs args = new FileTransferArgs();
					// A fresh Guid per group keeps each upload distinct.
					args.FileGuid = Guid.NewGuid().ToString();
					args.FileSize = fileSize;
					args.FileType = com.vision.smack.packet.FileTransferType.File;
					args.LocalFilePath = filePath;
					args.FileSendGroupArgs = groupAgrs;
					// Direct chats upload to the user's own domain and folder; rooms upload to the
					// room's domain and a folder keyed by room name and user id.
					if (groupAgrs.ChatType == UtilsEnum.ChatType.AloneChat)
					{
						args.Domain = IMPPManager.Instance.UserInfo.Domain;
						args.RemoteFolder = FileTransferManager.GetUploadFilePath(IMPPManager.Instance.UserInfo.Id);
					}
					else
					{
						args.Domain = groupAgrs.Domain;
						args.RemoteFolder = FileTransferManager.GetUploadFilePath(groupAgrs.RosterJid.Name, IMPPManager.Instance.UserInfo.Id);
					}

					// Each upload runs on its own thread, so the handlers below run off the UI
					// thread; this is why they lock and marshal through Invoke.
					System.Threading.Thread thread = new System.Threading.Thread(() => { SendFile(args); });
					thread.Start();
				}
			}
			Loger.Debug("发送离线文件" + fileName);

			#endregion
		}

		/// <summary>
		/// Runs on a worker thread. The handlers are attached before SendFileRelay so that events
		/// raised while it runs reach them.
		/// </summary>
		private void SendFile(FileTransferArgs args)
		{
			OffLineFileSendForwarding offLineSend = new OffLineFileSendForwarding(args);
			_offLineFileSendForwardingList.Add(offLineSend);
			offLineSend.FileRelayUploadProgress += _offLineFileSendForwarding_FileRelayUploadProgress;
			offLineSend.FileRelayUploadCompleted += _offLineFileSendForwarding_FileRelayUploadCompleted;
			offLineSend.FileRelayUploadCancel += _offLineFileSendForwarding_FileRelayUploadCancel;
			offLineSend.FileRelayUploadError += _offLineFileSendForwarding_FileRelayUploadError;
			offLineSend.SendFileRelay();
		}

		/// <summary>
		/// 获得发送群或单人列表 
		/// </summary>
		/// <param name="sendRosterList"></param>
		/// <returns></returns>
		private List<RosterContactsGroupArgs> GetSendGroupList(List<RosterContactsArgs> sendRosterList)
		{
			// Merges recipients into upload groups. Direct contacts are matched by domain, so a@x
			// and then b@x share one group: the second finds it by domain x, overwrites RosterJid
			// with b, and the Exists check then sees that group and does not add it twice. Rooms
			// are matched by RosterJid ==.
			List<RosterContactsGroupArgs> groupList = new List<RosterContactsGroupArgs>();
			if (sendRosterList != null)
			{
				foreach (var rosterArgs in sendRosterList)
				{
					RosterContactsGroupArgs groupAgrs = null;
					if (rosterArgs.ChatType == UtilsEnum.ChatType.AloneChat)
					{
						groupAgrs = groupList.Find(p => p.Domain == rosterArgs.RosterJid.Domain);
					}
					else
					{
						groupAgrs = groupList.Find(p => p.RosterJid == rosterArgs.RosterJid);
					}
					if (groupAgrs == null)
					{
						groupAgrs = new RosterContactsGroupArgs();
						if (rosterArgs.ChatType == UtilsEnum.ChatType.AloneChat)
						{
							groupAgrs.Domain = rosterArgs.RosterJid.Domain;
						}
						else
						{
							// Room JIDs live on a conference subdomain; stripping the prefix turns
							// "conference.x" into "x".
							groupAgrs.Domain = rosterArgs.RosterJid.Domain.Replace("conference.", "");
						}
					}
					if (groupAgrs.RosterContactsArgsList == null)
					{
						groupAgrs.RosterContactsArgsList = new List<RosterContactsArgs>();
					}
					// RosterJid and ChatType end up as those of the last recipient merged into the
					// group.
					groupAgrs.RosterJid = rosterArgs.RosterJid;
					groupAgrs.ChatType = rosterArgs.ChatType;
					groupAgrs.RosterContactsArgsList.Add(rosterArgs);
					if (!groupList.Exists(p => p.RosterJid == groupAgrs.RosterJid))
					{
						groupList.Add(groupAgrs);
					}
				}
			}
			return groupList;
		}

		private void _offLineFileSendForwarding_FileRelayUploadProgress(int percent, double allSize, double sendSize)
		{
			if (_isCanUpload)
			{
				lock (_lockProgress)
				{
					this._sendAllSize += sendSize;
					// Example: a 10-byte total with reports of 2 and 3 gives 5/10, which is 50. A
					// zero total (all groups failed or a zero-size file) shows 100 instead of
					// dividing by zero.
					var value = _fileAllSize == 0 ? 100 : Convert.ToInt32(100 * _sendAllSize / _fileAllSize);
					if (this.InvokeRequired)
					{
						// ProgressBar values must be set on the UI thread, so worker-thread calls
						// marshal through Invoke.
						this.Invoke(new Action(() =>
						{
							progressBar1.Value = value;
						}));
					}
					else
					{
						progressBar1.Value = value;
					}
				}
			}

		}

		/// <summary>
		/// 文件中转上传完成
		/// </summary>
		/// <param name="fileArgs"></param>
		private void _offLineFileSendForwarding_FileRelayUploadCompleted(FileTransferArgs fileArgs)
		{
			// Marks the group's recipients Success, records its args and removes the group. If no
			// groups remain, listeners get every finished upload.
			lock (_lockGroup)
			{
				if (_groupList.Count > 0)
				{
					foreach (var rosterArgs in fileArgs.FileSendGroupArgs.RosterContactsArgsList)
					{
						rosterArgs.SendState = FileSendState.Success;
					}
					_sendList.Add(fileArgs);
					_groupList.Remove(fileArgs.FileSendGroupArgs);
				}
				if (_groupList.Count == 0)
				{
					if (FileSendCompleted != null)
					{
						FileSendCompleted(_sendList);
					}
				}
			}
		}

		/// <summary>
		/// Attached to every upload, so FileSendCancel can be raised once per upload that reports a
		/// cancel.
		/// </summary>
		private void _offLineFileSendForwarding_FileRelayUploadCancel()
		{
			if (!isCloseCancel)
			{
				if (FileSendCancel != null)
				{
					FileSendCancel();
				}
			}
		}

		/// <summary>
		/// Marks the group's recipients Failed and drops its size from _fileAllSize, so later
		/// percentages are taken against the groups still alive.
		/// </summary>
		private void _offLineFileSendForwarding_FileRelayUploadError(Exception ex, FileTransferArgs fileArgs)
		{
			lock (_lockGroup)
			{
				if (_groupList.Count > 0)
				{
					foreach (var rosterArgs in fileArgs.FileSendGroupArgs.RosterContactsArgsList)
					{
						rosterArgs.SendState = FileSendState.Failed;
					}
					//减少文件的总大小
					_fileAllSize -= _fileSize;
					_groupList.Remove(fileArgs.FileSendGroupArgs);
				}
				// Whichever handler empties _groupList raises its event: completion with the
				// uploads that succeeded if any did, else the error.
				if (_groupList.Count == 0)
				{
					if (_sendList.Count > 0)
					{
						if (FileSendCompleted != null)
						{
							FileSendCompleted(_sendList);
						}
					}
					else if (FileRelayUploadError != null)
					{
						FileRelayUploadError(ex);
					}
				}
			}
		}

		/// <summary>
		/// 外部接收错误的委托
		/// </summary>
		/// <param name="ex"></param>
		public delegate void FileRelayUploadErrorHandler(Exception ex);
		public event FileRelayUploadErrorHandler FileRelayUploadError;

		/// <summary>
		/// 外部接收取消发送的委托
		/// </summary>
		public delegate void FileSendCancelHandler();
		public event FileSendCancelHandler FileSendCancel;

		/// <summary>
		/// 外部接收发送完成的委托
		/// </summary>
		/// <param name="sendList"></param>
		public delegate void FileSendCompletedHandler(List<FileTransferArgs> sendList);
		public event FileSendCompletedHandler FileSendCompleted;

		/// <summary>
		/// With no uploads started, cancelling is reported at once. Otherwise progress is frozen
		/// and each upload's progress handler is detached before Cancel; any further notice comes
		/// through the cancel event.
		/// </summary>
		private void lblCancel_Click(object sender, EventArgs e)
		{
			if (_offLineFileSendForwardingList == null || _offLineFileSendForwardingList.Count == 0)
			{
				if (FileSendCancel != null)
				{
					FileSendCancel();
				}
				return;
			}
			foreach (OffLineFileSendForwarding offLineSend in _offLineFileSendForwardingList)
			{
				if (offLineSend != null)
				{
					_isCanUpload = false;
					offLineSend.FileRelayUploadProgress -= _offLineFileSendForwarding_FileRelayUploadProgress;
					offLineSend.Cancel();
				}
			}

		}

        #region 重写方法区

        /// <summary>
        /// Paints into _contentMap first and copies it to the screen in one DrawImage. The border
        /// is a 1.5-pixel rounded path with radius 3.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = Graphics.FromImage(_contentMap);
            g.SmoothingMode = SmoothingMode.HighQuality;
            Brush brush = new SolidBrush(IMPPManager.SessionColor);
            g.FillRectangle(brush, 0, 0, this.Width, this.Height);
            if (_isShowBorder)
            {
                Pen pen = new Pen(_borderColor, (float)1.5);
                pen.Color = _borderColor;
                GraphicsPath path = DrawHelper.CreateRoundPath(_borderRect, 3);
                g.DrawPath(pen, path);
                pen.Dispose();
            }
            e.Graphics.DrawImage(_contentMap, 0, 0);
            brush.Dispose();
            g.Dispose();
        }

        #endregion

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
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_FileSendForwarding));
			this.lblFileSize = new Label();
			this.lblFileName = new Label();
			this.lblCancelSend = new SkinLabel();
			this.toolTip1 = new ToolTip(this.components);
			this.picFileType = new PictureBox();
			this.progressBar1 = new GDIProgressBar();
			((ISupportInitialize)this.picFileType).BeginInit();
			this.SuspendLayout();
			// 
			// lblFileSize
			// 
			this.lblFileSize.AutoSize = true;
			this.lblFileSize.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblFileSize.ForeColor = Color.FromArgb(156, 156, 156);
			this.lblFileSize.Location = new Point(157, 13);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new Size(60, 17);
			this.lblFileSize.TabIndex = 1;
			this.lblFileSize.Text = "(1.25MB)";
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.lblFileName.ForeColor = Color.FromArgb(51, 51, 51);
			this.lblFileName.Location = new Point(47, 13);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new Size(104, 17);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.Text = "产中展示说明.xlsx";
			// 
			// lblCancelSend
			// 
			this.lblCancelSend.AutoSize = true;
			this.lblCancelSend.BackColor = Color.Transparent;
			this.lblCancelSend.BorderColor = Color.White;
			this.lblCancelSend.Font = new Font("微软雅黑", 9F);
			this.lblCancelSend.ForeColor = Color.FromArgb(34, 153, 238);
			this.lblCancelSend.Location = new Point(250, 50);
			this.lblCancelSend.Name = "lblCancelSend";
			this.lblCancelSend.Size = new Size(56, 17);
			this.lblCancelSend.TabIndex = 0;
			this.lblCancelSend.Text = "取消发送";
			this.lblCancelSend.Click += new EventHandler(this.lblCancel_Click);
			// 
			// picFileType
			// 
			this.picFileType.Image = ((Image)(resources.GetObject("picFileType.Image")));
			this.picFileType.Location = new Point(9, 11);
			this.picFileType.Margin = new Padding(0);
			this.picFileType.Name = "picFileType";
			this.picFileType.Size = new Size(32, 32);
			this.picFileType.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picFileType.TabIndex = 8;
			this.picFileType.TabStop = false;
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = Color.FromArgb(221, 223, 227);
			this.progressBar1.ForeColor = Color.FromArgb(120, 194, 239);
			this.progressBar1.Location = new Point(47, 37);
			this.progressBar1.Margin = new Padding(0);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(255, 4);
			this.progressBar1.TabIndex = 1;
			this.progressBar1.Text = null;
			this.progressBar1.TextColor = Color.White;
			this.progressBar1.TextMode = GDIProgressBarTextModes.None;
			this.progressBar1.Value = 0F;
			// 
			// UC_FileSendForwarding
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.lblCancelSend);
			this.Controls.Add(this.picFileType);
			this.Controls.Add(this.lblFileSize);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.progressBar1);
			this.Name = "UC_FileSendForwarding";
			this.Size = new Size(320, 75);
			((ISupportInitialize)this.picFileType).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }

}
