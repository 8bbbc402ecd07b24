using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using com.vision.smack.packet;
using IMPP.Client;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageRoam.Controls;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.MessageReadBurned;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Client.ControlExtensions;
using IMPP.Client.Controls;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.utils;
using IMPP.Helper.Config;
using IMPP.Model.ChatRecord;

namespace RalreRio
{
    public partial class ChatRichTextBox
    {
        private static readonly Regex ImageReference = new Regex(@"#img#([^#]*)#/img#");

        /// <summary>
        /// Writes one stored message of a chat record: its title line (title, then the message's
        /// outside-network mark) in the sender's colour, then its content by the stored message type
        /// (file card, voice, recalled or burned notice, super message, or text with its #font# style,
        /// pictures and emoticons). Returns the voice control it inserted, else null.
        /// </summary>
        /// <param name="interOut">mark of a message from outside the organisation, shown after the title</param>
        /// <param name="msgType">the stored message type (PERSON, FILE, VOICE, SUPERMESSAGE, ...)</param>
        /// <param name="title">sender and time, as the title line shows them</param>
        /// <param name="msgText">the stored body</param>
        /// <param name="time">the message time</param>
        /// <param name="chatType">the kind of record (person, group, system notice)</param>
        /// <param name="imgPath">the folder the message's pictures were downloaded to</param>
        /// <param name="msgId">the message id</param>
        /// <param name="sndPersonId">the sender's jid</param>
        /// <param name="recaptionState">the sender recalled the message</param>
        /// <param name="recvPersonId">the receiver's jid (the group's for a group message)</param>
        /// <param name="showTitle">whether the title line is written</param>
        /// <param name="burnAfterRead">a read-after-burn message</param>
        /// <param name="isBurned">a read-after-burn message already read</param>
        /// <param name="fStatus">"漫游" for a message taken from the server's roaming store, whose pictures are fetched on demand</param>
        public Control fnShowMsg(string interOut, string msgType, string title, string msgText, string time, MsgType chatType, string imgPath,
            string msgId, string sndPersonId, bool recaptionState = false, string recvPersonId = null, bool showTitle = true,
            bool burnAfterRead = false, bool isBurned = false, string fStatus = null)
        {
            string self = IMPPManager.Instance.UserInfo.Jid;
            bool isSelf = sndPersonId == self;
            Select(TextLength, 0);
            if (showTitle)
            {
                SelectionIndent = 0;
                SelectionColor = chatType == MsgType.NOTICE || chatType == MsgType.SYSTEM ? Color.Gray
                    : isSelf ? ConfigSystemManager.ChatTo_UserName_Color : ConfigSystemManager.ChatForm_UserName_Color;
                SelectionFont = new Font("宋体", 9f);
                SelectedText = title + (string.IsNullOrWhiteSpace(interOut) ? string.Empty : " " + interOut) + "\r\n";
            }
            SelectionIndent = 10;

            Control inserted = null;
            if (recaptionState && !isSelf)
            {
                UCFetchBack fetchBack = new UCFetchBack();
                fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                InsertControl(fetchBack, SelectionStart);
            }
            else if (burnAfterRead && isBurned)
            {
                UC_MessageIsBurned burned = new UC_MessageIsBurned();
                burned.BackColor = BackColor;
                InsertControl(burned, SelectionStart);
            }
            else
            {
                switch (msgType)
                {
                    case "FILE":
                    case "Folder":
                    case "FILE_INFO":
                    case "FILE_SEND_OK":
                    case "Folder_Send_OK":
                        {
                            FileTransferType fileType = msgType.StartsWith("Folder") ? FileTransferType.Folder_TRANS : FileTransferType.FILE_TRANS;
                            FileTransferMethod method = isSelf && recvPersonId != self ? FileTransferMethod.Send : FileTransferMethod.Receive;
                            long fileSize = FileTransferManager.LoadFileSize(method, msgType, msgText, msgId);
                            UC_ChatFile chatFile = new UC_ChatFile(method, fileType, chatType, msgText, time, fileSize, msgId);
                            chatFile.Tag = msgId;
                            if (recaptionState)
                            {
                                chatFile.HideFetchBackLink();
                            }
                            InsertControl(chatFile, SelectionStart);
                        }
                        break;
                    case "VOICE":
                    case "VOICE_SEND_OK":
                    case "OFFLINE_VOICE":
                        {
                            string[] parts = msgText.Split(';');
                            if (File.Exists(parts[0]))
                            {
                                int seconds;
                                AudioControl audio = parts.Length > 1 && int.TryParse(parts[1], out seconds)
                                    ? new AudioControl(parts[0], seconds, time) : new AudioControl(parts[0], time);
                                audio.BackColor = BackColor;
                                InsertControl(audio, SelectionStart);
                                inserted = audio;
                            }
                            else
                            {
                                UCNoImg missing = new UCNoImg();
                                missing.BackColor = BackColor;
                                missing.Size = new Size(102, 35);
                                missing.BackgroundImageLayout = ImageLayout.Center;
                                missing.BackgroundImage = ResManager<Image>.Resource("audio_del");
                                InsertControl(missing, SelectionStart);
                            }
                        }
                        break;
                    case "SUPERMESSAGE":
                        SelectedText = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(msgText);
                        break;
                    default:
                        if (burnAfterRead)
                        {
                            UC_MessageReadBurned unread = new UC_MessageReadBurned();
                            unread.BodyText = msgText;
                            unread.MessageId = msgId;
                            unread.BackColor = BackColor;
                            unread.ReadState = isSelf;
                            unread.IsReadImg = ImageReference.IsMatch(msgText.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#"));
                            unread.CalculateSize();
                            InsertControl(unread, SelectionStart);
                        }
                        else
                        {
                            WriteRecordText(msgText, chatType, imgPath, msgId, recvPersonId, fStatus);
                        }
                        break;
                }
            }
            Select(TextLength, 0);
            SelectedText = "\r\n";
            return inserted;
        }

        /// <summary>
        /// Writes a stored text body: its text in the #font# style (TextColor on HiglightColor when
        /// it has none), emoticons and pictures from the picture folder, @ labels; a picture not
        /// downloaded yet becomes a placeholder that fetches it.
        /// </summary>
        private void WriteRecordText(string msgText, MsgType chatType, string imgPath, string msgId, string recvPersonId, string fStatus)
        {
            bool styled = msgText.Contains("#font#");
            Color color = styled ? FrmUtils.getMessageColor(msgText) : (TextColor == RtfColor.White ? Color.White : Color.Black);
            Font font = FrmUtils.getMessageFont(msgText);
            string content = FrmUtils.getMessageContent(msgText).Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
            string[] parts = ImageReference.Split(content);
            int roamCount = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (parts[i].Length == 0)
                    {
                        continue;
                    }
                    int start = TextLength;
                    SelectionColor = color;
                    SelectionFont = font;
                    SelectedText = parts[i];
                    if (!styled)
                    {
                        Select(start, parts[i].Length);
                        SelectionBackColor = HiglightColor == RtfColor.White ? Color.White : Color.Black;
                        Select(TextLength, 0);
                    }
                    continue;
                }
                string reference = parts[i];
                if (reference.StartsWith("Face_") && reference.EndsWith("gif"))
                {
                    InsertImage(ConfigPath.Common.DefaultEmoticonsPath + reference, SelectionStart);
                }
                else if (reference.StartsWith("@"))
                {
                    InsertControl(new AtOtherLable(reference, font), SelectionStart);
                }
                else
                {
                    string name = Path.GetFileName(reference.Contains(";") ? reference.Split(';')[1] : reference);
                    string file = imgPath + name;
                    if (fStatus != "漫游" && File.Exists(file))
                    {
                        InsertImage(file, SelectionStart);
                    }
                    else
                    {
                        RoamImg roam = new RoamImg();
                        roam.Body = msgText;
                        roam.MsgFrom = recvPersonId;
                        roam.MsgType = chatType;
                        roam.MsgId = msgId;
                        roam.RoamCount = ++roamCount;
                        InsertControl(roam, SelectionStart);
                    }
                }
            }
        }
    }
}
