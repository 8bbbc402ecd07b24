/*
 * Handles events for a one-to-one chat window. Load fills the window from the other user's
 * profile, roster remark and local settings. It then either replays unread messages on a
 * background thread or, for the maintenance assistant, subscribes to chat events. It also decides
 * which toolbar buttons apply. Other handlers cover adding the contact, voice recording with a
 * progress bar and timer, link clicks, tip pop-ups and layout. The userOnLine flag, set by the
 * connection callbacks, gates adding contacts and recording, and _isAddWidth tracks whether the
 * receive box carries its extra 7 pixels. Plugin and chat subscriptions made in Load are removed
 * in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Common;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Forms;
using IMPP.UI;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Client.Business.WorkGroupManage.Classes;
using System.Diagnostics;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using System.Net;
using Utilities.Lib.Base.NLog;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using com.vision.smack.packet;
using IMPP.Client.Business.MessageFetchBack.Controls;
using System.Linq;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
	public partial class frmP2PChat : frmChatBase
	{
		#region 

		//新加分割线,点击跳出右边聊天框


		private void spnlSplit_MouseClick(object sender, MouseEventArgs e)
		{
			// Flips the right panel, then picks the splitter image from the new state: collapsed
			// shows "split_left" and expanded shows "split_right".
			this.BaseSplitContainer.Panel2Collapsed = !this.BaseSplitContainer.Panel2Collapsed;
			
			if(this.BaseSplitContainer.Panel2Collapsed)
			{
				this.spnlSplit.BackgroundImage = Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("split_left");
			}
			else
			{
				this.spnlSplit.BackgroundImage = Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("split_right");
			}
		}
		private void panelSplit_Click(object sender, EventArgs e)
		{
			this.skinPanel3.Visible = false;
			// Hiding and at once reshowing skinPanel3 leaves it visible but takes it through a
			// full visibility change.
			this.skinPanel3.Visible = true;
		}

		#endregion
		private void frmP2PChat_KeyDown(object sender, KeyEventArgs e)
		{

			try
			{
				// Escape closes at once only when the input box is empty; with unsent text the
				// user must confirm first.
				if (e.KeyCode == Keys.Escape)
				{
					if (String.IsNullOrEmpty(this.ucChatSendMessageBox1.GetChatRichTextBox().Text.ToString()))
					{

						this.Close();
					}
					else
					{
						if (MessageBoxEx.Show("您按下ESC键,确认关闭聊天窗口吗?", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
						{

							this.Close();
						}
					}

				}
				// Comparing Modifiers as a string matches Ctrl alone, so Ctrl+Shift+W does not
				// close. Ctrl+W closes without asking, even if there is unsent text.
				if (e.Modifiers.ToString() == "Control" && e.KeyCode.ToString() == "W")
				{

					this.Close();
				}

			}
			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				Loger.Error(ex);
			}
		}
		
		/// <summary>
		/// 个性签名条鼠标按下拖动窗体
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void skinTip_MouseDown(object sender, MouseEventArgs e)
		{
			this.MouseDownUpdateForm(this,e);
		}
		private void frmP2PChat_Resize(object sender, EventArgs e)
		{
			//窗口变化，更新签名条的位置
			updateSkinTip(this.Width);
		}

		/// <summary>
		/// 滚动时关闭提示窗口
		/// </summary>
		private void rtbRecvMessage_VScroll(object sender, EventArgs e)
		{
			// These flags and timers are reached through type names, not this form. Setting the
			// flags and stopping any running hover timer keeps a file or GIF tip from opening over
			// content that has just scrolled.
			FrmShowTip.IsClosedChatFile = true;
			FrmShowTipGif.IsClosedGif = true;
			try
			{
				// Each timer is checked for null first because a tip may never have been shown.
				if (UC_ChatFile._timer != null && UC_ChatFile._timer.Enabled) { UC_ChatFile._timer.Enabled = false; }
				if (RalreRio.GifBox._timer != null && RalreRio.GifBox._timer.Enabled) { RalreRio.GifBox._timer.Enabled = false; }
			}

			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				Loger.Error("rtbRecvMessage_VScroll", ex);
			}
		}

		private void skinTip_MouseHover(object sender, EventArgs e)
		{
			// Without saved signature text there is nothing to show, so the hover timer is not
			// started.
			if (string.IsNullOrEmpty(showMsgBackup))
				return;
			_timerShowTip.Enabled = true;
		}

		private void skinTip_MouseLeave(object sender, EventArgs e)
		{
			_timerShowTip.Enabled = false;
			hiddenTipFrm();
		}

		private void timerTip_Tick(object sender, EventArgs e)
		{
			// Enabled is checked again so that a tick arriving after MouseLeave shows nothing.
			// Disabling first makes the tip appear only once per hover.
			if (_timerShowTip.Enabled)
			{
				_timerShowTip.Enabled = false;
				hiddenTipFrm();
				showTipFrm(showMsgBackup);
			}
		}

		private void timerpanelMessageBurnShow_Tick(object sender, EventArgs e)
		{
			// One-shot: hides the read-burn panel and, if the notice panel was showing before,
			// brings it back; then the timer stops itself.
			if (panel1visible)
			{
				panelMessageBurn.Visible = false;
				panel1.Visible = true;

			}
			else
			{
				panelMessageBurn.Visible = false;
			}
			timerpanelMessageBurnShow.Enabled = false;
		}

		private void toolBtnAddRoster_Click(object sender, EventArgs e)
		{
			// Offline, or any exception below, ends in AddLinkManFail.
			if (userOnLine) //当前处于上线状态
			{
				try
				{
					#region 验证是否重复添加联系人
					List<UserInfo> roster = IMPPManager.Instance.RosterUserInfoList;
					if (roster != null)
					{
                        // Checked before the duplicate test, so at 100 contacts the limit message
                        // appears even when this user is already in the list.
                        if (roster.Count >= 100)
						{
							MessageBoxEx.Show("常用联系人最大限制为100人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						foreach (var roste in roster)
						{
							// The Where test does not use the loop variable, so the first pass
							// alone decides. Any entry with the same Jid hides the add button,
							// shows the notice and ends the method; an empty list skips the loop.
							if (otherUserInfo != null && roster.Where(c => c.Jid == otherUserInfo.Jid).Count() > 0)
							{
								toolBtnAddRoster.Visible = false;                             //有重复为True不能添加
								label1.Text = otherUserInfo.Name + "已添加到“我的联系人”分组中。";
								// The notice panel follows the form's own visibility, so a hidden
								// window does not show it.
								panel1.Visible = this.Visible;
								MyRoster mymy =RosterRemarksManager.GetRosterByJid(otherUserInfo.Jid);//联系人昵称名
								if (mymy != null)
								{
									// Subscribing to nickname changes keeps the title in step with
									// later remark edits.
									mymy.NickChanged += new NickChangeHandler(myRoster_NickChanged);
								}
								return;
							}
						}
					}
					#endregion
					// The IsCustomerService expansion picks the path. An empty value gives 0 and
					// adds straight to "我的联系人"; "3" gives 3 and opens group selection. A
					// non-numeric value makes int.Parse throw, which the general handler turns
					// into AddLinkManFail.
					string isCustomerService = UserInfoManager.getUserInfo(otherUserInfo.Jid, true).GetExpansion(UserInfoExpansionType.IsCustomerService);
					int groupId = string.IsNullOrEmpty(isCustomerService) ? 0 : int.Parse(isCustomerService);      //为0时直接添加到“我的联系人”，否则弹出分组选择
					if (groupId == 0)
					{
						RosterContacts.RosterContactsManager.AddRosterContacts(otherUserInfo, "我的联系人");
						toolBtnAddRoster.Visible = false;                       //有重复为True不能添加
						label1.Text = otherUserInfo.Name + "已添加到“我的联系人”分组中。";
						panel1.Visible = this.Visible;
						MyRoster myroster = RosterRemarksManager.GetRosterByJid(otherUserInfo.Jid);//联系人昵称名
						if (myroster != null)
						{
							myroster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
						}
						ServerLog.ServerLog.InsertLog(string.Format("添加联系人成功（{0}）", otherUserInfo.Jid), "1", "info", "INSERT", "", "0");
					}
					else
					{

						// The contact is added when the user finishes the group dialog, so the
						// roster list is refreshed through OnAddRoster rather than here.
						OnAddRoster += new EventHandler(frmP2PChat_OnAddRoster);	//刷新左边的联系人列表
						IMPPManager.Instance.AddInGroup = new AddInGroup(0, otherUserInfo.Jid, "我的联系人");
						IMPPManager.Instance.AddInGroup.Show();	//弹出分组选择对话框
					}
				}
				catch (NullReferenceException ex)
				{
					Loger.Error(ex);
					AddLinkManFail();
				}
				catch (Exception ex)
				{
					Loger.Error(ex);
					AddLinkManFail();
				}

			}
			else
			{
				AddLinkManFail();
			}

		}
		private void _connection_OnConnectError(int p_error_code)
		{
			// Cleared here and set back in OnReConnectOk; the add-contact and microphone handlers
			// read it.
			userOnLine = false;
		}

		private void OnReConnectOk(com.vision.smack.XMPPConnection p_conn, long pSeconds)
		{
			userOnLine = true;
		}
		private void panelMessage_SizeChanged(object sender, EventArgs e)
		{
			// Width runs from the receive box's left edge to the panel's right edge, plus 7 when
			// the scroll bar shows. Example: panel 500 and X 10 give 490, or 497 with a scroll
			// bar.
			int width = 0;
			if (IsVerticalScrollBarVisible(rtbRecvMessage))
			{
				width = this.panelMessage.Width - this.rtbRecvMessage.Location.X + 7;
			}
			else
			{
				width = this.panelMessage.Width - this.rtbRecvMessage.Location.X;
			}
			this.rtbRecvMessage.Width = width;
			this.panelMessageBurn.Width = this.panelMessage.Width;
			// Resetting and re-testing leaves _isAddWidth true exactly when the scroll bar is
			// visible. The else branch cannot run after the reset, so rtbRecvMessage_TextChanged
			// later adds or removes the 7 pixels from a consistent state.
			_isAddWidth = false;
			if (IsVerticalScrollBarVisible(rtbRecvMessage) && !_isAddWidth)
			{
				_isAddWidth = true;
				this.rtbRecvMessage.Width = width;
			}
			else if (!IsVerticalScrollBarVisible(rtbRecvMessage) && _isAddWidth)
			{
				_isAddWidth = false;
				this.rtbRecvMessage.Width = width;
			}

		}

		private void frmP2PChat_Load(object sender, EventArgs e)
		{
			IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurned frm = FrmMessageReadBurned.GetInstance();
			//若点击聊天，但阅后即焚面板已打开，关闭面板
			UserInfo toUserInfo = UserInfoManager.getUserInfo(this._chat.OtherJid.getBareJid(), true);
			// A user from another company gets no read-burn option and no discussion-group invite.
			if (toUserInfo.CompanyID != IMPPManager.Instance.UserInfo.CompanyID)
			{
				ucChatSendMessageBox1.HideReadBurn();
				toolBtnInvite.Visible = false;
			}
			// The read-burn window is a single instance. It is closed only when it belongs to this
			// same chat, with frmCloseTab set beforehand.
			if (frm != null && this._chat.OtherJid == frm.chat.OtherJid)
			{
				frm.frmCloseTab = true;
				frm.Close();
			}
			try
			{
				this.toolMenuUp.BackColor = Color.FromArgb(238, 236, 236);
				this.panelMessage.BackColor = IMPPManager.SessionColor;
				this.rtbRecvMessage.BackColor = IMPPManager.SessionColor;
				this.skinTabControl1.BackColor = IMPPManager.SessionColor;
				this.skinPanel1.BackColor = IMPPManager.LineColor;
				this.splitContainerIn.BackColor = IMPPManager.LineColor;
				this.skinTabControl1.HeadBottomLineColor = IMPPManager.LineColor;

				#region 新功能中输入栏的字体样式

				ConfigSystemModel userPersonalityConfig = ConfigSystemManager.GetSettingsInstance;
				if (userPersonalityConfig != null)
				{
					string fontName = userPersonalityConfig.Font;
					float fontSize = userPersonalityConfig.Size;
					string fontStyle = userPersonalityConfig.FontStyle;
					#region 处理fontStyle
					// Enum.Parse accepts a single name or a comma list such as "Bold, Italic"; an
					// empty setting stays Regular.
					FontStyle fs = FontStyle.Regular;
					if (!string.IsNullOrEmpty(fontStyle))
					{
						fs = (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle);
					}
					#endregion
					// A font name starting with "@" is a GDI vertical font, so the last Font
					// argument, gdiVerticalFont, is true only in that branch. Charset byte 1 is
					// DEFAULT_CHARSET.
					if (fontName.Substring(0, 1) == "@")
					{
						Font rtbfont = new Font(fontName, fontSize, fs, GraphicsUnit.Point, ((byte)(1)), true);
						this.ucChatSendMessageBox1.GetChatRichTextBox().Font = rtbfont;
					}
					else if (fontName.Substring(0, 1) != "@")
					{
						Font rtbfont = new Font(fontName, fontSize, fs, GraphicsUnit.Point, ((byte)(1)), false);
						this.ucChatSendMessageBox1.GetChatRichTextBox().Font = rtbfont;
					}
					// FromHtml accepts "#RRGGBB" or named colours from the saved setting.
					Color cl = System.Drawing.ColorTranslator.FromHtml(userPersonalityConfig.Color);
					this.ucChatSendMessageBox1.GetChatRichTextBox().ForeColor = cl;
				}
				#endregion
				bool _isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
				foreach (IMPP.UI.SkinControl.SkinTabPage mypage in this.skinTabControl1.TabPages)
				{
					// Disables the close button on every tab page of this control.
					mypage.TabPageClose = false;
				}
				string NickName = "";

				this.MyChatUserName = _chat.myJid.Name;
				NickName = OtherChatUserName = _chat.OtherJid.Name;
				string signature = string.Empty; //个性签名

				UserInfo otherUser = toUserInfo;
				if (otherUser != null)
				{
					MyRoster myroster = IMPPManager.Instance.RosterManager.GetRosterByJid(otherUser.Jid);//联系人昵称名
					if (myroster != null)
					{
						myroster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
						// For a roster contact the shown name is the remark stored for the bare
						// Jid. Anyone else falls back to the profile name.
						NickName = RosterRemarksManager.GetRosterRemarksByJid(myroster.Jid.getBareJid(), "");
					}
					else
					{
						NickName = otherUser.Name;
					}

					if (!_isShowAcctNo) //昵称(账号)
					{
						OtherChatUserName = NickName;
					}
					else
					{
						// Example: remark "Sales" and account "u1001" give "Sales(u1001)".
						OtherChatUserName = NickName + "(" + _chat.OtherJid.Name + ")";
					}
					// The UType expansion is used as the signature that follows the name in the
					// title and fills the tip bar.
					signature = otherUser.GetExpansion(UserInfoExpansionType.UType);
				}
				// Each & is doubled, the WinForms escape for a literal ampersand where text
				// supports mnemonics.
				this.Text = (NickName + "    " + signature).Replace("&", "&&");


				_signature = signature;
				if (!string.IsNullOrEmpty(_signature))
				{
					updateSkinTip(this.Width);
				}

				if (myUserInfo != null)
				{
					if (!_isShowAcctNo)
					{
						MyChatUserName = myUserInfo.Name;
					}
					else
					{
						MyChatUserName = myUserInfo.Name + "(" + ((com.vision.smack.Chat)_chat).myJid.Name + ")";
					}
					// Chatting with one's own Jid while IsClientDevices is set is the device
					// transfer chat, so both names are replaced by fixed device labels.
					if (otherUser != null && otherUser.Jid == myUserInfo.Jid && RosterContacts.RosterContactsManager.IsClientDevices)
					{
						MyChatUserName = "我的电脑";
						this.Text = "我的手机";
					}
				}

				rtbRecvMessage.AllowDrop = true;


				_robotProperty = Config.BaseConfig.MaintenanceAssistant();
				// For the maintenance assistant, calls, files, remote control and invites are
				// disabled, and a local greeting with the current server time is written into the
				// receive box.
				if (!string.IsNullOrWhiteSpace(_robotProperty) && _chat.OtherJid.Name.Contains(_robotProperty))//运维助手相关设置
				{
					this.toolBtnAudio.Enabled = false;
					this.toolBtnVideo.Enabled = false;
					this.ucChatSendFileMenu.Enabled = false;
					this.toolRemoteControl.Enabled = false; ;
					this.toolBtnInvite.Enabled = false;
					this.ucChatSendMessageBox1.RobotFlag = true;
					this.ucMoreUnreadLink.Visible = false;
					UserInfo robotInfo = UserInfoManager.getUserInfo(_chat.OtherJid.Name, true);
					if (robotInfo != null)
					{
						Color c = ConfigSystemManager.ChatForm_UserName_Color;
						string SendTime = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, robotInfo.Name) + " " + UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireDateTime()) + Environment.NewLine;
						// Selection colour, font and indent are set before each AppendText, so the
						// header has indent 0 and the greeting body has indent 10.
						this.rtbRecvMessage.SelectionColor = c;		//聊天界面颜色
						this.rtbRecvMessage.SelectionFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
						this.rtbRecvMessage.SelectionIndent = 0;	//时间的边距
						this.rtbRecvMessage.AppendText(SendTime);
						System.Text.StringBuilder str = new System.Text.StringBuilder();
						str.Append("Hi~您好，我是运维助手，我将24小时随时为您服务！" + Environment.NewLine);
						str.Append("发送字符?，将可操作指令查询功能；" + Environment.NewLine);
						str.Append("发送字符@，将可操作服务启停功能。" + Environment.NewLine);
						this.rtbRecvMessage.SelectionFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
						this.rtbRecvMessage.SelectionIndent = 10;
						this.rtbRecvMessage.AppendText(str.ToString());
					}
				}

				try
				{
					// Read receipts that arrived before the window existed are applied now, tagged
					// "pc". The list is then cleared so they are not replayed; errors here are
					// ignored so loading continues.
					if (_chat != null && _chat.ReadedSyncList != null && _chat.ReadedSyncList.Count > 0)
					{
						foreach (var width in _chat.ReadedSyncList)
						{
							_chat_ContactMsgReaded(width, "pc");
						}
						_chat.ReadedSyncList.Clear();
					}
				}
				catch
				{
				}


				// This test uses StartsWith, while the greeting and plugin checks use Contains.
				// The assistant chat gets live message handlers and a manual push; every other
				// chat loads unread history on a new thread and reports back through
				// ShowLastMessageCompleted.
				if (!string.IsNullOrWhiteSpace(_robotProperty) && _chat.OtherJid.Name.StartsWith(_robotProperty))
				{
					_chat.OnMessageProcessing += new Chat.OnMessageProcessingHandler(ProccessChatMessage); //监听消息
					_chat.ContactMsgReaded += new System.Action<string, string>(_chat_ContactMsgReaded);
					_chat.SendMsgReceipt += new System.Action<string, string>(_chat_SendMsgReceipt);
					_chat.PushMessageManual();
				}
				else
				{
					new System.Threading.Thread(() => ShowUnreadMessage(_chat, ShowLastMessageCompleted, _isShowAcctNo)).Start();
				}

				this.ucChatSendMessageBox1.Select();

				bool isCustomerServer = false; //是客户服务,不弹窗外部邀请窗口
				// The device chat skips the plugin loading and add-contact button logic below.
				if (RosterContacts.RosterContactsManager.IsClientDevices && otherUser.Jid == myUserInfo.Jid)
				{
					isCustomerServer = true;
				}

				#region 加载插件、扩展、自定义菜单
				//插件标签
				LoadPluginTabCtrl(_pluginInfo);
				//扩展标签
				LoadExtendTabCtrl(_extendTabJson);
				//客户信息
				LoadCustomerInfo();
				//自己没有插件及与自己不加载插件
				if (!isCustomerServer)
				{
					if (string.IsNullOrWhiteSpace(_robotProperty) || (!string.IsNullOrWhiteSpace(_robotProperty) && !_chat.OtherJid.Name.Contains(_robotProperty)))
						LoadPlugin();
					// These two subscriptions are removed in FormClosing with the same handlers.
					IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().AskLoadPlugin += new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskLoadPlugin);
					IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().AskUnloadPlugin += new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskUnloadPlugin);

					bool isShowButton = true;
					try
					{
						if (Config.BaseConfig != null)
						{
							string suffix = Config.BaseConfig.CustomerServiceSuffix();
							if (!string.IsNullOrEmpty(suffix) && otherUser != null && !string.IsNullOrEmpty(otherUser.Jid))
							{
								Jid jid_temp = new Jid(otherUser.Jid);
								// A customer account, whose name ends with the configured suffix
								// or equals the CustomerCN value, gets neither the invite button
								// nor, through isShowButton, the add-contact button.
								if ((jid_temp != null && !string.IsNullOrEmpty(jid_temp.Name) && jid_temp.Name.EndsWith(suffix)) || jid_temp.Name == Config.BaseConfig.CustomerCN())
								{
									isShowButton = false;
									toolBtnInvite.Visible = false;
								}
							}
						}
					}
					catch
					{
					}

					//添加联系人按钮
					if (otherUser.Jid != myUserInfo.Jid)
					{
						//已是联系人则不显示添加按钮
						foreach (MyRoster roster in IMPPManager.Instance.RosterManager.RosterList)
						{
							// A roster match that the status cache does not mark as a stranger
							// already counts as a contact. The return ends Load, which has no
							// later steps.
							if (otherUser != null && (roster.Jid.getBareJid()).Equals(new Jid(otherUser.Jid).getBareJid()) && !com.vision.smack.status.StatusCachePool.GetInstance().IsStranger(roster))
							{
								toolBtnAddRoster.Visible = false;
								return;
							}
						}
						toolBtnAddRoster.Visible = isShowButton;
					}
					else
					{
						//对象是自己不显示添加联系人按钮
						toolBtnAddRoster.Visible = false;
					}
				}
				#endregion

			}

			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{

				Loger.Error(ex);

			}
		}

		private void toolBtnInvite_Click(object sender, EventArgs e)
		{
			try
			{
				// Discussion groups may only be created within one company. This check runs only
				// when both user objects exist.
				if (myUserInfo != null && otherUserInfo != null && myUserInfo.CompanyID != otherUserInfo.CompanyID)
				{
					MessageBoxEx.Show("无法与非本企业用户创建讨论组！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				ucChatSendMessageBox1.rtbSendMessage.Focus();
				List<UserInfo> _userList = new List<UserInfo>();
				// Both chat users are passed in so the picker starts from them, and its result
				// becomes the member list of the new discussion group.
				_userList.Add(myUserInfo);
				_userList.Add(otherUserInfo);
				//创建讨论组
				RosterContacts.FrmSelectContacts frm = new RosterContacts.FrmSelectContacts(500, true, true, false, false, _userList, null, false, null, false, false, false, false, false, true, null);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					List<UserInfo> userList = frm.SelectUserInfoList;
					DisscussChatRoomManage m = new DisscussChatRoomManage();
					m.CreateDisscussGroup(userList);
				}
			}
			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				Loger.Error(ex);
			}


		}

		private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
		{
			this.MouseDownUpdateForm(this,e);
		}

		private void toolMenuUp_MouseDown(object sender, MouseEventArgs e)
		{
			this.MouseDownUpdateForm(this,e);
		}

		private void rtbRecvMessage_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				// The part after the last "#" names a special link. Example: "x#移动红包" gives
				// "移动红包"; text with no "#" gives LastIndexOf -1 and Substring(0) keeps the whole
				// text.
				string text = e.LinkText.Trim().Replace(" text", "");
				int n = text.LastIndexOf("#"); 
				string t = text.Substring(n+1);
				if (e.LinkText.Trim().LastIndexOf("$more") != -1)
				{
					this.InsertUnreadMessage();
				}
                else if (t == "移动红包")
                {
                    IMPP.Client.Business.Help.FrmAboutQuickMark help = new IMPP.Client.Business.Help.FrmAboutQuickMark();
                    help.ShowDialog(this);
                }
				else
				{
					// Reads the default value of HKCR\http\shell\open\command. If the key itself
					// is missing, OpenSubKey returns null and the call throws into the
					// NullReferenceException handler.
					object key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("");//为了得到IE的安装目录使用

					if (key == null)
					{
						return;
					}
					Uri linkUri;
					// Only absolute http, https, ftp or mailto links are opened; anything else is
					// ignored.
					if (!TryGetWebLink(e.LinkText, out linkUri))
					{
						return;
					}
					string key2 = key.ToString();
					// Takes the path between the first two quotes. Example: "\"C:\b.exe\" %1"
					// gives C:\b.exe. A value without a leading quoted path can make IndexOf
					// return -1 and Substring throw, which the general handler logs.
					key2 = (!string.IsNullOrEmpty(key2)) ? key2.Substring(1, key2.Substring(1).IndexOf("\"")) : key2;
					if (System.IO.File.Exists(key2))//判断IE的路径是否存在
					{
						// With the registered browser present, the shell opens the URI with its
						// default handler; otherwise the URI is passed to iexplore.exe.
						Process.Start(linkUri.AbsoluteUri);
					}
					else
					{
						Process.Start("iexplore.exe", linkUri.AbsoluteUri);
					}
				}
			}

			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{

				Loger.Error(ex);
			}
		}

		private static bool TryGetWebLink(string linkText, out Uri uri)
		{
			uri = null;
			// Trims before parsing, and leaves uri null on any failure path that returns false.
			if (string.IsNullOrWhiteSpace(linkText) || !Uri.TryCreate(linkText.Trim(), UriKind.Absolute, out uri))
			{
				return false;
			}
			return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
				|| uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
		}

		private void skinButton1_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;
			// The label is reset to the offline text so a later plain show of panel1, such as in
			// the offline microphone branch, displays that message.
			label1.Text = "您已处于离线状态，无法发送消息，请上线后再次尝试！";
		}

		private void skinButton4_Click(object sender, EventArgs e)
		{
			// Does the same as timerpanelMessageBurnShow_Tick but leaves the timer alone.
			if (panel1visible)
			{
				panelMessageBurn.Visible = false;
				panel1.Visible = true;
			}
			else
			{
				panelMessageBurn.Visible = false;
			}
		}

		private void rtbRecvMessage_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(rtbRecvMessage.Text))
			{
				this.ucChatSendMessageBox1.rtbSendMessage.Focus();
			}
			// Adds or removes 7 pixels when the scroll bar appears or disappears; _isAddWidth
			// makes each change happen once. Example: 490 becomes 497 while a scroll bar shows and
			// 490 again when it goes.
			if (IsVerticalScrollBarVisible(rtbRecvMessage) && !_isAddWidth)
			{
				_isAddWidth = true;
				this.rtbRecvMessage.Width += 7;
			}
			else if (!IsVerticalScrollBarVisible(rtbRecvMessage) && _isAddWidth)
			{
				_isAddWidth = false;
				this.rtbRecvMessage.Width -= 7;
			}
		}

		private void rtbRecvMessage_Enter(object sender, EventArgs e)
		{
			// An empty history has nothing to select, so focus goes to the input box.
			if (string.IsNullOrEmpty(rtbRecvMessage.Text))
			{

				this.ucChatSendMessageBox1.rtbSendMessage.Focus();

			}
		}

		private void pProBar_CancelButtonClick(object sender, EventArgs e)
		{
			// False discards the recording and true sends it; the send button and the one-minute
			// timer both finish with true.
			Vrecend(false);
		}

		private void pProBar_SendButtonClick(object sender, EventArgs e)
		{
			Vrecend(true);
		}

		private void ucChatSendMessageBox1_OnMicClick(object sender, EventArgs e)
		{
			if (userOnLine)
			{
				panel1.Visible = false;
				// A visible progress bar means a recording is already running, so another click
				// does nothing.
				if (!pProBar.Visible)
				{
					try
					{
						_recorder = SoundRecord.CreateInstance();
						// Only one recording may run at a time; a busy recorder shows a notice
						// instead.
						if (!_recorder.IsFree)
						{
							pProBar.Visible = false;
							label1.Text = "录音程序已经运行，同时只能运行一个录音程序，请稍后重试。";
							panel1.Visible = true;
							return;
						}
						_sendAudioFilePath = ConfigPath.User.VoicesPath;
						// The "N" format gives 32 hex digits without hyphens, making a unique .wav
						// name in the user's voice folder.
						_sendAudioFilePath = _sendAudioFilePath + Guid.NewGuid().ToString("N") + ".wav";
						_recorder.SetFileName(this._sendAudioFilePath);
						pProBar.ShowText = "正在录音...";
						pProBar.Maximum = 602;
						pProBar.Value = 0;
						pProBar.IsAuto = true;
						_timer = new Timer();
						// The Windows Forms timer fires once after 60,200 ms, and _timer_Tick then
						// sends the recording, which caps a voice message at about 60 seconds.
						_timer.Interval = 60200;
						_timer.Tick += new EventHandler(_timer_Tick);
						pProBar.Start();
						_timer.Start();
						_recorder.RecStart();
						pProBar.Visible = true;
					}
					catch (NullReferenceException ex)
					{
						Loger.Error(ex);
					}
					catch (Exception ex)
					{
						
						// On failure the recorder and timer are stopped and released and the bar
						// is aborted, so the next click starts fresh.
						if (_recorder != null)
						{
							_recorder.RecStop();
							_recorder = null;
						}
						if (_timer != null)
						{
							_timer.Stop();
							_timer = null;
						}
						pProBar.Abort();
						pProBar.Visible = false;
						appendMessage("无法录音，请检查录音设备是否已安装或正确设置。");
						Loger.Error(ex);

					}
				}



			}
			else
			{
				// Offline, only the notice panel is shown, carrying whatever text label1 holds.
				panel1.Visible = true;
			}

		}
		private void _timer_Tick(object sender, EventArgs e)
		{
			Vrecend(true);
		}

		private void builder_TransCompleted(AudioControl audio, Exception ex, XmppMessage message)
		{
			try
			{
				// An invisible 1×1 label carrying the message id and bare sender Jid is inserted
				// before the entry, so recall handling can find it later.
				UCfetchBackLabel fetchbackLabel = new UCfetchBackLabel();    //处理消息撤回
				fetchbackLabel.Width = 1;    //隐藏显示撤回文本框
				fetchbackLabel.Height = 1;
				if (message != null)
				{
					fetchbackLabel.MessageId = message.id;
					fetchbackLabel.Jid = new Jid(message.from).getBareJid();
				}
				else
				{
					fetchbackLabel.MessageId = "FileState";
				}
				fetchbackLabel.MessageStamp = message.MsgVersion;
				fetchbackLabel.FileMsgId = message.id;
				this.rtbRecvMessage.InsertControl(fetchbackLabel);
				string time = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
				// The caret moves to the end before each style change so the header (indent 0) and
				// the audio control (indent 10) are styled where they are appended.
				rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
				rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
				rtbRecvMessage.SelectionIndent = 0;
				rtbRecvMessage.AppendText(MyChatUserName + " " + time + "\r\n");
				rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
				rtbRecvMessage.SelectionIndent = 10;
				rtbRecvMessage.InsertControl(audio);
				rtbRecvMessage.AppendText("\r\n");
				
				// On a failed transfer the entry stays on screen but the message is neither saved
				// nor registered.
				if (ex != null)
				{
					Loger.Error(ex);
					return;
				}
				// The saved record keeps the local file path as its body, and _audioCtrlTable maps
				// the message id to the control for later lookup.
				message.type = "VOICE_SEND_OK";
				message.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime()); ;
				message.body.text = audio.FilePath;

				SaveMessage(message, myUserInfo);
				_audioCtrlTable.Add(message.id, audio);

			}

			catch (WebException webEx)
			{
				Loger.Error(webEx);
				// A network error shows the notice panel. Other errors whose text holds the
				// "自定义错误：" prefix are shown to the user without it.
				panel1.Visible = true;
			}
			catch (Exception c)
			{
				Loger.Error(c);
				if (c.Message.Contains("自定义错误："))
				{

					this.rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
					rtbRecvMessage.SelectionIndent = 0;
					rtbRecvMessage.AppendText(c.Message.Replace("自定义错误：", ""));
				}
			}
		}

		private void frmP2PChat_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Removes the handlers Load added to the plugin manager and the chat's receipt events.
			IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().AskLoadPlugin -= new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskLoadPlugin);
			IMPP.Client.Core.Plugins.Manager.PluginManager.GetInstance().AskUnloadPlugin -= new Core.Plugins.Manager.PluginManagerEventHandler(frmReserveChatRoom_AskUnloadPlugin);
			_chat.ContactMsgReaded -= _chat_ContactMsgReaded;
			_chat.SendMsgReceipt -= _chat_SendMsgReceipt;
			removeCustomMethod();
			// Cancels any recording in progress without sending it.
			Vrecend(false);
			DelAudio(this.rtbRecvMessage);
			foreach (Control control in this.rtbRecvMessage.Controls)
			{
				// One playing audio control is enough to stop the player, so the loop breaks after
				// it.
				if (control.GetType() == typeof(AudioControl) && ((AudioControl)control).IsPlay)
				{
					WinPlayer.Stop();
					break;
				}
			}

			//关闭标签
			try
			{
				//插件标签，关闭
				if (this._frmExtendTabCtrls != null && this._frmExtendTabCtrls.Count > 0)
				{
					// Each extension tab form opened for this chat is closed; failures are ignored
					// so closing goes on.
					foreach (IMPP.Client.Business.RaldeRiaAssistant.frmExtendTabCtrl _frmExtendTabCtrl in this._frmExtendTabCtrls)
					{
						_frmExtendTabCtrl.Close();
					}
				}
			}
			catch
			{
			}

			StopTcpThread();
			#region 判断是否客服坐席端


			try
			{
				if (Config.BaseConfig != null)
				{
					string suffix = Config.BaseConfig.CustomerServiceSuffix();
					string CN = Config.BaseConfig.CustomerCN();
					if (!string.IsNullOrEmpty(suffix))
					{
						//判断对方是客户,离线则改变置为离开
						if (_chat.OtherJid.Name.EndsWith(suffix) || _chat.OtherJid.Name.Equals(CN))
						{
							System.Threading.Tasks.Task.Factory.StartNew(() => UpdateCustomerChatStatus(false));//改为离线
						}
					}
				}
			}
			catch
			{
			}
			#endregion

			#region 如果是坐席端，关闭转接的客户窗体时
			// The transfer fields live on _chat rather than the form, so they are reset here for a
			// chat handed over as a transferred customer.
			if (this._chat != null && this._chat.SaveAsCustomerJid != null)
			{
				this._chat.SaveAsCustomerJid = null;
				this._chat.ConsumeFormOpened = false;
				this._chat.IsRaldeRiaTransferReceipted = false;//关闭时转接回执状态回复为未点击

			}
			#endregion
		}
	}
}
