/*
 * Fills one row of the work-group join list from a stored WorkGroupAuth record: ReadLocalDate sets
 * the person and group labels, then switches on the record's SessionStatus string to choose the
 * wording, status text, visible labels and avatar. Within a row, each label's X is computed from
 * the label to its left (Location.X + Width), so labels must be positioned left to right. After
 * the switch, shared steps run for every status: clean up the verification text, add tooltips for
 * shortened names and format the date. For records with a child group, it then puts the group's
 * portrait and names in place of the row's avatar and labels. The two icon helpers at the end load
 * a 56-pixel online avatar into picUPhoto.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using IMPP.Util;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.RosterRemarks;
using System.Linq;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    /// <summary>
    /// 该控件用来完成加群申请的界面操作。
    /// </summary>
    public partial class ApplicantAddInGroup : UserControl
    {
        /// <summary>
        /// 读取本地记录的数据
        /// </summary>
        public void ReadLocalDate(WorkGroupAuth listitem, WorkGroupEventNotity msg = null)
        {
            // Starts as a fresh object. Only the AskforAlreadyRefuse and P2P branches replace it,
            // and the avatar step after the switch reads it only when isReadExpansion is true.
            UserInfo userInfo = new UserInfo();
            // A null record returns before any control is touched, so the row keeps whatever it
            // showed before.
            if (listitem == null) return;
            // The Tag holds the sender JID. The AskforAlreadyRefuse and AskforAlreadyAddIng
            // branches clear it to null, because their rows hide the person label.
            this.lblApplicantPerson.Tag = listitem.SendPersonJid;
            // Kept in a field so the tooltip near the end can show the full, unshortened remark
            // name when the label text is cut.
            _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(listitem.SendPersonJid, "");
            // CutByteString shortens the text to _subStringNumber and appends "...". The tooltip
            // checks later detect shortening only by looking for that "..." in the label text.
            this.lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");//截取大于_subStringNumber的字符串

            // The full group name is kept so the group label's tooltip can show it when the label
            // is shortened.
            _chatRoomText = listitem.GroupName;
            this.lblApplicantGroup.Text = RegValue.CutByteString(_chatRoomText, _subStringNumber, "...");
            // This Tag is the group JID that the GetChat lookups in the AskforUntreated and
            // InviteAlreadyRefuse branches read. The P2P branches overwrite it with the sender
            // JID.
            this.lblApplicantGroup.Tag = listitem.GroupJID;
            // Made visible for every record. Only the AskforAlreadyRefuse and AskforAlreadyAddIng
            // branches hide it, and the child-group step can show it again.
            this.skinLabel2.Visible = true;
            // Set true only in AskforAlreadyRefuse, and only when the sender JID is not null. It
            // decides whether the sender's custom avatar is applied inside the try block below.
            var isReadExpansion = false;
            // The comparison is exact and case-sensitive, so the value "AskForElide" (capital F)
            // must match as written. A status that matches no case leaves the layout untouched,
            // but every step after the switch still runs.
            switch (listitem.SessionStatus)
            {
                case "AskforSend"://权限申请消息：已发送
                    // Chains the labels: if lblApplicantPerson sits at X=75 with Width=60,
                    // skinLabel2 moves to X=135. If skinLabel2 is 80 wide, the group label then
                    // goes to X=215. Each label keeps its own Y.
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblchange.Visible = false;
                    break;
                case "AskforUntreated"://权限申请消息：未处理
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblAgreeOrRefuse.Visible = false;//虚拟群标记 
                    this.lblchange.Visible = false;

                    // Loads the sender's avatar by JID through GetPluginsIcon, which replaces
                    // picUPhoto's image.
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    // If the group JID is no longer found as a chat, the untreated row is shown as
                    // "已解散" (dissolved) instead, with the status label visible.
                    if (IMPPManager.Instance.MucManager.GetChat(this.lblApplicantGroup.Tag.ToString()) == null)
                    {
                        BtnVisisble();
                        this.lblchange.Visible = true;
                        this.lblchange.Text = "已解散";
                    }
                    break;
                case "AskforAgree"://权限申请消息：已同意
                    BtnVisisble();
                    // The fixed point only serves as a base. The chaining a few lines later
                    // replaces X and uses Y=13 to get 13-3=10.
                    this.lblApplicantGroup.Location = new Point(230, 13);
                    this.lblAgreeOrRefuse.Visible = false;
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已同意";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    // Lifts the group label 3 pixels relative to the start of this case. The Y
                    // here is the 13 set above, so the label ends at Y=10.
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y - 3);
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    break;
                case "AskforRefuse"://权限申请消息：已拒绝
                    BtnVisisble();
                    // Same pattern as AskforAgree: the X is later replaced by chaining, and the
                    // final Y is 13-3=10.
                    this.lblApplicantGroup.Location = new Point(230, 13);
                    this.lblAgreeOrRefuse.Visible = false;
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y - 3);
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    break;
                case "AskForElide"://权限申请消息：忽略
                    BtnVisisble();
                    this.lblAgreeOrRefuse.Visible = false;
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已忽略";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    // Unlike the agree and refuse cases, AskForElide keeps the group label's
                    // current Y instead of resetting it to 13.
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    break;
                case "AskforAlreadyRefuse"://权限申请消息：已拒绝其他用户
                    LblVisisble();
                    BtnVisisble();
                    // Resets Y to 13 before the chaining below. That chaining subtracts 1, so the
                    // group label ends at Y=12, right of the notice text.
                    this.lblApplicantGroup.Location = new Point(230, 13);
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    this.lblAgreeOrRefuse.Visible = true;
                    // This row is a notice sent to the current user, so the applicant name and the
                    // joining text are hidden. lblAgreeOrRefuse carries the whole sentence
                    // instead.
                    this.lblApplicantPerson.Visible = false;
                    this.lblApplicantPerson.Tag=null;
                    this.skinLabel2.Visible = false;
                    this.lblAgreeOrRefuse.Text = "管理员已拒绝您加入工作组";
                    // Places the group label right after the notice text, so the notice's Width
                    // decides where the group name starts.
                    this.lblApplicantGroup.Location = new Point(this.lblAgreeOrRefuse.Location.X + this.lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y - 1);
                    if (listitem.SendPersonJid != null)
                    {
                        // The flag here is false, while the P2P branches and GetPluginsIcon pass
                        // true. The result may still be null, which the try block handles by
                        // falling back to addUserInfo.
                        userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid, false);
                        isReadExpansion = true;
                    }
                    this.skinLabel4.Visible = true;
                    this.skinLabel4.Text = "申请时间:";
                    // Fixed coordinates put the "申请时间:" caption and the time label on a second
                    // line at Y=34, with the time starting at X=131.
                    this.skinLabel4.Location = new Point(75, 34);
                    this.lblApplicantTime.Visible = true;
                    this.lblApplicantTime.Location = new Point(131, 34);
                    break;
                case "AskforAlreadyAddIng"://权限申请消息：已同意其他用户
                    LblVisisble();
                    BtnVisisble();
                    // Same idea as AskforAlreadyRefuse, but the chaining subtracts 2, so the group
                    // label ends at Y=11.
                    this.lblApplicantGroup.Location = new Point(230, 13);
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已加入";
                    this.lblAgreeOrRefuse.Visible = true;
                    this.lblApplicantPerson.Visible = false;
                    this.lblApplicantPerson.Tag = null;
                    this.skinLabel2.Visible = false;
                    this.lblAgreeOrRefuse.Text = "管理员已同意您加入工作组";
                    this.lblApplicantGroup.Location = new Point(this.lblAgreeOrRefuse.Location.X + this.lblAgreeOrRefuse.Width, lblApplicantGroup.Location.Y - 2);

                    this.skinLabel4.Visible = true;
                    this.skinLabel4.Text = "申请时间:";
                    this.skinLabel4.Location = new Point(75, 34);
                    this.lblApplicantTime.Visible = true;
                    this.lblApplicantTime.Location = new Point(131, 34);
                    break;
                case "InviteSend"://权限邀请消息：已发送
                    LblVisisble();
                    // The sent case changes only the wording and does not move any label, so the
                    // designer positions stay in effect.
                    this.skinLabel2.Text = "邀请加入工作组";
                    this.lblchange.Visible = false;
                    break;
                case "InviteUntreated"://权限邀请消息：未处理
                    LblVisisble();
                    this.skinLabel2.Text = "邀请您加入工作组";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblchange.Visible = false;
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    // The invite branches also hand the apply time to GetPluginsTime, after the
                    // avatar has been loaded.
                    this.GetPluginsTime(listitem.ApplyDateTime);
                    break;
                case "InviteAgree"://权限邀请消息：已同意
                    LblVisisble();
                    this.skinLabel2.Text = "邀请您加入工作组";
                    BtnVisisble();
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已同意";
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    this.GetPluginsTime(listitem.ApplyDateTime);
                    break;
                case "InviteRefuse"://权限邀请消息：已拒绝
                    LblVisisble();
                    this.skinLabel2.Text = "邀请您加入工作组";
                    BtnVisisble();
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    this.GetPluginsTime(listitem.ApplyDateTime);
                    break;
                case "InviteElide"://权限邀请消息：忽略
                    LblVisisble();
                    this.skinLabel2.Text = "邀请您加入工作组";
                    BtnVisisble();
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已忽略";
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    this.GetPluginsTime(listitem.ApplyDateTime);
                    break;
                case "InviteAlreadyRefuse"://权限邀请消息：已拒绝其他用户
                    LblVisisble();
                    BtnVisisble();
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    // A record whose group name was empty would show a blank label, so the raw
                    // group JID is shown instead. That text is not shortened.
                    if (this.lblApplicantGroup.Text == string.Empty)
                    {
                        this.lblApplicantGroup.Text = listitem.GroupJID;
                    }
                    this.skinLabel2.Text = "拒绝加入工作组";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    this.GetPluginsTime(listitem.ApplyDateTime);

                    // The same dissolved check as AskforUntreated. It runs after the status text
                    // is set, so "已解散" replaces "已拒绝" when the group is gone.
                    if (IMPPManager.Instance.MucManager.GetChat(this.lblApplicantGroup.Tag.ToString()) == null)
                    {
                        BtnVisisble();
                        this.lblchange.Visible = true;
                        this.lblchange.Text = "已解散";
                    }
                    break;
                case "InviteAlreadyAddIng"://权限邀请消息：已同意其他用户
                    LblVisisble();
                    BtnVisisble();
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已同意";
                    // IsNullOrEmpty is used here, where InviteAlreadyRefuse compares with
                    // string.Empty. Both fall back to the group JID when the name is empty.
                    if (string.IsNullOrEmpty(this.lblApplicantGroup.Text))
                    {
                        this.lblApplicantGroup.Text = listitem.GroupJID;
                    }

                    this.skinLabel2.Text = "同意加入工作组";
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.lblApplicantGroup.Location = new Point(skinLabel2.Location.X + skinLabel2.Width, lblApplicantGroup.Location.Y);
                    this.GetPluginsIcon(listitem.SendPersonJid);
                    this.GetPluginsTime(listitem.ApplyDateTime);
                    break;
                // The P2P cases are contact requests, not group requests: the group label is
                // hidden and its Tag is reused to hold the sender JID.
                case "P2PInvite"://权限邀请消息：好友验证
                    this.lblAgreeOrRefuse.Visible = false;
                    this.lblApplicantGroup.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "添加您为联系人";
                    // Also set after the switch for every record, so this early assignment gives
                    // the same value.
                    this.Tag = listitem.SessionID;
                    // The caller fetches the user info here and passes it to GetPersonPluginsIcon,
                    // instead of looking it up by JID as GetPluginsIcon does.
                    userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid,true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    break;
                case "P2PInviteAgree"://权限邀请消息：已同意
                    this.BtnVisisble();
                    this.lblApplicantGroup.Visible = false;
                    this.lblAgreeOrRefuse.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "添加您为联系人";
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已同意";
                    userInfo =UserInfoManager.getUserInfo(listitem.SendPersonJid,true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    break;
                case "P2PInviteAlreadyAgree"://权限邀请消息：同意加群或同意领导加入群
                    this.LblVisisble();
                    this.BtnVisisble();
                    this.lblApplicantGroup.Visible = false;
                    this.lblAgreeOrRefuse.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "同意加您为联系人";
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已同意";
                    userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid, true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    // This branch makes the time line visible and moves only lblApplicantTime.
                    // skinLabel4 keeps whatever position it already has.
                    this.skinLabel4.Visible = true;
                    this.skinLabel4.Text = "申请时间:";
                    this.lblApplicantTime.Visible = true;
                    this.lblApplicantTime.Location = new Point(131, 34);
                    break;
                case "P2PInviteRefuse"://权限邀请消息：已拒绝
                    this.BtnVisisble();
                    this.lblApplicantGroup.Visible = false;
                    this.lblAgreeOrRefuse.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "添加您为联系人";
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid, true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    break;
                case "P2PInviteAlreadyRefuse"://权限邀请消息：已拒绝其他用户
                    this.LblVisisble();
                    this.BtnVisisble();
                    this.lblApplicantGroup.Visible = false;
                    this.lblAgreeOrRefuse.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "拒绝加您为联系人";
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已拒绝";
                    userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid, true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    this.skinLabel4.Visible = true;
                    this.skinLabel4.Text = "申请时间:";
                    this.lblApplicantTime.Visible = true;
                    this.lblApplicantTime.Location = new Point(131, 34);
                    break;
                // An untreated P2P request is still shown with the "已忽略" (ignored) status text and
                // with the same layout as the agree and refuse cases.
                case "P2PInviteUntreated":
                    this.BtnVisisble();
                    this.lblApplicantGroup.Visible = false;
                    this.lblAgreeOrRefuse.Visible = false;
                    this.skinLabel2.Location = new Point(this.lblApplicantPerson.Location.X + this.lblApplicantPerson.Width, skinLabel2.Location.Y);
                    this.skinLabel2.Text = "添加您为联系人";
                    this.lblchange.Visible = true;
                    this.lblchange.Text = "已忽略";
                    userInfo = UserInfoManager.getUserInfo(listitem.SendPersonJid, true);
                    this.GetPersonPluginsIcon(userInfo);
                    this.lblApplicantGroup.Tag = listitem.SendPersonJid;
                    break;
            }

            // Every non-null record ends with the session ID in the control's Tag, whichever
            // branch ran.
            this.Tag = listitem.SessionID;
            // The verification text is processed only if the message label is visible at this
            // point.
            if (this.lblApplicantmessage.Visible)
            {
                //判断验证消息为null
                if (listitem.ApplyInfo == null)
                {
                    // Writes back into the record itself, so the caller's WorkGroupAuth no longer
                    // holds null afterward.
                    listitem.ApplyInfo = string.Empty;
                }

                if (!string.IsNullOrEmpty(listitem.ApplyInfo))
                {
                    if (listitem.ApplyInfo.Contains("\r\n") || listitem.ApplyInfo.Contains("\n"))
                    {
                        // Order matters: "\r\n" is removed before "\n". For "a\r\nb\nc" the first
                        // pass gives "ab\nc" and the second gives "abc". Removing "\n" first would
                        // leave a stray "\r". A lone "\r" is not removed.
                        string[] remove = new string[] { "\r\n", "\n"};
                        for (int i = 0; i < remove.Length; i++)
                        {
                            listitem.ApplyInfo = listitem.ApplyInfo.Replace(remove[i], string.Empty);
                        }
                    }
                }
                // The record is updated in place, so the cleaned text also stays on
                // listitem.ApplyInfo.
                this.UpdatelblApplicantmessage(listitem.ApplyInfo);//验证信息
            }

            // The tooltip is added whenever the shown text contains "...". That includes a remark
            // name that already contained "..." without being shortened.
            if (this.lblApplicantPerson.Text.Contains("..."))
            {
                this.toolTip1.SetToolTip(this.lblApplicantPerson, _rosterRemarksText);
            }
            // After the child-group step, this label may show the room name, but this check runs
            // earlier and only ever sees the name set before that step.
            if (this.lblApplicantGroup.Text.Contains("..."))
            {
                this.toolTip1.SetToolTip(this.lblApplicantGroup, _chatRoomText);
            }

            //申请时间回显的含有秒修改为只有时间
            if (this.lblApplicantTime.Visible)
            {
                // ApplyDateTime goes through ToString and back through Convert.ToDateTime in the
                // current culture. A value that cannot be parsed throws here, outside the try
                // block.
                DateTime pasDate = Convert.ToDateTime(listitem.ApplyDateTime.ToString());
                // Shows only year, month and day with Chinese separators and no zero padding. The
                // time of day is dropped.
                string s = string.Format("{0}年{1}月{2}日", pasDate.Year, pasDate.Month, pasDate.Day);
                this.lblApplicantTime.Text = s;
            }
            //群通知信息增加发出者的头像信息（设为自定义头像信息）
           
            try
            {
                          

                // Everything in this try block is only logged on failure. An exception skips the
                // remaining avatar and child-group steps, but everything set before them stays.
                if (isReadExpansion)
                {
                     // A null lookup result falls back to the control's addUserInfo field before
                     // the avatar is built.
                     if (userInfo == null)
                         userInfo = addUserInfo;
                     CustomEffigyManager cEM =
                        new CustomEffigyManager(userInfo,
                            CustomEffigyType.Online_56);
                     if (cEM != null)
                        SetCustomImage(cEM.CustomEffigyImage);
                }
                // Only records with a child group JID reach this step. Their avatar and labels are
                // replaced by the group's, overriding what the switch set.
                if (string.IsNullOrEmpty(listitem.ChildGroupJid)==false)
                {
                    _childGroupJid=listitem.ChildGroupJid;
                    _childGroupName=listitem.GroupName;
                    // The explicit cast throws if GetChat returns something that is not a
                    // ChatRoom. The catch block below logs that.
                    var childroom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(listitem.GroupJID);
                    var room = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, listitem.GroupJID);
                    // If no chat is found for the group JID, the room's name and portrait are
                    // filled from the cached info.
                    if (childroom == null)
                    {
                        var mucInfo = MemoryCacheHelper.GetMucInfo(listitem.GroupJID, true);
                        if (mucInfo != null)
                        {
                            room.Name = mucInfo.naturalname;
                            // The loop stops at the first IMAGE entry whether or not it used it.
                            // The portrait is taken only if the entry is non-empty and the room
                            // has none yet.
                            foreach (var expansion in mucInfo.mucexpansion)
                            {
                                if (expansion.type == "IMAGE")
                                {
                                    if (!string.IsNullOrEmpty(expansion.expansion) && string.IsNullOrEmpty(room.Extend.Portrait)) room.Extend.Portrait = expansion.expansion;
                                    break;
                                }
                            }
                        }
                    }
                    if (room != null)
                    {
                        // Wraps the room as a UserInfo so the same custom-avatar path used for
                        // people can produce the group's 56-pixel image.
                        var groupInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(room);
                        var customEffigyImage =CustomEffigyManager.GetInstance().GetCustomEffigyImage(groupInfo, CustomEffigyType.Online_56);
                        if (customEffigyImage == null)
                           customEffigyImage = ResManager<Image>.Resource("chat_Group");
                        SetCustomImage(customEffigyImage);
                        // For these four request statuses, the row is rebuilt as child-group name,
                        // joining text, group name. The child-group name is cut to 10 in
                        // lblAgreeOrRefuse, and the person label is hidden.
                        if ("AskforUntreated" == listitem.SessionStatus || "AskforAgree" == listitem.SessionStatus ||
                            "AskForElide" == listitem.SessionStatus || "AskforRefuse" == listitem.SessionStatus)
                        {
                            this.lblAgreeOrRefuse.Text = RegValue.CutByteString(listitem.GroupName, 10, "...");
                            this.lblAgreeOrRefuse.Visible = true;
                            this.lblApplicantPerson.Visible = false;
                            this.skinLabel2.Visible = true;
                            this.skinLabel2.Location = new System.Drawing.Point(this.lblAgreeOrRefuse.Location.X + this.lblAgreeOrRefuse.Width, this.skinLabel2.Location.Y);
                            // Uses the room's name when it has one. Otherwise the group label
                            // keeps the text set at the top of the method.
                            this.lblApplicantGroup.Text = !string.IsNullOrEmpty(room.Name) ? room.Name : this.lblApplicantGroup.Text;
                            this.lblApplicantGroup.Location = new System.Drawing.Point(this.skinLabel2.Location.X + this.skinLabel2.Width, this.lblApplicantGroup.Location.Y);

                        }
                        else if ("AskforAlreadyAddIng" == listitem.SessionStatus)
                        {
                            this.lblAgreeOrRefuse.Visible = true;
                            this.lblApplicantPerson.Visible = false;
                            // Replaces the earlier notice wording with one about the user's group.
                            // The group label is then re-chained after the new text at the current
                            // Y.
                            this.lblAgreeOrRefuse.Text = "管理员已同意您的群组加入工作组";
                            this.lblApplicantGroup.Location = new System.Drawing.Point(this.lblAgreeOrRefuse.Location.X + this.lblAgreeOrRefuse.Width, this.lblApplicantGroup.Location.Y);
                        }
                        else if ("AskforAlreadyRefuse" == listitem.SessionStatus)
                        {
                            this.lblAgreeOrRefuse.Visible = true;
                            this.lblApplicantPerson.Visible = false;
                            this.lblAgreeOrRefuse.Text = "管理员已拒绝您的群组加入工作组";
                            // Subtracts 1 from the current Y again. The AskforAlreadyRefuse branch
                            // already moved the label to 12, so it ends at Y=11.
                            this.lblApplicantGroup.Location = new System.Drawing.Point(this.lblAgreeOrRefuse.Location.X + this.lblAgreeOrRefuse.Width, this.lblApplicantGroup.Location.Y - 1);
                        }
                        // Stores the child group JID on the label, for every status that reaches
                        // this point.
                        this.lblAgreeOrRefuse.Tag = _childGroupJid;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with a fixed message about processing the child-group
                // request. The method then returns normally.
                Loger.Error("读取虚拟群子群申请消息处理异常", ex);
            }
        }

        /// <summary>
        /// 拉取自定义图标
        /// </summary>
        /// <param name="_personUserInfo"></param>
        public void GetPersonPluginsIcon(UserInfo _personUserInfo)
        {

            // The caller supplies the user info, so no lookup happens here. The image is assigned
            // without a null check on the result.
            CustomEffigyManager cEM =
                new CustomEffigyManager(_personUserInfo,
                    CustomEffigyType.Online_56);
            this.picUPhoto.Image = cEM.CustomEffigyImage;
        }

        /// <summary>
        /// 拉取自定义图标
        /// </summary>
        /// <param name="_userInfoJid"></param>
        public void GetPluginsIcon(string _userInfoJid)
        {
            // Looks up the user by JID with the flag set to true before building the same 56-pixel
            // online avatar as GetPersonPluginsIcon.
            UserInfo userInfo = UserInfoManager.getUserInfo(_userInfoJid, true);

            CustomEffigyManager cEM =
                new CustomEffigyManager(userInfo,
                    CustomEffigyType.Online_56);
            this.picUPhoto.Image = cEM.CustomEffigyImage;
        }
    }
}
