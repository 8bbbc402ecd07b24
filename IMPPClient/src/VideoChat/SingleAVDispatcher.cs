/*
 * Keeps the shared bookkeeping for one-to-one audio/video calls. It holds a table of call sessions
 * and a table of incoming-call notice windows, both keyed by the other party's bare JID, plus a
 * process-wide busy flag and a ringtone player. Init must run first: it stores the main window and
 * subscribes the subclass's room-state handler and the other-terminal handler to AVRoomManager
 * events. Room events are marshalled onto the main window with Invoke before session callbacks
 * run, and the failure paths then clear the busy flag and drop the session. OnAppClosing notifies
 * live sessions and closes notice windows on exit.
 */
using com.vision.smack;
using System;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Helper.Config;

namespace IMPP.Client.VideoChat
{
    public abstract class SingleAVDispatcher
    {
        protected frmMain mainWin;
        /// <summary>
        /// Static, so one busy flag is shared by every dispatcher subclass. GetInVideoChatProcess
        /// also treats a non-empty AVRoomManager.JoinRoomID as busy even when this flag is false.
        /// </summary>
        protected static bool inVideoChatProcess;
        /// <summary>
        /// Set by OnAppClosing and read through GetAppClosing; nothing in this class clears it
        /// again.
        /// </summary>
        protected bool appCloing;

        #region//集合
       
        //音视频聊天对象集合
        protected System.Collections.Hashtable htAVChats; 
        //音视频通知窗口集合
        protected System.Collections.Hashtable htFrmAVTips;
        //铃声播放开关
        volatile static bool _isPlaySound = false; 
        //铃声播放
        static System.Media.SoundPlayer myplayer;

        #endregion 


        #region//通用方法

        /// <summary>
        /// Each subclass implements this. Init wires it to AVRoomManager.OnAVRoomStateChange so the
        /// subclass can filter rooms by type and mode before acting.
        /// </summary>
        protected abstract void Instance_OnAVRoomStateChange(EventTypeEnum eventType, string roomJID, string chatRoomJID, string body, params object[] parameterArray);
     
