/*
 * Builds the text a ChatRichTextBox shows for chat messages: one-line alert summaries for super
 * messages, and the header line (sender name, time, optional extra text) placed above a message.
 * Both header methods first insert a 1x1 UCfetchBackLabel at the caret carrying the message id,
 * bare jid and stamp, then write the coloured header in a 9pt font at indent 0. AddUserTitle
 * appends plain text and ends by setting the indent to 10 for the body. AddLinkID writes through
 * SelectedText and makes the sender's nick part or account name a link whose target is the bare
 * jid plus " text". Colours come from ConfigSystemManager, depending on whether the sender is the
 * logged-in user.
 */
#region Using

using com.vision.smack;
using com.vision.smack.packet;
using IMPP;
using IMPP.Client;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Common.Json;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using RalreRio;

#endregion Using

namespace IMPP.Client.ControlExtensions
{
    internal static class ChatRichTextBoxHelper
    {
        #region SuperMessageAlertMessageConverter

        /// <summary>
        /// SuperMessageAlertMessageConverter
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="isp2p">isp2p</param>
        /// <returns>string</returns>
        public static string SuperMessageAlertMessageConverter(SuperXmppMessage message, bool isp2p)
        {
            try
            {
                // A null message or Entity gives the fallback label; otherwise the result is
                // "[plugin]title", e.g. plugin "Vote" and title "Lunch" give "[Vote]Lunch".
                var ret = (((message == null || message.Entity == null) ? "[超级消息]" : string.Format("[{0}]{1}", message.Entity.plugin.value, message.Entity.title.value)));

                if (!isp2p)
                {
                    // The resource part of the sender address is itself parsed as a jid, and its
                    // bare form keys the remark lookup; an empty string is passed as the second
                    // lookup argument.
                    Jid tempSendJid = new Jid(new Jid(message.from).Resource);//群员jid
                    var name = RosterRemarksManager.GetRosterRemarksByJid(tempSendJid.getBareJid(), string.Empty);//群员昵称
                    ret = name + "：" + ret;
                }

                return ret;
            }
            catch (Exception exp)
            {
                // Any exception falls back to the generic label, including the case of a null
                // message with isp2p false, since message.from is read before any null check in
                // that branch.
                Loger.Error(exp);
                return "[超级消息]";
            }
        }

        /// <summary>
        /// SuperMessageAlertMessageConverter
        /// </summary>
        /// <param name="message">字符串</param>
        /// <returns>string</returns>
        public static string SuperMessageAlertMessageConverter(string message)
        {
            try
            {
                // The string overload expects JSON for a SuperMessageEntity; a null result gives
                // the generic label, and parse failures are logged under the method name.
                var msgEntity = message.WebScriptDeserializeObject<SuperMessageEntity>();
                return msgEntity == null ? "[超级消息]" : string.Format("[{0}]{1}", msgEntity.plugin.value, msgEntity.title.value);
            }
            catch (Exception exp)
            {
                Loger.Error("SuperMessageAlertMessageConverter", exp);
                return "[超级消息]";
            }
        }

        #endregion SuperMessageAlertMessageConverter

        #region Methods - Public

        public static void DisplayChatTitle(this ChatRichTextBox textBox, string jid, XmppMessage message)
        {
            bool showAcctNo = Config.BaseConfig.IsShowUserTrait();
        }

        public static void AddUserTitle(this ChatRichTextBox textBox, bool isShowAcctNo, string Nick, Jid sendJid, Jid receiveJid, string TimeStr, string MessageID, bool MsgRecaptionState, string MsgType, string interOut, string stamp)
        {
            string tempLoginTrait = string.Empty;
            string tempNick = string.Empty;

            // With account display on, the account name is added: if Nick contains ")" its last
            // character is dropped and the name goes inside that parenthesis, e.g. "Li(Sales)"
            // with name "li01" gives "Li(Sales li01)"; otherwise "Li" gives "Li(li01)".
            if (!isShowAcctNo)
            {
                tempNick = string.Format("{0}", Nick);
            }
            else if (Nick.Contains(")"))
            {
                tempLoginTrait = Nick.Substring(0, Nick.Length - 1);
                tempNick = string.Format("{0} {1})", tempLoginTrait, sendJid.Name);
            }
            else
            {
                tempNick = string.Format("{0}({1})", Nick, sendJid.Name);
            }

            // Own messages use the ChatTo colour; when sender and receiver share a bare jid and
            // IsClientDevices is set, the header instead names the device, and the phone label
            // switches to the ChatForm colour.
            if (sendJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
            {
                textBox.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;

                if (sendJid.getBareJid() == receiveJid.getBareJid() && RosterContactsManager.IsClientDevices)
                {
                    if (Nick != "我的手机")
                    {
                        tempNick = " 我的电脑";
                    }
                    else
                    {
                        tempNick = " 我的手机";
                        textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                    }
                }
            }
            else
            {
                textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
            }

            // The chosen colour is captured here and reapplied after the label is inserted, so the
            // header text uses it whatever the insertion leaves as the selection colour.
            Color color = textBox.SelectionColor;
            // The label is an almost invisible 1x1 control that carries the message metadata
            // inside the text.
            var fetchBackCtrl = new UCfetchBackLabel();
            fetchBackCtrl.Width = 1;
            fetchBackCtrl.Height = 1;
            // The full sendJid string, with any resource, is compared here; own messages keep
            // their id only when not yet recalled and not sent to the user's own bare jid,
            // otherwise they get the "HasBack" marker.
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                if ((MsgRecaptionState == false) && (sendJid.getBareJid()) != receiveJid.getBareJid())
                {
                    fetchBackCtrl.MessageId = MessageID;
                }
                else
                {
                    fetchBackCtrl.MessageId = "HasBack";
                }
            }
            else
            {
                fetchBackCtrl.MessageId = MessageID;
            }
            fetchBackCtrl.Jid = sendJid.getBareJid();
            fetchBackCtrl.MessageStamp = stamp;
            // For these five file and folder types the choice above is overridden: MessageId
            // becomes "FileState" and the real id moves to FileMsgId.
            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType == "FILE_INFO" || MsgType == "Folder" || MsgType == "Folder_Send_OK")
            {
                fetchBackCtrl.MessageId = "FileState";
                fetchBackCtrl.FileMsgId = MessageID;
            }

