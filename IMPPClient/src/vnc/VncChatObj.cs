/*
 * Drives one chat window's side of a remote-desktop session, where one peer controls the other's
 * screen through a VNC server and viewer. There are two flows: an invite, where the initiator
 * offers to be controlled, and a control request, where the initiator asks to control the peer.
 * User clicks and incoming protocol messages move the object between idle, controlling and
 * controlled states; outgoing messages go through the shared VncManager. The VncMessageDamon
 * singleton holds one in-process flag for the whole application, so only one session can run at a
 * time across all chat windows. A 15-second timer bounds how long the local VNC server may take to
 * start.
 */
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.vnc.ui;
using System;
using Utilities.Lib.Base.NLog;
using System.Collections.Generic;
using com.vision.smack.vnc;
using com.vision.smack.status;
using System.Timers;

namespace IMPP.Client.vnc
{
    /// <summary>
    /// Each public method either answers a panel button or handles one protocol message; most
    /// message handlers act only when the message id equals currentID, so replies to an older or
    /// different session are ignored.
    /// </summary>
    public class VncChatObj
    {
        /// <summary>
        /// Owning chat window; supplies the peer's Jid and name, the window handle passed to the
        /// VNC processes, and the message area used for status text.
        /// </summary>
        private frmP2PChat p2pChat;
        /// <summary>
        /// Non-null only while a session panel is shown; many handlers test it to decide whether
        /// the session is still open, and closeVncPanel resets it to null.
        /// </summary>
        private FrmVncPanel vncPanel;
        /// <summary>
        /// Session id shared by both peers: returned by sendInviteRequest or sendControlRequest on
        /// the initiating side, or copied from the incoming request's id on the receiving side.
        /// </summary>
        private String currentID;
        /// <summary>
        /// Kept on the side that receives an invite so that later accept and refuse replies can
        /// reference it and onInviteReadyReplied can read the peer's IP from it.
        /// </summary>
        private InviteRequest curInviteReq;
        /// <summary>
        /// Kept on the side that receives a control request; onServerStarted passes it to
        /// replyRequestAgree and RefuseRequest_Clicked passes it to replyRequestRefuse.
        /// </summary>
        private RequestControl curControlReq;
        /// <summary>
        /// Local role: controlling means this side runs the viewer, controled means this side runs
        /// the VNC server, and idle means no session.
        /// </summary>
        private VncChatObj.vncState curState;
        /// <summary>
        /// Application-wide singleton holding the in-process flag and the current session object,
        /// and starting or closing the local VNC server and viewer.
        /// </summary>
        private VncMessageDamon vncDamon = VncMessageDamon.GetInstance();
        private VncManager _vncManager = IMPPManager.Instance.VncManager;
        /// <summary>
        /// True from a successful viewer launch until the viewer reports a connection;
        /// onViewerReturn uses it to tell a failed connect from a normal viewer exit.
        /// </summary>
        private bool viewerWaitingForConnect;
        /// <summary>
        /// Set when the peer's disconnect has already been announced, so ControllingDisconn_Clicked
        /// does not append a second disconnect message.
        /// </summary>
        private bool closedMessagePosted;
        /// <summary>
        /// Set only on the side that will run the VNC server; onServerStarted and timer_Tick use it
        /// to choose invite or request replies.
        /// </summary>
        private vncType _vncType;
        /// <summary>
        /// The peer's accept reply, saved until the local VNC server starts so onServerStarted can
        /// answer it with replyInviteReady.
        /// </summary>
        private InviteAccept curInviteAccept;
        /// <summary>
        /// Local addresses sent with replyRequestAgree; built when a control request is accepted
        /// and holds a single entry.
        /// </summary>
        private IList<String> ipList;
        private System.Timers.Timer timer;

