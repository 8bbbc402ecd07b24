/*
 * Handles several main-window tasks of the chat client. It shows the weather icon and loads
 * weather for the user's own city or the configured one, and shows hover tooltips for the five
 * side panels. It reacts to menu clicks and to re-login failure, and shows invitation tips for
 * open multi-person audio/video rooms once the work group members have loaded. It also saves the
 * window size and position. The tooltip methods share _tooltipIndex, where -1 means no tooltip is
 * shown, and SaveFrmMainSize relies on the rightWidth that UpdateRightWidth keeps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Util;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.WeatherManage.Classes;
using IMPP.Client.Business.WeatherManage;
using IMPP.Client.Framework.Config;
using IMPP.Client.VideoChat;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Model;
using IMPP.Client.Framework.Utils;
using com.vision.smack;

namespace IMPP.Client
{
    public partial class frmMain : IMPP.UI.CCSkinMain
    {
        #region 窗体部分-核心处理

        private void GetWeatherMessage()
        {
            // When called from a worker thread, the visibility change is sent to the UI thread,
            // because WinForms controls may only be touched by the thread that created them.
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => { skinPicBoxWeather.Visible = true; }));
            }
            else
                skinPicBoxWeather.Visible = true;
            // The change handler is added on every call, so running this method twice adds it
            // twice; it is then run once directly so the current weather shows without waiting for
            // a change event.
            try
            {
                //个人配置城市

                string strTemp = WeatherManageClass.GetInstance().StrCityManage(_UserInfo.GetExpansion(UserInfoExpansionType.CityWeather));
                // If the lookup on the user's own city field gives a blank result, the city from
                // configProperty is used instead.
                if (string.IsNullOrWhiteSpace(strTemp))
                {
                    //配置文件配置城市
                    WeatherManageClass.GetInstance().GetWeather(configProperty);
                }
                else
                {
                    WeatherManageClass.GetInstance().GetWeather(strTemp);
                }
                //默认城市天气变化
                WeatherManageClass.GetInstance().DefautWeatherChanged += new WeatherManageClass.DefautWeatherChangedHandle(WeatherManageClass_DefautWeatherChanged);
                //执行一次委托
                WeatherManageClass_DefautWeatherChanged();
            }
            catch (WebException we)
            {
                // Both catch blocks only log the error, so the weather icon stays visible even
                // when loading fails.
                Loger.Error(we);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        #endregion

        #region
        private void ShowToolTip(int index)
        {
            // When the same index is already shown, the method returns at once, so repeated calls
            // do not show the tooltip again.
            if (_tooltipIndex == index) return;

            _tooltipIndex = index;

            // Tooltip positions are the panel position plus 10 across and 50 down. For example, a
            // panel at (0,100) and _rc1 at (40,0) put the group tooltip at (50,150).
            int x = skinPanel5.Location.X + 10;
            int y = skinPanel5.Location.Y + 50;

            // An index outside 0 to 4 still updates _tooltipIndex but shows nothing.
            switch (index)
            {        
                case 0:   //联系人面板
                    toolTipInfo.Show("常用联系人", this, _rc0.X + x, _rc0.Y + y);
                    break;
                case 1:   //群组面板
                    toolTipInfo.Show("群组", this, _rc1.X + x, _rc1.Y + y);
                    break;
                case 2:   //组织架构面板
                    toolTipInfo.Show("组织架构", this, _rc2.X + x, _rc2.Y + y);
                    break;
                case 3:   //最近会话面板
                    toolTipInfo.Show("最近会话", this, _rc3.X + x, _rc3.Y + y);
                    break;
                case 4:
                    toolTipInfo.Show("应用面板", this, _rc4.X + x, _rc4.Y + y);
                    break;
            }
        }

        private void HideToolTip()
        {
            // Resetting to -1 lets the next ShowToolTip call show again, even for the index that
            // was just hidden.
            _tooltipIndex = -1;
            toolTipInfo.Hide(this);
        }

        #endregion

        #region 窗体事件及消息传递处理

        private void toolDownOpenEB_Click(object sender, EventArgs e)
        {
            PluginManager.GetInstance().StartPlugin("plugins.bbs");
        }

        private void menuVersion_Click(object sender, EventArgs e)
        {
            frmVersionCheck frm = new frmVersionCheck();
            frm.Show();
        }

        private void frmMain_OnReConnectionAuthFailure(object sender, EventArgs e)
        {
            // Plugins are closed, and the saved password and auto-login flags are cleared and
            // written to disk. _Quit_Type is set to ReLogon before Close, so it is already in
            // place while the form closes.
            PluginManager.GetInstance().ClearPlugins();   //重新连接的时候关闭插件进程
            LoginInfo loginInfo = Config.LoginInfo;          //重新登录
            loginInfo.Riddle = string.Empty;                    //清除保存的密码
            loginInfo.AutoLogin = false;
            loginInfo.KeepRiddle = false;
            Config.SaveLoginInfo(loginInfo, true);

            _Quit_Type = QuitType.ReLogon;
            this.Close();
        }

        private void tsbtn_Contacts_Click(object sender, EventArgs e)
        {
            IMPP.Client.Business.BusinessContacts.frmContacts.GetInstance().Show();
        }

        //组织机构中双击人员：打开对话框（同回车）
        private void ucDepartment1_MouseDoubleClickSelectEvent(UserInfo selectNodeUserInfo)
        {
            // Gets or creates the one-to-one chat with the clicked user's Jid over the current
            // connection, then shows its window.
            UtilsForm.ShowChatFrmLevel((P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, selectNodeUserInfo.Jid, null, null), false);
        }
        #endregion

        #region 多人音视频通话
        /// <summary>
        /// 处理多人音视频
        /// </summary>
        private void ProccessMultiplayerAVRoom()
        {
            // 获取多人AV房间列表
            List<MultiplayerAVRoom> roomlist = AVRoomManager.Instance.GetAVRoomList(Config.ServerInfo.StatusServer.IP, Config.ServerInfo.StatusServer.Port, IMPPManager.Instance.UserInfo.Jid);
            // A null or empty list skips the loop but is still passed to ProcessAbnormalRooms.
            if (roomlist != null && roomlist.Count() > 0)
            {
                foreach (MultiplayerAVRoom room in roomlist)
                {
                    // Destroyed rooms and rooms marked to ignore invites get neither a tip nor a
                    // chat room update.
                    if (room.ChatRoomType == ChatRoomTypeEnum.Destroy)
                        continue;
                    if (room.IgnoreInviteMessage)
                        continue;
                    // A tip is created only when no open tip form already has this RoomID, so
                    // repeated calls do not show the same invite twice.
                    if (Application.OpenForms.OfType<FrmMultiAVChatTips>().Where(c => c.RoomJID == room.RoomID).Count() < 1)
                    {
                        // The work is started on a task and then sent back through the main form's
                        // Invoke, so the tip form is created on the UI thread.
                        Task.Factory.StartNew(() =>
                        {
                            return this.Invoke(new System.Action(() =>
                            {
                                FrmMultiAVChatTips tips = new FrmMultiAVChatTips(room.CompereJID, room.RoomID, room.ChatRoomJID, room.Pattern);
                                tips.ShowMessage(room.CompereJID);
                            }));
                        });
                    }
                    // An open chat room whose bare JID matches the room is told to wait for
                    // joining, by video or by audio according to the room's Pattern.
                    frmChatRoom chatroom = Application.OpenForms.OfType<frmChatRoom>().Where(c => c._chatRoom.ChatRoomJid.getBareJid() == room.ChatRoomJID).FirstOrDefault();
                    if (chatroom != null)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            return chatroom.Invoke(new System.Action(() =>
                            {
                                if (room.Pattern == PatternEnum.Video)
                                {
                                    chatroom.VideoWaitForJoin();
                                }
                                else
                                {
                                    chatroom.AudioWaitForJoin();
                                }
                            }));
                        });
                    }
                }
            }
            VideoChatUtil.ProcessAbnormalRooms(roomlist);
        }
        #endregion

        private void UcWorkGroup1_LoadMemberCompleted()
        {
            ProccessMultiplayerAVRoom();
        }

        #region 窗体大小和状态保存

        private void UpdateRightWidth()
        {
            try
            {
                // rightWidth changes only when the space left is at least PnlMinWidth. For
                // example, Width 900, leftWidth 300 and PnlMinWidth 400 give 600; with Width 600,
                // it keeps its old value.
                if (Width - leftWidth >= PnlMinWidth)
                {
                    rightWidth = Width - leftWidth;
                }
            }
            catch (Exception e)
            {
                // On any error, the width falls back to the minimum.
                rightWidth = PnlMinWidth;
                Loger.Error("UpdateRightWidth", e);
            }
        }

        private void SaveFrmMainSize()
        {
            Size tmpSize = Size;

            try
            {
                // When the right panel is hidden, the saved width is rightWidth plus leftWidth, so
                // the restored window includes that panel. Errors are ignored and leave the
                // current Size.
                if (!panelRightVisible && rightWidth > PnlMinWidth)
                {
                    tmpSize = new System.Drawing.Size(rightWidth + leftWidth, Height);
                }
            }
            catch
            {
            }

            ConfigFrmMainRecover frmMainRecover = new ConfigFrmMainRecover()
               {
                   size = tmpSize,
                   location = Location
               };
            // The location is saved unchanged along with the size.
            ConfigRecoverManager.SaveFrmMainRecover(frmMainRecover);
        }

        #endregion

        /// <summary>
        /// 重载了Main窗口的Dispose(bool disposing)方法 释放资源
        /// </summary>
        /// <param name="disposing">是否是Dispose()方法引起的释放</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer; base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
