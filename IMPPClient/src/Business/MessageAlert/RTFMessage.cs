/*
 * Builds a one-line alert from a chat text message. After the base conversion it extracts the
 * message content and marks replies. It then adds a group sender's name and a receipt marker, and
 * rewrites #img# and #ftp# tags into bracketed labels, using FaceDescription for face images.
 * SuperXmppMessage objects take the base converter's text and skip all of this.
 */
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.ControlExtensions;
using IMPP.Client.utils;
using IMPP.Common;
using com.vision.smack;
using IMPP.Client.Business.RosterRemarks;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace IMPP.Client.Business.MessageAlert
{
    public class RTFMessage : MessageTranslate
    {
        /// <summary>
        /// One lookup object serves every face tag in every message this instance resolves.
        /// </summary>
        private FaceDescription _face = new FaceDescription();
        public override void ResolveMessage(com.vision.smack.Chat chat, com.vision.smack.packet.XmppMessage message)
        {
            base.ResolveMessage(chat, message);

            if (message is SuperXmppMessage)
            {
                AlertMessage = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter((SuperXmppMessage)message, chat is P2PChat);
                // Returns before any reply, sender or tag handling, so these alerts get no sender
                // prefix.
                return;
            }

            var orgContent = FrmUtils.getMessageContent(message.body.text);
            //消息提醒显示“回复了我”
            if (message.Ralderia != null && message.Ralderia.btype == "000001")
            {
                // A reply to the current user's own message reads "[回复了我]"; a reply to anyone else
                // names the original sender's nickname.
                if (new Jid(message.Ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    orgContent = string.Format("[回复了我]{0}", orgContent);
                }
                else
                {
                    orgContent = string.Format("[回复了{0}]{1}", message.Ralderia.origin.nick, orgContent);
                }
            }
            else if (message is ReplyMessage)
            {
                var repltMsg = message as ReplyMessage;
                if (new Jid(repltMsg.Entity.ralderia.origin.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    orgContent = string.Format("[回复了我]{0}", orgContent);
                }
                else
                {
                    orgContent = string.Format("[回复了{0}]{1}", repltMsg.Entity.ralderia.origin.nick, orgContent);
                }
            }

            string realContent = "";

            // Only non-P2P chats get a sender prefix; P2P alerts start directly with the content.
            if (!(chat is P2PChat))
            {
                // In a room, the resource of the from address holds the member's JID, which is
                // parsed again to get its bare form.
                Jid jid = new Jid(new Jid(message.from).Resource);

                // An exact type comparison, so subclasses of WorkGroupEventNotity take the normal
                // branch. Event notices themselves get no sender name.
                if (typeof(com.vision.smack.muc.packet.WorkGroupEventNotity) == message.GetType())
                {
                    if (((ChatRoom)chat).Extend.PersonnelChangesSet)
                    {
                        this.Resolver.NotifyType = NotifyType.Ignore;
                         
                    }
                }
                else
                {
                    string toChatName = jid.getBareJid();
                    string temp = RosterRemarksManager.GetRosterRemarksByJid(toChatName, string.Empty);
                    // The child member name is appended only when all four parent/child fields are
                    // non-empty.
                    if (!string.IsNullOrEmpty(message.ParentgroupJid) && !string.IsNullOrEmpty(message.ParentgroupName) && !string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
                    {
                        temp += " " + message.ChildmemberName;
                    }
                    realContent = realContent + temp + "：";
                }
            }
            if (message.IsReceipt)
            {
                realContent = realContent + "<回执>"; 
            }


            // Both patterns capture the text between the opening and closing tag, and that text
            // cannot contain '#'.
            Regex regImg = new Regex(@"#img#([^#]*)#/img#");
            Regex regFile = new Regex(@"#ftp#([^#]*)#/ftp#");
            while (true)
            {
                if (orgContent.Length == 0)
                {
                    break;
                }
                if (orgContent.StartsWith("#img#"))
                {
                    string[] fileItems = regImg.Split(orgContent);
                    if (fileItems.Length < 2)
                    {
                        // No complete tag: copy the character as plain text.
                        realContent += orgContent[0];
                        orgContent = orgContent.Substring(1);
                        continue;
                    }
                    if (fileItems[1].StartsWith("Face_") && fileItems[1].EndsWith("gif"))
                    {
                        realContent += _face[fileItems[1]].ToString();
                    }
                    else
                    {
                        realContent += "[图片]";
                    }
                    // Skips the whole tag: 5 characters for "#img#", 6 for "#/img#", plus the
                    // name. For "#img#Face_3.gif#/img#ok" that is 21 characters, which leaves "ok"
                    // after "[发呆]" has been added.
                    orgContent = orgContent.Substring(11 + fileItems[1].Length);
                }
                else if (orgContent.StartsWith("#ftp#"))
                {
                    string[] fileItems = regFile.Split(orgContent);
                    // A start marker with no complete tag after it is kept as text, one character
                    // at a time.
                    if (fileItems.Length < 2)
                    {
                        realContent += orgContent[0];
                        orgContent = orgContent.Substring(1);
                        continue;
                    }
                    // File tags get the same label as images that are not faces.
                    realContent += "[图片]";
                    orgContent = orgContent.Substring(11 + fileItems[1].Length);
                }
                else
                {
                    realContent += orgContent[0];
                    orgContent = orgContent.Substring(1);
                }
            }

            // Final pass over the assembled text, including the sender prefix and receipt marker.
            realContent = IMPP.Common.RegValue.ReplaceAtStr(realContent);

            AlertMessage = realContent;
        }
    }
}
