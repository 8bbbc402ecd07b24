/*
 * Fills one work-group notification card: it shows who applied or invited, the target work group,
 * the state, the date and an avatar, all taken from a WorkGroupEventNotity. SetMessage first
 * strips line breaks from the message's Params. It then switches on the GroupAuthType to pick
 * which labels are shown, what text they carry and where they sit; the labels are chained left to
 * right by adding each one's width to its X position. After the switch it adds tooltips and the
 * user avatar. A guarded block then overrides the layout and image for group-to-work-group events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.RosterRemarks;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ChatManager;
using com.vision.smack.packet;
using System.ComponentModel.Design;
using System.Xml.Linq;
using IMPP.Client.Business;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class ApplicantAddInGroup : UserControl
    {
        #region 申请加入工作组UI事件处理操作
        /// <summary>
        /// 设置工作组消息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="_message"></param>
        public void SetMessage(GroupAuthType type, WorkGroupEventNotity _message)
        {
            // Params is treated as an empty string from here on, so the Contains and Replace calls
            // below and UpdatelblApplicantmessage never receive null.
            if (_message.Params == null)
            {
                _message.Params = string.Empty;
            }
            if (!string.IsNullOrEmpty(_message.Params))
            {
                // Line breaks are removed so the text fits on a single-line label. For example,
                // "a\r\nb" becomes "ab". "\r\n" is replaced before a lone "\n" so no stray "\r" is
                // left behind.
                if (_message.Params.Contains("\r\n") || _message.Params.Contains("\n"))
                {
                    string[] str = {"\r\n", "\n"};
                    for (int i = 0; i < str.Length; i++)
                    {
                        _message.Params = _message.Params.Replace(str[i], string.Empty);
                    }
                }
            }

            // IsSetIcon records whether a branch resolved a sender whose avatar should be drawn
            // after the switch. userInfo may stay null even when IsSetIcon is true, and in that
            // case addUserInfo is used.
            bool IsSetIcon = false;
            UserInfo userInfo = null;
            switch (type)
            {
                // Pending application. The group name is taken from the text after the literal
                // "申请加入工作组". For example, "X申请加入工作组Dev" splits into ["X", "Dev"] and gives "Dev".
                // The marker has no regex metacharacters, so Regex.Split behaves as a plain split
                // here.
                case GroupAuthType.AskforUntreated:
                    #region 申请待处理判断
                    string[] body = System.Text.RegularExpressions.Regex.Split(_message.body.text, "申请加入工作组");
                    // The applicant's bare JID is kept in the label's Tag. Later lookups, such as
                    // the roster remark on the next line, key on this value.
                    lblApplicantPerson.Tag = new Jid(_message.from).getBareJid();

                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    if (body.Length > 1)
                        _chatRoomText = body[1];
                    else
                    {
                        // Second wording, used when the first marker is absent: "申请将A工作组加入工作组B"
                        // splits on "申请将" into ["", "A工作组加入工作组B"]. That splits again on "工作组加入工作组"
                        // into ["A", "B"], so the group name is "B". If either split finds no
                        // marker, _chatRoomText keeps whatever value it held before.
                        string body2 = "申请将";
                        string body_2 = "工作组加入工作组";

                        string[] body3 = System.Text.RegularExpressions.Regex.Split(_message.body.text, body2);

                        if (body3.Length > 1)
                        {
                            string[] body4 = System.Text.RegularExpressions.Regex.Split(body3[1], body_2);

                            if (body4.Length > 1)
                            {
                                _chatRoomText = body4[1];
                            }
                        }
                    }

                    // The group label shows a shortened form cut by RegValue.CutByteString with
                    // "..." as the suffix. The full name stays in _chatRoomText for the tooltip
                    // after the switch.
                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");

                    // Target identifies the work group. The dissolved-group check below looks up a
                    // chat by this Tag.
                    lblApplicantGroup.Tag = _message.Target;

                    if (_message.Params == null)
                    {
                        _message.Params = string.Empty;
                    }
                    UpdatelblApplicantmessage(_message.Params);

                    // The date is built from its parts with no zero padding, in the form
                    // year年month月day日, so month 3 shows as "3", not "03". Convert.ToDateTime
                    // throws if Time cannot be parsed, and this happens outside the try block.
                    DateTime dt = Convert.ToDateTime(_message.Time);
                    string dtApplicant = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                    lblApplicantTime.Text = dtApplicant;
                    lblchange.Visible = false;
                    lblAgreeOrRefuse.Visible = false;
                    // Each label is placed right after the previous one's right edge, so the
                    // sentence reads person, verb, group. This needs the widths of the earlier
                    // labels, which were set by the text assignments above.
                    this.skinLabel2.Location = new System.Drawing.Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, this.skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new System.Drawing.Point(skinLabel2.Location.X + skinLabel2.Width, this.lblApplicantGroup.Location.Y);
                    // The control's Tag carries the session id so that code handling this card can
                    // tell which notification it belongs to.
                    this.Tag = _message.Sessionid;
                    if (null != _message.from)
                    {
                        // Splitting on '/' drops the resource part, which leaves the bare JID used
                        // for the user lookup.
                        fromJid = _message.from.Split('/')[0];
                        userInfo = UserInfoManager.getUserInfo(fromJid, false);
                        IsSetIcon = true;
                    }

                    // If MucManager has no ChatRoom for the target, the group is treated as gone:
                    // the action buttons are hidden and the state reads "已解散" (dissolved).
                    if (IMPPManager.Instance.MucManager.GetChat(lblApplicantGroup.Tag.ToString()) as ChatRoom == null)
                    {
                        BtnVisisble();
                        lblchange.Visible = true;
                        lblchange.Text = "已解散";
                    }
                    break;
                #endregion
                // Own application refused. No sender name is shown: the fixed sentence in
                // lblAgreeOrRefuse is followed by the group name taken directly from Params.
                case GroupAuthType.AskforAlreadyRefuse:
                    #region 申请已拒绝判断
                    LblVisisble();
                    BtnVisisble();

                    _chatRoomText = _message.Params;

                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");

                    lblApplicantGroup.Tag = _message.Target;
                    lblchange.Visible = true;
                    lblchange.Text = "已拒绝";
                    lblAgreeOrRefuse.Visible = true;
                    lblApplicantPerson.Visible = false;
                    skinLabel2.Visible = false;
                    lblAgreeOrRefuse.Text = "管理员已拒绝您加入工作组";
                    lblApplicantGroup.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y + 1);
                    this.Tag = _message.Sessionid;
                    if (null != _message.from)
                    {
                        fromJid = _message.from.Split('/')[0];
                        userInfo = UserInfoManager.getUserInfo(fromJid, false);
                        IsSetIcon = true;
                    }
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "申请时间:";
                    // The "application time" row uses fixed coordinates and the long date format
                    // of the current culture. This differs from the hand-built date used in the
                    // pending case.
                    this.skinLabel4.Location = new System.Drawing.Point(75, 34);
                    DateTime dt2 = Convert.ToDateTime(_message.Time);
                    string dtApplicant2 = dt2.ToLongDateString().ToString();
                    lblApplicantmessage.Visible = true;
                    lblApplicantmessage.Text = dtApplicant2;
                    lblApplicantmessage.Location = new System.Drawing.Point(131, 34);
                    break;
                #endregion
                // Own application accepted. This mirrors the refused case but sets no group Tag,
                // no avatar and no date row.
                case GroupAuthType.AskforAlreadyAddIng:
                    #region 申请已加入
                    LblVisisble();
                    BtnVisisble();

                    _chatRoomText = _message.Params;

                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");

                    lblchange.Visible = true;
                    lblchange.Text = "已加入";
                    lblAgreeOrRefuse.Visible = true;
                    lblApplicantPerson.Visible = false;
                    skinLabel2.Visible = false;
                    lblAgreeOrRefuse.Text = "管理员已同意您加入工作组";
                    lblApplicantGroup.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y);
                    this.Tag = _message.Sessionid;
                    break;
                #endregion
                // Pending invitation. The text must contain "邀请您加入工作组", because index [1] is read
                // with no length check.
                case GroupAuthType.InviteUntreated:
                    #region 邀请待处理
                    LblVisisble();
                    string[] body5 = System.Text.RegularExpressions.Regex.Split(_message.body.text, "邀请您加入工作组");

                    lblApplicantPerson.Tag = new Jid(_message.from).getBareJid();

                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");

                    // Everything after the invitation marker is taken as the group name.
                    _chatRoomText = body5[1];


                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");
                    lblApplicantGroup.Tag = _message.Target;
                    lblchange.Visible = false;
                    lblAgreeOrRefuse.Visible = false;
                    // The connector label is reworded for invitations, so its width and the group
                    // label's position are computed from this new text.
                    skinLabel2.Text = "邀请您加入工作组";
                    if (null != _message.from)
                    {
                        fromJid = _message.from.Split('/')[0];
                        userInfo = UserInfoManager.getUserInfo(fromJid, false);
                        IsSetIcon = true;
                    }
                    this.skinLabel2.Location = new System.Drawing.Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, this.skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new System.Drawing.Point(skinLabel2.Location.X + skinLabel2.Width, this.lblApplicantGroup.Location.Y);
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "邀请时间:";
                    lblApplicantTime.Visible = true;
                    DateTime dt3 = Convert.ToDateTime(_message.Time);
                    string dtApplicant3 = string.Format("{0}年{1}月{2}日", dt3.Year, dt3.Month, dt3.Day);
                    lblApplicantTime.Text = dtApplicant3;
                    lblApplicantTime.Location = new System.Drawing.Point(128, 34);
                    this.Tag = _message.Sessionid;
                    break;
                #endregion
                // Invitation refused. The group name follows "拒绝加入工作组" in the body; as in the
                // pending invitation, index [1] requires the marker to be present.
                case GroupAuthType.InviteAlreadyRefuse:
                    #region 邀请已拒绝
                    LblVisisble();
                    BtnVisisble();

                    string[] body7 = System.Text.RegularExpressions.Regex.Split(_message.body.text, "拒绝加入工作组");


                    _chatRoomText = body7[1];

                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");

                    lblApplicantGroup.Tag = _message.Target;
                    lblchange.Visible = true;
                    lblchange.Text = "已拒绝";
                    lblAgreeOrRefuse.Visible = true;
                    lblApplicantPerson.Visible = true;
                    skinLabel2.Visible = false;
                    if (null != _message.from)
                    {
                        fromJid = _message.from.Split('/')[0];
                        userInfo = UserInfoManager.getUserInfo(fromJid, false);
                        IsSetIcon = true;
                        // The sender's roster remark replaces the display name on the fetched
                        // UserInfo before that object is used for the avatar below.
                        _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(fromJid, "");
                        if (null != userInfo)
                            userInfo.Name = _rosterRemarksText;
                        lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                        lblApplicantPerson.Tag = fromJid;
                    }
                    lblAgreeOrRefuse.Text = "拒绝加入工作组";
                    // The fixed phrase label is placed after the person label, and the group label
                    // after that, moving up 1 pixel to line up with the other labels.
                    lblAgreeOrRefuse.Location = new System.Drawing.Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, lblAgreeOrRefuse.Location.Y - 1);
                    lblApplicantGroup.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y);
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "邀请时间:";
                    lblApplicantTime.Visible = true;
                    DateTime dt4 = Convert.ToDateTime(_message.Time);
                    string dtApplicant4 = string.Format("{0}年{1}月{2}日", dt4.Year, dt4.Month, dt4.Day);
                    lblApplicantTime.Text = dtApplicant4;
                    lblApplicantTime.Location = new System.Drawing.Point(128, 34);
                    this.Tag = _message.Sessionid;

                    // Same dissolved-group check as in the pending application. It overrides "已拒绝"
                    // with "已解散" when the chat no longer exists.
                    if (IMPPManager.Instance.MucManager.GetChat(lblApplicantGroup.Tag.ToString()) as ChatRoom == null)
                    {
                        BtnVisisble();
                        lblchange.Visible = true;
                        lblchange.Text = "已解散";
                    }
                    break;
                #endregion
                // Invitation accepted. The person first defaults to the message recipient (to). If
                // a sender is present, the sender's JID and remark replace it.
                case GroupAuthType.InviteAlreadyAddIng:
                    #region 邀请已加入
                    LblVisisble();
                    BtnVisisble();

                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(_message.to, "");
                    lblApplicantPerson.Tag = _message.to;

                    _chatRoomText = _message.Params;

                    lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");
                    lblApplicantGroup.Tag = _message.Target;
                    lblApplicantGroup.Location = new System.Drawing.Point(230, 13);
                    lblchange.Visible = true;
                    lblchange.Text = "已加入";
                    lblAgreeOrRefuse.Visible = true;
                    lblApplicantPerson.Visible = true;
                    skinLabel2.Visible = false;
                    if (null != _message.from)
                    {
                        fromJid = _message.from.Split('/')[0];
                        userInfo = UserInfoManager.getUserInfo(fromJid, false);
                        IsSetIcon = true;

                        _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(fromJid, "");
                        lblApplicantPerson.Tag = fromJid;
                    }
                    // The person text is set after the from check, so it reflects whichever remark
                    // was resolved last.
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    lblAgreeOrRefuse.Text = "同意加入工作组";
                    lblAgreeOrRefuse.Location = new System.Drawing.Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, lblAgreeOrRefuse.Location.Y - 1);
                    lblApplicantGroup.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y);
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "邀请时间:";
                    lblApplicantTime.Visible = true;
                    DateTime dt5 = Convert.ToDateTime(_message.Time);
                    string dtApplicant5 = string.Format("{0}年{1}月{2}日", dt5.Year, dt5.Month, dt5.Day);
                    lblApplicantTime.Text = dtApplicant5;
                    lblApplicantTime.Location = new System.Drawing.Point(128, 34);
                    this.Tag = _message.Sessionid;
                    break;
                #endregion
                // These types change nothing in the switch, but the tooltip, avatar and
                // group-event steps below still run for them.
                case GroupAuthType.InviteSend:
                    break;
                case GroupAuthType.InviteAgree:
                    break;
                case GroupAuthType.InviteRefuse:
                    break;
                case GroupAuthType.InviteElide:
                    break;
            }
            // The "..." suffix added by CutByteString signals that the label was shortened, so the
            // full text is shown as a tooltip.
            if (lblApplicantPerson.Text.Contains("..."))
            {
                toolTip1.SetToolTip(lblApplicantPerson, _rosterRemarksText);
            }
            if (lblApplicantGroup.Text.Contains("..."))
            {
                toolTip1.SetToolTip(lblApplicantGroup, _chatRoomText);
            }
            // A CustomEffigyManager is built for the sender, with addUserInfo as the fallback, and
            // its 56-size online image becomes the card picture.
            if (IsSetIcon)
            {
                if (null == userInfo)
                    userInfo = addUserInfo;
                CustomEffigyManager customEffigyManager = new CustomEffigyManager(userInfo, CustomEffigyType.Online_56);
                SetCustomImage(customEffigyManager.CustomEffigyImage);
            }
            // Errors in the group-event handling below are logged rather than thrown, so the card
            // keeps the layout already set by the switch.
            try
            {
                // A child group was granted permission: the member name replaces the person label
                // and the connector label is shown again. The work group's own avatar replaces the
                // user avatar, falling back to the "chat_Group" resource when none exists.
                if (_message.GroupEvent == SystemMessageType.GroupChildGrantTheAuth)
                {
                    // These values are stored in fields. _childGroupJid is copied into
                    // lblAgreeOrRefuse.Tag at the end of the try block.
                    _childGroupJid = _message.GroupJid;
                    _childGroupName = _message.MemberName;
                    lblAgreeOrRefuse.Visible = true;
                    lblAgreeOrRefuse.Text = _message.MemberName;
                    lblApplicantPerson.Visible = false;
                    skinLabel2.Visible = true;
                    this.skinLabel2.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, this.skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new System.Drawing.Point(skinLabel2.Location.X + skinLabel2.Width, this.lblApplicantGroup.Location.Y);
                    lblApplicantGroup.Tag = _message.Target;
                    ChatRoom _chatRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, _message.GroupJid, null, null);

                    UserInfo _groupUserInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_chatRoom);
                    Image groupImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(_groupUserInfo, CustomEffigyType.Online_56);
                    if (groupImage == null)
                    {
                        groupImage = ResManager<Image>.Resource("chat_Group");
                    }
                    SetCustomImage(groupImage);
                }
                else if (_message.GroupEvent == SystemMessageType.GroupChildApplicationIsConsent || _message.GroupEvent == SystemMessageType.GroupChildApplicationRefuse)
                {
                    // Consent and refusal share one layout; only the sentence placed before the
                    // group name differs.
                    string groupAgreeOrRefuse = _message.GroupEvent == SystemMessageType.GroupChildApplicationIsConsent ? "管理员已同意您的群组加入工作组" : "管理员已拒绝您的群组加入工作组";
                    lblAgreeOrRefuse.Visible = true;
                    lblApplicantPerson.Visible = false;
                    lblAgreeOrRefuse.Text = groupAgreeOrRefuse;
                    lblApplicantGroup.Location = new System.Drawing.Point(lblAgreeOrRefuse.Location.X + lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y);
                    lblApplicantGroup.Tag = _message.Target;
                    
                    // Only when the sender's resource contains Android_RESOURCE_NAME is the group
                    // label replaced with the chat room's name. If the room or its name is not
                    // available locally, the name is queried on a BackgroundWorker with Target as
                    // the argument, and its completion handler takes over from there.
                    Jid jidStr = new Jid(_message.from);
                    if (!string.IsNullOrEmpty(jidStr.Resource) && jidStr.Resource.Contains(Android_RESOURCE_NAME) && !string.IsNullOrEmpty(_message.Target))
                    {
                        ChatRoom _chatRoom = IMPPManager.Instance.MucManager.GetChat(_message.Target) as ChatRoom;
                        if (_chatRoom != null && !string.IsNullOrEmpty(_chatRoom.Name))
                        {
                            lblApplicantGroup.Text = _chatRoom.Name;
                        }
                        else
                        {
                            BackgroundWorker _queryGroupInfoWorker = new BackgroundWorker();
                            _queryGroupInfoWorker.DoWork += new DoWorkEventHandler(QueryGroupInfoWorker_DoWork);
                            _queryGroupInfoWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(QueryGroupInfoWorker_RunWorkerCompleted);
                            _queryGroupInfoWorker.RunWorkerAsync(_message.Target);
                        }
                    }

                    // The generic group image is the default. If ApplicantJid is set, that group's
                    // custom avatar is used instead, falling back to the default again when the
                    // lookup returns null.
                    Image defaultGroupImage = ResManager<Image>.Resource("chat_Group");
                    //工作组名片，要显示申请工作组对应的图片
                    if (!string.IsNullOrEmpty(_message.ApplicantJid))
                    {
                        ChatRoom _workGroup = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, _message.ApplicantJid, null, null);

                        UserInfo _groupUserInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_workGroup);
                        defaultGroupImage = CustomEffigyManager.GetInstance().GetCustomEffigyImage(_groupUserInfo, CustomEffigyType.Online_56);
                        if (defaultGroupImage == null)
                        {
                            defaultGroupImage = ResManager<Image>.Resource("chat_Group");
                        }
                    }
                    SetCustomImage(defaultGroupImage);

                    // The application-time row is filled only if an earlier branch has not already
                    // shown a non-empty time. This keeps any date set by the switch.
                    if (!skinLabel4.Visible || !lblApplicantmessage.Visible || string.IsNullOrEmpty(lblApplicantmessage.Text))
                    {
                        skinLabel4.Visible = true;
                        skinLabel4.Text = "申请时间:";
                        this.skinLabel4.Location = new System.Drawing.Point(75, 34);
                        DateTime dt2 = Convert.ToDateTime(_message.Time);
                        string dtApplicant2 = dt2.ToLongDateString().ToString();
                        lblApplicantmessage.Visible = true;
                        lblApplicantmessage.Text = dtApplicant2;
                        lblApplicantmessage.Location = new System.Drawing.Point(131, 34);
                    }
                }
                // This runs for every event type. Outside the grant branch it copies whatever
                // _childGroupJid already held.
                lblAgreeOrRefuse.Tag = _childGroupJid;
            }
            catch (Exception ex)
            {
                // The log message text is reused from the group-card invitation path; the
                // exception object carries the actual cause.
                Loger.Error("群名片邀请消息异常", ex);
            }
        }
        #endregion

    }
}
