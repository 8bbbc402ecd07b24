/*
 * Builds and shows right-click menus for a chat rich text box, with variants for text, embedded
 * pictures, file controls, empty areas and the user's own recallable messages. Each Load method
 * creates a fresh ContextMenuStrip, adds items, wires click handlers and shows the strip at the
 * mouse location; several also add a reply item and plugin items keyed by a message guid and chat.
 * Handlers act on the box's current selection or on fields the Load method stored, so a handler
 * sees whatever the latest Load call on this instance left there. The reply item writes into a
 * second box used for sending.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using RalreRio;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Controls;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace IMPP.Client.control
{
	public class RichTextBoxContextMenu
	{
		/// <summary>
		/// The box the menus are shown over; copy, clear and picture lookups all work from its
		/// caret position.
		/// </summary>
		private ChatRichTextBox MyRichTextBox;

		/// <summary>
		/// Optional send box; the reply item's click does nothing when this is null.
		/// </summary>
		private ChatRichTextBox sendRichTextBox;

		/// <summary>
		/// Set only by LoadRecvContextUserFileMenu and read by the open, open-folder, save-as and
		/// file-copy handlers.
		/// </summary>
		private string _fileName;

		private UC_ChatFile _chatFile;

		/// <summary>
		/// This field and the next three are set by LoadRecvContextEmptyMenuGUID and read later by
		/// messageback_Click.
		/// </summary>
		private string SendGuid;

		private Chat chatType;

		private bool isMessageRecord;

		/// <summary>
		/// Recall time limit in minutes, compared against the minutes elapsed since the message was
		/// sent.
		/// </summary>
		private int _min;

		/// <summary>
		/// Substring matched against the name of a one-to-one chat peer; on a match the recall item
		/// is left out of the menu.
		/// </summary>
		private string _robotProperty;

		/// <summary>
		/// Only LoadRecvContextEmptyMenuGUID reads this, to enable or disable its copy item.
		/// </summary>
		private bool _copyMenuItemEnable = true;

		public bool CopyMenuItemEnable
		{
			get
			{
				return _copyMenuItemEnable;
			}
			set
			{
				_copyMenuItemEnable = value;
			}
		}

		public RichTextBoxContextMenu(ChatRichTextBox _box, ChatRichTextBox sendRtb = null)
		{
			MyRichTextBox = _box;
			sendRichTextBox = sendRtb;
			// Read once here, so later config changes do not reach an existing instance.
			_robotProperty = Config.BaseConfig.MaintenanceAssistant();
		}

		/// <summary>
		/// Text menu: the picture item is disabled and has no handler, while copy and clear are
		/// wired.
		/// </summary>
		public void LoadRecvContextMenu(MouseEventArgs e, string guid = null, Chat cType = null)
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("收藏图片", ResManager<Image>.Resource("pic_favorNew"));
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHSNew"));
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("清屏", ResManager<Image>.Resource("ClearHSNew"));
			toolStripMenuItem.Enabled = false;
			toolStripMenuItem2.Enabled = true;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			contextMenuStrip.Items.Add(toolStripMenuItem2);
			AddReplyItem(contextMenuStrip, guid, cType);
			contextMenuStrip.Items.Add(toolStripMenuItem3);
			toolStripMenuItem2.Click += tmiCopy_Click;
			toolStripMenuItem3.Click += clsSereen_Click;
			// Plugin items are loaded after Show, so they are appended to the strip below the
			// clear item.
			contextMenuStrip.Show(MyRichTextBox, e.Location);
			if (!string.IsNullOrWhiteSpace(guid) && cType != null)
			{
				PluginUtils.LoadPluginContextMenu(contextMenuStrip, guid, cType);
			}
		}

		/// <summary>
		/// Picture menu: only the save picture, add emoji, copy and clear items have handlers; cut,
		/// paste, font and insert-picture are disabled.
		/// </summary>
		public void LoadRecvContextPicMenu(MouseEventArgs e, string guid = null, Chat cType = null)
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("收藏图片", ResManager<Image>.Resource("pic_favorNew"));
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("添加表情", ResManager<Image>.Resource("tool_Chat_ExpressionNew"));
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("剪切", ResManager<Image>.Resource("CutHSNew"));
			ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHSNew"));
			ToolStripMenuItem toolStripMenuItem5 = new ToolStripMenuItem("粘贴", ResManager<Image>.Resource("PasteHSNew"));
			ToolStripMenuItem toolStripMenuItem6 = new ToolStripMenuItem("字体", ResManager<Image>.Resource("FontDialogHSNew"));
			ToolStripMenuItem toolStripMenuItem7 = new ToolStripMenuItem("图片", ResManager<Image>.Resource("InsertPictureHSNew"));
			ToolStripMenuItem toolStripMenuItem8 = new ToolStripMenuItem("清屏", ResManager<Image>.Resource("ClearHSNew"));
			toolStripMenuItem3.Enabled = false;
			toolStripMenuItem4.Enabled = true;
			toolStripMenuItem5.Enabled = false;
			toolStripMenuItem6.Enabled = false;
			toolStripMenuItem7.Enabled = false;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			contextMenuStrip.Items.Add(toolStripMenuItem2);
			contextMenuStrip.Items.Add(toolStripMenuItem3);
			contextMenuStrip.Items.Add(toolStripMenuItem4);
			contextMenuStrip.Items.Add(toolStripMenuItem5);
			// Plugin items are loaded before the separator, so they sit between paste and the font
			// item.
			if (!string.IsNullOrWhiteSpace(guid) && cType != null)
			{
				PluginUtils.LoadPluginContextMenu(contextMenuStrip, guid, cType);
			}
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(toolStripMenuItem6);
			contextMenuStrip.Items.Add(toolStripMenuItem7);
			contextMenuStrip.Items.Add(toolStripMenuItem8);
			toolStripMenuItem8.Click += clsSereen_Click;
			toolStripMenuItem.Click += tmiFavorPic_Click;
			toolStripMenuItem2.Click += tmiFace_Click;
			toolStripMenuItem4.Click += tmiPicCopy_Click;
			contextMenuStrip.Show(MyRichTextBox, e.Location);
		}

		/// <summary>
		/// File menu for an embedded file control; the chosen control and its path are stored for
		/// the click handlers.
		/// </summary>
		public void LoadRecvContextUserFileMenu(MouseEventArgs e, UC_ChatFile chatFile)
		{
			_chatFile = chatFile;
			if (chatFile != null)
			{
				_fileName = chatFile.FilePathName;
			}
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("打开");
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("另存为");
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("打开文件夹");
			ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHSNew"));
			ToolStripMenuItem toolStripMenuItem5 = new ToolStripMenuItem("字体", ResManager<Image>.Resource("FontDialogHSNew"));
			ToolStripMenuItem toolStripMenuItem6 = new ToolStripMenuItem("图片", ResManager<Image>.Resource("InsertPictureHSNew"));
			ToolStripMenuItem toolStripMenuItem7 = new ToolStripMenuItem("清屏", ResManager<Image>.Resource("ClearHSNew"));
			// For a folder only open, font, picture and clear stay visible; open then opens the
			// folder itself.
			if (chatFile.FileType == FileTransferType.FOLDER)
			{
				toolStripMenuItem2.Visible = false;
				toolStripMenuItem3.Visible = false;
				toolStripMenuItem4.Visible = false;
			}
			toolStripMenuItem.Enabled = true;
			toolStripMenuItem2.Enabled = true;
			toolStripMenuItem3.Enabled = true;
			toolStripMenuItem4.Enabled = true;
			toolStripMenuItem5.Enabled = false;
			toolStripMenuItem6.Enabled = false;
			toolStripMenuItem7.Enabled = false;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			contextMenuStrip.Items.Add(toolStripMenuItem2);
			contextMenuStrip.Items.Add(toolStripMenuItem3);
			contextMenuStrip.Items.Add(toolStripMenuItem4);
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(toolStripMenuItem5);
			contextMenuStrip.Items.Add(toolStripMenuItem6);
			toolStripMenuItem.Click += tmiOpenFile_Click;
			toolStripMenuItem3.Click += tmiOpenFolder_Click;
			toolStripMenuItem2.Click += tmiSaveAs_Click;
			toolStripMenuItem4.Click += tmiFileCopy_Click;
			contextMenuStrip.Items.Add(toolStripMenuItem7);
			toolStripMenuItem7.Click += clsSereen_Click;
			contextMenuStrip.Show(MyRichTextBox, e.Location);
		}

		/// <summary>
		/// Menu for a click on blank space: picture, emoji and copy are shown disabled, followed by
		/// reply and plugin items, a separator and clear.
		/// </summary>
		public void LoadRecvContextEmptyMenu(MouseEventArgs e, string guid = null, Chat cType = null)
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("收藏图片", ResManager<Image>.Resource("pic_favorNew"));
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("添加表情", ResManager<Image>.Resource("tool_Chat_ExpressionNew"));
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHSNew"));
			ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem("清屏", ResManager<Image>.Resource("ClearHSNew"));
			toolStripMenuItem.Enabled = false;
			toolStripMenuItem2.Enabled = false;
			toolStripMenuItem3.Enabled = false;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			contextMenuStrip.Items.Add(toolStripMenuItem2);
			contextMenuStrip.Items.Add(toolStripMenuItem3);
			AddReplyItem(contextMenuStrip, guid, cType);
			if (!string.IsNullOrWhiteSpace(guid) && cType != null)
			{
				PluginUtils.LoadPluginContextMenu(contextMenuStrip, guid, cType);
			}
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(toolStripMenuItem4);
			toolStripMenuItem4.Click += clsSereen_Click;
			toolStripMenuItem2.Click += tmiFace_Click;
			contextMenuStrip.Show(MyRichTextBox, e.Location);
		}

		/// <summary>
		/// Menu for the user's own message; it stores guid, chat, recall limit and record flag in
		/// fields so messageback_Click can act on them later.
		/// </summary>
		public void LoadRecvContextEmptyMenuGUID(MouseEventArgs e, string guid, Chat chat, bool msgBack, int min, bool ismessagerecord = false)
		{
			SendGuid = guid;
			chatType = chat;
			isMessageRecord = ismessagerecord;
			_min = min;
			bool flag = false;
			// flag marks a one-to-one chat whose peer name contains the configured substring; such
			// chats get no recall item.
			if (chatType is P2PChat)
			{
				P2PChat p2PChat = chatType as P2PChat;
				if (p2PChat != null && p2PChat.OtherJid != null && !string.IsNullOrWhiteSpace(_robotProperty) && p2PChat.OtherJid.Name.Contains(_robotProperty))
				{
					flag = true;
				}
			}
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("收藏图片", ResManager<Image>.Resource("pic_favorNew"));
			ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("添加表情", ResManager<Image>.Resource("tool_Chat_ExpressionNew"));
			ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHSNew"));
			ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem("清屏", ResManager<Image>.Resource("ClearHSNew"));
			ToolStripMenuItem toolStripMenuItem5 = new ToolStripMenuItem("撤回", ResManager<Image>.Resource("RecallHSNew"));
			// The guid is also kept on the recall item's Tag.
			toolStripMenuItem5.Tag = guid;
			toolStripMenuItem.Enabled = false;
			toolStripMenuItem2.Enabled = false;
			toolStripMenuItem3.Enabled = CopyMenuItemEnable;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			contextMenuStrip.Items.Add(toolStripMenuItem2);
			contextMenuStrip.Items.Add(toolStripMenuItem3);
			AddReplyItem(contextMenuStrip, guid, chat);
			// When recall is not allowed the item is still added, but disabled and without a
			// handler.
			if (!msgBack)
			{
				toolStripMenuItem5.Enabled = false;
			}
			if (!string.IsNullOrWhiteSpace(guid) && chat != null)
			{
				PluginUtils.LoadPluginContextMenu(contextMenuStrip, guid, chat);
			}
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(toolStripMenuItem4);
			if (!flag)
			{
				contextMenuStrip.Items.Add(toolStripMenuItem5);
			}
			toolStripMenuItem4.Click += clsSereen_Click;
			if (msgBack)
			{
				toolStripMenuItem5.Click += messageback_Click;
			}
			contextMenuStrip.Show(MyRichTextBox, e.Location);
		}

		/// <summary>
		/// Adds a reply item only for group chats, and only when the guid is not a notification
		/// (suffix "_notify"), the plugin lookup returns non-blank text and the message object is a
		/// group person message.
		/// </summary>
		private void AddReplyItem(ContextMenuStrip cmsOneRout, string guid, Chat chat)
		{
			if (guid == null || chat == null || guid.EndsWith("_notify"))
			{
				return;
			}
			List<UserInfo> list = new List<UserInfo>();
			object messageObject;
			// The lookup returns the message text and passes out the stored message object; both
			// are captured by the click delegate below.
			string msgTextByGuid = PluginUtils.GetMsgTextByGuid(cmsOneRout, guid, chat, ref list, out messageObject);
			if (!(chat is ChatRoom) || string.IsNullOrWhiteSpace(msgTextByGuid))
			{
				return;
			}
			tblMsgGroupPersonMsg msgInfo = messageObject as tblMsgGroupPersonMsg;
			if (msgInfo == null)
			{
				return;
			}
			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("回复");
			toolStripMenuItem.Enabled = true;
			cmsOneRout.Items.Add(toolStripMenuItem);
			// The delegate captures msgInfo and msgTextByGuid, so a click quotes the message the
			// menu was built for, even if more messages arrive in the meantime.
			toolStripMenuItem.Click += delegate
			{
				if (sendRichTextBox != null)
				{
					_ = sendRichTextBox.SelectionStart;
					// flag stays true when there was no earlier reply control or its removal
					// returned -1; only then is a line break added after the new quote, so
					// replacing a quote adds no extra break.
					bool flag = true;
					if (sendRichTextBox.MessageReplyControl != null)
					{
						flag = sendRichTextBox.RemoveControl(sendRichTextBox.MessageReplyControl) == -1;
					}
					ReplyMessageOrigin replyMessage = new ReplyMessageOrigin
					{
						from = msgInfo.SndPersonId,
						id = msgInfo.Id,
						nick = msgInfo.SndPerson,
						originbody = msgInfo.MessageBody
					};
					// Sendtime is milliseconds since the Unix epoch; the epoch is converted to
					// local time because MsgTime is subtracted as a local value. Example: a
					// MsgTime 1.5 s after local epoch gives "1500".
					DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
					// Invariant culture keeps '.' as the decimal separator for any fractional
					// milliseconds.
					replyMessage.sendtime = (msgInfo.MsgTime - d).TotalMilliseconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
					// The quote control always goes at the very start of the send box.
					sendRichTextBox.SelectionStart = 0;
					sendRichTextBox.MessageReplyControl = new UCMessageReply($"“{msgInfo.SndPerson}：{msgTextByGuid.Trim()}", replyMessage, guid, showDetail: false);
					sendRichTextBox.InsertControl(sendRichTextBox.MessageReplyControl, sendRichTextBox.SelectionStart);
					if (flag)
					{
						sendRichTextBox.Select(sendRichTextBox.SelectionStart, 0);
						sendRichTextBox.SelectedText = "\r\n";
					}
					// The caret returns to the end so typing continues after the existing text.
					sendRichTextBox.SelectionStart = sendRichTextBox.TextLength;
				}
			};
		}

		/// <summary>
		/// Clears the whole view box, not just the selection.
		/// </summary>
		private void clsSereen_Click(object sender, EventArgs e)
		{
			MyRichTextBox.Clear();
		}

		/// <summary>
		/// Opens the stored path; needs LoadRecvContextUserFileMenu to have run first.
		/// </summary>
		private void tmiOpenFile_Click(object sender, EventArgs e)
		{
			if (_chatFile.FileType == FileTransferType.FOLDER)
			{
				// Trims trailing backslashes and adds exactly one, so "a\b\\" becomes "a\b\".
				UtilsFile.OpenFolder(_fileName.TrimEnd('\\') + "\\", isSelect: true);
			}
			else
			{
				UtilsFile.OpenFile(_fileName);
			}
		}

		private void tmiOpenFolder_Click(object sender, EventArgs e)
		{
			UtilsFile.OpenFolderSelectFile(_fileName, isSelect: true);
		}

		private void tmiSaveAs_Click(object sender, EventArgs e)
		{
			UtilsFile.FileSaveAs(_fileName, "所有文件(*.*)|*.*");
		}

		private void tmiFileCopy_Click(object sender, EventArgs e)
		{
			UtilsFile.FileCopy(_fileName);
		}

		/// <summary>
		/// Finds the file behind the object at the caret and lets the user save a copy of it;
		/// returns silently when no file is found there.
		/// </summary>
		private void tmiFavorPic_Click(object sender, EventArgs e)
		{
			int selectionStart = MyRichTextBox.SelectionStart;
			Point positionFromCharIndex = MyRichTextBox.GetPositionFromCharIndex(selectionStart);
			string text = MyRichTextBox.fnGetPointFileName(positionFromCharIndex);
			if (text == null)
			{
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "另存为";
			string extension = Path.GetExtension(text);
			saveFileDialog.Filter = "所有文件(*.*)|*.*";
			// With an extension the filter offers only that type, for example ".png" gives
			// "*.png".
			if (!string.IsNullOrWhiteSpace(extension))
			{
				saveFileDialog.Filter = "文件类型(*" + extension + ")|*" + extension;
			}
			saveFileDialog.FileName = Path.GetFileName(text);
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!string.IsNullOrEmpty(saveFileDialog.FileName))
				{
					// Overwrites an existing target without asking.
					File.Copy(text, saveFileDialog.FileName, overwrite: true);
				}
				else
				{
					MessageBoxEx.Show("文件名不能为空！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Adds the picture at the caret to the emoji set of the chat window that hosts this box.
		/// </summary>
		private void tmiFace_Click(object sender, EventArgs e)
		{
			int selectionStart = MyRichTextBox.SelectionStart;
			Point positionFromCharIndex = MyRichTextBox.GetPositionFromCharIndex(selectionStart);
			string text = MyRichTextBox.fnGetPointFileName(positionFromCharIndex);
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			Form form = MyRichTextBox.FindForm();
			// Matching is by exact type, so subclasses of these forms are not recognised; any
			// other form does nothing.
			if (form.GetType() == typeof(frmP2PChat))
			{
				(form as frmP2PChat).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				return;
			}
			if (form.GetType() == typeof(frmReserveChatRoom))
			{
				(form as frmReserveChatRoom).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				return;
			}
			if (form.GetType() == typeof(frmTempChatRoom))
			{
				(form as frmTempChatRoom).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				return;
			}
			// Inside the chat record window the chat form is its parent form, and the same three
			// types are checked there.
			if (form.GetType() == typeof(frmChatRecord))
			{
				Form form2 = form.ParentForm;
				if (form2.GetType() == typeof(frmP2PChat))
				{
					(form2 as frmP2PChat).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				}
				else if (form2.GetType() == typeof(frmReserveChatRoom))
				{
					(form2 as frmReserveChatRoom).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				}
				else if (form2.GetType() == typeof(frmTempChatRoom))
				{
					(form2 as frmTempChatRoom).UCChatSendMessageBox.FaceForm.AddImageFiles(new string[1] { text });
				}
			}
		}

		/// <summary>
		/// Copies the picture at the caret to the clipboard; any error is logged rather than
		/// thrown.
		/// </summary>
		private void tmiPicCopy_Click(object sender, EventArgs e)
		{
			try
			{
				int selectionStart = MyRichTextBox.SelectionStart;
				Point positionFromCharIndex = MyRichTextBox.GetPositionFromCharIndex(selectionStart);
				string text = MyRichTextBox.fnGetPointFileName(positionFromCharIndex);
				try
				{
					Control control = MyRichTextBox.GetControl(positionFromCharIndex);
					// For an animated picture the clipboard holds both a MyGifBox object and a
					// plain bitmap, so the app's own paste can keep the animation while other
					// programs still get an image.
					if (control != null && control.GetType() == typeof(GifBox) && text != null)
					{
						MyGifBox value = new MyGifBox
						{
							GifPath = (control as GifBox).FileName,
							Img = Image.FromFile(text)
						};
						DataObject dataObject = new DataObject(value);
						dataObject.SetData(DataFormats.Bitmap, Image.FromFile(text));
						Clipboard.SetDataObject(dataObject);
						return;
					}
				}
				catch
				{
				}
				// Reached when there is no GifBox or when building the GifBox data failed; copies
				// a still image only.
				if (text != null)
				{
					Clipboard.SetImage(Image.FromFile(text));
				}
			}
			catch (Exception ex)
			{
				Utilities.Lib.Base.NLog.Loger.Error(ex);
			}
		}

		/// <summary>
		/// Copy handler for the text menu; its result depends on what is selected.
		/// </summary>
		private void tmiCopy_Click(object sender, EventArgs e)
		{
			// The bitmask test covers mixed selections that contain an object as well as a pure
			// object selection.
			if (MyRichTextBox.SelectionType == RichTextBoxSelectionTypes.Object || (MyRichTextBox.SelectionType & RichTextBoxSelectionTypes.Object) != 0)
			{
				int selectionStart = MyRichTextBox.SelectionStart;
				Point pos = MyRichTextBox.GetPositionFromCharIndex(selectionStart);
				Control control = MyRichTextBox.GetControl(pos);
				// No hosted control at the caret, so the box's own Copy handles the object.
				if (control == null)
				{
					MyRichTextBox.Copy();
					return;
				}
				// File controls are not copied here; the file menu has its own copy item.
				if (control.GetType() == typeof(UC_ChatFile))
				{
					return;
				}
				if (control.GetType() == typeof(GifBox))
				{
					string text = MyRichTextBox.fnGetPointFileName(pos);
					if (text != null)
					{
						MyGifBox value = new MyGifBox
						{
							GifPath = (control as GifBox).FileName,
							Img = Image.FromFile(text)
						};
						DataObject dataObject = new DataObject(value);
						dataObject.SetData(DataFormats.Bitmap, Image.FromFile(text));
						Clipboard.SetDataObject(dataObject);
					}
					return;
				}
			}
			else if (MyRichTextBox.SelectionType.ToString().Contains("Text"))
			{
				MyRichTextBox.Copy();
			}
		}

		/// <summary>
		/// Recalls the stored message if it is still inside the time limit; otherwise shows a tip
		/// over the box.
		/// </summary>
		private void messageback_Click(object sender, EventArgs e)
		{
			try
			{
				if (SendGuid == null)
				{
					return;
				}
				// Elapsed time is measured against the server time from GetOpenfireTime, not the
				// local clock.
				DateTime operationTime = DateTime.Parse(UtilsDateTime.GetOpenfireTime());
				// Exact type match; chats of any other type are neither recalled nor answered with
				// a tip.
				if (chatType.GetType() == typeof(P2PChat))
				{
					// One-to-one messages are timed from ActionTime in the local chat record
					// database.
					TimeSpan timeSpan = operationTime.Subtract(ChatRecordDbHelper.GetPersonMessaeByID(SendGuid).ActionTime);
					// Example: _min 2 and a message sent 3 minutes ago gives 3 >= 2, so the tip is
					// shown; at 1.5 minutes the recall is sent.
					if (_min <= timeSpan.TotalMinutes)
					{
						Point point = MyRichTextBox.PointToScreen(MyRichTextBox.Location);
						Rectangle rect = new Rectangle(point.X, point.Y, MyRichTextBox.Width, MyRichTextBox.Height);
						// The tip is sized to the box and receives the limit in minutes.
						MessageTip messageTip = new MessageTip(3, rect, _min);
						messageTip.ShowDialog();
					}
					else
					{
						FetchBackMessage.SendMessageFetchBack(MyRichTextBox, SendGuid, chatType, isMessageRecord);
					}
				}
				else if (chatType.GetType() == typeof(ChatRoom))
				{
					// Group messages are timed from MsgTime as returned by the data layer.
					TimeSpan timeSpan2 = operationTime.Subtract(IMPPDAL.Instance.GetGroupMessaeByID(SendGuid).MsgTime);
					if (_min <= timeSpan2.TotalMinutes)
					{
						Point point2 = MyRichTextBox.PointToScreen(MyRichTextBox.Location);
						Rectangle rect2 = new Rectangle(point2.X, point2.Y, MyRichTextBox.Width, MyRichTextBox.Height);
						MessageTip messageTip2 = new MessageTip(3, rect2, _min);
						messageTip2.ShowDialog();
					}
					else
					{
						FetchBackMessage.SendMessageFetchBack(MyRichTextBox, SendGuid, chatType, isMessageRecord);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors, including a missing message record, are logged and the click ends
				// without recalling.
				Utilities.Lib.Base.NLog.Loger.Error(ex);
			}
		}
	}
}
