/*
 * Turns stored recent-conversation records into rows of the recent-chat list and keeps those rows
 * current afterwards. CreateSubItem picks a head image, preview text and display name for each
 * record based on its FType. When the record has no last message of its own, the preview comes
 * from the local message store. If a group row still has no name, a BackgroundWorker asks the
 * group service for one, and the completion handler finds the row again by OnlyGuid. Roster nick
 * changes, withdrawn messages and sent messages arrive through event handlers that edit existing
 * rows or push work onto the shared _queue and signal _event.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;

using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;
using IMPP.Model.ChatRecord;
using IMPP.Client;
using IMPP.Client.control;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Model;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.ControlExtensions;
using IMPP.Common.Json;
using ThoughtWorks.QRCode.Codec;
using Utilities.Lib.Base.NLog;
using System.Resources;
using com.vision.smack.commandCenter;
using SELTEVIK.IMPP.DAL;
using System.Timers;
using System.Data.Sql;

namespace IMPP.Client.control
{
    public partial class UCRecentChat : ChatListBox
    {
        #region  初始化控件
        /// <summary>
        /// Returns null for records that must not be listed (customer-service suffix, user that
        /// can't be resolved or chatted with, filtered group) and for any exception thrown while
        /// building. The record is changed as a side effect: special types get a fixed PersonId,
        /// person rows get UserInfo, LastMsg is overwritten with the final preview, and the record
        /// becomes the row's Tag.
        /// </summary>
        private ChatListSubItem CreateSubItem(ChatListItem pChatListItem, tblRecent recent)
        {
            try
            {
                // Customer-service filter: when a suffix is configured and the Name of the parsed
                // Jid ends with it, no row is made. For example, with suffix "_cs" and a Jid Name
                // of "desk_cs" the method returns null. Errors in this check are swallowed so that
                // a bad id still reaches the normal path below.
                if (Config.BaseConfig != null)
                {
                    string csds = Config.BaseConfig.CustomerServiceSuffix();
                    if (!string.IsNullOrEmpty(csds) && recent != null && !string.IsNullOrEmpty(recent.PersonId))
                    {
                        Jid j = new Jid(recent.PersonId);
                        if (j != null && !string.IsNullOrEmpty(j.Name) && j.Name.EndsWith(csds))
                        {
                            return null; //去除掉后缀为客服的最近对话
                        }
                    }
                }
            }
            catch
            {
            }

            // Everything from here on is inside one try, and any exception makes the method return
            // null instead of a partly built row.
            try
            {
                ChatListSubItem mySubItem = null;
                tblMsgGroupPersonMsg consultant = null;
                string msg = "";
                string personName = recent.PersonName;
                // Both flags are instance fields, reset to true at the start of every call. Only
                // the READ_BURNED and VALIDATION branches clear them, and near the end they
                // override the display name. Their value therefore describes just the record
                // currently being built.
                _IsAuthInfoFlag = true;
                _readBurnedFlag = true;

                // isRich marks that the super-message converter already produced the preview, so
                // the final super-message check doesn't convert a second time.
                bool isRich = false;
                // Imcc receives the group name in the WORK branch and becomes the display name
                // fallback when personName is empty.
                string Imcc = "";
                switch (recent.FType)
                {
                    // Read-burned records are rewritten to the shared READ_BURNED_JID, so every
                    // such record maps to one row identity with a fixed image and the record's own
                    // LastMsg as preview.
                    case READ_BURNED:
                        mySubItem = new ChatListSubItem();
                        mySubItem.HeadImage = ResManager<Image>.Resource("message_readburn_from_entry");
                        mySubItem.PersonalMsg = recent.LastMsg;
                        recent._IsReadBurnedInfo = true;
                        recent.PersonId = READ_BURNED_JID;
                        mySubItem.OnlyGuid = recent.PersonId;
                        _readBurnedFlag = false;
                        break;
                    // Validation records are handled the same way with _authInfoJid, and the
                    // branch also clears _isAuthInfo as well as the per-call flag.
                    case "VALIDATION":
                        mySubItem = new ChatListSubItem();
                        mySubItem.HeadImage = ResManager<Image>.Resource("sys_msg_validation_56");
                        mySubItem.PersonalMsg = recent.LastMsg;
                        recent._IsAuthInfo = true;
                        recent.PersonId = _authInfoJid;
                        mySubItem.OnlyGuid = recent.PersonId;
                        _IsAuthInfoFlag = false;
                        _isAuthInfo = false;
                        break;
                    case "SUPERMESSAGE":
                    case "REPLYMESSAGE":
                    case "PERSON":
                        // Ids without "@" get the message-server domain appended before the
                        // lookup: "1001" becomes "1001@" + Domain. The qualified form is also used
                        // later for the own-device and robot checks.
                        String onlyGuid = recent.PersonId;
                        if (!recent.PersonId.Contains("@"))
                        {
                            onlyGuid = recent.PersonId + "@" + Config.ServerInfo.MessageServer.Domain;
                        }
                        UserInfo userInfo = UserInfoManager.getUserInfo(onlyGuid, true);
                        // No row is produced when the user can't be resolved, has no Jid, or has
                        // chatAble other than "1".
                        if (userInfo == null || string.IsNullOrEmpty(userInfo.Jid) || userInfo.chatAble != "1")
                        {
                            return null;
                        }
                        recent.UserInfo = userInfo;
                        bool isExists = false;
                        // Duplicate guard. If a row with this Jid is already in the list, the
                        // method returns the still-null mySubItem, so the caller gets null and no
                        // second row appears.
                        foreach (ChatListSubItem item in thisChatItems.SubItems)
                        {
                            if (item.OnlyGuid == userInfo.Jid)
                            {
                                isExists = true;
                                break;
                            }
                        }
                        // The monitored object starts as "away" and is registered before the
                        // duplicate decision, so it is added even when no row is created. A new
                        // row is bound to this same object.
                        MonitoredObject mo = new MonitoredObject(recent.PersonId, "away");
                        mStatusMonitor.AddMonitoredObject(mo);
                        if (isExists)
                        {
                            return mySubItem;
                        }
                        mySubItem = new UCChatListSubItem(mo);
                        mySubItem.NicName = userInfo.Id;
                        mySubItem.OnlyGuid = userInfo.Jid;
                        // A conversation with the user's own Jid while client devices are enabled
                        // is shown as the user's phone, with a device head image instead of a
                        // custom effigy.
                        if (onlyGuid == myUserInfo.Jid && RosterContactsManager.IsClientDevices)
                        {
                            personName = "我的手机";
                            mySubItem.HeadImage = ResManager<Image>.Resource("head_Info_device_offline_56");
                        }
                        else
                        {
                            //昵称更新
                            MyRoster myRoster = IMPPManager.Instance.RosterManager.GetRosterByJid(userInfo.Jid);
                            // Roster contacts show their remark name instead of recent.PersonName.
                            // NickChanged is subscribed here so that later changes reach
                            // myRoster_NickChanged. People not on the roster keep the stored name.
                            if (myRoster != null)
                            {
                                string picLetter = RosterRemarksManager.GetRosterRemarksByJid(userInfo.Jid, "");
                                //绑定一个昵称更新事件
                                myRoster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                                personName = picLetter;
                            }
                            // The offline 56-pixel effigy is the default. The online variant is
                            // used only for the user whose Id equals the configured CustomerCN
                            // value.
                            CustomEffigyManager ceManager = new CustomEffigyManager(userInfo, CustomEffigyType.Offline_56);
                            if (userInfo != null && !string.IsNullOrEmpty(userInfo.Id) && Config.BaseConfig != null)
                            {
                                var customer = Config.BaseConfig.CustomerCN();
                                if (!string.IsNullOrEmpty(customer) && customer == userInfo.Id)
                                {
                                    ceManager = new CustomEffigyManager(userInfo, CustomEffigyType.Online_56);
                                }
                            }
                            mySubItem.HeadImage = ceManager.CustomEffigyImage;
                        }
                        // The newest stored person message decides the preview. When there is
                        // none, the text is derived from recent.LastMsg.
                        tblPersonMsg lastest = IMPPDAL.Instance.GetPersonLastMsg(recent.PersonId, recent.UserInfo.Id);
                        if (lastest == null)
                        {
                            // Offline file payloads are split on ';' and field 2 is the file name:
                            // "OFFLINE_FILE_TRANSFER;g1;plan.pdf;pdf" gives the file label around
                            // "plan.pdf".
                            if (recent.LastMsg.Contains("OFFLINE_FILE_TRANSFER"))
                            {
                                //"OFFLINE_FILE_TRANSFER；guid；fileName；fileType"
                                string[] fileinfo = recent.LastMsg.Split(';');
                                msg = "文件：“" + fileinfo[2] + "”";
                            }
                            else if (recent.isSuperMessage == true)
                            {
                                msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(recent.LastMsg);
                                isRich = true;
                            }
                            else if (recent.LastMsg.Contains("OFFLINE_VOICE_TRANSFER"))
                            {
                                msg = "[语音消息]";
                            }
                            else
                            {
                                msg = recent.LastMsg;
                            }
                        }
                        if (lastest != null)
                        {
                            // Text without the "#font#" marker is treated as plain or file text,
                            // and only the part after the last backslash is kept:
                            // "C:\\docs\\a.txt" gives "a.txt". Marked text goes to the
                            // content-extraction branch further down.
                            if (lastest.MsgText.IndexOf("#font#") == -1)
                            {
                                int msgType = lastest.MsgText.LastIndexOf("\\");
                                msg = msgType != -1 ? lastest.MsgText.Substring(msgType + 1) : lastest.MsgText;
                                //问题列表消息不存数据库，需要根据数据库lastest数据的msg+personid构造一下最近联系人的信息
                                if (UnreadMsgManager.IsQuestionListMsg(recent.PersonId, lastest.MsgText))
                                {
                                    lastest.MsgType = "QuesitonList";
                                }
                                // MsgType is tested by substring in this order: FILE, VOICE,
                                // Folder, SUPERMESSAGE, REPLYMESSAGE, IMG, QuesitonList, and the
                                // first match wins. A type matching none of them keeps the trimmed
                                // text.
                                if (lastest.MsgType.IndexOf("FILE") != -1)
                                {
                                    switch (lastest.MsgType)
                                    {
                                        case "FILE_SEND_OK":
                                            try
                                            {
                                                //教师端接收学生端文件消息截取文件名
                                                if (msg.StartsWith("OFFLINE_FILE_TRANSFER"))
                                                {
                                                    string[] offlineArray = msg.Split(';');
                                                    if (offlineArray.Length == 4)
                                                    {
                                                        msg = offlineArray[2];
                                                    }
                                                }
                                            }
                                            catch
                                            {

                                            }
                                            msg = "成功发送文件：“" + msg + "”";
                                            break;
                                        case "SUPERMESSAGE":
                                            msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(lastest.MsgText);
                                            isRich = true;
                                            break;
                                        case "REPLYMESSAGE":
                                            msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(lastest.MsgText);
                                            isRich = true;
                                            break;
                                        case "FILE":
                                            msg = "成功接收文件：“" + msg + "”";
                                            break;
                                        case "FILE_INFO":
                                            msg = lastest.MsgText;
                                            break;
                                        // Offline files are read again through
                                        // GetPersonLastFileMsg. Only when that finds nothing is
                                        // the payload parsed, and it needs at least four fields,
                                        // otherwise msg stays as it is.
                                        case "OFFLINE_FILE":
                                            //离线文件需要从数据库计算, 因为数据库的文本需要截取
                                            tblPersonMsg fileinfo = IMPPDAL.Instance.GetPersonLastFileMsg(recent.PersonId, recent.UserInfo.Id);
                                            if (fileinfo != null)
                                            {
                                                msg = fileinfo.MsgText;
                                            }
                                            else
                                            {
                                                if (msg.Contains("OFFLINE_FILE_TRANSFER"))
                                                {
                                                    //"OFFLINE_FILE_TRANSFER；guid；fileName；fileType"
                                                    string[] fileinfo1 = msg.Split(';');
                                                    if (fileinfo1.Length >= 4)
                                                    {
                                                        msg = "文件：“" + fileinfo1[2] + "”";
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            msg = msg;
                                            break;
                                    }
                                }
                                else if (lastest.MsgType.IndexOf("VOICE") != -1)
                                {
                                    // A burn-after-read voice message shows the burn label. Every
                                    // other voice type, including unknown ones, shows the same
                                    // voice label.
                                    if (lastest.BurnAfterRead)
                                    {
                                        msg = "阅后即焚消息";
                                    }
                                    else
                                    {
                                        switch (lastest.MsgType)
                                        {
                                            case "VOICE_SEND_OK":
                                                msg = "[语音消息]";
                                                break;
                                            case "VOICE":
                                                msg = "[语音消息]";
                                                break;
                                            default:
                                                msg = "[语音消息]";
                                                break;
                                        }
                                    }
                                }
                                else if (lastest.MsgType.IndexOf("Folder") != -1)
                                {
                                    switch (lastest.MsgType)
                                    {
                                        case "Folder_Send_OK":
                                            msg = "成功发送文件：“" + msg + "”";
                                            break;
                                        case "Folder":
                                            msg = "成功接收文件：“" + msg + "”";
                                            break;
                                        case "Folder_Info":
                                            msg = lastest.MsgText;
                                            break;
                                        // An offline folder payload is converted only when it
                                        // splits into exactly four fields, otherwise the trimmed
                                        // text stays.
                                        case "OffLine_Folder":
                                            string[] fileinfo = msg.Split(';');
                                            if (fileinfo.Length == 4)
                                            {
                                                msg = "文件：“" + fileinfo[2] + "”";
                                            }
                                            break;
                                        default:
                                            msg = msg;
                                            break;
                                    }
                                }
                                else if (lastest.MsgType.IndexOf("SUPERMESSAGE") != -1)
                                {
                                    msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(lastest.MsgText);
                                    isRich = true;
                                }
                                else if (lastest.MsgType.IndexOf("REPLYMESSAGE") != -1)
                                {
                                    msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(lastest.MsgText);
                                    isRich = true;
                                }
                                else if (lastest.MsgType.IndexOf("IMG") != -1)
                                {
                                    msg = "[图片]";
                                }
                                else if (lastest.MsgType.IndexOf("QuesitonList") != -1)
                                {
                                    msg = "[问题确认]";
                                }
                            }
                            else
                            {
                                // Marked text is shown as the burn label when BurnAfterRead is
                                // set. Otherwise the content is extracted, newlines are removed,
                                // images become the picture placeholder, and ReplaceAtStr runs
                                // last.
                                if (lastest.BurnAfterRead)
                                {
                                    msg = "阅后即焚消息";
                                }
                                else
                                {
                                    msg = FrmUtils.getMessageContent(lastest.MsgText);
                                    msg = Regex.Replace(msg, "\\n", "");
                                    msg = ImgToStr(msg, "[图片]");
                                    msg = RegValue.ReplaceAtStr(msg);
                                }
                            }
                        }

                        // When a robot property is configured and the qualified Jid contains it,
                        // the preview becomes the fixed instruction label.
                        if (!string.IsNullOrWhiteSpace(_robotProperty))
                        {
                            if (onlyGuid.Contains(_robotProperty))
                            {
                                msg = "指令消息";
                            }
                        }
                        //将最后一次收到的推送的更新替换成收到的格式数据
                        if (!string.IsNullOrEmpty(recent.LastMsg) && msg != recent.LastMsg)
                        {
                            //离线文件
                            if (recent.LastMsg.Contains("OFFLINE_FILE_TRANSFER"))
                            {
                                // The record's own LastMsg, when present and different from the
                                // computed text, replaces that text, including the robot label.
                                // The same offline-file and voice conversions are then applied to
                                // LastMsg. The file name comes from field 2 of the split.
                                string[] fileinfo1 = recent.LastMsg.Split(';');
                                msg = "文件：“" + fileinfo1[2] + "”";
                            }
                            else if (recent.LastMsg.Contains("OFFLINE_VOICE_TRANSFER"))
                            {
                                msg = "[语音消息]";
                            }
                            else
                            {
                                msg = recent.LastMsg;
                            }
                        }

                        // MultiplayerAVPrefix receives the row only after PersonalMsg is set,
                        // keyed by the unqualified PersonId.
                        mySubItem.PersonalMsg = msg;
                        MultiplayerAVPrefix(recent.PersonId, mySubItem);
                        break;
                    case "WORK":
                        // A WORK record is dropped only when its group is found, is not a parent
                        // group, and its CompanyID matches none of Config.Companys. A group that
                        // can't be found still produces a row.
                        ChatRoom mucInfo = IMPPManager.Instance.MucManager.GetChat(recent.PersonId) as ChatRoom;
                        if (mucInfo == null || !Config.Companys.Any(n => n.ID == mucInfo.CompanyID))
                        {
                            if (mucInfo != null && mucInfo.IsParentGroup == false)
                            {
                                return null;
                            }
                        }
                        mySubItem = new ChatListSubItem();
                        // A second lookup by bare Jid supplies the name stored in Imcc. Groups
                        // whose extension data is ready get a custom effigy built from
                        // WorkGroupExtendManager, and the rest get the generic group image.
                        ChatRoom cr = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(new Jid(recent.PersonId).getBareJid());
                        if (cr != null && !string.IsNullOrEmpty(cr.Name))
                        {
                            Imcc = cr.Name;
                        }
                        if (cr != null && cr.ExtendReady)
                        {
                            CustomEffigyManager ceManager = new CustomEffigyManager(WorkGroupExtendManager.GetInstance().CreateUserInfo(cr), CustomEffigyType.Online_56);
                            mySubItem.HeadImage = ceManager.CustomEffigyImage;
                        }
                        else
                        {
                            mySubItem.HeadImage = ResManager<Image>.Resource("chat_Group");
                        }
                        // With no stored LastMsg, the last group message from the store is
                        // formatted by type and then prefixed with its sender, as SndPerson + "："
                        // + text. When the store returns nothing, msg stays empty.
                        if (recent.LastMsg == null || string.IsNullOrEmpty(recent.LastMsg))
                        {
                            consultant = IMPPDAL.Instance.GetGroupLastMsg(recent.PersonId, "WORK");
                            if (consultant != null)
                            {
                                if (consultant.MsgType == "SUPERMESSAGE")
                                {
                                    msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(consultant.MessageBody);
                                    isRich = true;
                                }
                                else if (consultant.MsgType == "REPLYMESSAGE")
                                {
                                    // Reply messages are JSON-parsed. The body gets the same
                                    // extraction as marked text and is prefixed with who was
                                    // replied to: "me" when the origin sender's bare Jid equals
                                    // the user's own Jid, otherwise the origin nick. If parsing
                                    // yields null, only the sender prefix is shown.
                                    var by = Json.ParseToObject<ReplyMessageEntity>(consultant.MsgText);

                                    if (by != null)
                                    {
                                        consultant.MsgText = by.body;
                                        msg = FrmUtils.getMessageContent(consultant.MsgText);
                                        msg = Regex.Replace(msg, "\\n", "");
                                        msg = ImgToStr(msg, "[图片]");
                                        msg = RegValue.ReplaceAtStr(msg);
                                        if (new Jid(by.ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                                        {
                                            msg = string.Format("[回复了我]{0}", msg);
                                        }
                                        else
                                        {
                                            msg = string.Format("[回复了{0}]{1}", by.ralderia.origin.nick, msg);
                                        }
                                    }
                                }
                                else if (consultant.MsgText.IndexOf("#font#") == -1)
                                {
                                    if (consultant.MsgType.Contains("VOICE"))
                                    {
                                        msg = "[语音消息]";
                                    }
                                    else if (consultant.MsgType.Contains("IMG"))
                                    {
                                        msg = "[图片]";
                                    }
                                    else
                                    {
                                        int msgType = consultant.MsgText.LastIndexOf("\\");
                                        // Only a group payload that contains "/files/" and splits
                                        // into exactly four fields gets the shared-file wording,
                                        // for example "…;g;a.doc;doc" becomes the wording around
                                        // "a.doc". Other payloads keep the earlier empty msg.
                                        if (consultant.MsgText.IndexOf("OFFLINE_FILE_TRANSFER") != -1 && consultant.MsgText.IndexOf("/files/") != -1)
                                        {
                                            string[] offlineArray = consultant.MsgText.Split(';');
                                            if (offlineArray.Length == 4)
                                            {
                                                msg = "共享了文件：“" + offlineArray[2] + "”";
                                            }
                                        }
                                        else
                                        {
                                            msg = msgType != -1 ? consultant.MsgText.Substring(msgType + 1) : consultant.MsgText;
                                            try
                                            {
                                                //教师端接收学生端文件消息截取文件名
                                                if (msg.StartsWith("OFFLINE_FILE_TRANSFER"))
                                                {
                                                    string[] offlineArray = msg.Split(';');
                                                    if (offlineArray.Length == 4)
                                                    {
                                                        msg = offlineArray[2];
                                                    }
                                                }
                                            }
                                            catch
                                            {

                                            }
                                            // For FILE types the extracted name is wrapped in the
                                            // sent-file wording. Other types keep the text after
                                            // the last backslash.
                                            msg = consultant.MsgType.IndexOf("FILE") != -1 ? "成功发送文件“" + msg + "”" : msg;
                                        }
                                    }
                                }
                                else
                                {
                                    msg = FrmUtils.getMessageContent(consultant.MsgText);
                                    msg = Regex.Replace(msg, "\\n", "");
                                    msg = ImgToStr(msg, "[图片]");
                                    msg = RegValue.ReplaceAtStr(msg);
                                }
                                msg = consultant.SndPerson + "：" + msg;
                            }
                        }
                        else
                        {
                            // A stored LastMsg is used directly, except for voice payloads and
                            // offline files in the form "sender：OFFLINE_FILE_TRANSFER;…" with four
                            // fields. Those keep the text before the first full-width colon,
                            // dropping the colon itself. For example,
                            // "Tom：OFFLINE_FILE_TRANSFER;g;a.doc;doc" becomes "Tom" followed by
                            // the shared-file wording for "a.doc".
                            msg = recent.LastMsg;
                            string temp = recent.LastMsg;
                            if (temp.Contains("OFFLINE_VOICE_TRANSFER"))
                            {
                                msg = "[语音消息]";
                            }
                            else if (temp.IndexOf("OFFLINE_FILE_TRANSFER") != -1)
                            {
                                string[] fileinfo = temp.Split(';');
                                if (fileinfo.Length == 4 && temp.IndexOf("：OFFLINE_FILE_TRANSFER") != -1)
                                {
                                    temp = temp.Substring(0, temp.IndexOf("：")) + "共享了文件：“" + fileinfo[2] + "”";
                                }
                                msg = temp;
                            }
                        }
                        // The row id is the raw PersonId, while the AV prefix is keyed by the
                        // group's bare Jid and is skipped when the second lookup found no group.
                        mySubItem.OnlyGuid = recent.PersonId;
                        mySubItem.PersonalMsg = msg;
                        if (cr != null)
                        {
                            MultiplayerAVPrefix(cr.ChatRoomJid.getBareJid(), mySubItem);
                        }
                        break;
                    // Discussion rows follow the WORK flow with a fixed image and no company
                    // filter. There is no separate image check, and the "/files/" conversion runs
                    // on the text after extraction.
                    case "DISCUSS":
                        mySubItem = new ChatListSubItem();
                        mySubItem.HeadImage = ResManager<Image>.Resource("chat_Discuss");
                        if (recent.LastMsg == null || string.IsNullOrEmpty(recent.LastMsg))
                        {
                            consultant = IMPPDAL.Instance.GetGroupLastMsg(recent.PersonId, "DISCUSS");
                            if (consultant != null && consultant.MsgType == "SUPERMESSAGE")
                            {
                                msg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(consultant.MessageBody);
                                isRich = true;
                            }
                            else if (consultant != null && consultant.MsgType == "REPLYMESSAGE")
                            {
                                var by = Json.ParseToObject<ReplyMessageEntity>(consultant.MsgText);

                                if (by != null)
                                {
                                    consultant.MsgText = by.body;
                                    msg = FrmUtils.getMessageContent(consultant.MsgText);
                                    msg = Regex.Replace(msg, "\\n", "");
                                    msg = ImgToStr(msg, "[图片]");
                                    msg = RegValue.ReplaceAtStr(msg);
                                    if (new Jid(by.ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                                    {
                                        msg = string.Format("[回复了我]{0}", msg);
                                    }
                                    else
                                    {
                                        msg = string.Format("[回复了{0}]{1}", by.ralderia.origin.nick, msg);
                                    }
                                }
                            }
                            else if (consultant != null)
                            {
                                if (consultant.MsgText.IndexOf("#font#") == -1)
                                {
                                    if (consultant.MsgType.Contains("VOICE"))
                                    {
                                        msg = "[语音消息]";
                                    }
                                    else
                                    {
                                        int msgType = consultant.MsgText.LastIndexOf("\\");
                                        msg = msgType != -1 ? consultant.MsgText.Substring(msgType + 1) : consultant.MsgText;
                                        msg = consultant.MsgType.IndexOf("FILE") != -1 ? "成功发送文件“" + msg + "”" : msg;
                                    }
                                }
                                else
                                {
                                    msg = FrmUtils.getMessageContent(consultant.MsgText);
                                    msg = Regex.Replace(msg, "\\n", "");
                                    msg = ImgToStr(msg, "[图片]");
                                    msg = RegValue.ReplaceAtStr(msg);
                                }
                                // Conversion happens only when both markers are present and the
                                // split gives exactly four fields, and it happens before the
                                // sender prefix is added.
                                if (msg.Contains("OFFLINE_FILE_TRANSFER") && msg.Contains("/files/"))
                                {
                                    string[] fileinfo = msg.Split(';');
                                    if (fileinfo.Length == 4)
                                    {
                                        msg = "文件：“" + fileinfo[2] + "”";
                                    }
                                }
                                msg = consultant.SndPerson + "：" + msg;
                            }
                        }
                        else
                        {
                            msg = recent.LastMsg;
                            string temp = recent.LastMsg;
                            if (temp.Contains("OFFLINE_VOICE_TRANSFER"))
                            {
                                msg = "[语音消息]";
                            }
                            else if (temp.IndexOf("OFFLINE_FILE_TRANSFER") != -1)
                            {
                                string[] fileinfo = temp.Split(';');
                                if (fileinfo.Length == 4 && temp.IndexOf("：OFFLINE_FILE_TRANSFER") != -1)
                                {
                                    // Unlike the WORK branch, the colon is kept:
                                    // "Tom：OFFLINE_FILE_TRANSFER;g;a.doc;doc" becomes "Tom："
                                    // followed by the sent-file wording for "a.doc".
                                    temp = temp.Substring(0, temp.IndexOf("：") + 1) + "成功发送文件：“" + fileinfo[2] + "”";
                                }
                                msg = temp;
                            }
                        }
                        mySubItem.PersonalMsg = msg;
                        mySubItem.OnlyGuid = recent.PersonId;
                        if (!string.IsNullOrEmpty(recent.PersonId))
                        {
                            MultiplayerAVPrefix(recent.PersonId, mySubItem);
                        }
                        break;
                }
                // Super-message records whose preview wasn't converted above are converted here
                // from recent.LastMsg. This can also apply to read-burned and validation rows.
                if (recent.isSuperMessage&&isRich == false && mySubItem != null)
                    mySubItem.PersonalMsg = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(recent.LastMsg);
                // Common layout for every row type: bounds at (0, 27) sized 286×53 and head
                // rectangle at (5, 33) sized 40×40. The row is not sortable, and its status starts
                // as Away.
                mySubItem.IsShowNicName = false;
                mySubItem.Status = ChatListSubItem.UserStatus.Away;
                mySubItem.Bounds = new Rectangle(0, 0x1b, 0x11e, 0x35);
                mySubItem.DisplayName = personName;
                mySubItem.Sortable = false;
                mySubItem.HeadRect = new Rectangle(5, 0x21, 0x28, 0x28);
                mySubItem.ID = 0;
                mySubItem.IpAddress = null;
                mySubItem.IsTwinkle = false;
                mySubItem.IsTwinkleHide = false;
                mySubItem.IsVip = false;
                if (recent.ActionTime.HasValue)
                {
                    IMPP.Helper.Utils.UtilsDateTime.GetTime(recent.ActionTime.Value);
                }
                // The final preview is written back into the record, so record and row agree, and
                // later builds from this record start from the formatted text.
                recent.LastMsg = mySubItem.PersonalMsg;
                mySubItem.OwnerListItem = pChatListItem;
                mySubItem.PlatformTypes = PlatformType.Web;
                // The record becomes the Tag, which UCRecentChat_FetchBackEvent casts back to
                // tblRecent to compare message ids.
                mySubItem.Tag = recent;
                mySubItem.TcpPort = 0;
                mySubItem.UpdPort = 0;
                // The special-type labels override personName and are applied after it, so they
                // take precedence.
                if (!_IsAuthInfoFlag)
                {
                    mySubItem.DisplayName = "验证消息";
                }
                if (!_readBurnedFlag)
                {
                    mySubItem.DisplayName = "阅后即焚消息";
                }
                // ActionTime is read through Value here, and GetLastMessageDate turns it into the
                // row's date text.
                DateTime time = recent.ActionTime.Value;
                mySubItem.LastMessageDate = GetLastMessageDate(time);
                // An empty display name falls back to the group name from the WORK lookup. Without
                // one, a BackgroundWorker receives the row and fills the name in later by matching
                // OnlyGuid.
                if (string.IsNullOrEmpty(mySubItem.DisplayName))
                {
                    if (!string.IsNullOrEmpty(Imcc))
                    {
                        mySubItem.DisplayName = Imcc;
                    }
                    else
                    {
                        BackgroundWorker BackgroundWorker = new BackgroundWorker();
                        BackgroundWorker.DoWork += QueryGroupName_DoWork;
                        BackgroundWorker.RunWorkerCompleted += QueryGroupName_RunWorkerCompleted;
                        BackgroundWorker.RunWorkerAsync(mySubItem);
                    }
                }
                return mySubItem;
            }
            catch (Exception ex)
            {
            }
            return null;

        }

        /// <summary>
        /// 查询群名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryGroupName_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The row's OnlyGuid is sent to the group service, and the
            // converted MucInfoDTO becomes e.Result. On failure the error is logged and Result
            // stays null, so the completion handler changes nothing.
            try
            {
                string jid = (e.Argument as ChatListSubItem).OnlyGuid;
                MucInforDTO mucInfor = ServiceManager.MUCWService.queryMucInforByJID(jid);
                MucInfoDTO mucInfoDTO = WorkGroupExtendManager.GetInstance().ConvertOldType(mucInfor);
                e.Result = mucInfoDTO;
            }
            catch (Exception ex)
            {
                Loger.Error("QueryGroupName_DoWork", ex);
            }
        }

        /// <summary>
        /// 查询群名称完成回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryGroupName_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // BackgroundWorker raises this on the synchronization context of the thread that
                // started it, so the row lookup and edit happen there. The name is applied only
                // when naturalname is not empty and a row whose OnlyGuid equals the returned name
                // is still in the list, and only the first such row is changed.
                if (e.Result is MucInfoDTO && e.Result != null)
                {
                    MucInfoDTO param = (MucInfoDTO)e.Result;
                    if (!string.IsNullOrEmpty(param.naturalname))
                    {
                        ChatListSubItem item = thisChatItems.SubItems.Cast<ChatListSubItem>().FirstOrDefault(p => p.OnlyGuid == param.name);
                        if (item != null)
                        {
                            item.DisplayName = param.naturalname;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("QueryGroupName_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// 更新昵称备注
        /// </summary>
        /// <param name="roster"></param>
        private void myRoster_NickChanged(MyRoster roster)
        {
            // Rows are found by the roster's bare Jid, the remark name is read again, and only the
            // first matching row is renamed. A null roster or no matching row leaves the list
            // unchanged.
            string personName = string.Empty;
            if (roster == null)
            {
                return;
            }
            var items = GetSubItemsByOnlyGuid(roster.Jid.getBareJid());
            if (items != null && items.Length > 0)
            {
                personName = RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid(), "");
                items[0].DisplayName = personName;
            }
        }
        #endregion

        //撤回监听人员的消息 
        private void UCRecentChat_FetchBackEvent(object sender, IMPP.Client.Business.MessageFetchBack.FetchBackEventArgs e)
        {
            // The withdrawn message id comes from Messageid for MESSAGEBACK commands and from
            // fileId for any other command.
            Chat chat = null;
            CommandMessage message = e.Command;
            string whoMessageId = string.Empty;
            if (message.Command.Contains("MESSAGEBACK"))
            {
                whoMessageId = message.Parameters.Messageid;
            }
            else
            {
                whoMessageId = message.Parameters.fileId;
            }

            // First pass: a row whose record Id equals the withdrawn id gets the withdrawn text,
            // and the handler stops there.
            foreach (ChatListSubItem item in thisChatItems.SubItems)
            {
                if (((tblRecent)item.Tag).Id == whoMessageId)
                {
                    item.PersonalMsg = "这条消息被撤回了";
                    return;
                }
            }
            string chatJid = string.Empty;
            // Otherwise the chat is resolved: "chat" messages through the one-to-one manager by
            // CommandSender, and everything else through the group manager by the bare Jid of
            // from.
            if (message.type == "chat")
            {
                chatJid = message.CommandSender;
                chat = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, message.CommandSender, null, null);
            }
            else
            {
                Jid jid = new Jid(message.from);
                string bareJid = jid.getBareJid();
                chatJid = message.from;
                chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, bareJid, null, "RESERVED");
            }
            // Only when hstable holds this same id for the chat is a synthetic message carrying
            // the withdrawn text passed to AddLatelyContact, which lets the recent list show the
            // withdrawal for that conversation.
            if (whoMessageId == (string)hstable[chat])
            {
                XmppMessage _message = new XmppMessage(message.id, chatJid, message.to, message.type);
                _message.id = whoMessageId;
                _message.body.text = "这条消息被撤回了";
                AddLatelyContact(chat, _message, "");
            }
        }

        /// <summary>
        /// Runs after a message is sent. Bodies matching the HTML-escaped JSON card pattern, with
        /// AppId, Title and Body keys, are not recorded in the recent list.
        /// </summary>
        void UCRecentChat_OnMessageSended(Chat pChat, XmppMessage pMessage)
        {
            Regex re = new Regex("{&quot;AppId&quot;:&quot;[^,]*,&quot;Title&quot;:[^,]*,&quot;Body&quot;:\\.*", RegexOptions.IgnoreCase);
            if (re.IsMatch(pMessage.body.text))
            {
                return;
            }
            // Other messages are wrapped with the sent-file prefix and enqueued under the queue's
            // SyncRoot lock, because _queue is shared across threads. _event is set after the lock
            // is released so that a waiting thread can take the item.
            RecentMessageModel threadData = new RecentMessageModel(pChat, pMessage, "成功发送文件：“");
            lock (_queue.SyncRoot)
            {
                _queue.Enqueue(threadData);
            }
            _event.Set();
        }
    }
}
