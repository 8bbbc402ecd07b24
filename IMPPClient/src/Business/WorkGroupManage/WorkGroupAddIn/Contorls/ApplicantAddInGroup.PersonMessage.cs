/*
 * Fills a contact-request notification control from a ContactValidation message. SetMessagePerson
 * first strips line breaks from the request text. It then switches on GroupAuthType to choose
 * which labels and buttons stay visible, and fills in the sender's bare JID, roster remark and
 * date. After the switch it adds tooltips where text was shortened, stores the session id and
 * loads the sender's avatar. LblVisisble and BtnVisisble hide fixed groups of controls; the refuse
 * and untreated branches call both, and the refuse branch then re-shows the pieces it needs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IMPP.Client.Business.RosterRemarks;
using IMPP.Common;
using IMPP.UI.SkinControl;

using com.vision.smack.packet;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class ApplicantAddInGroup : UserControl
    {
        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="_message"></param>
        public void SetMessagePerson(GroupAuthType type, ContactValidation _message)
        {
            // A null Information becomes empty here, so the Contains and Replace calls below, and
            // UpdatelblApplicantmessage later, never receive null.
            _message.Information = _message.Information == null ? string.Empty : _message.Information;
            //处理回车换行
            if (!string.IsNullOrEmpty(_message.Information) && (_message.Information.Contains("\r\n") || _message.Information.Contains("\n")))
            {
               // "\r\n" is replaced before "\n" so a Windows line break goes away whole; in the
               // reverse order a lone "\r" would be left behind. For example, "hi\r\nthere"
               // becomes "hithere".
               string[] strs = new string[] { "\r\n", "\n" };
               for (int i = 0; i < strs.Length; i++)
               {
                   _message.Information = _message.Information.Replace(strs[i], string.Empty);
               }
            }

            //申请时间
            DateTime dt = new DateTime();
            // dt and applytime are shared by the send and agree branches, which both format the
            // date as year年month月day日.
            string applytime = string.Empty;
            switch (type)
            {
                case GroupAuthType.AskforSend:
                    lblAgreeOrRefuse.Visible = false;
                    lblApplicantGroup.Visible = false;

                    // The Tag keeps the sender's bare JID, and the next line reads it back through
                    // ToString to look up the roster remark.
                    lblApplicantPerson.Tag = new com.vision.smack.Jid(_message.from).getBareJid();
                    // The full remark is kept in a field because the tooltip step after the switch
                    // shows it when the label text is shortened.
                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    // The tooltip step after the switch looks for "..." in this text to decide
                    // whether to attach the full remark.
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    lblApplicantGroup.Tag = new com.vision.smack.Jid(_message.from).getBareJid();
                    // _groupName is assigned only in this branch.
                    _groupName = _message.GroupName;
                    // skinLabel2 is placed at the right edge of the name label, using its Width
                    // after the new text is set, so the action text follows the name.
                    skinLabel2.Location = new Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, skinLabel2.Location.Y);
                    skinLabel2.Text = "添加您为联系人";
                    //设置验证信息
                    _message.Information = _message.Information == null ? string.Empty : _message.Information;
                    UpdatelblApplicantmessage(_message.Information);
                    // Convert.ToDateTime throws when SendTime cannot be parsed, which leaves the
                    // labels above already changed.
                    dt = Convert.ToDateTime(_message.SendTime);
                    // Month and day carry no leading zeros, so month 3 and day 5 give "3月5日".
                    applytime = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                    lblApplicantTime.Text = applytime;
                    break;
                // The agree branch hides the buttons and message, and lblchange too, then shows
                // lblchange again with "已同意" along with the time label.
                case GroupAuthType.AskforAgree:
                    lblbtnElide.Visible = false;
                    btnRefuse.Visible = false;
                    btnAgree.Visible = false;
                    lblchange.Visible = false;
                    lblApplicantmessage.Visible = false;
                    skinLabel7.Visible = false;
                    lblAgreeOrRefuse.Visible = false;
                    lblApplicantGroup.Visible = false;
                    lblApplicantGroup.Tag = new com.vision.smack.Jid(_message.from).getBareJid();

                    lblApplicantPerson.Tag = new com.vision.smack.Jid(_message.from).getBareJid();
                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    skinLabel2.Location = new Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, skinLabel2.Location.Y);
                    skinLabel2.Text = "同意加您为联系人";
                    lblchange.Visible = true;
                    lblchange.Text = "已同意";
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "申请时间:";
                    lblApplicantTime.Visible = true;
                    // The time label is moved to a fixed pixel position for this layout.
                    lblApplicantTime.Location = new Point(131, 34);
                    dt = Convert.ToDateTime(_message.SendTime);
                    applytime = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                    lblApplicantTime.Text = applytime;
                    break;
                case GroupAuthType.AskforRefuse:
                    // The refuse branch hides both groups through the helpers, then re-shows
                    // skinLabel4 and lblApplicantmessage.
                    BtnVisisble();
                    LblVisisble();
                    lblApplicantGroup.Visible = false;
                    lblApplicantGroup.Tag = new com.vision.smack.Jid(_message.from).getBareJid();

                    lblApplicantPerson.Tag = new com.vision.smack.Jid(_message.from).getBareJid();
                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    skinLabel2.Location = new Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, skinLabel2.Location.Y);
                    skinLabel2.Text = "拒绝加您为联系人";
                    lblchange.Visible = true;
                    lblchange.Text = "已拒绝";
                    skinLabel4.Visible = true;
                    skinLabel4.Text = "申请时间:";
                    // Here the date goes into lblApplicantmessage instead of lblApplicantTime,
                    // formatted by ToLongDateString, so its form follows the current culture.
                    DateTime dtAskforRefuse = Convert.ToDateTime(_message.SendTime);
                    string strtimeAskforRefuse = dtAskforRefuse.ToLongDateString().ToString();
                    lblApplicantmessage.Visible = true;
                    lblApplicantmessage.Text = strtimeAskforRefuse;
                    break;
                // The untreated branch sets the text "已忽略" on lblchange but does not change its
                // visibility.
                case GroupAuthType.AskforUntreated:
                     LblVisisble();
                     BtnVisisble();
                    lblApplicantGroup.Visible = false;
                    lblApplicantGroup.Tag = new com.vision.smack.Jid(_message.from).getBareJid();

                    lblApplicantPerson.Tag = new com.vision.smack.Jid(_message.from).getBareJid();
                    _rosterRemarksText = RosterRemarksManager.GetRosterRemarksByJid(lblApplicantPerson.Tag.ToString(), "");
                    lblApplicantPerson.Text = RegValue.CutByteString(_rosterRemarksText, _subStringNumber, "...");
                    skinLabel2.Location = new Point(lblApplicantPerson.Location.X + lblApplicantPerson.Width, skinLabel2.Location.Y);
                    skinLabel2.Text = "添加您为联系人";
                    lblchange.Text = "已忽略";
                    break;
            }
            //设置Tooltip
            if (lblApplicantPerson.Text.Contains("..."))
            {
                // The tooltip shows the complete remark kept in _rosterRemarksText.
                toolTip1.SetToolTip(lblApplicantPerson, _rosterRemarksText);
            }
            if (lblApplicantGroup.Text.Contains("..."))
            {
                // lblApplicantGroup is hidden in every branch; this is the same check, with the
                // full text taken from _chatRoomText.
                toolTip1.SetToolTip(lblApplicantGroup, _chatRoomText);
            }
            // The control's own Tag carries the session id of this request.
            this.Tag = _message.Sessionid;

            // The avatar is loaded only when the sender string is not blank.
            if (!string.IsNullOrWhiteSpace(_message.from))
            {
                fromJid = new com.vision.smack.Jid(_message.from).getBareJid();

                // The manager is built from the sender's user info with the Online_56 type, and
                // the image it produces is passed to SetCustomImage.
                var customEffigyManager = new Client.Business.CustomEffigy.CustomEffigyManager(UserInfoManager.getUserInfo(fromJid, false),
                   Client.Business.CustomEffigy.CustomEffigyType.Online_56);

                SetCustomImage(customEffigyManager.CustomEffigyImage);
            }
        }

        /// <summary>
        /// 界面显示隐藏
        /// </summary>
        public void LblVisisble()
        {
            // These are the status, time and message labels; each caller re-shows any it needs
            // after this call.
            lblAgreeOrRefuse.Visible = false;
            skinLabel4.Visible = false;
            lblApplicantmessage.Visible = false;
            // The message label's Tag is reset to 0 along with hiding it.
            lblApplicantmessage.Tag = 0;
            skinLabel7.Visible = false;
            lblApplicantTime.Visible = false;
        }

        /// <summary>
        /// 同意、拒绝按钮界面隐藏
        /// </summary>
        public void BtnVisisble()
        {
            // This hides every action button, so no agree or refuse choice is offered for the
            // refuse and untreated branches that call it.
            btnAgree.Visible = false;
            btnRefuse.Visible = false;
            lblbtnElide.Visible = false;
        }
    }
}
