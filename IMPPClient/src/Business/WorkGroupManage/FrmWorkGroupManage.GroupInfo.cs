/*
 * Loads a work group's settings from the MUC web service into this form, lets the user edit them
 * and saves them back, together with the current member's own notification options. GetGroupInfo
 * fills the shared GroupInformation, _messageInfo and MemberMessagePrompt objects and the
 * controls. The Msg* setters then patch those objects as options change, so GetGroupInfo has to
 * run before them and before a save. UpdateUserGroupSet validates the name and description, writes
 * both objects to the service, records the outcome in _updateInformationMsgSet and
 * _updateMsgOrompt, and then calls the supplied callback. GroupSetCallBack reads those two flags
 * to cache the settings and show a success or failure label.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.control;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Model;
using IMPP.UI;
using IMPP.Client.Business.CustomEffigy;
using Utilities.Lib.Base.NLog;
using IMPP.Common.Soap;
using IMPP.Client.Business.RosterManager;

namespace IMPP.Client.Business.WorkGroupManage
{
    public partial class FrmWorkGroupManage : CCSkinMain
    {
        /// <summary>
        /// 获取当前工作组管理员数量
        /// </summary>
        private int GetAdmin()
        {
            // Counts the rows of dgvGroupInfo whose Tag is a GroupMemberInfo with Affiliation
            // exactly "admin", so owners are not counted. Every row must carry a GroupMemberInfo
            // tag, or the cast throws. For example, rows tagged owner, admin, member, admin give
            // 2.
            int rowCount = this.dgvGroupInfo.RowCount;
            int num2 = 0;
            for (int i = 0; i < rowCount; i++)
            {
                if (((GroupMemberInfo)this.dgvGroupInfo.Rows[i].Tag).Affiliation == "admin")
                {
                    num2++;
                }
            }
            return num2;
        }

        #region 更新工作组信息

        /// <summary>
        /// 设置工作组返回值
        /// </summary>
        private void UpdateUserGroupSet(CallBack sendMessage)
        {
            // Both texts are read through Invoke, so this method can run off the UI thread. Trim
            // means a name of only spaces counts as empty.
            string name = (string)this.Invoke(new Func<string>(() => this.skinWtbGroupName.Text.Trim()));
            string description = (string)this.Invoke(new Func<string>(() => this.skinWtbGroupDescription.Text.Trim()));
            // Checks run in order: empty name, then special characters, then sensitive words. Each
            // rejection shows a warning, focuses the offending box and re-enables btnSave. It then
            // leaves without calling sendMessage.
            if (string.IsNullOrEmpty(name))
            {
                MessageBoxEx.Show("工作组名称不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); btnSave.Enabled = true; }));
            }
            else if (RegValue.GroupRegStr(name) && RegValue.GroupRegStr(description))
            {
                // Reached only when both fields contain special characters. The two branches below
                // cover a single failing field, so exactly one warning is shown.
                MessageBoxEx.Show("工作组名称与描述不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); btnSave.Enabled = true; }));
            }
            else if (RegValue.GroupRegStr(name))
            {
                MessageBoxEx.Show("工作组名称中不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); btnSave.Enabled = true; }));
            }
            else if (RegValue.GroupRegStr(description))
            {
                MessageBoxEx.Show("工作组描述中不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Invoke(new Action(() => { this.skinWtbGroupDescription.Focus(); btnSave.Enabled = true; }));
            }
            else
            {
                char filler = '，';
                // CheckContent's result is trimmed of spaces and trailing '，' separators. Anything
                // left is the matched text, which is shown and blocks the save. A clean name trims
                // to empty, and the description is checked next in the same way.
                var sensitive = KeywordsManager.CheckContent(name).Trim().TrimEnd(filler);
                if (sensitive.Length > 0)
                {
                    MessageBoxEx.Show("工作组名称中包含敏感词：" + sensitive + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Invoke(new Action(() => { this.skinWtbGroupName.Focus(); btnSave.Enabled = true; }));
                    return;
                }
                sensitive = KeywordsManager.CheckContent(description).Trim().TrimEnd(filler);
                if (sensitive.Length > 0)
                {
                    MessageBoxEx.Show("工作组描述中包含敏感词：" + sensitive + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Invoke(new Action(() => { this.skinWtbGroupDescription.Focus(); btnSave.Enabled = true; }));
                    return;
                }

                //显示名称设置
                GroupDisplayType displayType;
                // btn_None gives None, btn_Job gives Jobtitle, and any other choice (btn_Role)
                // gives Job. GetGroupInfo uses the same pairing when it restores the selection, so
                // the two mappings must change together.
                if (btn_None.Checked)
                {
                    displayType = GroupDisplayType.None;
                }
                else if (btn_Job.Checked)
                {
                    displayType = GroupDisplayType.Jobtitle;
                }
                else
                {
                    displayType = GroupDisplayType.Job;
                }
                // The display type is saved before the service calls below, whether or not those
                // calls later succeed.
                GroupRoleDisplayHandler.GetInstance().SaveDisPlayType(_chatRoom, GroupInformation, displayType);


                // Only the owner saves plugin states. This matches GetGroupInfo, which fills
                // ucAppListView1 only for the owner.
                if (_nowAffiliation == "owner")
                {
                    //保存插件权限设置信息
                    GroupPluginHandler.GetInstance().SavePluginState(_chatRoom, GroupInformation, ucAppListView1.GetSelectedAppItem());
                }

                // These fields are overwritten in place on the object GetGroupInfo fetched. name
                // is set to the room JID, which the window-title loop below compares against.
                GroupInformation.naturalname = name;
                GroupInformation.description = description;
                GroupInformation.name = WorkGroupManage.getChatRoomJid(_chatRoom);

                // Every IMAGE expansion entry takes the portrait held in _chatRoom.Extend, so the
                // update carries it. GetGroupInfo replaces a null or empty array with defaults, so
                // the array is present by this point.
                foreach (var itme in GroupInformation.mucexpansion)
                {
                    if (itme.type == "IMAGE")
                    {
                        itme.expansion = _chatRoom.Extend.Portrait;
                    }
                }

                // Both flags are cleared first. A call that throws then leaves the callback seeing
                // failure rather than the results of an earlier save.
                _updateInformationMsgSet = false;
                _updateMsgOrompt = false;
                try
                {
                    // Both flags must be true for the callback to report success. If the first
                    // call throws, the second is never attempted, and both flags stay false.
                    _updateInformationMsgSet = ServiceManager.MUCWService.updateMUCInfo(GroupInformation);
                    _updateMsgOrompt = ServiceManager.MUCWService.updateMemberOptByMUCJID(MemberMessagePrompt);
                }
                catch (Exception ee)
                {
                    // A message containing "票据验证失败" adds one to Tickets.StCount and requests a new
                    // ticket through GetSt; the update itself is not repeated here. Once StCount
                    // exceeds CASRequestCount, the user is told to log in again, whether or not
                    // GetSt throws.
                    if (ee.Message.Contains("票据验证失败"))
                    {
                        Tickets.StCount++;
                        try
                        {
                            GetTicket.GetSt(Tickets.TokenUrl);
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            {
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                            }
                        }
                        catch
                        {
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            {
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                            }
                        }
                    }
                    // Every exception here is logged, including ticket failures. Execution then
                    // falls through to the title update and the callback.
                    Utilities.Lib.Base.NLog.Loger.Error("updateUserGroupSet", ee);
                }
                
                //改变工作组名称
                try
                {
                    // Only forms whose exact type is frmReserveChatRoom are considered, matched by
                    // name@domain against GroupInformation.name. The first match whose title
                    // differs gets the new name, and the loop stops. This runs even when the
                    // service calls failed, and any exception is only logged.
                    foreach (Form frm in Application.OpenForms)
                    {
                        if (frm.GetType().Equals(typeof(frmReserveChatRoom)))
                        {
                            var f = frm as frmReserveChatRoom;
                            if (((frmChatRoom) f)._chatRoom.ChatRoomJid.Name + "@" +((frmChatRoom) f)._chatRoom.ChatRoomJid.Domain == GroupInformation.name)
                            {
                                if (f.Text != GroupInformation.naturalname)
                                {
                                    f.Text = GroupInformation.naturalname;
                                    break;
                                }
                            }

                        }
                    }
                }
                catch
                {
                    Utilities.Lib.Base.NLog.Loger.Error("updateUserGroupSet", new Exception("设置工作组窗体名称失败！"));
                }
                // sendMessage runs on every path that passes validation, including after a logged
                // service failure. With GroupSetCallBack as the callback, the two flags decide
                // what is shown.
                sendMessage();
            }
        }

        /// <summary>
        /// 回调函数
        /// </summary>
        private void GroupSetCallBack()
        {
            // Settings are cached only when both updateMUCInfo and updateMemberOptByMUCJID
            // returned true. The cache call runs on the calling thread, before any UI marshalling.
            if (_updateInformationMsgSet && _updateMsgOrompt)
            {
                //缓存工作组设置选项信息
                WorkGroupExtendManager.GetInstance().SaveGroupExtendInfo(_chatRoom, GroupInformation, MemberMessagePrompt, true);
            }
            // The IsDisposed check keeps Invoke from being called on a form that was closed while
            // the save was running.
            if (!IsDisposed)
            {
                this.Invoke(new Action(() =>
                {
                    // On success btnSave is re-enabled and OnWorkGroupSettingChanged is raised. On
                    // failure btnSave is disabled and no change is raised.
                    if (_updateInformationMsgSet && _updateMsgOrompt)
                    {
                        labMessage.Image = ResManager<Image>.Resource("receipt_success");
                        labMessage.ForeColor = Color.FromArgb(51, 51, 51);
                        labMessage.Text = @"保存成功";
                        labMessage.Visible = true;
                        btnSave.Enabled = true;
                        OnWorkGroupSettingChanged();
                    }
                    else
                    {
                        labMessage.Image = ResManager<Image>.Resource("receipt_cancel");
                        labMessage.ForeColor = Color.FromArgb(224, 76, 69);
                        labMessage.Text = @"保存失败";
                        labMessage.Visible = true;
                        btnSave.Enabled = false;
                    }

                }));
            }
        }
        #endregion

        #region 设置消息提示信息

        /// <summary>
        /// Puts the receive-mode value into slot 0 of _messageInfo, the MSGINFO position in the
        /// four-slot layout GetGroupInfo builds. It then points MemberMessagePrompt at that array,
        /// with this room's JID and the current user's JID, ready for the next save. GetGroupInfo
        /// reads "0", "1" and "2", and shows anything else as receive-and-prompt.
        /// </summary>
        private void MsgPromptNumberSet(string msg)
        {
            var pm = new MemberExpansionVO { type = "MSGINFO", expansion = msg };
            _messageInfo[0] = pm;
            MemberMessagePrompt.meList = _messageInfo;
            MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
            MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
        }

        /// <summary>
        /// Unlike the member-option setters, this changes the room-wide GroupInformation. Every
        /// JOININFO entry gets msg, and nothing happens until GetGroupInfo has loaded the group.
        /// GetGroupInfo reads "0", "1" and "2" as allow all, confirmation and not allowed.
        /// </summary>
        private void MsgJoinNumberSet(string msg)
        {
            if (GroupInformation == null)
            {
                return;
            }
            for (int i = 0; i < GroupInformation.mucexpansion.Length; i++)
            {
                if (GroupInformation.mucexpansion[i].type == "JOININFO")
                {
                    GroupInformation.mucexpansion[i].expansion = msg;
                }

            }
        }

        /// <summary>
        /// Slot 1 holds STOPDOCUMENTINFO. GetGroupInfo reads this value back with bool.TryParse, so
        /// text that does not parse as a bool comes back as False.
        /// </summary>
        private void MsgDocumentRemind(string msg)
        {
            var pm = new MemberExpansionVO { type = "STOPDOCUMENTINFO", expansion = msg };
            _messageInfo[1] = pm;
            MemberMessagePrompt.meList = _messageInfo;
            MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
            MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
        }

        /// <summary>
        /// Slot 2 holds AUTOMATICRECEIVEDOCUMENTINFO. Apart from the slot and the type, this works
        /// like the setters above.
        /// </summary>
        private void AutomaticReceiveMsgDocument(string msg)
        {
            var pm = new MemberExpansionVO { type = "AUTOMATICRECEIVEDOCUMENTINFO", expansion = msg };
            _messageInfo[2] = pm;
            MemberMessagePrompt.meList = _messageInfo;
            MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
            MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
        }

        /// <summary>
        /// Slot 3 holds PERSONNELCHANGES, the last of the four member options.
        /// </summary>
        private void PersonnelChangesMsgSet(string msg)
        {
            var pm = new MemberExpansionVO { type = "PERSONNELCHANGES", expansion = msg };
            _messageInfo[3] = pm;
            MemberMessagePrompt.meList = _messageInfo;
            MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
            MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
        }
        #endregion

        #region 获取工作组信息
        /// <summary>
        /// 获取工作组消息列表
        /// </summary>
        private void GetGroupInfo(ChatRoom chatRoom)
        {
            try
            {
                // The query and the later caching use _chatRoom. The chatRoom parameter is used
                // only to build the portrait further down.
                var mucInforDTO = ServiceManager.MUCWService.queryMucInforByJID(WorkGroupManage.getChatRoomJid(_chatRoom));
                GroupInformation = WorkGroupExtendManager.GetInstance().ConvertOldType(mucInforDTO);

                // When the service yields no group data, the fields come from _chatRoom and the
                // method returns early. Member options, plugin items, the portrait, caching and
                // enabling btnSave are then all skipped.
                if (GroupInformation == null)
                {
                    //设置创建时间
                    var dateTime = DateTime.Parse(_chatRoom.Extend.CreationDate);
                    skinWtbCreateTime.Text = string.Format("{0:yyyy-MM-dd}", dateTime);
                    //设置工作组号
                    this.skinWtbGroupNum.Text = _chatRoom.Extend.RoomID.ToString();
                    //设置名称，直接输入到文本框中
                    this.skinWtbGroupName.Text = UtilsText.TrimString(_chatRoom.Name);
                    //设置描述
                    this.skinWtbGroupDescription.Text = UtilsText.TrimString(_chatRoom.description);
                    return;
                }
                else
                {
                    //显示名称设置
                    if (_nowAffiliation == "owner" || _nowAffiliation == "admin")
                    {
                        // Only owners and admins see the name display options; for other members
                        // the labels and the three radio buttons are hidden. Job selects btn_Role,
                        // and Jobtitle or any other value selects btn_Job, mirroring
                        // UpdateUserGroupSet.
                        var displayType = GroupRoleDisplayHandler.GetInstance().GetDisplayType(_chatRoom, GroupInformation);
                        if (displayType == GroupDisplayType.None)
                        {
                            btn_None.Checked = true;
                        }
                        else if (displayType == GroupDisplayType.Job)
                        {
                            btn_Role.Checked = true;
                        }
                        else
                        {
                            btn_Job.Checked = true;
                        }
                    }
                    else
                    {
                        this.skinLabel9.Visible = false;
                        this.skinLabel10.Visible = false;
                        this.btn_None.Visible = false;
                        this.btn_Job.Visible = false;
                        this.btn_Role.Visible = false;
                    }


                    //设置创建时间
                    var dateTime = DateTime.Parse(GroupInformation.creationdate);
                    // Only the date part is shown, as yyyy-MM-dd. A creationdate that
                    // DateTime.Parse cannot read throws and lands in the general catch.
                    skinWtbCreateTime.Text = string.Format("{0:yyyy-MM-dd}", dateTime);
                    //设置工作组号
                    this.skinWtbGroupNum.Text = GroupInformation.roomid.HasValue ? GroupInformation.roomid.ToString() : string.Empty;
                    //设置名称，直接输入到文本框中
                    this.skinWtbGroupName.Text = UtilsText.TrimString(GroupInformation.naturalname);
                    //设置描述
                    this.skinWtbGroupDescription.Text = UtilsText.TrimString(GroupInformation.description);
                    // The next three checks add a JOININFO entry to mucexpansion where one is
                    // missing. A null or empty array becomes [JOININFO "0", IMAGE ""]. The switch
                    // loop further down then reads that "0" and checks skinRbtAllowAll.
                    if (GroupInformation.mucexpansion == null ||
                        (GroupInformation.mucexpansion != null && GroupInformation.mucexpansion.Length == 0))
                    {
                        GroupInformation.mucexpansion = new OfMucRoomExpansion[]
                        {
                            new OfMucRoomExpansion() {type = "JOININFO", expansion = 0 + ""},
                            new OfMucRoomExpansion() {type = "IMAGE", expansion = ""}
                        };
                        skinRbtConfirmation.Checked = true;
                    }
                    // A single IMAGE entry becomes [IMAGE, JOININFO "0"], the new entry reusing
                    // the image entry's name and id. The loop condition re-reads the array, so it
                    // moves on to index 1, finds JOININFO and changes nothing more. A single entry
                    // that is neither IMAGE nor JOININFO is not extended.
                    if (GroupInformation.mucexpansion != null && GroupInformation.mucexpansion.Length == 1)
                    {
                        for (int i = 0; i < GroupInformation.mucexpansion.Length; i++)
                        {
                            if (GroupInformation.mucexpansion[i].type == "IMAGE")
                            {
                                GroupInformation.mucexpansion = new OfMucRoomExpansion[]
                                {
                                    new OfMucRoomExpansion()
                                    {
                                        type = GroupInformation.mucexpansion[0].type,
                                        expansion = GroupInformation.mucexpansion[0].expansion,
                                        name = GroupInformation.mucexpansion[0].name,
                                        id = GroupInformation.mucexpansion[0].id
                                    },
                                    new OfMucRoomExpansion()
                                    {
                                        type = "JOININFO",
                                        expansion = 0 + "",
                                        name = GroupInformation.mucexpansion[0].name,
                                        id = GroupInformation.mucexpansion[0].id
                                    }
                                };
                                skinRbtConfirmation.Checked = true;
                            }
                        }
                    }
                    // With two or more entries and no JOININFO, the search loop leaves i equal to
                    // the length, so the new array has one extra slot. For example, [IMAGE, X]
                    // becomes [IMAGE, X, JOININFO "0"], copying the first entry's name and id.
                    if (GroupInformation.mucexpansion != null && GroupInformation.mucexpansion.Length >= 2)
                    {
                        bool one = true;
                        int i = 0;
                        for (i = 0; i < GroupInformation.mucexpansion.Length; i++)
                        {
                            if (GroupInformation.mucexpansion[i].type == "JOININFO")
                            {
                                one = false;
                                break;
                            }
                        }
                        if (one)
                        {
                            OfMucRoomExpansion[] ntempMembers = new OfMucRoomExpansion[i + 1];
                            for (int j = 0; j < GroupInformation.mucexpansion.Length; j++)
                            {
                                ntempMembers[j] = GroupInformation.mucexpansion[j];
                            }
                            OfMucRoomExpansion newMember = new OfMucRoomExpansion()
                            {
                                type = "JOININFO",
                                expansion = 0 + "",
                                name = GroupInformation.mucexpansion[0].name,
                                id = GroupInformation.mucexpansion[0].id
                            };
                            ntempMembers[i] = newMember;
                            GroupInformation.mucexpansion = ntempMembers;
                            skinRbtConfirmation.Checked = true;
                        }
                    }
                    // Each JOININFO entry picks a join-policy radio: "0" allow all, "1"
                    // confirmation, "2" not allowed, and anything else allow all. This runs after
                    // the entries are added above, so an added "0" default ends on allow all even
                    // though skinRbtConfirmation was checked first.
                    for (int i = 0; i < GroupInformation.mucexpansion.Length; i++)
                    {
                        if (GroupInformation.mucexpansion[i].type == "JOININFO")
                        {
                            switch (GroupInformation.mucexpansion[i].expansion)
                            {
                                case "0":
                                    skinRbtAllowAll.Checked = true;
                                    break;
                                case "1":
                                    skinRbtConfirmation.Checked = true;
                                    break;
                                case "2":
                                    skinRbtNotAllow.Checked = true;
                                    break;
                                default:
                                    skinRbtAllowAll.Checked = true;
                                    break;
                            }
                        }
                    }
                }

                var result = new OfMemberExpansion[3];

                result = ServiceManager.MUCWService.queryMemberOptByMUCJID(WorkGroupManage.getChatRoomJid(_chatRoom),
                    IMPPManager.Instance.Connection.Jid.getBareJid());

                // These four objects form _messageInfo in the fixed order MSGINFO,
                // STOPDOCUMENTINFO, AUTOMATICRECEIVEDOCUMENTINFO, PERSONNELCHANGES. These are the
                // slot indexes the Msg* setters write to.
                var medList = new List<MemberExpansionVO>();
                var msg = new MemberExpansionVO();
                MemberExpansionVO document000 = new MemberExpansionVO();
                MemberExpansionVO document001 = new MemberExpansionVO();
                var job = new MemberExpansionVO();

                // With no stored options, the defaults are MSGINFO "1" (receive and prompt) plus
                // the three flags taken from their checkboxes' current state. The next test is an
                // if/else on Length == 1, so an empty result also runs the else loop, which does
                // nothing but set MemberMessagePrompt again.
                if (result.Length == 0)
                {
                    //设置默认值
                    msg.type = "MSGINFO";
                    msg.expansion = 1 + "";
                    document000.type = "STOPDOCUMENTINFO";
                    document000.expansion = StopMessageBtn.Checked.ToString();
                    document001.type = "AUTOMATICRECEIVEDOCUMENTINFO";
                    document001.expansion = AutomaticReceiveBtn.Checked.ToString();
                    job.type = "PERSONNELCHANGES";
                    job.expansion = PersonnelChangesBtn.Checked.ToString();
                    medList.Add(msg);
                    medList.Add(document000);
                    medList.Add(document001);
                    medList.Add(job);
                    _messageInfo = medList.ToArray();
                    MemberMessagePrompt.meList = _messageInfo;
                    MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
                    MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
                    skinRbtReceiveAndPrompt.Checked = true;
                }
                // With exactly one stored option, the four defaults are built first, then only the
                // slot matching result[0].type is replaced, and the other three keep their
                // defaults. If that option is not MSGINFO, no receive-mode radio is checked here.
                if (result.Length == 1)
                {
                    //设置默认值
                    msg.type = "MSGINFO";
                    msg.expansion = 1 + "";
                    document000.type = "STOPDOCUMENTINFO";
                    document000.expansion = StopMessageBtn.Checked.ToString();
                    document001.type = "AUTOMATICRECEIVEDOCUMENTINFO";
                    document001.expansion = AutomaticReceiveBtn.Checked.ToString();
                    job.type = "PERSONNELCHANGES";
                    job.expansion = PersonnelChangesBtn.Checked.ToString();
                    medList.Add(msg);
                    medList.Add(document000);
                    medList.Add(document001);
                    medList.Add(job);
                    _messageInfo = medList.ToArray();
                    MemberMessagePrompt.meList = _messageInfo;
                    MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
                    MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;

                    if (result[0].type == "MSGINFO")
                    {
                        switch (result[0].expansion)
                        {
                            case "0":
                                skinRbtAutomaticPop.Checked = true;
                                break;
                            case "1":
                                skinRbtReceiveAndPrompt.Checked = true;
                                break;
                            case "2":
                                skinRbtReceiveNoPrompt.Checked = true;
                                break;
                            default:
                                skinRbtReceiveAndPrompt.Checked = true;
                                break;
                        }
                        msg.type = "MSGINFO";
                        msg.expansion = result[0].expansion;
                        _messageInfo[0] = msg;
                    }
                    if (result[0].type == "STOPDOCUMENTINFO")
                    {
                        bool val = false;
                        // bool.TryParse ignores case and leaves val false on text it cannot read,
                        // so "true" gives True and an empty value gives False. The stored text is
                        // rewritten as "True" or "False".
                        bool.TryParse(result[0].expansion, out val);
                        StopMessageBtn.Checked = val;
                        document000.type = "STOPDOCUMENTINFO";
                        document000.expansion = val.ToString();
                        _messageInfo[1] = document000;
                    }
                    if (result[0].type == "AUTOMATICRECEIVEDOCUMENTINFO")
                    {
                        bool val = false;
                        bool.TryParse(result[0].expansion, out val);
                        AutomaticReceiveBtn.Checked = val;
                        document001.type = "AUTOMATICRECEIVEDOCUMENTINFO";
                        document001.expansion = val.ToString();
                        _messageInfo[2] = document001;
                    }
                    if (result[0].type == "PERSONNELCHANGES")
                    {
                        bool val = false;
                        bool.TryParse(result[0].expansion, out val);
                        PersonnelChangesBtn.Checked = val;
                        job.type = "PERSONNELCHANGES";
                        job.expansion = val.ToString();
                        _messageInfo[3] = job;
                    }
                }
                else
                {
                    // With two or more options, each entry overwrites its slot in the existing
                    // _messageInfo array, which is not rebuilt here. A type missing from result
                    // keeps whatever that slot already held, and if a type appears twice, the
                    // later entry wins.
                    for (int k = 0; k < result.Length; k++)
                    {
                        if (result[k].type == "MSGINFO")
                        {
                            switch (result[k].expansion)
                            {
                                case "0":
                                    skinRbtAutomaticPop.Checked = true;
                                    break;
                                case "1":
                                    skinRbtReceiveAndPrompt.Checked = true;
                                    break;
                                case "2":
                                    skinRbtReceiveNoPrompt.Checked = true;
                                    break;
                                default:
                                    skinRbtReceiveAndPrompt.Checked = true;
                                    break;
                            }
                            msg.type = "MSGINFO";
                            msg.expansion = result[k].expansion;
                            _messageInfo[0] = msg;
                        }
                        if (result[k].type == "STOPDOCUMENTINFO")
                        {
                            bool val = false;
                            bool.TryParse(result[k].expansion, out val);
                            StopMessageBtn.Checked = val;
                            document000.type = "STOPDOCUMENTINFO";
                            document000.expansion = val.ToString();
                            _messageInfo[1] = document000;
                        }
                        if (result[k].type == "AUTOMATICRECEIVEDOCUMENTINFO")
                        {
                            bool val = false;
                            bool.TryParse(result[k].expansion, out val);
                            AutomaticReceiveBtn.Checked = val;
                            document001.type = "AUTOMATICRECEIVEDOCUMENTINFO";
                            document001.expansion = val.ToString();
                            _messageInfo[2] = document001;
                        }
                        if (result[k].type == "PERSONNELCHANGES")
                        {
                            bool val = false;
                            bool.TryParse(result[k].expansion, out val);
                            PersonnelChangesBtn.Checked = val;
                            job.type = "PERSONNELCHANGES";
                            job.expansion = val.ToString();
                            _messageInfo[3] = job;
                        }
                    }
                    MemberMessagePrompt.meList = _messageInfo;
                    MemberMessagePrompt.name = WorkGroupManage.getChatRoomJid(_chatRoom);
                    MemberMessagePrompt.cn = IMPPManager.Instance.UserInfo.Jid;
                }
                // Only the owner gets the plugin list, which UpdateUserGroupSet saves back only
                // for the owner.
                if (_nowAffiliation == "owner")
                {
                    //初始插件权限设置列表
                    var appItems = GroupPluginHandler.GetInstance().GetPluginAppItems(_chatRoom, GroupInformation);
                    ucAppListView1.InitItems(appItems);
                }
                //缓存工作组设置选项信息
                WorkGroupExtendManager.GetInstance().SaveGroupExtendInfo(_chatRoom, GroupInformation, result, true);

                // The portrait is built from the chatRoom parameter, not _chatRoom, in the
                // Online_85 style, and becomes pnlUPhoto's background.
                var ceum = new CustomEffigyManager(WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom),
                                                   CustomEffigyType.Online_85);

                pnlUPhoto.BackgroundImage = ceum.CustomEffigyImage;

                #region 如果为互联工作组 需要在邀请成员头像左下角添加互联工作组标记
                if (_chatRoom.IsInterconnectGroup)
                {
                    var img = ResManager<Image>.LocalImage("interconnectGroup");
                    if (img != null)
                    {
                        // The badge is scaled to 45% of pnlUPhoto's width, keeping its aspect
                        // ratio. With an 85-pixel panel and a 40×40 image, ratio is 85*0.45/40 =
                        // 0.95625 and the badge is 38×38 after truncation. It sits flush with
                        // pnlUPhoto's bottom-right corner, using Right and Bottom, which are in
                        // the parent's coordinates; with no local image, no badge is shown.
                        var ratio = (float)(pnlUPhoto.Width * 0.45 / img.Width);
                        var tagSize = new Size((int)(img.Width * ratio), (int)(img.Height * ratio));

                        var tagPt = new Point(pnlUPhoto.Right - tagSize.Width, pnlUPhoto.Bottom - tagSize.Height);
                        // Off the UI thread the badge panel is set through Invoke; on the UI
                        // thread the same four properties are set directly.
                        if (InvokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                skinPanel9.Location = tagPt;
                                skinPanel9.Size = tagSize;
                                skinPanel9.BackgroundImage = img;
                                skinPanel9.BackgroundImageLayout = ImageLayout.Zoom;
                            }));
                        }
                        else
                        {
                            skinPanel9.Location = tagPt;
                            skinPanel9.Size = tagSize;
                            skinPanel9.BackgroundImage = img;
                            skinPanel9.BackgroundImageLayout = ImageLayout.Zoom;
                        }
                    }
                }
                #endregion
                // btnSave is enabled only after a complete load; an exception leaves it as it was.
                this.btnSave.Enabled = true;
            }
            catch (System.Net.WebException ex)
            {
                // Network failures are only logged, while other exceptions also go through the
                // ticket-refresh steps used in UpdateUserGroupSet.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ee)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ee);
                // Here the exception is logged before the ticket check. A WebException from GetSt
                // is only logged, with no count check. Any other exception from GetSt still leads
                // to the login prompt once StCount exceeds CASRequestCount.
                if (ee.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch (System.Net.WebException ex)
                    {
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                    }
                    catch (Exception ee2)
                    {
                        Utilities.Lib.Base.NLog.Loger.Error(ee2);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 图片为空,修改照片
        /// </summary>
        /// <param name="PictureName"></param>
        public void PictrueSet(string PictureName)
        {
            // The file name is joined to DefaultCustomFacePath by plain concatenation, so any
            // separator has to come from one of the two parts. A missing file makes the Bitmap
            // constructor throw, and nothing here catches it.
            var img = new Bitmap(ConfigPath.Common.DefaultCustomFacePath + PictureName);
            pnlUPhoto.BackgroundImage = img;
        }

        #endregion

        /// <summary>
        /// 获取当前登陆账户在此工作组中的角色
        /// </summary>
        private string GetUserAffiliation(string jid)
        {
           // Looks the JID up in _chatRoom.Occupants and casts the entry to Occupant. A null entry
           // gives a null affiliation, while an entry of another type makes the cast throw.
           var occupant = (Occupant) _chatRoom.Occupants[jid];
            if (occupant != null)
            {
                return occupant.Affiliation;
            }
            return null;
        }
    }
}