        /// <summary>
        /// 呼叫失败
        /// </summary> 
        protected void JoinRoomFailed(string otherJID)
        {
            // Invoke blocks until the callback has run on the UI thread, so the flag reset and
            // session removal below happen only after the session has reacted.
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    // If no session is stored for this JID the lookup yields null; the resulting
                    // exception is caught and logged, not rethrown.
                    GetAVChatSession(otherJID).OnJoinRoomFailed();
                }
                catch (System.Exception e)
                {
                    Loger.Error(e);
                }
            }));

            // The single-argument overload also empties AVRoomManager.JoinRoomID, so the client
            // reads as idle afterwards.
            SetInVideoChatProcess(false);
            RemoveAVChatSession(otherJID);
        }
        /// <summary>
        /// 创建房间失败
        /// </summary> 
        /// <param name="roomJID"></param>
        protected void CreateRoomFailed(string roomJID)
        {
            SetInVideoChatProcess(false);
            // The room JID is mapped back to the peer by scanning the sessions; if no session uses
            // this room, otherJID is an empty string.
            string otherJID = GetOtherJIDByRoom(roomJID); //根据房间号获取对方JID
            mainWin.Invoke(new Action(() =>
            {
                try
                {
                    GetAVChatSession(otherJID).OnCreateRoomFailed();
                }
                catch (System.Exception e)
                {
                    Loger.Error(e);
                }
            }));

            RemoveAVChatSession(otherJID);
        }
        /// <summary>
        /// 根据房间号获取对方用户的JID
        /// </summary>        
        public string GetOtherJIDByRoom(string roomJID)
        {
            // Linear scan of htAVChats comparing each session's room JID. It returns the key of
            // the first match, or an empty string when none matches; entries whose value is not a
            // SingleAVSession are skipped.
            string otherJID = string.Empty;
            foreach (System.Collections.DictionaryEntry entry in htAVChats)
            {
                SingleAVSession objAVSession = entry.Value as SingleAVSession;
                if (objAVSession != null)
                {
                    if (objAVSession.GetRoomJID() == roomJID)
                    {
                        otherJID = (entry.Key as string);
                        break;
                    }
                }
            }
            return otherJID;
        }

        #region//音视频会话管理
        /// <summary>
        /// 获取应用程序是否退出
        /// </summary>
        /// <returns></returns>
        public bool GetAppClosing()
        {
            return appCloing;
        }
        /// <summary>
        /// 加入音视频会话方法
        /// </summary>
        public void AddAVChatSession(string jid, SingleAVSession obj)
        {
            try
            {
                // Keys are bare JIDs, so the same contact reached through different resources maps
                // to a single entry.
                com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
                string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId

                // Removing first turns Add into a replace; Hashtable.Add throws ArgumentException
                // on a duplicate key.
                if (htAVChats.Contains(strBareJid))
                {
                    htAVChats.Remove(strBareJid);
                }
                htAVChats.Add(strBareJid, obj);
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }
        /// <summary>
        /// 移除单人会话
        /// </summary>
        public void RemoveAVChatSession(string jid)
        {
            try
            {
                // Uses the same bare-JID normalisation as AddAVChatSession so the stored key is
                // found; an unknown key is a no-op.
                com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
                string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId
                if (htAVChats.Contains(strBareJid))
                {
                    htAVChats.Remove(strBareJid);
                }
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }
        /// <summary>
        /// 根据对方Jid获取会话对象
        /// </summary>
        /// <param name="jid">对方jid</param>
        /// <returns>SingleAVSession</returns>
        public SingleAVSession GetAVChatSession(string jid)
        {
            com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
            string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId
            // The Hashtable indexer returns null for an unknown key, so callers get null rather
            // than an exception when no session exists.
            return (SingleAVSession)htAVChats[strBareJid];
        }

        #endregion


        #region//音视频通知窗口管理

        public Form GetFrmAVTip(string jid)
        {
            com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
            string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId
            // Returns null when no notice window is stored for this contact.
            return (Form)htFrmAVTips[strBareJid];
        }
        /// <summary>
        /// 加入音视频通知窗口方法
        /// </summary>
        public void AddFrmAVTip(string jid, Form obj)
        {
            try
            {
                com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
                string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId

                // Same replace-on-duplicate rule as AddAVChatSession, keyed by bare JID.
                if (htFrmAVTips.Contains(strBareJid))
                {
                    htFrmAVTips.Remove(strBareJid);
                }
                htFrmAVTips.Add(strBareJid, obj);
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }
        /// <summary>
        /// 移除音视频通知窗口
        /// </summary>
        public void RemoveFrmAVTip(string jid)
        {
            try
            {
                com.vision.smack.Jid jABJid = new com.vision.smack.Jid(jid);
                string strBareJid = jABJid.getBareJid();  //获取去掉资源的BareJabberId
                if (htFrmAVTips.Contains(strBareJid))
                {
                    htFrmAVTips.Remove(strBareJid);
                }
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }

        #endregion New

        public void OnAppClosing()
        {
            try
            {
                appCloing = true;
                // Sessions are told about the exit only while a call is in progress; notice
                // windows are closed either way.
                if (inVideoChatProcess)
                {
                    if (htAVChats.Count > 0)
                    {
                        foreach (System.Collections.DictionaryEntry item in htAVChats)
                        {
                            if (item.Value != null)
                            {
                                (item.Value as VideoChatObj).OnAppClose();
                            }
                        }
                    }
                }
                if (htFrmAVTips.Count > 0)
                {
                    // A shallow copy is enumerated, so any change to htFrmAVTips while a window
                    // closes cannot break the loop. Clearing the copy afterwards leaves the
                    // original table untouched.
                    System.Collections.Hashtable ht = (System.Collections.Hashtable)htFrmAVTips.Clone();
                    foreach (System.Collections.DictionaryEntry de in ht)
                    {
                        if (de.Value != null)
                        {
                            (de.Value as FrmVideoChatTips).Close();
                        }
                    }
                    ht.Clear();
                }
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// Must run before any room event arrives. mainWin is the Invoke target for all UI
        /// marshalling, and these two subscriptions are what feed events into the dispatcher.
        /// </summary>
        public void Init(frmMain frmMain)
        {
            mainWin = frmMain;
            AVRoomManager.Instance.OnAVRoomStateChange += Instance_OnAVRoomStateChange;
            AVRoomManager.Instance.OnOtherTerminalsIoined += Instance_OnOtherTerminalsIoined;
        }

        /// <summary>
        /// Clearing the flag also empties AVRoomManager.JoinRoomID so GetInVideoChatProcess reports
        /// idle; setting it to true leaves JoinRoomID alone.
        /// </summary>
        public void SetInVideoChatProcess(bool value)
        {
            inVideoChatProcess = value;
            if (!value)
            {
                AVRoomManager.Instance.JoinRoomID = string.Empty;
            }
        }

        /// <summary>
        /// Same as the one-argument overload, but when clearing it first asks AVRoomManager to
        /// close the given room.
        /// </summary>
        public void SetInVideoChatProcess(bool value, string joinRoomID)
        {
            inVideoChatProcess = value;
            if (!value)
            {
                AVRoomManager.Instance.CloseRoom(joinRoomID);
                AVRoomManager.Instance.JoinRoomID = string.Empty;
            }
        }

        public bool GetInVideoChatProcess()
        {
            Console.WriteLine("音视频-------------joinRoomid：" + AVRoomManager.Instance.JoinRoomID + "---inVideoChatProcess:" + inVideoChatProcess);
            // Busy if either the manager still holds a joined room ID or the flag is set; the
            // result is idle only when JoinRoomID is empty and the flag is false.
            if (string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID) && !inVideoChatProcess)
            {
                return false;
            }
            return true;
        }

        #region//房间消息

        /// <summary>
        /// 拉人入群-发送任务通知其他终端   
        /// </summary>
        protected void Instance_OnOtherTerminalsIoined(string roomID, string chatRoomJID)
        {
            // chatRoomJID is treated as a comma-separated list, and its first item is taken as the
            // peer JID.
            mainWin.Invoke(new Action(() =>
            {
                try
                {

                    string otherJid = chatRoomJID.Split(',')[0];
                    frmP2PChat chatWindow = VideoChatUtil.GetFrmChat(otherJid);
                    // With an open chat window, the session handles the event and the busy flag is
                    // cleared. Otherwise, the pending notice window is marked cancelled and
                    // dropped.
                    if (chatWindow != null)
                    {
                        GetAVChatSession(otherJid).OnOtherTerminalJoined();
                        SetInVideoChatProcess(false);

                    }
                    else
                    {
                        Form frmDialog = GetFrmAVTip(otherJid);
                        if (frmDialog != null)
                        {
                            // Notice windows can be audio or video tips; any window that is not a
                            // FrmAudioChatTips is handled as a FrmVideoChatTips.
                            if (frmDialog.GetType() == typeof(FrmAudioChatTips))
                            {
                                (frmDialog as FrmAudioChatTips).setOperationCanceled();
                            }
                            else
                            {
                                (frmDialog as FrmVideoChatTips).setOperationCanceled();
                            }
                            RemoveFrmAVTip(otherJid);

                        }
                    }
                    // The session entry is dropped in both branches.
                    RemoveAVChatSession(otherJid);
                }
                catch (System.Exception e)
                {
                    Loger.Error(e);
                }
            }));
        }

        #endregion New

        #region//播放铃声
        /// <summary>
        /// 播放铃声  
        /// </summary>
        /// <param name="soundPath"></param>
        public static void PlaySound(object soundPath)
        {
            try
            {
                // The static flag is also a re-entrancy guard: a call made while one is already
                // ringing returns at once.
                if (!_isPlaySound)
                {
                    _isPlaySound = true;
                    string path = soundPath as string;
                    if (File.Exists(path))
                    {
                        // Plays, waits 2 s, and replays only if StopSound has not cleared the
                        // flag, then waits another 1.5 s before releasing the guard. One call
                        // therefore blocks its thread for about 3.5 s, which is why callers start
                        // it on a background thread.
                        myplayer = new SoundPlayer(path);
                        myplayer.Play();
                        Thread.Sleep(2000);
                        if (_isPlaySound)
                        {
                            myplayer.Play();
                        }
                    }
                    // Runs even when the file does not exist, so the guard stays set for 1.5 s in
                    // that case too.
                    Thread.Sleep(1500);
                    _isPlaySound = false;
                    myplayer = null;
                }
            }
            catch (NullReferenceException ex)
            {
                //客户端错误引起的，正常情况这里不能捕获空异常
                Loger.Error(ex);
            }
            catch (System.Exception e)
            {
                Loger.Error(e);
            }
        }
        /// <summary>
        /// 停止铃声
        /// </summary>
        public static void StopSound()
        {
            // Clearing the flag first stops PlaySound's pending replay; the player is stopped only
            // if one is still held.
            _isPlaySound = false;
            if (myplayer != null)
            {
                myplayer.Stop();
                myplayer = null;
            }
        }

        #endregion

        #endregion New
    }
}
