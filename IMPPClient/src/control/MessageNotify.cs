/*
 * Drives the system tray icon. The constructor subscribes to connection, user-status, message,
 * read-after-burn, plugin and workgroup-verification events. Most of these handlers only set
 * flags, and a 500 ms timer turns the flags into a blinking icon that alternates a blank frame
 * with an image of the source. Each tick serves the first active flag in this order:
 * read-after-burn, chat messages, plugin notices, workgroup verification, and otherwise the
 * connection-state icon. A tray click uses the last chat and the same flags to choose what to
 * open. Native icon handles built from avatar bitmaps are cached by Jid or plugin ID and destroyed
 * when replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;

using IMPP.Common;

using IMPP.Client.Business;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Forms;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Config;
using IMPP.Client.Framework.Utils;
using IMPP.Client;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.MsgReadBurnManage.Classes;

using Utilities.Lib.Base;

using ClientBusi = IMPP.Client.Business;
using NLog = Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
	/// <summary>
	/// 消息提醒
	/// </summary>
	public class MessageNotify
	{
		/// <summary>
		/// These icons load once per instance. blankIcon is the "off" frame of every blink.
		/// </summary>
		private Icon readBurnedIcon = ResManager<Icon>.Resource("readburn_notify");
		private Icon offlineIcon = ResManager<Icon>.LocalIcon("sys_logo_offline16");
		private Icon leaveIcon = ResManager<Icon>.LocalIcon("sys_logo_leave16");
		private Icon normalIcon = ResManager<Icon>.LocalIcon("sys_logo_normal16");

		private Icon blankIcon = ResManager<Icon>.Resource("blank");
		private Icon mydeviceIcon = ResManager<Icon>.Resource("sys_mydevice_16");
		private Icon discussIcon = ResManager<Icon>.Resource("sys_logo_Discuss_16");
		private Icon workGroupIcon = ResManager<Icon>.Resource("sys_logo_Group_16");
		/// <summary>
		/// _lastJid and _lastIcon cache the icon built for the last chat, so an avatar is converted
		/// to an HICON only when the partner or room changes. mydeviceIcon can also be cached here;
		/// it is shared and so is never destroyed.
		/// </summary>
		private Jid _lastJid;
		private Icon _lastIcon;
		/// <summary>
		/// These two hold the last plugin that notified and its icon, so a plugin's image is
		/// rebuilt only when a different plugin becomes the latest.
		/// </summary>
		private string _lastPluginID = "";
		private Icon _lastPluginIcon;
		private Icon _groupAuthorityIcon = null;
		private bool _isPluginPlay;///标识插件通知控制是否闪烁
		/// <summary>
		/// This is a counter: each verification notice adds one, and a single consume event resets
		/// it to zero, so the icon blinks while any notice is pending.
		/// </summary>
		private int _isGroupAuthorityPlay = 0;///标识是否有工作组验证信息需要处理
		private bool _isReadBurnedAuthorityPlay = false; ///标识是否允许阅后即焚闪烁
		/// <summary>
		/// Rooms whose bare JID starts with this prefix are looked up again in the MUC manager when
		/// the tray icon is clicked.
		/// </summary>
		private static readonly string _chatRoomWorkGroup = "reserved_";

		/// <summary>
		/// 新消息是否打开
		/// </summary>
		public bool isNewMessageOpen = false;

		private frmMain mFrmMain;
		private NotifyIcon mNotifyIcon;

		private System.Timers.Timer mTimer;
		/// <summary>
		/// i is the blink phase shared by every timer branch: 0 means the next tick shows the blank
		/// frame, 1 means it shows the real icon. Example: ticks at 500, 1000 and 1500 ms show
		/// blank, icon, blank, so there is one full blink per second.
		/// </summary>
		private int i = 0;

		public MessageNotify(frmMain pFrmMain, NotifyIcon pNotifyIcon)
		{
			//设置消息提示
			mFrmMain = pFrmMain;
			mNotifyIcon = pNotifyIcon;
			// Connection events set the icon or the message flag directly. The others flip flags
			// that the timer reads.
			IMPPManager.Instance.Connection.OnReConnectOk += new XMPPConnection.OnReConnectOkHandler(OnReConnectOk);
			IMPPManager.Instance.Connection.OnConnectError += new XMPPConnection.OnConnectErrorHandler(OnConnectError);

			IMPPManager.Instance.GetUserStatusManager().OnUserStatusChanged += new UserStatusChangedHandler(MessageNotify_OnUserStatusChanged);
			IMPPManager.Instance.GetMessageCenter().OnMessageArrived += new MessageCenter.MessageArrivedHandler(MessageNotify_OnMessageArrived);
			IMPPManager.Instance.GetMessageCenter().OnMessageConsumed += new MessageCenter.MessageConsumedHandler(MessageNotify_OnMessageConsumed);
			IMPPManager.Instance.GetMessageCenter().OnMsgReadBurnArrive += new MessageCenter.MsgReadBurnArrivedHandler(MessageNotify_OnMsgReadBurnArrive);
			MessageReadBurnManage.GetInstance().OnMsgReadBurnConsumed += MessageNotify_OnMsgReadBurnConsumed;
			PluginManager.GetInstance().PluginMessageNotify += new IMPP.Interface.PluginMessageEventHandler(MessageNotify_PluginMessageNotify);
			IMPPManager.Instance.GetMessageCenter().OnGroupAuthorityNotify += new ClientBusi.SystemMessage.GroupAuthorityNotifyHandler(MessageNotify_OnGroupAuthorityNotify);
			ClientBusi.SystemMessage.GroupAuthManager.GetInstance().OnGroupAuthorityConsumed += new ClientBusi.SystemMessage.GroupAuthorityNotifyHandler(MessageNotify_OnGroupAuthorityConsumed);

			// System.Timers.Timer raises Elapsed on a thread-pool thread, so _timer_Tick runs off
			// the UI thread. The handler is attached right after Start, within the first 500 ms
			// interval.
			this.mTimer = new System.Timers.Timer();
			this.mTimer.Interval = 500;
			this.mTimer.Start();
			this.mTimer.Elapsed += new ElapsedEventHandler(_timer_Tick);

			// A single Click, not a double click, triggers NotifyIcon_DoubleClick.
			mNotifyIcon.Click += new EventHandler(NotifyIcon_DoubleClick);

			//标题通知框悬浮
			string productName = Config.BaseConfig.ProductName();
			// The tooltip is the configured product name, or the built-in name when the config
			// returns null, followed by the user's name when user info is present.
			if (productName != null)
			{
                if (IMPPManager.Instance.UserInfo != null)
				{
                    //标题通知框悬浮
					mNotifyIcon.Text = productName + "：" + IMPPManager.Instance.UserInfo.Name;
				}
				else
				{
                    //标题通知框悬浮
					mNotifyIcon.Text = productName;
				}
			}
			else
			{
                if (IMPPManager.Instance.UserInfo != null)
				{
                    //标题通知框悬浮
                    mNotifyIcon.Text = "即时协同门户平台：" + IMPPManager.Instance.UserInfo.Name;
				}
				else
				{
                    //标题通知框悬浮
                    mNotifyIcon.Text = "即时协同门户平台";
				}
			}
		}

		///<summary>
		///阅后即焚消息已消费
		///</summary>
		private void MessageNotify_OnMsgReadBurnConsumed()
		{
			// Clearing this flag ends read-after-burn blinking. The next tick falls through to the
			// lower-priority cases.
			this._isReadBurnedAuthorityPlay = false;
		}

		/// <summary>
		///阅后即焚消息到达
		///</summary>
		///<param name="pChat"></param>
		///<param name="pMessage"></param>
		private void MessageNotify_OnMsgReadBurnArrive(Chat pChat, XmppMessage pMessage)
		{
			// Read-after-burn blinking takes priority over every other case in the timer.
			this._isReadBurnedAuthorityPlay = true;
		}

		/// <summary>
		/// 工作组验证信息消费
		/// </summary>
		private void MessageNotify_OnGroupAuthorityConsumed(object sender, ClientBusi.SystemMessage.GroupAuthorityNotifyArgs e)
		{
			this._isGroupAuthorityPlay = 0;
		}

		/// <summary>
		/// 工作组验证信息
		/// </summary>
		private void MessageNotify_OnGroupAuthorityNotify(object sender, ClientBusi.SystemMessage.GroupAuthorityNotifyArgs e)
		{
			this._isGroupAuthorityPlay++;
		}

		/// <summary>
		/// 接收插件通知
		/// </summary>
		private void MessageNotify_PluginMessageNotify(object sender, IMPP.Interface.PluginMessageEventArgs e)
		{
			// Only the timer clears this flag, once the stack holds no plugin message.
			this._isPluginPlay = true;
		}

		/// <summary>
		/// 用户状态改变
		/// </summary>
		private void MessageNotify_OnUserStatusChanged(string pStatus)
		{
			// The icon is set immediately only when no chat is pending. Otherwise the blinking
			// timer keeps control of the icon.
			Chat chat = IMPPManager.Instance.GetMessageCenter().GetLastChat();
			if (chat == null)
			{
				try
				{
					Icon _notifyIcon = GetUserStateIcon();
					if (_notifyIcon != null)
					{
						mNotifyIcon.Icon = _notifyIcon;
					}
				}
				catch (NullReferenceException e)
				{
					NLog.Loger.Error(e);
				}
			}
		}

		/// <summary>
		/// 接受到消息时，触发的事件
		/// </summary>
		private void MessageNotify_OnMessageArrived(Chat pChat, XmppMessage pMessage)
		{
			// 工作组消息设置
			if (pChat is ChatRoom)
			{
				// A workgroup room set to Not_Prompt, or a room that stops document messages when
				// the body starts with "OFFLINE_FILE_TRANSFER", returns without starting the
				// blink.
				ChatRoom chatRoom = (ChatRoom)pChat;
				if (chatRoom != null)
				{
					if (chatRoom.Extend != null)
					{
						//不提醒
						if ((chatRoom.Extend.MessagePromptSet == GroupMessagePrompt.Not_Prompt)
							|| ((pMessage.body.text.StartsWith("OFFLINE_FILE_TRANSFER")) && chatRoom.Extend.StopDocInfoSet)) //不接收文档消息
						{
							return;
						}
					}
				}

                //讨论组-消息提醒
                ConfigDiscussModel discussInfo = frmDiscussManage.GetDiscussModelByChatRoom((ChatRoom)pChat);
				// Discussion groups set to receive without prompt are also silent.
				if (discussInfo != null && discussInfo.Type == frmDiscussManage.ReceiveNoPrompt)
				{
					//不提醒
					return;
				}
			}
			else if (pChat is P2PChat)
			{
				// An empty StatusEnabled counts as 1. Only the value 2 suppresses blinking, and
				// only for one-to-one chats; room messages still blink.
				string statusEnabled = IMPPManager.Instance.UserInfo.GetExpansion(UserInfoExpansionType.StatusEnabled);
				int intSatus = string.IsNullOrEmpty(statusEnabled) ? 1 : int.Parse(statusEnabled);
				if (intSatus == 2)
				{
					//用户状态为‘请勿打扰’时，图标不闪烁
					return;
				}
			}
			// mIsPlay stays true until a tick finds no last chat.
			this.mIsPlay = true;
		}

		private void MessageNotify_OnMessageConsumed(Chat pChat)
		{
		}


		private Icon GetUserStateIcon()
		{
			// Disconnected wins over the "离开" login state. Anything else gets the normal icon.
			if (!IMPPManager.Instance.Connection.Connected)
			{
				return offlineIcon;
			}
			else if (IMPPManager.Instance.Connection.LoginState == "离开")
			{
				return leaveIcon;
			}
			else
			{
				return normalIcon;
			}
		}

		/// <summary>
		/// 打开主窗体
		/// </summary>
		private void ShowMainForm()
		{
			#region 判断是否有登录窗体
			frmLogin frmLogin = null;
			foreach (Form f in Application.OpenForms)
			{
				if (f.Name.Equals("frmLogin"))
				{
					frmLogin = (frmLogin)f;
					break;
				}
			}
			#endregion

			// An open login form is brought to the front instead of the main form.
			if (frmLogin != null)
			{
				frmLogin.Activate();
			}
			else
			{
				#region 主窗体加载
				frmMain form = (frmMain)(Application.OpenForms["frmMain"]);
				form.Show();
				form.WindowState = FormWindowState.Normal;
				form.Activate();

				// A form docked to a screen edge is moved 1 pixel inside that edge; Bottom and
				// None keep its position. Example: right dock, screen width 1920, form width 300
				// gives X = 1920 - 300 - 1 = 1619.
				switch (form.StopAanhor)
				{
					case AnchorStyles.Top:
						form.Location = new System.Drawing.Point(form.Location.X, 1);
						break;
					case AnchorStyles.Left:
						form.Location = new System.Drawing.Point(1, form.Location.Y);
						break;
					case AnchorStyles.Right:
						form.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width - form.Width - 1, form.Location.Y);
						break;
				}
				#endregion
			}
		}

		private bool mIsPlay = false;

		/// <summary>
		/// Exceptions are logged per tick. Only the first active case in the if/else chain runs on
		/// each tick.
		/// </summary>
		public void _timer_Tick(object sender, System.EventArgs args)
		{
			try
			{
				Chat chat = IMPPManager.Instance.GetMessageCenter().GetLastChat();
				// Read-after-burn blinking does not depend on the last chat and alternates blank
				// with readBurnedIcon.
				if (_isReadBurnedAuthorityPlay)
				{
					if (i == 0)
					{
						this.mNotifyIcon.Icon = blankIcon;
						i = 1;
					}
					else
					{
						this.mNotifyIcon.Icon = this.readBurnedIcon;
						i = 0;
					}
				}
				else if (mIsPlay)   //新消息提醒后图标闪烁
				{
                    
					Icon _notifyIcon = null;
					if (chat != null)
					{
						if (chat is P2PChat)
						{
							Jid jid = ((P2PChat)chat).OtherJid;
							// If the partner is the same as on the last tick, the cached icon is
							// reused. Otherwise the previous HICON is freed, unless it is the
							// shared device icon, and a new one is made from the 16-pixel notify
							// avatar through Bitmap.GetHicon.
							if (jid.Equals(this._lastJid))
							{
								_notifyIcon = this._lastIcon;
							}
							else
							{
								if (this._lastIcon != null && this._lastIcon != this.mydeviceIcon)
								{
									DestroyIcon(_lastIcon.Handle);
								}
								Icon icon = null;
                                Jid otherJid = ((P2PChat)chat).OtherJid;
                                //手机端和桌面端的临时会话，进行特殊处理
                                if (Business.RosterContacts.RosterContactsManager.IsClientDevices && Business.RosterContacts.RosterContactsManager.CheckResourceIsClientDevice(otherJid))
                                {
                                    icon = mydeviceIcon;
                                }
                                else
                                {
                                    IMPP.Common.UserInfo user = UserInfoManager.getUserInfo(jid.getBareJid(), true);
                                    CustomEffigyManager effigyMag = CustomEffigyManager.GetInstance();
                                    icon = Icon.FromHandle(((Bitmap)effigyMag.GetCustomEffigyImage(user, CustomEffigyType.Notify_16)).GetHicon());
                                }
                                _notifyIcon = icon;
                                this._lastJid = jid;
                                this._lastIcon = _notifyIcon;
                            }
						}
						else if (chat is ChatRoom)
						{
							ChatRoom chatRoom = chat as ChatRoom;
							// chatRoom类型为INSTANT表示为讨论组
							if (chatRoom.Type == "INSTANT")//获取讨论组头像
							{
								_notifyIcon = discussIcon;
							}
							else//获取工作组头像
							{
								// Until the room's extension data is ready, a generic workgroup
								// icon is shown. After that an avatar is built and cached by room
								// Jid in the same cache used for one-to-one chats.
								if (chatRoom.ExtendReady)
								{
									Jid jid = chatRoom.ChatRoomJid;
									if (jid.Equals(this._lastJid))
									{
										_notifyIcon = this._lastIcon;
									}
									else
									{
										if (this._lastIcon != null && this._lastIcon != this.mydeviceIcon)
										{
											DestroyIcon(_lastIcon.Handle);
										}
										IMPP.Common.UserInfo user = IMPP.Client.Business.WorkGroupManage.WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom);
										CustomEffigyManager effigyMag = CustomEffigyManager.GetInstance();
										_notifyIcon = Icon.FromHandle(((Bitmap)effigyMag.GetCustomEffigyImage(user, CustomEffigyType.Notify_16)).GetHicon());
										this._lastIcon = _notifyIcon;
										this._lastJid = jid;
									}
								}
								else
								{
									_notifyIcon = workGroupIcon;
								}
							}
						}

						if (i == 0)
						{
							mNotifyIcon.Icon = this.blankIcon;
							i = 1;
						}
						else
						{
							mNotifyIcon.Icon = _notifyIcon;
							i = 0;
						}
					}
					else
					{
						// With no pending chat, the state icon is restored and message blinking
						// stops.
						mNotifyIcon.Icon = GetUserStateIcon();

						mIsPlay = false;
					}
				}
				else if (_isPluginPlay) //有插件通知	时闪烁
				{
					MessageStackingUIInfo lastPlugin = FrmStacking.GetLastPluginMessage();
					// Plugin blinking ends, with the state icon restored, as soon as the stack
					// holds no plugin message.
					if (lastPlugin == null)
					{
						Icon icon = GetUserStateIcon();
						mNotifyIcon.Icon = icon;

						this._isPluginPlay = false;
						return;
					}

					if (i == 0)
					{
						mNotifyIcon.Icon = this.blankIcon;
						i = 1;
					}
					else
					{
						// The icon is rebuilt only when the latest plugin ID differs from the
						// cached one, and the previous HICON is freed first.
						if (lastPlugin.PluginID.Equals(this._lastPluginID))
						{
							mNotifyIcon.Icon = this._lastPluginIcon;
						}
						else
						{
							if (this._lastPluginIcon != null)
							{
								DestroyIcon(_lastPluginIcon.Handle);
							}
							Icon notifyIcon = Icon.FromHandle(((Bitmap)lastPlugin.NotifyImage).GetHicon());
							this._lastPluginID = lastPlugin.PluginID;
							this._lastPluginIcon = notifyIcon;
							mNotifyIcon.Icon = this._lastPluginIcon;
						}
						i = 0;
					}
				}
				else if (_isGroupAuthorityPlay > 0) //工作组通知时闪烁
				{
					if (i == 0)
					{
						mNotifyIcon.Icon = this.blankIcon;
						i = 1;
					}
					else
					{
						// On the first visible phase the icon is only loaded and not shown, so it
						// first appears on the fourth tick: blank, skipped, blank, icon, which is
						// 2 s after the notice at 500 ms per tick.
						if (this._groupAuthorityIcon == null)
						{
							_groupAuthorityIcon = ResManager<Icon>.Resource("sys_msg_validation_16");
						}
						else
						{
							mNotifyIcon.Icon = this._groupAuthorityIcon;
						}
						i = 0;
					}
				}
				else
				{
					try
					{
						Icon icon = GetUserStateIcon();
						mNotifyIcon.Icon = icon;
					}
					catch (Exception e)
					{
						NLog.Loger.Error(e);
					}
				}
			}
			catch (Exception e)
			{
				NLog.Loger.Error("MessageNotify_timer_Tick", e);   
			}
		}

		/// <summary>
		/// A pending chat wins over plugin and verification notices. isNewMessageOpen ends true
		/// whenever something is opened, and false when only the main window is shown.
		/// </summary>
		public void NotifyIcon_DoubleClick(object sender, System.EventArgs args)
		{
			try
			{
				Chat chat = IMPPManager.Instance.GetMessageCenter().GetLastChat();
				if (chat != null)    //新消息提醒
				{
					if (chat is ChatRoom)
					{
						ChatRoom room = (ChatRoom)chat;
						string chatRoomId = room.ChatRoomJid.getBareJid();
						// A workgroup room that the MUC manager no longer knows is consumed, and
						// nothing opens.
						if (chatRoomId.StartsWith(_chatRoomWorkGroup))      //该情况是为解决工作组切换时出现的问题
						{
							ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(chatRoomId);
							if (chatRoom == null)
							{
								IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
								return;
							}
						}
						UtilsForm.ShowChatFrmLevel(room, false);
					}
					else if (chat is P2PChat)
					{
						P2PChat p2pChat = (P2PChat)chat;
						bool hasMsg = true;
						// Finding a ReadAfterBurnMessage in the queue sets the read-after-burn
						// flag and marks hasMsg false.
						if (!_isReadBurnedAuthorityPlay)
						{
							foreach (XmppMessage msg in p2pChat.MessageQueeue)
							{
								if (msg.GetType() == typeof(ReadAfterBurnMessage))
								{
									this._isReadBurnedAuthorityPlay = true;
									hasMsg = false;
								}
							}
						}

						if (_isReadBurnedAuthorityPlay)
						{
							IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
							// The chat is consumed and its queue drained. Each loop removes one
							// message, and after a ReadAfterBurnMessage one more is removed if any
							// remain; Count is checked before every Take so Take never waits.
							while (true)
							{
								if (p2pChat == null || p2pChat.MessageQueeue.Count == 0)
								{
									break;
								}

								if (p2pChat.MessageQueeue.Take().GetType() == typeof(ReadAfterBurnMessage))
								{
									BlockingCollection<XmppMessage> arith = p2pChat.MessageQueeue;
									if (arith.Count == 0)
									{
										break;
									}
									arith.Take();
								}
							}

							// hasMsg is false when the burn message was found in this queue, and
							// then only the main window is shown. Otherwise the flag came from the
							// arrival event, and the read-after-burn list opens.
							if (!hasMsg)
							{
								isNewMessageOpen = false;
								_isReadBurnedAuthorityPlay = false;
								hasMsg = true;

								ShowMainForm();
								return;
							}
							else
							{
								//阅后即焚消息列表
                                Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Show();
                                Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().Activate();
                                Business.MessageReadBurned.WindowFrom.FrmMessageReadBurnedEntrance.GetInstance().WindowState = FormWindowState.Normal;

								_isReadBurnedAuthorityPlay = false;
								hasMsg = true;
							}
						}
						else
						{
							UtilsForm.ShowChatFrmLevel(p2pChat, true);
						}

					}
					isNewMessageOpen = true;
				}
				else if (this._isPluginPlay) //有插件通知
				{
					MessageStackingUIInfo lastPlugin = FrmStacking.GetLastPluginMessage();
					if (lastPlugin != null)
					{
						// The plugin's action runs, and a read receipt is sent for that stacked
						// message.
						PluginManager.GetInstance().DoNotifyAction(lastPlugin.PluginID, lastPlugin.PluginMessage);
						isNewMessageOpen = true;
						Business.MessageCount.MessageCountManager.SendPluginMsgReadReceipt(lastPlugin, true);
					}
				}
				else if (this._isGroupAuthorityPlay > 0) //工作组通知
				{
					MessageStackingUIInfo lastPlugin = FrmStacking.GetLastGroupAuthorityMessage();
					if (lastPlugin != null)
					{
						// Only WORKGROUP_EVENT entries open the verification form, which receives
						// the message list held in Tag. The recent-chat list is then emptied.
						if (lastPlugin.MessageType == IMPP.Client.Business.MessageAlert.MessageType.WORKGROUP_EVENT)
						{
							Business.WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification wgScheduling = new Business.WorkGroupManage.WorkGroupAddIn.WindowForm.WorkGroupVerification(lastPlugin.Tag as List<XmppMessage>);
							wgScheduling.Show();
							UCRecentChat.EmptyListData();
						}
						isNewMessageOpen = true;
					}
				}
				else
				{
					isNewMessageOpen = false;
					ShowMainForm();
				}

			}
			catch (Exception e)
			{
				NLog.Loger.Error("NotifyIcon_DoubleClick", e);
			}
		}

		private void OnConnectError(int p_error_code)
		{
			try
			{
				// Error code 1 leaves the icon as it is. Any other code stops message blinking and
				// shows the offline icon.
				if (1 != p_error_code)
				{
					this.mIsPlay = false;
                    this.mNotifyIcon.Icon = ResManager<Icon>.LocalIcon("sys_logo_offline16");
				}
			}
			catch (Exception e)
			{
				NLog.Loger.Error(e);
			}
		}

		private void OnReConnectOk(XMPPConnection p_conn, long pSeconds)
		{
			try
			{
				this.mNotifyIcon.Icon = ResManager<Icon>.LocalIcon("sys_logo_normal16");
				// This waits one second on the calling thread before turning message blinking back
				// on. The next tick then blinks for the last chat or, if there is none, restores
				// the state icon.
				Thread.Sleep(1000);

				this.mIsPlay = true;
			}
			catch
			{

			}
		}

		/// <summary>
		/// 关闭
		/// </summary>
		public void Close()
		{
			// The timer is stopped first, then the tray icon is hidden and disposed.
			mTimer.Stop();
			this.mNotifyIcon.Visible = false;
			this.mNotifyIcon.Dispose();
		}

		/// <summary>
		/// Frees a native icon handle made by Bitmap.GetHicon. An Icon made with Icon.FromHandle
		/// does not own that handle.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool DestroyIcon(IntPtr handle);
	}
}