        /// <summary>
        /// Only sets up the timer; no session starts until a click or an incoming message arrives.
        /// </summary>
        public VncChatObj(frmP2PChat chat)
        {
            p2pChat = chat;
            timer = new System.Timers.Timer();
            // A 15000 ms interval gives the VNC server 15 seconds to report that it started;
            // onServerStarted stops the timer, otherwise timer_Tick abandons the session.
            timer.Interval = 15000;
            // AutoReset is true, but timer_Tick stops the timer on entry, so each Start yields at
            // most one timeout.
            timer.AutoReset = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why timer_Tick
            // marshals form work through Invoke.
            timer.Elapsed += new ElapsedEventHandler(timer_Tick);
        }

        /// <summary>
        /// Closes the panel and nulls the field, so calling it again, or when no panel is open,
        /// does nothing.
        /// </summary>
        private void closeVncPanel()
        {
            if (vncPanel == null)
                return;
            vncPanel.Close();
            vncPanel = null;
        }

        /// <summary>
        /// Starts an invite: the local user offers their own screen, so this side ends up in the
        /// controlled role and will run the VNC server once the peer accepts.
        /// </summary>
        public void InviteRequest_Clicked()
        {
            try
            {
                if (vncPanel == null)
                {

                    // The in-process flag is application-wide, so an open session in any other
                    // chat window blocks this one.
                    if (!vncDamon.getInVncProcess())
                    {
                        // Checks the peer's cached presence before sending anything; the show
                        // values "xa" and "away" each stop the invite with a message in the chat.
                        StatusEntity stu = StatusCachePool.GetInstance().GetStatus(p2pChat.getOtherUserInfo().Jid);
                        if ("xa".Equals(stu.Status))
                        {
                            p2pChat.appendMessage("对方离开,无法进行远程协助");
                            return;
                        }
                        else if ("away".Equals(stu.Status))
                        {
                            p2pChat.appendMessage("对方不在线,无法进行远程协助");
                            return;

                        }
                        // The flag is claimed and this object registered before the panel opens
                        // and the request goes out, so another window cannot start a session
                        // meanwhile.
                        vncDamon.setInVncProcess(true);
                        vncDamon.setCurrentObj(this);
                        p2pChat.openVncPanel(out vncPanel);
                        //绑定取消事件
                        vncPanel.getPanel().setPanelState(9, p2pChat.getOtherUserInfo().Name);
                        // The cancel button of this panel is wired to btnInviteCancel_Clicked,
                        // which notifies the peer with currentID.
                        vncPanel.getPanel().Cancel_Clicked += new CancelHandler(btnInviteCancel_Clicked);
                        IList<String> ips = new List<string>();
                        // Only one local address is sent, the one GetAddressIP returns.
                        ips.Add(vncDamon.GetAddressIP());
                        // The returned id becomes currentID and is compared against the id of
                        // every later reply for this session.
                        currentID = _vncManager.sendInviteRequest(p2pChat.getOtherUserInfo().Jid, ips);
                        // The inviter is the side that gets controlled, so it is marked controled
                        // and typed as an invite; onServerStarted relies on both values.
                        curState = vncState.controled;
                        _vncType = vncType.invite;
                    }
                    else
                    {
                        p2pChat.appendMessage("你已经存在一个远程会话");
                    }
                }
                else
                {
                    // A panel is already open in this window; a message appears only if a session
                    // is also in progress, otherwise the click is ignored.
                    if (vncDamon.getInVncProcess())
                    {
                        p2pChat.appendMessage("你已经存在一个远程会话");
                    }
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Cancels the outgoing invite: it stops the startup timer and closes the VNC server in
        /// case the peer had already accepted, releases the shared flag, then sends the cancel with
        /// currentID.
        /// </summary>
        public void btnInviteCancel_Clicked()
        {
            timer.Stop();
            vncDamon.closeWinVNC();
            vncDamon.setInVncProcess(false);

            closeVncPanel();
            _vncManager.sendInviteCancel(p2pChat.getOtherUserInfo().Jid, currentID);
            p2pChat.appendMessage("你取消了远程协助邀请");
            curState = vncState.idle;
        }

        /// <summary>
        /// Tells the peer the session ended when the whole application closes; unlike onChatClose
        /// it does not clear the flag or the state, and only the controlling side closes its viewer
        /// here.
        /// </summary>
        public void onAppClose()
        {
            try
            {
                switch (this.curState)
                {
                    case vncState.controlling:
                        _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        vncDamon.closeVNCViewer();
                        break;
                    case vncState.controled:
                        _vncManager.sendControledDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        break;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Ends an active session when the chat window closes: the controlling side closes its
        /// viewer, the controlled side closes its VNC server, and both release the shared flag and
        /// return to idle; an idle object sends nothing.
        /// </summary>
        public void onChatClose()
        {
            try
            {
                switch (this.curState)
                {
                    case vncState.controlling:
                        _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        vncDamon.closeVNCViewer();
                        vncDamon.setInVncProcess(false);
                        this.curState = vncState.idle;
                        break;
                    case vncState.controled:
                        _vncManager.sendControledDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        vncDamon.closeWinVNC();
                        vncDamon.setInVncProcess(false);
                        this.curState = vncState.idle;
                        break;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //点击被邀请者的同意邀请
        public void AcceptInvite_Clicked()
        {
            try
            {
                vncPanel.getPanel().setPanelState(2, p2pChat.getOtherUserInfo().Name);
                _vncManager.replyInviteAccept(curInviteReq);
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //当聊天框直接接收到邀请连接时，主动发出同意邀请
        public void AcceptInviteInTipFrm(InviteRequest p_request)
        {
            try
            {
                p2pChat.hideMessagePanel();
                // Accepts only when this window has no panel and no session runs anywhere;
                // otherwise the new invite is refused at once and a note is appended.
                if (vncPanel == null && !vncDamon.getInVncProcess())
                {
                    vncDamon.setInVncProcess(true);
                    vncDamon.setCurrentObj(this);
                    curInviteReq = p_request;
                    p2pChat.openVncPanel(out vncPanel);
                    vncPanel.getPanel().setPanelState(2, p2pChat.getOtherUserInfo().Name);

                    currentID = p_request.id;
                    // The invitee takes the controlling role because it will run the viewer
                    // against the inviter's screen.
                    curState = vncState.controlling;
                    closedMessagePosted = false;

                    _vncManager.replyInviteAccept(curInviteReq);
                }
                else
                {
                    _vncManager.replyInviteRefuse(p_request);
                    p2pChat.appendMessage("你已经在远程会话中，自动忽略了新请求");
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Refuses the stored invite, releases the shared flag and closes the panel.
        /// </summary>
        public void RefuseInvite_Clicked()
        {
            try
            {
                vncDamon.setInVncProcess(false);
                closeVncPanel();
                _vncManager.replyInviteRefuse(curInviteReq);
                curState = vncState.idle;
                p2pChat.appendMessage("你拒绝了对方的远程协助邀请");
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //断开连接
        public void ControledDisconn_Clicked()
        {
            try
            {
                _vncManager.sendControledDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                vncDamon.closeWinVNC();
                closeVncPanel();
                vncDamon.setInVncProcess(false);
                curState = vncState.idle;
                p2pChat.appendMessage("你断开了远程连接");
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //接收远程协助请求
        public void onInviteArrived(InviteRequest p_request)
        {
            try
            {
                // The message panel is hidden whether the invite is taken or refused.
                p2pChat.hideMessagePanel();
                if (vncPanel == null && !vncDamon.getInVncProcess())
                {
                    vncDamon.setInVncProcess(true);
                    vncDamon.setCurrentObj(this);
                    curInviteReq = p_request;
                    p2pChat.openVncPanel(out vncPanel);

                    vncPanel.getPanel().Accept_Clicked += new AcceptHandler(AcceptInvite_Clicked);
                    vncPanel.getPanel().Refuse_Clicked += new RefuseHandler(RefuseInvite_Clicked);

                    // Adopts the peer's id so that the later ready and cancel messages can be
                    // matched.
                    currentID = p_request.id;
                    vncPanel.getPanel().setPanelState(1, p2pChat.getOtherUserInfo().Name);
                    curState = vncState.controlling;
                    // Clears the flag so that a disconnect message from a previous session does
                    // not suppress the next one.
                    closedMessagePosted = false;
                }
                else
                {
                    // A second session is refused automatically, because the shared flag allows
                    // only one.
                    _vncManager.replyInviteRefuse(p_request);
                    p2pChat.appendMessage("你正在远程会话中，自动忽略了新请求");
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        
        //接收方点击反馈
        public void onInviteAcceptReplied(InviteAccept p_response)
        {
            try
            {
                if (vncPanel != null && currentID.Equals(p_response.id))
                {
                    // The chat window's handle is passed to the server process as a string.
                    vncDamon.startWinVNC(p2pChat.Handle.ToString());
                    timer.Start();
                    curInviteAccept = p_response;
                    vncPanel.getPanel().setPanelState(3, p2pChat.getOtherUserInfo().Name);
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //邀请者收到拒绝反馈
        public void onInviteRefusedReplied(InviteRefuse p_response)
        {
            try
            {
                if (vncPanel != null && currentID.Equals(p_response.id))
                {
                    vncDamon.setInVncProcess(false);
                    closeVncPanel();
                    p2pChat.appendMessage("对方拒绝了你的远程协助邀请");
                    curState = vncState.idle;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //邀请方接收被邀请方点击连接反馈
        public void onInviteReadyReplied(InviteReady p_response)
        {
            try
            {
                // No id check is made here; only an open panel is required.
                if (vncPanel != null)
                {
                    String ip = curInviteReq.getIPAddress();
                    Loger.Debug("远程协助：要连接的远端IP为" + ip);

                    String title = "你正在控制" + p2pChat.getOtherUserInfo().Name + "的电脑";

                    // A successful launch only means the viewer started; viewerWaitingForConnect
                    // stays true until onViewerConnected or onViewerReturn reports the outcome.
                    if (vncDamon.startVNCViewer(ip, title, p2pChat.Handle))
                    {
                        vncPanel.getPanel().setPanelState(10, p2pChat.getOtherUserInfo().Name);
                        viewerWaitingForConnect = true;
                    }
                    else
                    {
                        // If the viewer cannot start, the inviter is told with a controlling
                        // disconnect and the local session is torn down.
                        _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        curState = vncState.idle;
                        vncDamon.setInVncProcess(false);
                        p2pChat.appendMessage("无法和本地电脑进行远程连接");
                        closeVncPanel();
                    }

                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //同意反馈后、接收并取消邀请
        public void onInviteCanceled(InviteCancel p_operation)
        {
            try
            {
                if (vncPanel != null && currentID.Equals(p_operation.id))
                {
                    closeVncPanel();
                    p2pChat.appendMessage("对方取消了远程协助邀请");
                    curState = vncState.idle;
                    vncDamon.setInVncProcess(false);

                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Called when the local viewer has connected; tells the peer, closes this side's panel and
        /// clears the waiting flag, while the state stays controlling for the rest of the session.
        /// </summary>
        public void onViewerConnected()
        {
            try
            {
                if (vncPanel != null)
                {
                    _vncManager.sendViewerConnected(p2pChat.getOtherUserInfo().Jid, currentID);
                    closeVncPanel();
                    viewerWaitingForConnect = false;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// On the controlled side, the peer's viewer has connected; the panel stays open and its
        /// disconnect button is wired to ControledDisconn_Clicked.
        /// </summary>
        public void onViewerConnectedArrived(ViewerConnected p_response)
        {
            if (vncPanel != null)
            {
                vncPanel.getPanel().setPanelState(7, p2pChat.getOtherUserInfo().Name);
                vncPanel.getPanel().Disconnect_Clicked += new DisconnectHandler(ControledDisconn_Clicked);
            }
        }

        /// <summary>
        /// The controlling side's reaction to the peer ending the session; closedMessagePosted is
        /// set so that ControllingDisconn_Clicked does not repeat the notice.
        /// </summary>
        public void onControledDisconnArrived(ControledDisconnect p_operation)
        {
            try
            {
                // The id check keeps a disconnect from an older session from closing the current
                // one.
                if (currentID.Equals(p_operation.id))
                {
                    closeVncPanel();
                    p2pChat.appendMessage("对方断开了远程连接");
                    closedMessagePosted = true;
                    curState = vncState.idle;
                    vncDamon.setInVncProcess(false);
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //controlling
        public void RequestControl_Clicked()
        {
            try
            {
                if (vncPanel == null)
                {
                    if (!vncDamon.getInVncProcess())
                    {
                        StatusEntity stu = StatusCachePool.GetInstance().GetStatus(p2pChat.getOtherUserInfo().Jid);
                        if ("xa".Equals(stu.Status))
                        {
                            p2pChat.appendMessage("对方离开,无法进行远程协助");
                            return;
                        }
                        else if ("away".Equals(stu.Status))
                        {
                            p2pChat.appendMessage("对方不在线,无法进行远程协助");
                            return;
                        }
                        vncDamon.setInVncProcess(true);
                        vncDamon.setCurrentObj(this);
                        p2pChat.openVncPanel(out vncPanel);
                        // The panel's cancel button is wired to btnRequestCancel_Clicked, which
                        // sends the cancel with currentID.
                        vncPanel.getPanel().setPanelState(5, p2pChat.getOtherUserInfo().Name);
                        vncPanel.getPanel().Cancel_Clicked += new CancelHandler(btnRequestCancel_Clicked);
                        // currentID comes from the manager and identifies the request in the
                        // peer's agree, refuse and cancel replies.
                        currentID = _vncManager.sendControlRequest(p2pChat.getOtherUserInfo().Jid);
                        // _vncType is left unchanged here because the requester never runs the VNC
                        // server, and onServerStarted and timer_Tick read the type only on the
                        // server side.
                        curState = vncState.controlling;
                        closedMessagePosted = false;
                    }
                    else
                    {
                        p2pChat.appendMessage("你已经存在一个远程会话");
                    }
                }
                else
                {
                    if (vncDamon.getInVncProcess())
                    {
                        p2pChat.appendMessage("你已经存在一个远程会话");
                    }
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Withdraws the outgoing control request; no VNC process has started on this side, so only
        /// the panel, flag and state are reset.
        /// </summary>
        public void btnRequestCancel_Clicked()
        {
            try
            {
                closeVncPanel();
                _vncManager.sendRequestCancel(p2pChat.getOtherUserInfo().Jid, currentID);
                vncDamon.setInVncProcess(false);
                curState = vncState.idle;
                p2pChat.appendMessage("你取消了远程控制请求");
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// On the controlled side, the requester withdrew; the timer is stopped and the VNC server
        /// closed because the local user may already have accepted.
        /// </summary>
        public void onRequestCanceled(RequestCancel p_operation)
        {
            if (vncPanel != null && currentID.Equals(p_operation.id))
            {
                timer.Stop();
                vncDamon.closeWinVNC();
                closeVncPanel();
                p2pChat.appendMessage("对方取消了远程控制请求");
                vncDamon.setInVncProcess(false);
                curState = vncState.idle;
            }
        }

        //接收远程请求
        public void onRequestArrived(RequestControl p_request)
        {
            try
            {
                p2pChat.hideMessagePanel();
                if (vncPanel == null && !vncDamon.getInVncProcess())
                {
                    vncDamon.setInVncProcess(true);
                    vncDamon.setCurrentObj(this);
                    curControlReq = p_request;
                    p2pChat.openVncPanel(out vncPanel);

                    vncPanel.getPanel().Accept_Clicked += new AcceptHandler(AcceptRequest_Clicked);
                    vncPanel.getPanel().Refuse_Clicked += new RefuseHandler(RefuseRequest_Clicked);

                    currentID = p_request.id;
                    vncPanel.getPanel().setPanelState(6, p2pChat.getOtherUserInfo().Name);
                    curState = vncState.controled;
                    // Marks the request flow so that onServerStarted answers with
                    // replyRequestAgree instead of replyInviteReady.
                    _vncType = vncType.request;
                }
                else
                {
                    _vncManager.replyRequestRefuse(p_request);
                    p2pChat.appendMessage("你已经在远程会话中，自动忽略了新请求");
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //controlled
        public void AcceptRequest_Clicked()
        {
            try
            {
                ipList = new List<string>();
                ipList.Add(VncMessageDamon.GetInstance().GetAddressIP());
                VncMessageDamon.GetInstance().startWinVNC(p2pChat.Handle.ToString());
                timer.Start();
                vncPanel.getPanel().setPanelState(3, p2pChat.getOtherUserInfo().Name);
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        //接收到远程请求，主动发出允许
        public void AcceptRequestInTipFrm(RequestControl p_request)
        {
            try
            {
                p2pChat.hideMessagePanel();
                if (vncPanel == null && !vncDamon.getInVncProcess())
                {
                    vncDamon.setInVncProcess(true);
                    vncDamon.setCurrentObj(this);
                    curControlReq = p_request;
                    p2pChat.openVncPanel(out vncPanel);
                    vncPanel.getPanel().setPanelState(3, p2pChat.getOtherUserInfo().Name);

                    currentID = p_request.id;
                    curState = vncState.controled;
                    _vncType = vncType.request;
                    ipList = new List<string>();
                    ipList.Add(VncMessageDamon.GetInstance().GetAddressIP());


                    VncMessageDamon.GetInstance().startWinVNC(p2pChat.Handle.ToString());
                    timer.Start();

                }
                else
                {
                    _vncManager.replyRequestRefuse(p_request);
                    p2pChat.appendMessage("你已经在远程会话中，自动忽略了新请求");
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }


        }

        /// <summary>
        /// Refuses the stored control request and releases the session; it runs outside any try
        /// block.
        /// </summary>
        public void RefuseRequest_Clicked()
        {
            _vncManager.replyRequestRefuse(curControlReq);
            closeVncPanel();
            curState = vncState.idle;
            vncDamon.setInVncProcess(false);
            p2pChat.appendMessage("你拒绝了对方的远程控制请求");
        }

        /// <summary>
        /// On the requester, the peer agreed and its server is running, so the viewer is started
        /// against the address carried in the reply.
        /// </summary>
        public void onRequestAcceptReplied(RequestAgree p_response)
        {
            try
            {
                if (vncPanel != null && currentID.Equals(p_response.id))
                {
                    String ip = p_response.getIPAddress();
                    String title = "你正在控制" + p2pChat.getOtherUserInfo().Name + "的电脑";

                    if (vncDamon.startVNCViewer(ip, title, p2pChat.Handle))
                    {
                        vncPanel.getPanel().setPanelState(10, p2pChat.getOtherUserInfo().Name);
                        viewerWaitingForConnect = true;
                    }
                    else
                    {
                        // If the viewer fails to launch, the peer is told with a controlling
                        // disconnect so it can shut its server, and the local session is cleared.
                        _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                        curState = vncState.idle;
                        vncDamon.setInVncProcess(false);
                        p2pChat.appendMessage("不能对本地电脑发起远程请求");
                        closeVncPanel();
                    }
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Ends the session from the controlling side; it does not close the viewer or the panel,
        /// and it skips the message when the peer's disconnect was already announced.
        /// </summary>
        public void ControllingDisconn_Clicked()
        {
            try
            {
                _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                vncDamon.setInVncProcess(false);
                curState = vncState.idle;
                if (!closedMessagePosted)
                    p2pChat.appendMessage("你断开了远程连接");
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// The controlled side's reaction to the controlling peer ending the session.
        /// </summary>
        public void onControllingDisconnArrived(ControllingDisconnect p_operation)
        {
            try
            {
                if (currentID.Equals(p_operation.id))
                {
                    // The idle check makes a repeated or late disconnect for the same id do
                    // nothing.
                    if (vncState.idle != curState)
                    {
                        timer.Stop();
                        vncDamon.closeWinVNC();
                        closeVncPanel();
                        p2pChat.appendMessage("对方断开了远程连接");
                        vncDamon.setInVncProcess(false);

                        curState = vncState.idle;
                    }
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// On the requester, the peer refused the control request; the session is reset with no VNC
        /// process involved.
        /// </summary>
        public void onRequestRefusedReplied(RequestRefuse p_response)
        {
            try
            {
                if (vncPanel != null && currentID.Equals(p_response.id))
                {
                    closeVncPanel();
                    p2pChat.appendMessage("对方拒绝了你的远程控制请求");
                    vncDamon.setInVncProcess(false);
                    curState = vncState.idle;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Called when the local viewer exits; if it never connected, the attempt is treated as
        /// failed, the peer is told to disconnect and a note about a possible firewall is appended.
        /// </summary>
        public void onViewerReturn()
        {
            try
            {
                if (vncPanel != null && viewerWaitingForConnect)
                {
                    _vncManager.sendControllingDisconnect(p2pChat.getOtherUserInfo().Jid, currentID);
                    p2pChat.appendMessage("连接失败，对方可能开启了防火墙");
                    closeVncPanel();
                    vncDamon.setInVncProcess(false);
                    curState = vncState.idle;
                    viewerWaitingForConnect = false;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        public FrmVncPanel getVncPanel()
        {
            return vncPanel;
        }

        public void setVncPanel(FrmVncPanel value)
        {
            vncPanel = value;
        }

        //响应接受启动VNC服务器的信息
        public void onServerStarted()
        {
            try
            {
                timer.Stop();
                // If the session was cancelled while the server was starting, the state is idle
                // and no ready or agree reply is sent.
                if (curState == vncState.idle)
                    return;
                switch (_vncType)
                {
                    case vncType.invite:
                        _vncManager.replyInviteReady(curInviteAccept);
                        break;
                    case vncType.request:
                        _vncManager.replyRequestAgree(curControlReq, ipList);
                        break;
                }
            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Runs about 15 seconds after a server start with no onServerStarted call: it cancels the
        /// session with the peer by type, closes the VNC server and clears the local state.
        /// </summary>
        private void timer_Tick(object sender, EventArgs args)
        {
            try
            {
                timer.Stop();
                switch (_vncType)
                {
                    case vncType.invite:
                        _vncManager.sendInviteCancel(p2pChat.getOtherUserInfo().Jid, currentID);
                        break;
                    case vncType.request:
                        _vncManager.sendRequestCancel(p2pChat.getOtherUserInfo().Jid, currentID);
                        break;
                }
                vncDamon.closeWinVNC();

                // This runs on a timer thread, so closing the form goes through Invoke when
                // required; the lambda checks for null again because it runs later on the form's
                // thread.
                if (vncPanel.InvokeRequired)
                {
                    vncPanel.Invoke(new Action(() =>
                        {
                            if (vncPanel != null)
                            {
                                vncPanel.Close();
                                vncPanel = null;
                            }
                        })); ;
                }
                else
                {
                    closeVncPanel();
                }
                // The shared flag and the state are cleared on the timer thread, not inside the
                // Invoke.
                vncDamon.setInVncProcess(false);
                curState = vncState.idle;

                // The failure message is also marshalled to the chat window's thread, for the same
                // reason as the panel close.
                if (p2pChat.InvokeRequired)
                {
                    p2pChat.Invoke(new Action(() =>
                    {
                        p2pChat.appendMessage("远程功能启动失败");
                    }));
                }
                else
                {
                    p2pChat.appendMessage("远程功能启动失败");
                }

            }
            catch (NullReferenceException ex1)
            {
                Loger.Error(ex1);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// The role of this side in the current session; see curState.
        /// </summary>
        private enum vncState
        {
            idle,
            controlling,
            controled
        }

        /// <summary>
        /// Which flow started the session, used only by the side that runs the VNC server.
        /// </summary>
        private enum vncType
        {
            invite,
            request
        }
    }
}
