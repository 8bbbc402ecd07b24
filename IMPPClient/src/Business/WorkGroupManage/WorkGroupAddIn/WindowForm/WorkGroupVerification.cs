/*
 * Shows workgroup join and invitation requests and contact-validation messages as
 * ApplicantAddInGroup cards in a scrolling flow panel. Live messages and those passed to the list
 * constructor go into a queue. A worker thread started in the constructor drains the queue and,
 * through Invoke on the UI thread, either updates a pending card that FindControl locates or adds
 * a new card at the top. GetHistoryMessage reads older records from the local store in pages of
 * five and appends them at the bottom as the user scrolls. Clicking a group card shows the status
 * banner for five seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.filter;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack;
using Utilities.Lib.Base.NLog;
using IMPP.Client;
using System.Threading;

using IMPP.Client.utils;using IMPP.UI;
using IMPP.Client.control;
using IMPP.UI.SkinControl;
using IMPP.Client.Business;

using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn;
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;
using IMPP.Client.Business.SystemMessage;
using System.Linq;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm
{
    /// <summary>
    /// 工作组验证消息窗口
    /// </summary>
    public partial class WorkGroupVerification : CCSkinMain
    {
        /// <summary>
        /// Runs UpdateRecentMessage for the life of the window. OnClosing is the only place that
        /// stops it.
        /// </summary>
        private Thread _Thread;//启动线程用于处理验证消息队列
        /// <summary>
        /// Filled lazily by GetInstance and returned on every later call. The two public
        /// constructors do not touch it.
        /// </summary>
        private static WorkGroupVerification _instance = null;
        /// <summary>
        /// Public and static so other code can ask whether a window is open. The constructor sets
        /// it to false as its last step, and OnClosing sets it back to true.
        /// </summary>
        public static bool _isClosed = true;
        /// <summary>
        /// Written by Contrl_RecentlyMessageClick with the HasGroup value a card reports.
        /// </summary>
        private bool _hasGroup = true; //工作组是否已解散

        /// <summary>
        /// Non-generic queue shared by the event handler, the constructor and the worker thread.
        /// Every Enqueue and Dequeue runs inside a lock on its SyncRoot.
        /// </summary>
        private Queue _queue = new Queue();//声明接收到消息Queue队列
        /// <summary>
        /// Starts unsignalled. Producers call Set after enqueuing. The worker waits on it only
        /// while the queue is empty, then resets it.
        /// </summary>
        ManualResetEvent _event = new ManualResetEvent(false);
        /// <summary>
        /// Session ids of the messages handed to the list constructor. Every history query receives
        /// this list.
        /// </summary>
        private List<string> listsid = new List<string>();

        /// <summary>
        /// 启用双缓冲绘制，减少闪烁
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
      
        /// <summary>
        /// 获取窗口实例
        /// </summary>
        /// <returns></returns>
        public static WorkGroupVerification GetInstance()
        {
            // Only the first call constructs a window, so the worker thread and the event
            // subscription are set up once per instance.
            if (_instance == null)
            {
                _instance = new WorkGroupVerification();
            }
            return _instance;
        }
        public WorkGroupVerification()
            : base()
        {
            InitializeComponent();
            //创建句柄，便于Invoke的进行
            this.CreateHandle();   
            this.skinFlowLayoutPanel1.MouseWheel += new MouseEventHandler(OnskinFlowLyoutPanel_MouseWeheel);
            // The handler may run on a non-UI thread, so it only queues the message. All control
            // work is left to the worker's Invoke.
            IMPPManager.Instance.GetMessageCenter().VerificationMessageArrived += new MessageCenter.VerificationMessageArrivedHandler(UCVerificationChat_OnVerificationMessageArrived);
            // The banner stays hidden until a card reports a click or a dissolved group.
            this.addInGroupMucexpansion1.Visible = false;
            // The thread starts before the form is shown, so messages queued by the list
            // constructor are processed as soon as the handle exists.
            _Thread = new Thread(new ThreadStart(UpdateRecentMessage));
            _Thread.Start();
            _isClosed = false;
        }        
        #region 返回关闭事件
        protected override void OnClosing(CancelEventArgs e)
        {
            // Unsubscribing comes before stopping the thread, so no message is queued after the
            // consumer is gone.
            IMPPManager.Instance.GetMessageCenter().VerificationMessageArrived -= new MessageCenter.VerificationMessageArrivedHandler(UCVerificationChat_OnVerificationMessageArrived);
            _Thread.Abort();           
            _isClosed = true;
        }
        #endregion

        #region 验证消息事件
        /// <summary>
        /// Null messages are ignored. Otherwise the taskbar entry flashes, the message is queued
        /// under the lock, and Set wakes the worker if it is waiting.
        /// </summary>
        private void UCVerificationChat_OnVerificationMessageArrived(Chat pChat, XmppMessage pMessage)
        {
            if (pMessage != null)
            {
                Utils.FlashWindow(this.Handle, true);
                lock (_queue.SyncRoot)
                {
                    _queue.Enqueue(pMessage);
                }
                _event.Set();
                return;
            }
        }
        #endregion

        #region 多参数构造
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkGroupVerification"/> class.
        /// </summary>
        /// <param name="list">The messages.</param>
        public WorkGroupVerification(List<XmppMessage> list)
            : this()
        {
            GroupAuthManager.GetInstance().ConsumGroupAuthorityNotify();
            // With no list, the first five history records are loaded. Set only wakes the worker,
            // which finds the queue empty and waits again.
            if (list == null)
            {
                GetHistoryMessage(5, GroupsearchPage, listsid);
                _event.Set();
                return;
            }
            //list 应该去重
            List<XmppMessage> needAddlist = new List<XmppMessage>();
            foreach (XmppMessage message in list)
            {
                // Keeps the first of any messages WorkGroupVerificationUtil.Exists considers equal
                // and preserves the original order. For example, three messages where the third
                // repeats the first leave two.
                if (!WorkGroupVerificationUtil.Exists(message, needAddlist))
                {
                    needAddlist.Add(message);
                }
            }
            list = needAddlist;
            //如果不够5条,增加获取历史的消息                    
            if (list.Count < 5)
            {
                lock (_queue.SyncRoot)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        _queue.Enqueue(list[i]);
                        // Anything that is not exactly a WorkGroupEventNotity is cast to
                        // ContactValidation.
                        if (list[i].GetType() == typeof(WorkGroupEventNotity))
                        {
                            listsid.Add(((WorkGroupEventNotity)list[i]).Sessionid);
                        }
                        else
                        {
                            listsid.Add(((ContactValidation)list[i]).Sessionid);
                        }
                        // Set is called after each enqueue. The worker can only take each message
                        // once the constructor releases the lock.
                        _event.Set();
                    }
                }
                if (listsid != null)                
                {
                    GetHistoryMessage(5 - list.Count, GroupsearchPage, listsid);
                }                
            }
            else
            {                
                lock (_queue.SyncRoot)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        _queue.Enqueue(list[i]);
                        if (list[i].GetType() == typeof(WorkGroupEventNotity))
                        {
                            listsid.Add(((WorkGroupEventNotity)list[i]).Sessionid);
                        }
                        else
                        {
                            listsid.Add(((ContactValidation)list[i]).Sessionid);
                        }
                        _event.Set();
                    }
                } 
            }                      
            // list now refers to the deduplicated copy, so the caller's list is not cleared.
            list.Clear();            
        }

        #endregion

        #region 加入聊天记录
        /// <summary>
        /// 处理队列中的验证消息
        /// </summary>
        public void UpdateRecentMessage()
        {
            // Runs until the thread is stopped. When the queue is empty it blocks on the event and
            // then resets it. Otherwise it takes one message and handles it fully before taking
            // the next.
            while (true)
            {
                if (_queue.Count < 1)
                {
                    _event.WaitOne();
                    _event.Reset();
                }
                else
                {
                    XmppMessage _message;
                    lock (_queue.SyncRoot)
                    {
                        _message = (XmppMessage)_queue.Dequeue();
                    }
                    if (_message != null)
                    {
                        try
                        {
                            // Invoke blocks the worker until the UI thread has run the delegate,
                            // so cards are added or updated in queue order.
                            this.Invoke(new Action(delegate
                            {
                                if (_message.GetType() == typeof(WorkGroupEventNotity))
                                {
                                    // Group events pass their Target group JID and the sender's
                                    // bare JID. If no pending card matches, a new card is built.
                                    if (!FindControl(((WorkGroupEventNotity)_message).Target, new Jid(_message.from).getBareJid(), _message))
                                    {
                                        InvokeAddControl((WorkGroupEventNotity)_message);
                                    }
                                }
                                else
                                {
                                    // A null group JID is how FindControl knows to use its contact
                                    // branch.
                                    if (!FindControl(null, new Jid(_message.from).getBareJid(), _message))
                                    {
                                        InvokeAddControlPerson((ContactValidation)_message);
                                    }
                                }
                            }));
                        }
                        catch (SystemException exc)
                        {
                            // Failures are logged and the loop continues with the next message.
                            Loger.Error(exc);
                        }
                        catch (Exception e)
                        {
                            Loger.Error(e);
                        }
                    }
                }

            }
        }
        #endregion

        #region InvokeAddControl
        /// <summary>
        /// InvokeAddControl调用
        /// </summary>
        /// <param name="_message"></param>
        public void InvokeAddControl(WorkGroupEventNotity _message)
        {
            // These two events never produce a card.
            if (_message.GroupEvent == SystemMessageType.INFO_CC_ACCEPT_VISIT || _message.GroupEvent == SystemMessageType.MU_DISABLE_CHATTING)
            {
                return;
            }
            //根据sessionid找到workgroupauth信息(无论是离线消息还是在线消息，都会本地保存workgroupauthmsg信息)
            List<WorkGroupAuth> workGroupAuthList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.FindWorkGroupAuthMsg(_message.Sessionid);
            ApplicantAddInGroup workGroup = new ApplicantAddInGroup();
            // Maps the event to the card's state. Events not listed leave SetMessage uncalled, and
            // the IsShowCtrl check below then decides whether the card is shown.
            switch (_message.GroupEvent)
            {
                case SystemMessageType.MU_APPLYJOIN:
                case SystemMessageType.INFO_CC_ACCEPT_INVITATION://申请加入和客户同意访问为未处理状态
                    workGroup.SetMessage(GroupAuthType.AskforUntreated, _message);
                    break;
                case SystemMessageType.INFO_SEND_APPLY_SUC:
                case SystemMessageType.INFO_CC_AGREE_INVITATION://申请中
                    workGroup.SetMessage(GroupAuthType.AskforAlreadyAddIng, _message);
                    break;
                case SystemMessageType.INFO_REFUSE:
                case SystemMessageType.INFO_CC_NOTAGREE_INVITATION://已拒绝
                    workGroup.SetMessage(GroupAuthType.AskforAlreadyRefuse, _message);
                    break;
                case SystemMessageType.MU_INVITE:
                    workGroup.SetMessage(GroupAuthType.InviteUntreated, _message);
                    break;
                case SystemMessageType.INFO_SEND_INVITE_SUC:
                    workGroup.SetMessage(GroupAuthType.InviteAlreadyAddIng, _message);
                    break;
                case SystemMessageType.INFO_NOT_AGREE_INVITE:
                    workGroup.SetMessage(GroupAuthType.InviteAlreadyRefuse, _message);//已拒绝
                    break;
            }
            #region 读取本地消息缓存
            if (workGroupAuthList != null && workGroupAuthList.Count > 0)
            {
                // Only the first stored record for the session is applied, after the event-based
                // state.
                workGroup.ReadLocalDate(workGroupAuthList.FirstOrDefault(), _message);
            }
            #endregion

            #region 不能增加控件的slot
            // A rejected card is logged with its message XML and the parent and child group and
            // member fields, then dropped without being added.
            if (!workGroup.IsShowCtrl())
            {
                string error = ", ParentgroupJid:" + _message.ParentgroupJid + ", ParentgroupName:" + _message.ParentgroupName + ", ChildmemberJid:"+ _message.ChildmemberJid + ", ChildmemberName:"+ _message.ChildmemberName;
                Loger.Info("添加验证控件异常：" + _message.toXML()+error);
                return;
            }
            #endregion

            this.skinFlowLayoutPanel1.Controls.Add(workGroup);
            workGroup.RecentlyMessageClick += new ApplicantAddInGroup.RecentlyMessageClickHandler(Contrl_RecentlyMessageClick);
            // Index 0 puts the newest live card at the top. History cards are appended at the
            // bottom.
            this.skinFlowLayoutPanel1.Controls.SetChildIndex(workGroup, 0);
        }

        #endregion

        #region InvokeAddControlPerson
        /// <summary>
        /// InvokeAddControlPerson调用
        /// </summary>
        /// <param name="_message"></param>
        public void InvokeAddControlPerson(ContactValidation _message)
        {
            // Built with the same string argument that GetHistoryMessage uses for non-group
            // records. No click handler is attached, so these cards never raise the banner.
            ApplicantAddInGroup workGroup = new ApplicantAddInGroup("sPersonApplicant");
            // Any other ValidationEvent leaves SetMessagePerson uncalled.
            switch (_message.ValidationEvent)
            {
                case ContactValidationEvent.Request:
                    workGroup.SetMessagePerson(GroupAuthType.AskforSend, _message);
                    break;
                case ContactValidationEvent.Agree:
                    workGroup.SetMessagePerson(GroupAuthType.AskforAgree, _message);
                    break;
                case ContactValidationEvent.Refuse:
                    workGroup.SetMessagePerson(GroupAuthType.AskforRefuse, _message);
                    break;
                case ContactValidationEvent.Trying:
                    workGroup.SetMessagePerson(GroupAuthType.AskforUntreated, _message);
                    break;
            }
            this.skinFlowLayoutPanel1.Controls.Add(workGroup);
            this.skinFlowLayoutPanel1.Controls.SetChildIndex(workGroup, 0);
        }
        /// <summary>
        /// 加入时会提示的状态
        /// </summary>
        private void Contrl_RecentlyMessageClick(bool IsClick, bool HasGroup)
        {
            _hasGroup = HasGroup;
            if (!HasGroup)
            {
                this.addInGroupMucexpansion1.Visible = true;
                this.addInGroupMucexpansion1.SetMessage(7);
                // timer1 ticks after 5000 ms and its handler disables it again, so the banner
                // stays up for about five seconds.
                timer1.Enabled = true;

                return;
            }
            if (IsClick)
            {
                this.addInGroupMucexpansion1.Visible = true;
                timer1.Enabled = true;
            }
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.addInGroupMucexpansion1.Visible = false;
            timer1.Enabled = false;
        }

        /// <summary>
        /// 加载历史
        /// </summary>
        /// <param name="pageLimit"></param>
        /// <param name="pageindex"></param>
        /// <param name="listsid"></param>
        public void GetHistoryMessage(int pageLimit, int pageindex,List<string> listsid=null)
        {
            // Reads up to pageLimit "group_auth" records for page pageindex and passes the session
            // ids in listsid along with the query.
            List<WorkGroupAuth> _workAuthlist = IMPPDAL_InterConnection.Instance.SearchSysMsg("group_auth",pageLimit, pageindex, listsid);
            List<string> SessionStatuslist = new List<string>();

            // Statuses that mark a record as a group request or invitation. Matching uses exact,
            // case-sensitive string equality, so each entry must match the stored text exactly.
            SessionStatuslist.Add("AskforSend");
            SessionStatuslist.Add("AskforUntreated");                        
            SessionStatuslist.Add("AskforAgree");
            SessionStatuslist.Add("AskforRefuse");
            SessionStatuslist.Add("AskForElide");  
            SessionStatuslist.Add("AskforAlreadyRefuse");
            SessionStatuslist.Add("AskforAlreadyAddIng");
            
            
            SessionStatuslist.Add("InviteSend");            
            SessionStatuslist.Add("InviteUntreated");
            SessionStatuslist.Add("InviteAgree");
            SessionStatuslist.Add("InviteRefuse");
            SessionStatuslist.Add("InviteElide");
            SessionStatuslist.Add("InviteAlreadyRefuse");
            SessionStatuslist.Add("InviteAlreadyAddIng");

            if (_workAuthlist.Count > 0)
            {
                foreach (WorkGroupAuth _miniworkAuth in _workAuthlist)
                {
                    //判断类型
                    if (SessionStatuslist.Exists(p => p == _miniworkAuth.SessionStatus))
                    {
                        ApplicantAddInGroup workGroup = new ApplicantAddInGroup();
                        workGroup.ReadLocalDate(_miniworkAuth, null);
                        // History cards are appended without reordering. Only group cards get the
                        // click handler.
                        this.skinFlowLayoutPanel1.Controls.Add(workGroup);
                        workGroup.RecentlyMessageClick += new ApplicantAddInGroup.RecentlyMessageClickHandler(Contrl_RecentlyMessageClick);
                    }
                    else
                    {
                        ApplicantAddInGroup workGroup = new ApplicantAddInGroup("sPersonApplicant");
                        workGroup.ReadLocalDate(_miniworkAuth, null);
                        this.skinFlowLayoutPanel1.Controls.Add(workGroup);
                    }
                }
            }
        }

        #region 滚轮下拉刷新
        private void OnskinFlowLyoutPanel_MouseWeheel(object sender, MouseEventArgs e)
        {
            // Remembers the scroll position so the Paint handler can restore it after more cards
            // are loaded.
            GroupScrollValue = this.skinFlowLayoutPanel1.VerticalScroll.Value;
            // Scrolling past the panel's Scrollindex loads the next page of five. GroupsearchPage
            // starts at 0, so the first extra load requests page 1.
            if (skinFlowLayoutPanel1.VerticalScroll.Value > skinFlowLayoutPanel1.Scrollindex)
            {
                GroupsearchPage++;
                GetHistoryMessage(5, GroupsearchPage, listsid);
            }
            else
            {
                this.skinFlowLayoutPanel1.Invalidate();
            }
        }
        #endregion

        #region 滚动条刷新
        private int GroupScrollValue;
        private int GroupsearchPage;
        private void skinFlowLayoutPanel1_Scroll(object sender, ScrollEventArgs e)
        {
            GroupScrollValue = this.skinFlowLayoutPanel1.VerticalScroll.Value;
            // Same paging rule as the wheel handler, but it compares the scroll event's NewValue.
            if (e.NewValue > skinFlowLayoutPanel1.Scrollindex)
            {
                GroupsearchPage++;
                GetHistoryMessage(5, GroupsearchPage,listsid);
            }
            else
            {
                this.skinFlowLayoutPanel1.Invalidate();
            }            
        }


        private void skinFlowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.FromArgb(185, 185, 185), 3);
            // Draws a 3-pixel grey line down the panel at x = 551.
            g.DrawLine(p, 551, 0, 551, 416);
            // Once at least two extra pages have been loaded, every repaint puts the scroll bar
            // back at the last recorded position.
            if (GroupsearchPage > 1)
            {
                this.skinFlowLayoutPanel1.VerticalScroll.Value = GroupScrollValue;
            }
        }
        #endregion

        #region 找到控件，更新状态
        /// <summary>
        /// Returns true and moves the card to the top after updating it, when a still-pending card
        /// matches the message. Returns false when a new card should be added instead.
        /// </summary>
        private bool FindControl(string groupjid, string sendpersonid, XmppMessage message)
        {
            // For synchronised messages, the card is looked up by the message's to address instead
            // of the sender.
            if (message.IsSyncMsg)
            {
                sendpersonid = message.to;
            }
            string _childgroupjid = "";

            // The child group key comes from GroupJid for accept-invitation events and from
            // ApplicantJid for agree or not-agree events. All other events use an empty string,
            // which matches cards whose lblAgreeOrRefuse tag is absent or empty.
            if (message is WorkGroupEventNotity)
            {
                var m = message as WorkGroupEventNotity;
                if (m.GroupEvent == SystemMessageType.INFO_CC_ACCEPT_INVITATION)
                {
                    _childgroupjid = (message as WorkGroupEventNotity).GroupJid;
                }
                else if (m.GroupEvent == SystemMessageType.INFO_CC_NOTAGREE_INVITATION ||            //拒绝邀请消息
                        m.GroupEvent == SystemMessageType.INFO_CC_AGREE_INVITATION)      //同意邀请消息
                {
                    _childgroupjid = (message as WorkGroupEventNotity).ApplicantJid;
                }
            }

            for (int i = 0; i < skinFlowLayoutPanel1.Controls.Count; i++)
            {
                // Only ApplicantAddInGroup cards are ever added to this panel by this class, so
                // the cast holds for them.
                ApplicantAddInGroup _Controlcurrent = (ApplicantAddInGroup)skinFlowLayoutPanel1.Controls[i];
                VerifyInfo _ctrlInfo = new VerifyInfo();
                // Rebuilds each card's key from its child controls by name. A visible SkinButton
                // marks the card as still pending. Tags supply the group, sender and child group
                // JIDs. IsPerson takes the visibility of the lblApplicantGroup label.
                for (int j = 0; j < _Controlcurrent.Controls.Count; j++)
                {
                    if (_Controlcurrent.Controls[j].GetType() == typeof(SkinButton) &&
                        _Controlcurrent.Controls[j].Visible)
                    {
                        _ctrlInfo.HandleState = true;
                    }
                    if (_Controlcurrent.Controls[j].Name == "lblApplicantGroup")
                    {
                        _ctrlInfo.GroupJid = _Controlcurrent.Controls[j].Tag.ToString();
                    }
                    if (_Controlcurrent.Controls[j].Name == "lblApplicantPerson")
                    {
                        if (_Controlcurrent.Controls[j].Tag != null)
                        {
                            _ctrlInfo.SendPersonJid = _Controlcurrent.Controls[j].Tag.ToString();
                        }
                    }
                    if (_Controlcurrent.Controls[j].GetType() == typeof(SkinLabel))
                    {
                        if (_Controlcurrent.Controls[j].Name == "lblApplicantGroup")
                        {
                            _ctrlInfo.IsPerson = _Controlcurrent.Controls[j].Visible;
                        }
                    }

                    if (_Controlcurrent.Controls[j].Name == "lblAgreeOrRefuse")//新建的邀请类型标签字段（同意拒绝对应的公司JID）
                    {
                        if (_Controlcurrent.Controls[j].Tag != null)
                        {
                            _ctrlInfo.ChildGroupJid = _Controlcurrent.Controls[j].Tag.ToString();
                        }
                    }
                }
                // Only pending cards from the same sender are candidates. For example, a message
                // from a@x/pc has the bare JID a@x and matches a card whose lblApplicantPerson tag
                // is a@x.
                if (_ctrlInfo.SendPersonJid == sendpersonid && _ctrlInfo.HandleState)
                {
                    // Contact messages compare the card's Tag with message.id. The first candidate
                    // card ends the search either way, because a mismatch returns false at once.
                    if (groupjid == null && _ctrlInfo.IsPerson == false)//表示是alertForm中点击添加好友的提示(客户端发送)
                    {
                        if (_Controlcurrent != null &&
                            _Controlcurrent.Tag is string &&
                            !string.IsNullOrEmpty(_Controlcurrent.Tag as string) &&
                            message != null &&
                            !string.IsNullOrEmpty(message.id) &&
                            _Controlcurrent.Tag as string == message.id)//判断是否是同一个记录
                        {
                            this.skinFlowLayoutPanel1.Controls.SetChildIndex(skinFlowLayoutPanel1.Controls[i], 0);
                            _Controlcurrent.UpdateControl(message);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //邀请的直接更新
                        //被邀请进入的工作组更新状态
                        if (_ctrlInfo.GroupJid == groupjid && _childgroupjid == _ctrlInfo.ChildGroupJid)
                        {
                            // Accept-invitation and apply-join messages always get a new card,
                            // even when a matching card exists.
                            if ((message is WorkGroupEventNotity) && ((message as WorkGroupEventNotity).GroupEvent == SystemMessageType.INFO_CC_ACCEPT_INVITATION || (message as WorkGroupEventNotity).GroupEvent == SystemMessageType.MU_APPLYJOIN))
                            {
                                return false;
                            }
                            this.skinFlowLayoutPanel1.Controls.SetChildIndex(skinFlowLayoutPanel1.Controls[i], 0);
                            _Controlcurrent.UpdateControl(message);
                            return true;
                        }
                    }
                }
            }
            // Reached when no pending card matched, so the caller adds a new card.
            return false;
        }
        #endregion
    }
}
