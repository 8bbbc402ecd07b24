/*
 * Tracks the user's presence with a one-second timer that watches network reachability and system
 * idle time. When automatic status is enabled, the timer either switches the user to away and
 * back, or calls the lock routine after the configured idle minutes. Init must be called to hook
 * connection events, start the timer and publish the current login state. A connection error stops
 * the timer, and a successful reconnect republishes presence and restarts it. Both SetStatus
 * overloads push the new state as presence to the server and to group chats, then raise
 * OnUserStatusChanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using IMPP.Model.ChatRecord;
using com.vision.smack;
using System.Collections;
using Utilities.Lib.Base.NLog;
using System.Timers;
using com.vision.smack.packet;
using IMPP.Client.Business.OnlineState.Classes;
using Config.Services;

namespace IMPP.Client
{
    public class UserStatusManager
    {
        /// <summary>
        /// 在线
        /// </summary>
        public const string USERSTATUS_CHAT = "在线";
        //定时器
        private Timer mTimer = new Timer(1000);
        //如果最近输入时间
        private long mLastInputTime;
        /// <summary>
        /// Raised with the state string after initPresence, and after each SetStatus call that gets
        /// past its early returns.
        /// </summary>
        public event UserStatusChangedHandler OnUserStatusChanged;
        //无局域网计数，当达到某值时，无法连同服务器
        private int mNoLANCount;

        /// <summary>
        /// 获取最后输入时间
        /// </summary>
        /// <param name="plii"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Subscribes to reconnect and connection-error events before starting the timer, so a
        /// later drop stops the timer and a reconnect resumes it. Any exception is logged, and the
        /// steps after the failing one are skipped.
        /// </summary>
        public void Init()
        {
            try
            {
                //用于连上连接
                IMPPManager.Instance.Connection.OnReConnectOk += Connection_OnReConnectOk;
                IMPPManager.Instance.Connection.OnConnectError += Connection_OnConnectError;

                //禁止自动设置自己的用户状态
                IMPPManager.Instance.IsPermitAutoChangeUserState = false;
                //空闲时间结束事件
                mTimer.Elapsed += mTimer_Elapsed;
                // AutoReset keeps Elapsed firing every second, and System.Timers.Timer raises it
                // on a thread-pool thread rather than the UI thread.
                mTimer.AutoReset = true;
                mTimer.Enabled = true;
                // The first presence is sent from whatever LoginState the connection already
                // holds.
                initPresence();
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// After a reconnect the current LoginState is sent again before the idle checks resume.
        /// </summary>
        void Connection_OnReConnectOk(XMPPConnection p_conn, long pSeconds)
        {
            try
            {
                initPresence();
                mTimer.Enabled = true;
            }
            catch (NullReferenceException err)
            {
                Loger.Error("UserStatusManager-OnReConnectOk", err);
            }
            catch (Exception err)
            {
                Loger.Error("UserStatusManager-OnReConnectOk", err);
            }
        }

        /// <summary>
        /// 连接错误
        /// </summary>
        /// <param name="p_error_code">错误编号</param>
        void Connection_OnConnectError(int p_error_code)
        {
            // Stopping the timer halts the network and idle checks until Connection_OnReConnectOk
            // enables it again.
            mTimer.Enabled = false;
        }

        private void mTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                //判断网络是否存活
                if (NetworkHelper.GetNetworkHelperInstance().HasNetworkAlive())
                {
                    mNoLANCount = 0;
                }
                else
                {
                    mNoLANCount++;
                }
                // Any tick without network returns early and skips the status logic. On the third
                // consecutive failed tick, about three seconds, the connection is set offline and
                // the count restarts, so a fourth failure begins a new count of one.
                if (mNoLANCount > 0)
                {
                    if (mNoLANCount == 3)
                    {
                        //连续3次没有侦测到网络
                        mNoLANCount = 0;
                        IMPPManager.Instance.Connection.SetOffline();
                    }
                    return;
                }
                //当前没有连接到服务器
                if (!IMPPManager.Instance.Connection.Connected)
                {
                    return;
                }
                //如果不是自动设置状态，直接返回，不作调整
                if (ConfigSystemManager.GetSettingsInstance.AutoStatus == "0")
                {
                    return;
                }

                IMPPManager tClientManager = IMPPManager.Instance;
                XMPPConnection tConnection1 = tClientManager.Connection;

                // 获取系统空闲时间
                LASTINPUTINFO tLii;
                tLii = new LASTINPUTINFO();
                // GetLastInputInfo requires cbSize to hold the struct size (8 bytes for two 32-bit
                // fields) before the call.
                tLii.cbSize = Marshal.SizeOf(tLii);
                long tIdleTime2 = 0;
                // If the call fails, the last-input tick is taken as 0, so the idle time becomes
                // the whole current tick count.
                if (GetLastInputInfo(ref tLii) == false)
                    tIdleTime2 = 0;
                else
                    tIdleTime2 = tLii.dwTime;
                // 当前系统时间
                long tCurrTime = (uint)Environment.TickCount;
                // 空闲时间
                long tIdelTime = (uint)(tCurrTime - tIdleTime2);

                // mLastInputTime is 0 only before the first completed tick, so the first tick just
                // records the last-input tick as a baseline.
                if (mLastInputTime != 0)
                {
                    switch (ConfigSystemManager.GetSettingsInstance.AutoStatus)
                    {
                        //切换为离开
                        case "1":
                            if (tConnection1.LoginState == USERSTATUS_CHAT)
                            {
                                // Integer division turns milliseconds into whole minutes: 299,999
                                // ms gives 4 and 300,000 gives 5. A threshold of 5 therefore fires
                                // only after a full five minutes.
                                if (tIdelTime / 60000 >= ConfigSystemManager.GetSettingsInstance.AutoStatusTime)
                                {
                                    // This flag marks the away state as automatic, which is what
                                    // lets the restore branch run once the user returns.
                                    tClientManager.IsPermitAutoChangeUserState = true;
                                    List<UserStatusModel> tUserStatusList;
                                    tUserStatusList = StatusManage.GetInstance().StatusGet();
                                    // Only a user whose current status code is 0 is moved to away.
                                    // The entry with Id "leave" becomes the current status, and
                                    // the prior one is kept in lastStatusModel for restoring.
                                    if (StatusManage.GetInstance().userStatusModel.Status == 0)
                                    {
                                        foreach (UserStatusModel pItem in tUserStatusList)
                                        {
                                            if (pItem.Id == "leave")
                                            {
                                                UserStatusModel lastStatus = StatusManage.GetInstance().userStatusModel;
                                                // A status with no name is recorded as online with
                                                // code 0, so the restore branch has a name and code
                                                // to return to.
                                                if (lastStatus.StatusName == null)
                                                {
                                                    lastStatus.StatusName = USERSTATUS_CHAT;
                                                    lastStatus.Status = 0;
                                                }

                                                //记录原始状态
                                                StatusManage.GetInstance().lastStatusModel = lastStatus;

                                                //将离开状态赋值
                                                StatusManage.GetInstance().userStatusModel = pItem;
                                            }
                                        }

                                        this.SetStatus("离开", "离开");
                                    }
                                }
                            }

                            else if (tClientManager.IsPermitAutoChangeUserState == true &&
                                mLastInputTime < tIdleTime2)
                            {
                                //在线
                                tClientManager.IsPermitAutoChangeUserState = false;
                                // Reached when LoginState is not online. A last-input tick newer
                                // than the previous tick's value means input happened since then,
                                // so the saved status is restored. The flag is cleared so this
                                // happens only once.
                                UserStatusModel tUserStatusModel = StatusManage.GetInstance().lastStatusModel;
                                StatusManage.GetInstance().userStatusModel = tUserStatusModel;
                                // Code 0 is republished with the online show value and code 1 with
                                // the away value, each using the saved status name as text. Other
                                // codes only change the current model.
                                if (tUserStatusModel.Status == 0)
                                {
                                    StatusManage.GetInstance().userStatusModel = tUserStatusModel;
                                    this.SetStatus(tUserStatusModel.StatusName, USERSTATUS_CHAT);
                                }
                                if (tUserStatusModel.Status == 1)
                                {
                                    StatusManage.GetInstance().userStatusModel = tUserStatusModel;
                                    this.SetStatus(tUserStatusModel.StatusName, "离开");
                                }
                            }
                            break;
                        //锁定
                        case "2":
                            // frmLockFlag is checked and set before locking, so later ticks do not
                            // call the lock routine again while it stays true.
                            if (tIdelTime / 60000 >= ConfigSystemManager.GetSettingsInstance.AutoStatusTime &&
                                !IMPPManager.Instance.frmLockFlag)
                            {
                                IMPPManager.Instance.frmLockFlag = true;
                                HotKeyManager.SysLock();
                            }
                            break;
                        default: break;
                    }
                }

                // Recorded on every tick that gets this far, including unhandled AutoStatus
                // values, so the next tick compares against this one.
                mLastInputTime = tIdleTime2;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 初使化该用户的状态到服务器
        /// </summary>
        private void initPresence()
        {
            Hashtable tStatusTable = Presence.getStatusTable();
            string tStatus = IMPPManager.Instance.Connection.LoginState;
            // The login state serves as both the status text and the key for the show value. A
            // state missing from the Hashtable gives a null show.
            string tShow = (string)tStatusTable[tStatus];
            Presence tPresence = new Presence(null, null, null, null, tShow, tStatus, null);

            IMPPManager.Instance.PresenceManager.sendPresence(tPresence);
            if (OnUserStatusChanged != null)
            {
                OnUserStatusChanged(tStatus);
            }
        }

        /// <summary>
        /// 设置用户自己的状态
        /// </summary>
        /// <param name="pStatus">用户的状态</param>
        public void SetStatus(string pStatus)
        {
            // Empty input or a disconnected manager returns with no change. After that, LoginState
            // is updated before the table check, so it changes even when the mapped show value is
            // empty and nothing is sent.
            if (string.IsNullOrEmpty(pStatus))
            {
                return;
            }
            IMPPManager tManager = IMPPManager.Instance;
            if (!tManager.IsConnected)
            {
                return;
            }

            XMPPConnection tConnection = tManager.Connection;
            Hashtable tStatusTable = Presence.getStatusTable();
            tConnection.LoginState = pStatus;
            if (string.IsNullOrEmpty(tStatusTable[pStatus].ToString()))
            {
                return;
            }
            Presence tPresence = new Presence(
                  null,
                  tConnection.Jid.ToString(),
                  null,
                  null,
                  (string)tStatusTable[pStatus],
                  pStatus,
                  null);

            tManager.PresenceManager.sendPresence(tPresence);
            // Besides the direct presence, the same show and status are sent to group chats
            // together with the manager's last-activity seconds.
            tManager.MucManager.sendPresenceWithHistory((string)tStatusTable[pStatus],
                pStatus, IMPPManager.Instance.LastActivitySenconds);
            if (OnUserStatusChanged != null)
            {
                OnUserStatusChanged(pStatus);
            }
        }

        /// <summary>
        /// 直接设置用户状态
        /// </summary>
        /// <param name="pStatus"></param>
        /// <param name="pShow"></param>
        public void SetStatus(string pStatus, string pShow)
        {
            // Unlike the single-argument overload, pShow alone sets LoginState, selects the show
            // value, and is passed to group chats and OnUserStatusChanged. pStatus is only the
            // text in the direct presence. The idle timer calls this with ("离开", "离开") to go away.
            if (string.IsNullOrEmpty(pStatus) || string.IsNullOrEmpty(pShow))
            {
                return;
            }
            IMPPManager tManager = IMPPManager.Instance;
            if (!tManager.IsConnected)
            {
                return;
            }

            XMPPConnection tConnection = tManager.Connection;
            Hashtable tStatusTable = Presence.getStatusTable();
            tConnection.LoginState = pShow;
            if (string.IsNullOrEmpty(tStatusTable[pShow].ToString()))
            {
                return;
            }
            Presence tPresence = new Presence(
                  null,
                  tConnection.Jid.ToString(),
                  null,
                  null,
                  (string)tStatusTable[pShow],
                  pStatus,
                  null);

            tManager.PresenceManager.sendPresence(tPresence);
            tManager.MucManager.sendPresenceWithHistory((string)tStatusTable[pShow], 
                pShow, IMPPManager.Instance.LastActivitySenconds);
            if (OnUserStatusChanged != null)
            {
                OnUserStatusChanged(pShow);
            }
        }

        /// <summary>
        /// 系统最后输入信息
        /// </summary>
        private struct LASTINPUTINFO
        {
            /// <summary>
            /// Both fields are marshalled as 32-bit unsigned values to match the Win32 layout.
            /// dwTime receives the tick count of the last input event.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
    }
}