            // Inserting at the caret before any header text puts the label ahead of the name.
            textBox.InsertControl(fetchBackCtrl, textBox.SelectionStart);

            textBox.SelectionColor = color;
            textBox.SelectionFont = new Font("宋体", 9.0f);

            textBox.SelectionIndent = 0;

            textBox.AppendText(tempNick + " " + TimeStr);
            // Extra text is appended after the time only when it has non-whitespace content.
            if (!string.IsNullOrWhiteSpace(interOut))
            {
                textBox.AppendText(" " + interOut);
            }

            textBox.AppendText("\r\n");
            // The body written after this header is indented by 10 while the header itself stayed
            // at 0.
            textBox.SelectionIndent = 10;
        }

        /// <summary>
        /// 右键跳转输入链接
        /// </summary>
        public static void AddLinkID(this ChatRichTextBox textBox, bool isShowAcctNo, string Nick, Jid sendJid, string TimeStr, string MessageID, bool MsgRecaptionState, string MsgType, string stamp)
        {
            // The initial value is always replaced: the ChatTo colour for the user's own bare jid,
            // ChatForm for everyone else.
            Color color = ConfigSystemManager.ChatTo_UserName_Color;
            if (sendJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
            {
                color = ConfigSystemManager.ChatTo_UserName_Color;
            }
            else
            {
                color = ConfigSystemManager.ChatForm_UserName_Color;
            }


            UCfetchBackLabel fetchBackCtrl = new UCfetchBackLabel();
            fetchBackCtrl.Width = 1;
            fetchBackCtrl.Height = 1;
            // Unlike AddUserTitle, the receiver is not checked here; the recall flag alone decides
            // between the id and "HasBack".
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                if (MsgRecaptionState == false)
                {
                    fetchBackCtrl.MessageId = MessageID;
                }
                else
                {
                    fetchBackCtrl.MessageId = "HasBack";
                }
            }
            else
            {
                fetchBackCtrl.MessageId = MessageID;
            }
            fetchBackCtrl.Jid = sendJid.getBareJid();

            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType == "FILE_INFO" || MsgType == "Folder" || MsgType == "Folder_Send_OK")
            {
                fetchBackCtrl.MessageId = "FileState";
                fetchBackCtrl.FileMsgId = MessageID;
            }
            fetchBackCtrl.Jid = sendJid.getBareJid();
            fetchBackCtrl.MessageStamp = stamp;
            textBox.InsertControl(fetchBackCtrl, textBox.SelectionStart);

            textBox.SelectionColor = color;
            textBox.SelectionIndent = 0;
            textBox.SelectionFont = new Font("宋体", 9.0f);
            string DisplayName = string.Empty;
            int DisplayStartIndex = 0;
            // Without account display, the user's own header is plain text; for others the part
            // inside the first "(" becomes the link, e.g. "Wang(Dev)" gives start index 5 and link
            // text "Dev" (length 9-5-1=3), written as "Wang(" + link + ") time".
            if (!isShowAcctNo)
            {
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectionColor = color;
                    textBox.SelectedText = Nick + " " + TimeStr + "\r\n";
                }
                else
                {
                    if (Nick.IndexOf("(") > 0)
                    {
                        DisplayStartIndex = Nick.IndexOf("(") + 1;
                        // The last character of Nick is dropped as the closing parenthesis when
                        // the link text is cut out.
                        DisplayName = Nick.Substring(DisplayStartIndex, Nick.Length - (DisplayStartIndex) - 1);
                        textBox.SelectedText = Nick.Substring(0, (DisplayStartIndex));

                        textBox.SelectionColor = color;
                        textBox.InsertLink(DisplayName, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = color;
                        textBox.SelectedText = ") " + TimeStr + "\r\n";
                    }
                    else
                    {
                        // A nick with no "(" after its first character becomes a link as a whole.
                        textBox.InsertLink(Nick, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = color;
                        textBox.SelectedText = " " + TimeStr + "\r\n";
                    }
                }
            }
            else
            {
                // With account display, the user's own header is written as plain "Nick(account)
                // time".
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectedText = Nick + "(";
                    textBox.SelectedText = sendJid.Name;
                    textBox.SelectionColor = color;
                    textBox.SelectedText = ") " + TimeStr + "\r\n";
                }
                else
                {
                    // For others the account name is the link: "Li(Sales)" becomes "Li(Sales " +
                    // link "li01" + ") time", while "Li" becomes "Li(" + link + ") time".
                    if (Nick.Contains(")"))
                    {
                        textBox.SelectedText = Nick.Substring(0, Nick.Length - 1) + " ";
                    }
                    else
                    {
                        textBox.SelectedText = Nick + "(";
                    }

                    textBox.InsertLink(sendJid.Name, sendJid.getBareJid() + " text");
                    textBox.SelectionColor = color;
                    textBox.SelectedText = ") " + TimeStr + "\r\n";
                }
            }
        }
        #endregion Methods - Public
    }
}
