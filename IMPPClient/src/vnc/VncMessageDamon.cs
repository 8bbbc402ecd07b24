/*
 * Routes remote-assistance (VNC) signalling from IMPPManager's VncManager to the UI, and starts
 * and stops the external VNC server and viewer processes. GetInstance lazily creates one shared
 * instance. init stores the main window and subscribes one handler to each VncManager event. Each
 * handler marshals onto the UI thread through mainWin.Invoke, finds the sender's open chat window
 * with getFrmChat and forwards the packet to that window's VNC object. With no chat window open,
 * new invites and control requests open a FrmVncTips notice tracked in htFrmVncTips, and later
 * cancels or disconnects mark that notice and untrack it. The flags winVncStarted,
 * vncViewerStarted and inVncProcess, plus currnetObj, hold the session state that the start, close
 * and app-exit methods read and reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.vnc;

using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Framework.Utils;
using IMPP.Client.vnc.ui;

namespace IMPP.Client.vnc
{
    public class VncMessageDamon
    {
        //VncMessageDamon实例
        private static VncMessageDamon _instance = null;
        /// <summary>
        /// The first call creates the instance and later calls return that same object, so every
        /// caller shares one set of flags and one current session object.
        /// </summary>
        public static VncMessageDamon GetInstance()
        {
            if (_instance == null)
            {
                _instance = new VncMessageDamon();
            }
            return _instance;
        }
        //用户操作界面
        private frmMain mainWin;

        /// <summary>
        /// Open FrmVncTips notices keyed by the string from Jid.getBareJid, at most one per key;
        /// the table is static, so it is shared regardless of which instance uses it.
        /// </summary>
        private static Hashtable htFrmVncTips = new Hashtable();

        //连接状态
        private bool winVncStarted = false;
        /// <summary>
        /// vncViewerStarted and winVncStarted are set by the start methods and cleared by the close
        /// methods; only winVncStarted is checked, to block a second server start.
        /// </summary>
        private bool vncViewerStarted = false;
       
        //是否正在进行会话
        private bool inVncProcess = false;

        //当前VNC会话对象
        private VncChatObj currnetObj;

        //VNC管理类
        private VncManager _vncManager = IMPPManager.Instance.VncManager;

        /// <summary>
        /// The constructor is private, so the only way to get an object is GetInstance.
        /// </summary>
        private VncMessageDamon() 
        { 
        }

        /// <summary>
        /// 设置当前会话正在进行状态
        /// </summary>
        /// <param name="value"></param>
        public void setInVncProcess(bool value)
        {
            // Passing false also forgets the current session object, so getCurrentObj returns null
            // until setCurrentObj is called again; passing true leaves currnetObj unchanged.
            inVncProcess = value;
            if (!value)
            {
                currnetObj = null;
            }
        }

        /// <summary>
        /// 获取当前会话状态
        /// </summary>
        /// <returns></returns>
        public bool getInVncProcess()
        {
            return inVncProcess;
        }

        public void addFrmVncTip(String jid,FrmVncTips obj)
        {
            // Add, get and remove all normalise the JID through getBareJid, so they agree on one
            // key for a sender.
            Jid jidObj=new Jid(jid);
            String key=jidObj.getBareJid();
            // Any existing entry for the key is removed first because Hashtable.Add throws on a
            // duplicate key; the replaced form is not closed here, only untracked.
            if(htFrmVncTips.Contains(key)){
                htFrmVncTips.Remove(key);
            }
            htFrmVncTips.Add(key,obj);
        }

        public FrmVncTips getFrmVncTip(String jid)
        {
            Jid jidObj=new Jid(jid);
            String key=jidObj.getBareJid();
            // Hashtable's indexer yields null for a missing key, so callers get null when no
            // notice is tracked for the sender.
            return (FrmVncTips)htFrmVncTips[key];
        }

        public void removeFrmVncTip(String jid){
            Jid jidObj=new Jid(jid);
            String key=jidObj.getBareJid();
            if(htFrmVncTips.Contains(key)){
                htFrmVncTips.Remove(key);
            }
        }

        /// <summary>
        /// 系统初始化
        /// </summary>
        /// <param name="frmMain">系统主窗体</param>
        public void init(frmMain frmMain)
        {
            // mainWin is stored before any handler is subscribed because every handler calls
            // mainWin.Invoke; a second call to init would subscribe each handler again, so each
            // event would then be handled twice.
            mainWin = frmMain;
            _vncManager.InviteArrived += InviteRequestArrived;
            _vncManager.InviteAccepted += InviteAcceptArrived;
            _vncManager.InviteRefused += InviteRefuseArrived;
            _vncManager.InviteCanceled += InviteCancelArrived;

            _vncManager.RequestArrived += RequestControlArrived;
            _vncManager.RequestAgreed += RequestAgreeArrived;
            _vncManager.RequestRefused += RequestRefuseArrived;
            _vncManager.RequestCanceled += RequestCancelArrived;

            _vncManager.ControledDisconnected += ControledDisconnectArrived;
            _vncManager.ControllingDisconnected += ControllingDisconnectHandler;

            _vncManager.InviteAreReady += InviteReadyArrived;

            _vncManager.ConnectedArrived += ViewerConnectedArrived;
        }

        /// <summary>
        /// 处理邀请协助请求
        /// </summary>
        /// <param name="p_request">邀请协助请求</param>
        public void InviteRequestArrived(InviteRequest p_request)
        {
            try
            {
                // Invoke runs the body on the thread that owns mainWin and blocks the raising
                // thread until it finishes, so chat and notice forms are only touched on the UI
                // thread.
                mainWin.Invoke(new Action(() =>
                {
                    // A successful lookup also restores, shows and activates the chat window as a
                    // side effect of getFrmChat.
                    frmP2PChat chat = getFrmChat(p_request.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onInviteArrived(p_request);
                    }
                    else
                    {
                        //聊天窗体集合中不存在聊天窗体，则打开远程协助提示窗体
                        //避免聊天窗体集合中移除聊天窗体之前就发送通知的情况
                        FrmVncTips tempFrm = new FrmVncTips(p_request.from);
                        // The notice is registered before it is shown, so a cancel or disconnect
                        // for the same sender arriving later can find it through getFrmVncTip.
                        addFrmVncTip(p_request.from,tempFrm);
                        tempFrm.Show();
                        tempFrm.FrmTips_OnInviteArrived(p_request);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                // Invoke re-throws exceptions from the lambda on this thread; they are only logged
                // and the packet is dropped.
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 处理邀请协助请求回复--接受
        /// </summary>
        /// <param name="p_response">邀请协助回复</param>
        public void InviteAcceptArrived(InviteAccept p_response)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat=getFrmChat(p_response.from);
                    // A reply matters only to an open chat window; with none open, the accept is
                    // dropped and no notice is created.
                    if (chat != null)
                    {
                        chat.getVncObj().onInviteAcceptReplied(p_response);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 处理邀请协助请求回复--拒绝
        /// </summary>
        /// <param name="p_response">邀请协助回复</param>
        public void InviteRefuseArrived(InviteRefuse p_response)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_response.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onInviteRefusedReplied(p_response);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 处理远程控制请求
        /// </summary>
        /// <param name="p_request">远程控制请求</param>
        public void RequestControlArrived(RequestControl p_request)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    // Same fallback as for invites: with no chat window, a tracked notice is
                    // opened so the request is still shown.
                    frmP2PChat chat = getFrmChat(p_request.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onRequestArrived(p_request);
                    }
                    else
                    {
                        //聊天窗口集合中不存在聊天窗口，打开远程协助提示窗体
                        //避免聊天窗体集合中移除聊天窗体之前就发送通知的情况
                        FrmVncTips tempFrm = new FrmVncTips(p_request.from);
                        addFrmVncTip(p_request.from, tempFrm);
                        tempFrm.Show();
                        tempFrm.FrmTips_OnRequestArrived(p_request);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收控制协助请求回复--接受
        /// </summary>
        /// <param name="p_response">控制协助请求回复</param>
        public void RequestAgreeArrived(RequestAgree p_response)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_response.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onRequestAcceptReplied(p_response);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收控制协助请求回复--拒绝
        /// </summary>
        /// <param name="p_response">控制协助请求回复</param>
        public void RequestRefuseArrived(RequestRefuse p_response)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_response.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onRequestRefusedReplied(p_response);
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收邀请协助撤销
        /// </summary>
        /// <param name="p_operation">远程协助撤销</param>
        public void InviteCancelArrived(InviteCancel p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onInviteCanceled(p_operation);
                    }
                    else
                    {
                        //聊天窗口集合中不存在聊天窗口，修改提示窗体
                        FrmVncTips tempFrm = getFrmVncTip(p_operation.from);
                        // A cancel with no tracked notice is ignored; otherwise the notice is
                        // marked with the packet id and removed from the table, but it is not
                        // closed here.
                        if(tempFrm!=null){
                            tempFrm.setOperationCanceled(p_operation.id);
                            removeFrmVncTip(p_operation.from);
                        }
                    }

                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收控制请求撤销
        /// </summary>
        /// <param name="p_operation">控制请求撤销</param>
        public void RequestCancelArrived(RequestCancel p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat=getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onRequestCanceled(p_operation);
                    }
                    else
                    {
                        //聊天窗口集合中不存在聊天窗口，修改提示窗体
                        FrmVncTips tempFrm = getFrmVncTip(p_operation.from);
                        if(tempFrm!=null){
                            tempFrm.setOperationCanceled(p_operation.id);
                            removeFrmVncTip(p_operation.from);
                        }
                    }
                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收被控主动断开
        /// </summary>
        /// <param name="p_operation">被控主动断开</param>
        public void ControledDisconnectArrived(ControledDisconnect p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    // A server-side disconnect goes to the chat window if one is open, otherwise
                    // it marks and untracks the pending notice, as a cancel does.
                    frmP2PChat chat = getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onControledDisconnArrived(p_operation);
                    }
                    else
                    {
                        //聊天窗口集合中不存在聊天窗口，修改提示窗体
                        FrmVncTips tempFrm = getFrmVncTip(p_operation.from);
                        if(tempFrm!=null){
                            tempFrm.setOperationCanceled(p_operation.id);
                            removeFrmVncTip(p_operation.from);
                        }
                    }
                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 从VncManager接收控制方主动断开
        /// </summary>
        /// <param name="p_operation">控制方主动断开</param>
        public void ControllingDisconnectHandler(ControllingDisconnect p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onControllingDisconnArrived(p_operation);
                    }
                    else
                    {
                        //聊天窗口集合中不存在聊天窗口，修改提示窗体
                        FrmVncTips tempFrm = getFrmVncTip(p_operation.from);
                        if(tempFrm!=null){
                            tempFrm.setOperationCanceled(p_operation.id);
                            removeFrmVncTip(p_operation.from);
                        }
                    }
                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 处理准备就绪
        /// </summary>
        /// <param name="p_operation">准备就绪包</param>
        public void InviteReadyArrived(InviteReady p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    // Ready and connected packets have no notice fallback; they are dropped if the
                    // chat window is not open.
                    frmP2PChat chat = getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onInviteReadyReplied(p_operation);
                    }
                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 处理被控方回复的连接成功包
        /// </summary>
        /// <param name="p_operation">连接成功包</param>
        public void ViewerConnectedArrived(ViewerConnected p_operation)
        {
            try
            {
                mainWin.Invoke(new Action(() =>
                {
                    frmP2PChat chat = getFrmChat(p_operation.from);
                    if (chat != null)
                    {
                        chat.getVncObj().onViewerConnectedArrived(p_operation);
                    }
                }));
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 获取本机IP地址
        /// </summary>
        /// <returns></returns>
        public String GetAddressIP()
        {
            // Returns the first address of an IP-enabled adapter that also reports a subnet mask
            // and a default gateway, read through the WMI class Win32_NetworkAdapterConfiguration.
            string strIP = "";
            string strMask = "";
            string Neststrip = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo in moc2)
                {
                    // Convert.ToBoolean turns a null ipEnabled value into false, so such adapters
                    // are skipped.
                    if (Convert.ToBoolean(mo["ipEnabled"]) == true)
                    {
                        if (mo["IPAddress"] != null)
                        {
                            // Only element [0] of each array is read; the three strings are not
                            // reset between adapters, so a value kept from an earlier adapter
                            // still counts in the check below.
                            strIP = ((String[])mo["IPAddress"])[0];
                        }
                        if (mo["IPSubnet"] != null)
                        {
                            strMask = ((String[])mo["IPSubnet"])[0];
                        }
                        if (mo["DefaultIPGateway"] != null)
                        {
                            Neststrip = ((String[])mo["DefaultIPGateway"])[0];
                        }
                        // Example: IP and mask set but the gateway still empty means scanning
                        // continues; once all three are non-empty, the IP is logged and returned
                        // at once.
                        if (!"".Equals(strIP) && !"".Equals(strMask) && !"".Equals(Neststrip))
                        {
                            Loger.Debug("远程协助：获取的本地IP为" + strIP);
                            return strIP;
                        }
                    }
                }
                moc2.Dispose();
                mc.Dispose();
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
            // If no adapter passes, the last IP read is returned, or an empty string if none was
            // read before the loop ended or an exception occurred.
            return strIP;
        }

        /// <summary>
        /// 根据jid获取聊天窗口
        /// </summary>
        /// <param name="p_jid"></param>
        /// <returns></returns>
        private frmP2PChat getFrmChat(String p_jid)
        {
          // The window is returned only when UtilsForm reports an open form for this chat;
          // otherwise the result is null and callers use the notice path or drop the packet.
          P2PChat chat= (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, p_jid, null, null);
          if (UtilsForm.ContainsFrm(chat))
          {
              frmP2PChat openChat = (frmP2PChat)UtilsForm.GetChatOpenForm(chat);
              try
              {
                  // Errors while restoring or activating the window are logged, and the window is
                  // still returned to the caller.
                  openChat.WindowState = FormWindowState.Normal;
                  openChat.StartPosition = FormStartPosition.CenterScreen;

                  openChat.Show();
                  openChat.Activate();
              }
              catch (NullReferenceException e)
              {
                  Loger.Error(e);
              }
              catch (Exception e)
              {
                  Loger.Error(e);
              }
              return openChat;
          }
          else
          {
              return null;
          }
        }

        /// <summary>
        /// 启动WinVNC服务端
        /// </summary>
        /// <param name="handle"></param>
        public void startWinVNC(String handle)
        {
            try
            {
                // Only one server thread is launched until closeWinVNC or closeAll clears the
                // flag; the flag is set after Start, so a throwing constructor or Start leaves it
                // false.
                if (!winVncStarted)
                {
                    WinVncdll winvnc = new WinVncdll(handle);
                    winvnc.m_thread.Start();
                    winVncStarted = true;
                }
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 关闭WinVNC服务端
        /// </summary>
        public void closeWinVNC()
        {
            try
            {
                // The server is closed by a window message rather than through the worker thread;
                // the thread started by startWinVNC returns once the process exits.
                VncUtil.CloseWinVnc();
                winVncStarted = false;
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 启动VNCViewer
        /// 远程IP不能为空，且不能与本地IP相同
        /// </summary>
        public bool startVNCViewer(string ip,String caption,IntPtr handle)
        {
             // The viewer is refused for an empty target or one equal to this machine's address as
             // chosen by GetAddressIP.
             string localIP=GetAddressIP();
             if ("".Equals(ip) || ip.Equals(localIP))
             {
                 return false;
             }

                try
                {
                    // There is no started-flag guard here, so every call that passes the check
                    // launches another viewer thread.
                    VncViewerdll vncviewer = new VncViewerdll(ip, handle, caption);
                    vncviewer.m_thread.Start();
                    vncViewerStarted = true;
                }
                catch (NullReferenceException e)
                {
                    Loger.Error(e);
                }
                catch (Exception e)
                {
                    Loger.Error(e);
                }
                // The return value reflects only the IP check; a failed start is logged and true
                // is still returned.
                return true;
        }

        /// <summary>
        /// 关闭VNCViewer
        /// </summary>
        public void closeVNCViewer()
        {
            // There is no try/catch here, so anything VncUtil throws reaches the caller and the
            // flag stays set.
            VncUtil.CloseVncViewer();
            vncViewerStarted = false;
        }

        /// <summary>
        /// 关闭所有VNC服务
        /// </summary>
        public void closeAll()
        {
            // Clears inVncProcess but, unlike setInVncProcess(false), leaves currnetObj set.
            VncUtil.CloseWinVnc();
            winVncStarted = false;
            VncUtil.CloseVncViewer();
            vncViewerStarted = false;

            inVncProcess = false;
        }

        /// <summary>
        /// 设置当前VNC会话对象
        /// </summary>
        /// <param name="obj"></param>
        public void setCurrentObj(VncChatObj obj)
        {
            currnetObj = obj;
        }

        /// <summary>
        /// 获取当前VNC会话对象
        /// </summary>
        /// <returns></returns>
        public VncChatObj getCurrentObj()
        {
            return currnetObj;
        }

        /// <summary>
        /// 程序退出时处理VNC相关操作
        /// </summary>
        public void onAppClose()
        {
            try
            {
                // The session object gets its own shutdown call only while a session is marked in
                // progress.
                if (inVncProcess && currnetObj != null)
                {
                    currnetObj.onAppClose();
                }

                if (htFrmVncTips.Count > 0)
                {
                    // The loop runs over a clone because a Hashtable enumerator fails if the table
                    // changes while a notice is closing; clearing the clone leaves the static
                    // table's entries in place.
                    Hashtable tempHt = (Hashtable)htFrmVncTips.Clone();
                    foreach (DictionaryEntry item in tempHt)
                    {
                        if (item.Value != null)
                        {
                            ((FrmVncTips)item.Value).Close();
                        }
                    }
                    tempHt.Clear();
                }
            }
            catch (NullReferenceException e)
            {
                Loger.Error(e);
            }
            catch (Exception e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// 远程协助关闭
        /// </summary>
        public void closeVnc()
        {
            // Only the server is closed, and only during a session; the viewer and inVncProcess
            // are left as they are.
            if (inVncProcess)
            {
                closeWinVNC();
            }
        }
    }
}
