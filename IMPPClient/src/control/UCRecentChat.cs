/*
 * Builds the recent-conversation entry shown in the chat list from one XMPP message and the chat
 * it belongs to. It first copies the message id and time and turns the body into a one-line
 * preview. That covers images, reply prefixes, @ text and super-message alerts. It then branches
 * on whether the chat is a room or a one-to-one chat to fill the person id, display name, FType
 * and nSex code. A null message gives null, and so does a room message whose sender name cannot be
 * found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using IMPP.Common;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.control
{
    /// <summary>
    /// 说明：  最近会话消息的控件
    /// </summary>
    public partial class UCRecentChat : IMPP.UI.SkinControl.ChatListBox
    {
        /// <summary>
        /// 会话消息转换为最近会话的实体
        /// </summary>
        /// <param name="pChat">会话</param>
        /// <param name="pMessage">会话中的消息</param>
        /// <param name="_sLocalPersonId">当前用户ID</param>
        /// <returns>最近会话实体</returns>
        public IMPP.Model.ChatRecord.tblRecent fnConvertRecent(com.vision.smack.Chat pChat, com.vision.smack.packet.XmppMessage pMessage, string _sLocalPersonId)
        {
            string sNick = string.Empty;
            if (pMessage == null)
            {
                // Callers must handle a null result here and for unnamed room senders below.
                return null;
            }
            IMPP.Model.ChatRecord.tblRecent recent = new IMPP.Model.ChatRecord.tblRecent();
            recent.Id = pMessage.id;
            //时间
            try
            {
                DateTime messageTime = new DateTime();
                // TryParse returns false rather than throwing on a null or malformed Time, so such
                // messages take the server-time fallback instead.
                if (DateTime.TryParse(pMessage.Time, out messageTime))
                    recent.MessageTime = messageTime;
                else
                    recent.MessageTime = IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime();
            }
            catch (NullReferenceException ex)
            {
                // Both handlers only log, so MessageTime stays as the new entity left it when the
                // fallback itself throws.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            //最近会话的消息
            //处理消息的@内容
            recent.LastMsg = IMPP.Client.utils.FrmUtils.getMessageContent(pMessage.body.text);
            // The preview's XML escapes are read back before the image, reply and mention steps, so every
            // later pattern runs on the text as typed.
            recent.LastMsg = com.vision.smack.util.StringUtils.escapeToXML(recent.LastMsg);
            // Only '\n' is removed, so the preview stays on one line; any '\r' is kept.
            recent.LastMsg = System.Text.RegularExpressions.Regex.Replace(recent.LastMsg, @"\n", "");
            // Image markup in the preview is replaced by the "[图片]" placeholder before any prefix
            // is added.
            recent.LastMsg = ImgToStr(recent.LastMsg, "[图片]");//处理最近会话图片
            //消息回复处理
            if (pMessage.Ralderia != null && pMessage.Ralderia.btype == "000001")
            {
                // The reply data is on Ralderia. When the quoted message's sender bare JID equals
                // the current user's JID the prefix reads "[回复了我]"; otherwise the prefix names the
                // quoted sender's nick.
                if (new com.vision.smack.Jid(pMessage.Ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    recent.LastMsg = string.Format("[回复了我]{0}", recent.LastMsg);
                }
                else
                {
                    recent.LastMsg = string.Format("[回复了{0}]{1}", pMessage.Ralderia.origin.nick, recent.LastMsg);
                }
            }
            else if (pMessage is com.vision.smack.packet.ReplyMessage)
            {
                // This is checked only when the Ralderia test above fails: ReplyMessage instances
                // keep the same reply data on Entity.ralderia and get the same prefixes.
                com.vision.smack.packet.ReplyMessage replyMessage = pMessage as com.vision.smack.packet.ReplyMessage;
                if (new com.vision.smack.Jid(replyMessage.Entity.ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    recent.LastMsg = string.Format("[回复了我]{0}", recent.LastMsg);
                }
                else
                {
                    recent.LastMsg = string.Format("[回复了{0}]{1}", replyMessage.Entity.ralderia.origin.nick, recent.LastMsg);
                }
            }
            // @ replacement runs after the reply prefix, so the prefix text passes through it too.
            recent.LastMsg = IMPP.Common.RegValue.ReplaceAtStr(recent.LastMsg);

            //超级消息处理
            if (pMessage is com.vision.smack.packet.SuperXmppMessage)
            {
                // For super messages everything built so far is discarded and the preview becomes
                // the converter's alert text.
                recent.LastMsg = IMPP.Client.ControlExtensions.ChatRichTextBoxHelper.SuperMessageAlertMessageConverter((com.vision.smack.packet.SuperXmppMessage)pMessage, true);
            }


            if (pChat is com.vision.smack.muc.ChatRoom)
            {
                //群
                com.vision.smack.muc.ChatRoom room = (com.vision.smack.muc.ChatRoom)pChat;
                com.vision.smack.Jid fromUser = new com.vision.smack.Jid(pMessage.from);

                recent.FType = "DISCUSS";
                // nSex is used as a kind code in this method: 8 for rooms, 5 for reserved rooms, 3
                // for a female contact and 2 for other people.
                recent.nSex = 8;
                recent.PersonId = room.ChatRoomJid.getBareJid();
                //谁的客服群组类型为“RESERVED”
                if ("RESERVED".Equals(room.Type))
                {
                    // Reserved rooms are listed as WORK, and their name comes only from room.Name;
                    // a null name leaves PersonName unset.
                    recent.FType = "WORK";
                    recent.nSex = 5;
                    if (room.Name != null)
                    {
                        recent.PersonName = room.Name;
                    }
                }
                else
                {

                    System.Text.StringBuilder sbName = new System.Text.StringBuilder();
                    // The occupant values are copied to an array so the loop walks a fixed copy.
                    object[] _o = new object[room.Occupants.Values.Count];
                    room.Occupants.Values.CopyTo(_o, 0);
                    foreach (Object user in _o)
                    {
                        // The remark lookup defaults to "", so occupants without a remark add
                        // nothing to the name.
                        sNick = IMPP.Client.Business.RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(((com.vision.smack.muc.Occupant)user).Jid, "");
                        if (sNick != string.Empty)
                        {
                            sbName.Append("、" + sNick);
                        }
                    }
                    //讨论组
                    string PersonName = sbName.ToString();
                    // Every name was appended as "、" plus remark, so only the leading separator is
                    // removed. For example, "、A、B" becomes "A、B", and a room with no remarks gets
                    // an empty name.
                    if (!string.IsNullOrEmpty(PersonName)) PersonName = PersonName.Remove(0, 1);
                    recent.PersonName = PersonName;
                }
                //如果是群通知公告消息
                if (IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo.RegexGroupNotice.IsMatch(recent.LastMsg) && !recent.LastMsg.Contains("group_update"))
                {
                    // Text matching the notice pattern collapses to a fixed announcement line,
                    // unless it carries a group_update payload.
                    recent.LastMsg = "发布了一条公告。";
                }
                else if (recent.LastMsg.Contains("group_update"))
                {
                    dynamic jsonResult = null;
                    // The preview is parsed as JSON. The rename text is built only when AppId
                    // starts with group_update and Body has roomjid and newname; any failure
                    // leaves the preview unchanged.
                    jsonResult = IMPP.Client.utils.JSON.DynamicParse(recent.LastMsg);
                    if (jsonResult != null && !string.IsNullOrEmpty(jsonResult.AppId) && jsonResult.AppId.StartsWith("group_update"))
                    {
                        try
                        {
                            if (jsonResult.Body != null && !string.IsNullOrEmpty(jsonResult.Body.roomjid) && !string.IsNullOrEmpty(jsonResult.Body.newname) && pChat != null && pChat is com.vision.smack.muc.ChatRoom)
                            {
                                com.vision.smack.muc.ChatRoom ChatRoom = (com.vision.smack.muc.ChatRoom)pChat;
                                string roomname = "工作组";
                                // The text is the quoted modifier plus "更改", then the room kind,
                                // then the new name in quotes. For example, modifier A, INSTANT
                                // room and new name X give "\"A\"更改讨论组名称为\"X\"". Other room types
                                // say 工作组.
                                string modifyName = string.IsNullOrEmpty(jsonResult.Body.modifyName) ? "" : "\"" + jsonResult.Body.modifyName + "\"更改";
                                if (ChatRoom != null && ChatRoom.Type == "INSTANT") roomname = "讨论组";
                                recent.LastMsg = modifyName + roomname + "名称为\"" + jsonResult.Body.newname + "\"";
                            }
                        }
                        catch { }
                    }
                }
                // The sender is looked up by the part before '/' unless it starts with
                // "reserved_". The part after '/' is the fallback.
                string[] u = pMessage.from.Split('/');
                UserInfo userinfo = null;
                if (u != null && u.Length > 0)
                {
                    if (!u[0].StartsWith("reserved_"))
                    {
                        userinfo = UserInfoManager.getUserInfo(u[0], true);
                    }
                    if (userinfo == null && u.Length >= 2)
                    {
                        userinfo = UserInfoManager.getUserInfo(u[1], true);
                    }
                    if (userinfo != null && userinfo.Name != null && userinfo.Name != "")
                    {
                        // When both child member fields are set, the child member name goes
                        // between the sender name and the preview.
                        if (!string.IsNullOrEmpty(pMessage.ChildmemberJid) && !string.IsNullOrEmpty(pMessage.ChildmemberName))
                        {
                            recent.LastMsg = userinfo.Name + " " + pMessage.ChildmemberName + "：" + recent.LastMsg;
                        }
                        else
                        {
                            recent.LastMsg = userinfo.Name + "：" + recent.LastMsg;
                        }
                    }
                    else
                    {
                        // Without a non-empty sender name the whole entry is dropped.
                        return null;
                    }
                }
                return recent;
            }
            else
            {
                //单聊
                recent.FType = "PERSON";
                // One-to-one chats start with FType PERSON and code 2 until the contact is found.
                recent.nSex = 2;
                // 排除消息是自己发出的情况
                string sFrom = new com.vision.smack.Jid(pMessage.from).getBareJid();
                string sTo = new com.vision.smack.Jid(pMessage.to).getBareJid();
                // Messages the current user sent are keyed by the recipient, so both directions of
                // a chat map to the same PersonId.
                if (sFrom == _sLocalPersonId)
                {
                    // PersonId为消息目的ID
                    UserInfo pUserTo = UserInfoManager.getUserInfo(sTo, true);
                    if (pUserTo != null)
                    {
                        recent.PersonId = sTo;
                        recent.PersonName = pUserTo.Name;
                        // The code becomes 3 only when Sex is exactly "女"; any other value gives
                        // 2.
                        recent.nSex = pUserTo.Sex == "女" ? 3 : 2;

                    }
                    else
                    {
                        // Unknown users keep their bare JID as both id and display name.
                        recent.PersonId = sTo;
                        recent.PersonName = sTo;
                        recent.nSex = 2;
                    }
                }
                else
                {
                    // PersonId为消息来源ID
                    UserInfo pUserFrom = UserInfoManager.getUserInfo(sFrom, true);
                    if (pUserFrom != null)
                    {
                        recent.PersonId = sFrom;
                        recent.PersonName = pUserFrom.Name;
                        recent.nSex = pUserFrom.Sex == "女" ? 3 : 2;

                    }
                    else
                    {
                        // This mirrors the recipient case: the sender's bare JID serves as both id
                        // and name when no user info is found.
                        recent.PersonId = sFrom;
                        recent.PersonName = sFrom;
                        recent.nSex = 2;
                    }
                }
                // One-to-one chats always return an entry, even without user info.
                return recent;
            }
        }
    }
}
