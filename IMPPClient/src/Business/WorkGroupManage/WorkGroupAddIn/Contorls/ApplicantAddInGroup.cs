using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using Utilities.Lib.Base.NLog;
using SELTEVIK.IMPP.DAL;

using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Framework.Utils;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class ApplicantAddInGroup : UserControl
    {
        UserInfo addUserInfo = new UserInfo();
        /// <summary>
        /// 苹果企业证书名称
        /// </summary>
        public const string IOS_RESOURCE_NAME = "imp_ios";

        /// <summary>
        /// 安卓企业证书名称
        /// </summary>
        public const string Android_RESOURCE_NAME = "imp_android";

        private IContainer components;
        private PictureBox picUPhoto;
        private SkinLabel lblApplicantPerson;
        private SkinLabel skinLabel2;
        private SkinLabel lblApplicantGroup;
        private SkinLabel skinLabel4;
        private SkinLabel lblApplicantmessage;
        private SkinLabel lblApplicantTime;
        private SkinLabel skinLabel7;
        private SkinButton btnAgree;
        private SkinLabel lblbtnElide;
        private SkinLabel lblchange;
        private SkinLabel lblAgreeOrRefuse;
        private ToolTip toolTip1;
        private SkinButton btnRefuse;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;

        /// <summary>
        /// 名称标签显示的最大字节数，超出部分以“...”结尾（全称放在提示里）
        /// </summary>
        private const int _subStringNumber = 16;

        private string _rosterRemarksText = string.Empty; //申请人、邀请人的全称（备注名）
        private string _chatRoomText = string.Empty;      //工作组全称
        private string _groupName = string.Empty;         //联系人验证消息中的分组名
        private string fromJid;                           //消息发送者（不含资源）
        private string _childGroupJid = string.Empty;     //申请加入工作组的子群
        private string _childGroupName = string.Empty;
        private bool _isPersonApplicant;                  //联系人验证消息的条目（"sPersonApplicant"）

        /// <summary>
        /// 点击后回报：IsClick 为点击，HasGroup 为该工作组在本客户端是否还存在（false 时提示已解散）
        /// </summary>
        public delegate void RecentlyMessageClickHandler(bool IsClick, bool HasGroup);

        public event RecentlyMessageClickHandler RecentlyMessageClick;

        public ApplicantAddInGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 联系人验证消息（"sPersonApplicant"）的条目，内容由 SetMessagePerson、ReadLocalDate 填写
        /// </summary>
        public ApplicantAddInGroup(string applicantType)
            : this()
        {
            _isPersonApplicant = applicantType == "sPersonApplicant";
        }

        /// <summary>
        /// 同意操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAgree_Click(object sender, EventArgs e)
        {
            // The buttons are hidden first so that a second click cannot send the approval twice.
            BtnVisisble();
            lblchange.Visible = true;
            lblchange.Text = "已同意"; 

            // A contact request is answered to the requester (this.Tag is its session), with the contact group it
            // named, and kept as agreed; it has no group to join.
            if (_isPersonApplicant)
            {
                PersonAuthManager.GetInstance().SendAgree(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(), _groupName);
                IMPPDAL.Instance.UpdateSysMsg(new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.P2PInviteAgree.ToString()));
                return;
            }

            String action = String.Empty;
            // HandleSysMsg returns true when this notice already has a stored decision, which it
            // writes into action. The panel then only shows that decision instead of sending
            // anything again.
            if (IMPPDAL.Instance.HandleSysMsg(this.Tag.ToString(), out action))
            {
                // Any stored action other than AskforAgree or InviteAgree counts as a refusal, so
                // the label is switched to the refused text.
                if (action.ToUpper() != GroupAuthType.AskforAgree.ToString().ToUpper()
                    && action.ToUpper() != GroupAuthType.InviteAgree.ToString().ToUpper())
                {
                    lblchange.Text = "已拒绝";
                }
                if (RecentlyMessageClick != null)
                {
                    RecentlyMessageClick(true, true);
                    return;
                }
            }
            else
            {

                //判断工作组人员是否已达到上限
                if (lblApplicantmessage.Tag == null)
                {
                    // GetChat returns null when this client no longer holds the group, for example
                    // after being removed or after the group was dissolved. That case is handled
                    // in the else branch.
                    var chatRoom = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(lblApplicantGroup.Tag.ToString());

                    if (chatRoom != null)
                    {
                        // An empty _childGroupJid means a person is applying to join. Otherwise a
                        // child group is asking to be linked under this group.
                        if (String.IsNullOrEmpty(_childGroupJid))
                        {
                            GroupAuthManager.GetInstance().SendAgree(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(),
                                _chatRoomText, lblApplicantGroup.Tag.ToString());
                        }
                        else
                        {
                            GroupAuthManager.GetInstance().SendGroupAgree(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(),
                                                                          lblApplicantGroup.Text,
                                                                          lblApplicantGroup.Tag.ToString(), _childGroupJid,
                                                                          _childGroupName);
                        }
                        //发送工作组确认请求广播，给所有的群管理员
                        GroupAuthManager.GetInstance().SendAdministratorsNotify(this.Tag.ToString(), lblApplicantGroup.Tag.ToString(), GroupAuthType.AskforAgree);

                        var model = new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.AskforAgree.ToString());

                        // The decision is stored before membership changes. If this notice is
                        // opened again, HandleSysMsg then reports it as already handled.
                        IMPPDAL.Instance.UpdateSysMsg(model);

                        //判断是添加子群还是父群
                        if (String.IsNullOrEmpty(_childGroupJid))
                        {
                            //添加联系人,添加昵称
                            UserInfo user = new UserInfo();
                            user.Name = lblApplicantPerson.Text;
                            user.Jid = lblApplicantPerson.Tag.ToString();
                            List<UserInfo> userList = new List<UserInfo>();
                            userList.Add(user);
                            GroupMemberManager.AddMember(chatRoom, userList);
                        }
                        else
                        {
                            var workArgs = new List<string>()
                            {
                                lblApplicantGroup.Tag.ToString(),
                                lblApplicantGroup.Text,
                                _childGroupJid,
                                _childGroupName
                            };
                            // The HTTP call runs on a BackgroundWorker so the UI thread does not
                            // block. RunWorkerCompleted is raised back on the UI thread because
                            // the worker is started from the click handler.
                            var addGroupWorker = new BackgroundWorker();
                            addGroupWorker.DoWork += AddGroupWorker_DoWork;
                            addGroupWorker.RunWorkerCompleted += AddGroupWorker_RunWorkerCompleted;
                            addGroupWorker.RunWorkerAsync(workArgs);
                        }
                    }
                    else//该工作组移除自己，群不存在
                    {
                        if (RecentlyMessageClick != null)
                        {
                            BtnVisisble();
                            lblchange.Visible = true;
                            lblchange.Text = "已解散"; 
                            RecentlyMessageClick(true, false);
                            return;
                        }
                    }
                }
                else
                {
                    //异步获取工作组是否已经达到最大人数
                    Task.Factory.StartNew(() =>
                    {
                        // This runs on a thread-pool thread, so CheckMucMemberIsLimit is entered
                        // off the UI thread. That is why it marshals its UI work with Invoke.
                        try
                        {
                            var check = ServiceManager.MUCWService.checkMucMemberIsLimit(this.lblApplicantGroup.Tag.ToString());
                            this.CheckMucMemberIsLimit(check);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error("CheckMucMemberIsLimit", ex);
                            this.BeginInvoke(new Action(() =>
                            {
                                lblchange.Visible = false;
                                MessageBoxEx.Show(@"同意加入工作组失败！", @"信息提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                        }
                    });
                }
            }

            //设置名称带...的鼠标悬停提示
            if (lblApplicantPerson.Text.Contains("..."))
            {
                // The label holds a shortened name ending in "...", so the tooltip carries the
                // full text.
                this.toolTip1.SetToolTip(lblApplicantPerson, this._rosterRemarksText);
            }

            if (lblApplicantGroup.Text.Contains("..."))
            {
                this.toolTip1.SetToolTip(lblApplicantGroup, this._chatRoomText);
            }
        }

        private void AddGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string> args = (List<string>)e.Argument;
                string url = WorkGroupManageHttp.Address;
                string uri = string.Format("{0}/ifim/muc/groupRelation/addChildGroups", url);
                string parentGroupJid = args[0];
                string parentGroupName = args[1];
                string childGroupJid = args[2];
                string childGroupName = args[3];
                // The childGroups JSON is built by hand, so both values are escaped. A name
                // containing a quote would otherwise end the JSON string early.
                string childGroups = "[{\"childGroupJid\": \"" + utils.JSON.Escape(childGroupJid) + "\"," + "\"childGroupName\": \"" + utils.JSON.Escape(childGroupName) + "\"" + "}]";
                string operatorJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                string operateType = "addChild";
                // Every field is form-encoded. Values containing '&', '=' or spaces would
                // otherwise split or corrupt the POST body.
                string postData = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroups={2}&operatorJid={3}&operateType={4}",
                                                FormEncode(parentGroupJid), FormEncode(parentGroupName), FormEncode(childGroups.ToString()),
                                                FormEncode(operatorJid), FormEncode(operateType));
                HttpItem item = ServiceManager.GetHttpItem(uri, "POST", postData);
                HttpResult httpResult = new HttpHelper().GetHtml(item);
                dynamic json = utils.JSON.DynamicParse(httpResult.Html);
                // Success requires the parsed reply to have data.result equal to "success". Any
                // other reply is logged with the raw body and counted as a failure.
                if (json != null && json.data.result == "success")
                {
                    e.Result = true;
                }
                else
                {
                    Loger.Info("添加子群接口访问失败：" + httpResult.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                // After an exception e.Result stays null, and the completed handler treats that as
                // a failure.
                Loger.Error("AddGroupWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// A null value becomes an empty string before encoding, so a missing field is sent as
        /// empty. EscapeDataString percent-encodes reserved characters; for example "a&amp;b"
        /// becomes "a%26b".
        /// </summary>
        private static string FormEncode(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        private void AddGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null or non-bool result, as left by an exception in DoWork, is treated as failure.
            bool resulte = e.Result is bool ? (bool)e.Result : false;//请求是否成功
            if (!resulte)
            {
                MessageBoxEx.Show(@"添加子群失败！ ", @"信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The room is looked up again at completion time, since it may have been left while
            // the request ran.
            var chatRoom = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(lblApplicantGroup.Tag.ToString());
            if (chatRoom != null)
            {
                // The local room is bound to the child group only after the server confirms the
                // link.
                chatRoom.addNewGroups(new List<ChildGroup>() { new ChildGroup(_childGroupJid, _childGroupName) });//绑定子群
            }
        }

        /// <summary>
        /// Called from a thread-pool thread. With limit true the applicant is not added and only a
        /// warning is shown.
        /// </summary>
        private void CheckMucMemberIsLimit(bool limit)
        {
            //工作组人数已经超过工作组上限，不同意加入工作组
            if (limit == true)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        MessageBoxEx.Show(@"该工作组人员已达到上限，无法加入。", @"信息提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
                else
                {
                    MessageBoxEx.Show(@"该工作组人员已达到上限，无法加入。", @"信息提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else//同意加入工作组
            {
                // Invoke is always used here because this path is only reached from the background
                // task. The network and database calls below stay on that background thread.
                this.Invoke(new Action(() =>
                {
                    BtnVisisble();
                    lblchange.Visible = true;
                    lblchange.Text = "已同意";
                }));

                GroupAuthManager.GetInstance().SendAgreeToJoin(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(), lblApplicantGroup.Tag.ToString(), _chatRoomText);

                // The invite path records InviteAgree rather than AskforAgree, which keeps the two
                // kinds of approval apart in stored notices.
                var model = new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.InviteAgree.ToString());
                IMPPDAL.Instance.UpdateSysMsg(model);

                var chatRoom = GroupMemberManager.GroupAddMember(lblApplicantGroup.Tag.ToString(), _chatRoomText);

                //工作组添加新人后，更新音视频服务器服务
                string roomID = lblApplicantGroup.Tag.ToString();
                if (!string.IsNullOrEmpty(roomID))
                {
                    // The audio/video room is told that the current user joined, so group calls
                    // include this member.
                    AVRoomManager.Instance.ChangeMemberRequest(string.Empty, roomID, new List<string>() { IMPPManager.Instance.UserInfo.Jid }, ChangeMemberEnum.Add);
                }

                if (chatRoom != null)
                {
                    // The joined group is marked as the user's own and its parent flag is cleared.
                    // The parent-group query started below sets that flag again where it applies.
                    chatRoom.IsMyOwnGroup = true;
                    if (chatRoom.IsParentGroup)
                    {
                        chatRoom.IsParentGroup = false;
                    }
                }
                BackgroundWorker queryParentGoups = new BackgroundWorker();//查询父群列表，将此群设置为父群
                queryParentGoups.DoWork += QueryParentGoups_DoWork;
                queryParentGoups.RunWorkerAsync(lblApplicantGroup.Tag.ToString());
            }
        }

        /// <summary>
        /// 拒绝操作
        /// </summary>
        private void btnRefuse_Click(object sender, EventArgs e)
        {
            BtnVisisble();
            lblchange.Visible = true;
            lblchange.Text = "已拒绝";

            if (_isPersonApplicant)
            {
                PersonAuthManager.GetInstance().SendRefuse(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(), _groupName);
                IMPPDAL.Instance.UpdateSysMsg(new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.P2PInviteRefuse.ToString()));
                return;
            }

            String action;
            // Another administrator may have decided already: only that decision is shown.
            if (IMPPDAL.Instance.HandleSysMsg(this.Tag.ToString(), out action))
            {
                if (action.ToUpper() == GroupAuthType.AskforAgree.ToString().ToUpper()
                    || action.ToUpper() == GroupAuthType.InviteAgree.ToString().ToUpper())
                {
                    lblchange.Text = "已同意";
                }
                return;
            }

            if (lblApplicantmessage.Tag == null)//拒绝申请
            {
                if (String.IsNullOrEmpty(_childGroupJid))
                {
                    GroupAuthManager.GetInstance().SendRefuse(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(),
                        _chatRoomText, lblApplicantGroup.Tag.ToString());
                }
                else
                {
                    GroupAuthManager.GetInstance().SendGroupRefuse(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(),
                        lblApplicantGroup.Text, lblApplicantGroup.Tag.ToString(), _childGroupJid, _childGroupName);
                }
                GroupAuthManager.GetInstance().SendAdministratorsNotify(this.Tag.ToString(), lblApplicantGroup.Tag.ToString(), GroupAuthType.AskforRefuse);
                IMPPDAL.Instance.UpdateSysMsg(new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.AskforRefuse.ToString()));
            }
            else//拒绝邀请
            {
                GroupAuthManager.GetInstance().SendRefuseToJoin(this.Tag.ToString(), lblApplicantPerson.Tag.ToString(),
                    _chatRoomText, lblApplicantGroup.Tag.ToString());
                IMPPDAL.Instance.UpdateSysMsg(new WorkGroupAuth(this.Tag.ToString(), GroupAuthType.InviteRefuse.ToString()));
            }
        }

        /// <summary>
        /// 忽略操作：不回复对方，只记下已忽略
        /// </summary>
        private void lblbtnElide_Click(object sender, EventArgs e)
        {
            BtnVisisble();
            lblchange.Visible = true;
            lblchange.Text = "已忽略";
            var type = _isPersonApplicant ? GroupAuthType.P2PInviteUntreated
                : lblApplicantmessage.Tag == null ? GroupAuthType.AskForElide : GroupAuthType.InviteElide;
            IMPPDAL.Instance.UpdateSysMsg(new WorkGroupAuth(this.Tag.ToString(), type.ToString()));
        }

        private void lblbtnElide_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblbtnElide_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 点击申请人：显示其名片
        /// </summary>
        private void lblApplicantPerson_Click(object sender, EventArgs e)
        {
            if (lblApplicantPerson.Tag == null)
                return;
            UserInfo userInfo = UserInfoManager.getUserInfo(lblApplicantPerson.Tag.ToString(), true);
            if (userInfo != null)
            {
                new frmUserInfoShow(userInfo, Cursor.Position).Show();
            }
        }

        private void lblApplicantPerson_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblApplicantPerson_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 点击工作组：打开工作组窗口；本客户端已没有该工作组时回报（提示已解散）
        /// </summary>
        private void lblApplicantGroup_Click(object sender, EventArgs e)
        {
            if (lblApplicantGroup.Tag == null)
                return;
            var chatRoom = IMPPManager.Instance.MucManager.GetChat(lblApplicantGroup.Tag.ToString()) as com.vision.smack.muc.ChatRoom;
            if (chatRoom != null)
            {
                UtilsForm.ShowChatFrmLevel(chatRoom, false);
            }
            else if (RecentlyMessageClick != null)
            {
                RecentlyMessageClick(true, false);
            }
        }

        private void lblApplicantGroup_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblApplicantGroup_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 查询工作组名称（本地没有该工作组时）
        /// </summary>
        private void QueryGroupInfoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MucInforDTO mucInfo = ServiceManager.MUCWService.queryMucInforByJID((string)e.Argument);
                e.Result = mucInfo == null ? null : mucInfo.naturalname;
            }
            catch (Exception ex)
            {
                Loger.Error("QueryGroupInfoWorker_DoWork", ex);
            }
        }

        private void QueryGroupInfoWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string name = e.Result as string;
            if (string.IsNullOrEmpty(name) || IsDisposed)
                return;
            _chatRoomText = name;
            lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");
            if (lblApplicantGroup.Text.Contains("..."))
            {
                this.toolTip1.SetToolTip(lblApplicantGroup, _chatRoomText);
            }
        }
    }
}
