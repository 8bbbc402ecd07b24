using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using RalreRio;
using com.vision.smack.VirtualGroup;
using IMPP.Model.ChatRecord;
using IMPP.Client.Controls;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using SELTEVIK.IMPP.DAL;
using IMPP.Helper.Config;
using IMPP.Client.Forms;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MessageRoam.Controls;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Helper.Utils;
using IMPP.Client.utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Common;
using IMPP.Client.Business.MessageReadBurned;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.MessageCount.Controls;
using IMPP.Client.Business.ChatManager;

namespace IMPP.Client.Business.UnreadMsgDisplay
{
    public class UnreadMsgManager
    {
        public delegate void GroupInsertUnreadCallBack(int count,int position);
        /// <summary>
        /// 插入已读消息回调委托
        /// </summary>
        public delegate void P2PInsertUnreadCallBack();

        #region  字段
        
        public const string SPLIT_MESSAGE = "—— 以上是历史消息 ——";
        public const string SHOW_MORE_MESSAGE = "查看更多消息";
        public const string SHOW_UNREAD_MESSAGE = "查看更多未读消息";

        private static UnreadMsgManager _instance;
        private string localFilePath;
        private XmppMessage curMessage;
        private Chat curChat;
        ChatRichTextBox UnreadMessageBox;
        private bool isShowAcctNo;

        #endregion

        #region  方法

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static UnreadMsgManager GetInstance()
        {
            if ( _instance == null )
            {
                _instance = new UnreadMsgManager();
            }
            return _instance;
        }
        /// <summary>
        /// 更新消息已读状态
        /// </summary>
        /// <param name="list"></param>
        /// <param name="chat"></param>
        public void UpdateUnreadState(ArrayList list, Chat chat)
        {
            StringBuilder strBld = new StringBuilder();
            if (list.Count > 0)
            {
                strBld.Append("(");
                foreach (XmppMessage msg in list)
                {
                    string safeId = msg.id == null ? null : msg.id.Replace("'", "''");
                    strBld.Append("'");
                    strBld.Append(safeId);
                    strBld.Append("',");

                    //工作群离线文件会有两条消息记录，需要更新已读状态
                    if (chat is ChatRoom && ((ChatRoom)chat).Type.Equals("RESERVED"))
                    {
                        if (msg.body.text.StartsWith(IMPlatformConstants.OFFLINE_FILE_TRANSFER))
                        {
                            strBld.Append("'");
                            strBld.Append(safeId + "_notify");
                            strBld.Append("',");
                        }
                    }
                }

                strBld.Remove(strBld.Length - 1, 1);
                strBld.Append(")");

                if (chat is P2PChat)
                {
                    IMPPDAL.Instance.UpdateMessageReadState(strBld.ToString(), false, MsgType.PERSON);
                }
                else if (chat is ChatRoom)
                {
                    IMPPDAL.Instance.UpdateMessageReadState(strBld.ToString(), false, MsgType.GROUP);
                }
            }
        }
        /// <summary>
        /// 呈现消息至消息显示界面
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="msgText"></param>
        private object ShowUnreadMsg(Action drawTitleAction, ChatRichTextBox textBox, string msgType, string msgText, string msgTime, string downLoadPath, MsgType msgChatType, string msgId = "", string sendJid = "", bool msgRecaptionState = false, string receivJid = "", bool msgBurnAfterRead = false, bool msgIsBurned = false, bool msgReceiptState = false, string fState = "", string stamp = "", string msgReadStatus = "", frmChatBase chatBase = null)
        {
            if (drawTitleAction != null && msgType != "SUPERMESSAGE")
            {
                drawTitleAction();
            }

            UCNoImg ufp = null;
            object audioControl = null;
            textBox.SelectionIndent = 10;
            FileTransferType ftt = FileTransferType.FILE_TRANS;
            if (msgType == "Folder" || msgType == "Folder_Send_OK")
                ftt = FileTransferType.Folder_TRANS;
            else if (msgType == "OffLine_Folder")
                ftt = FileTransferType.Folder_TRANS;

            //判断是否问题确认列表消息，如果是，则消息类型需转换为QuesitonList类型，供以后处理使用
            if (IsQuestionListMsg(sendJid, msgText))
            {
                msgType = "QuesitonList";
            }

            long fileSize = 0;
            switch (msgType)
            {
                #region 发送或接收的P2P文件or文件夹类型消息
                case "FILE":
                case "Folder":
                    {
                        string self = IMPPManager.Instance.UserInfo.Jid;

                        //如果消息是撤回消息，特殊处理后继续
                        if (msgRecaptionState)
                        {
                            if (sendJid == self && receivJid != self)
                            {
                                fileSize = FileTransferManager.LoadFileSize(FileTransferMethod.Receive, msgType, msgText, msgId);

                                UC_ChatFile chatFileTo = new UC_ChatFile
                                    (FileTransferMethod.Send, ftt, msgChatType, msgText, msgTime, fileSize, messageGuid: msgId, canFetchBack: receivJid != IMPPManager.Instance.UserInfo.Jid);

                                chatFileTo.Tag = msgId;
                                chatFileTo.HideFetchBackLink();
                                textBox.InsertControl(chatFileTo, textBox.SelectionStart);
                            }
                            else
                            {
                                UCFetchBack fetchBack = new UCFetchBack();
                                fetchBack.SetMessage("对方用户已经撤回这条消息", 0);

                                textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            }

                            break;
                        }

                        fileSize = FileTransferManager.LoadFileSize(FileTransferMethod.Receive, msgType, msgText, msgId);

                        FileTransferMethod fmet = FileTransferMethod.Receive;
                        if (sendJid == self && receivJid != self)
                        {
                            fmet = FileTransferMethod.Send;
                        }

                        UC_ChatFile chatFile = new UC_ChatFile
                            (fmet, ftt, msgChatType, msgText, msgTime, 
                            fileSize, messageGuid: msgId, canFetchBack: receivJid != IMPPManager.Instance.UserInfo.Jid);

                        chatFile.Tag = msgId;
                        textBox.InsertControl(chatFile, textBox.SelectionStart);

                        textBox.SelectedText = "\r\n";

                        if (sendJid == self && receivJid != self)
                        {
                            chatFile.SetFetchBackParam(msgId, textBox.TextLength, receivJid, textBox);
                        }
                    }
                    break;
                #endregion
                #region 离线文件or离线文件夹
                case "OFFLINE_FILE":
                case "OffLine_Folder":
                    {
                        UC_WorkGroupFile fileUnReceivedChatRoom = new UC_WorkGroupFile(msgId, sendJid, msgTime, msgText, ftt, msgChatType, receivJid, fState);
                        fileUnReceivedChatRoom.IsIgnore = true;
                        fileUnReceivedChatRoom.FileReceiveCompletedEvent += new UC_WorkGroupFile.FileReceiveCompletedHandler(fileUnReceivedChatRoom_FileReceiveCompletedEvent);
                        textBox.InsertControl(fileUnReceivedChatRoom, textBox.SelectionStart);

                        textBox.SelectedText = "\r\n";
                    }
                    break;
                #endregion
                #region 已发送的文件or文件夹类型消息
                case "FILE_SEND_OK":
                case "Folder_Send_OK":
                    {
                        if (sendJid == IMPPManager.Instance.UserInfo.Jid && msgText.StartsWith(IMPlatformConstants.OFFLINE_FILE_TRANSFER))
                        {
                            UC_WorkGroupFile fileUnReceivedChatRoom = new UC_WorkGroupFile(msgId, sendJid, msgTime, msgText, ftt, msgChatType, receivJid, fState);
                            fileUnReceivedChatRoom.IsIgnore = true;
                            fileUnReceivedChatRoom.FileReceiveCompletedEvent += new UC_WorkGroupFile.FileReceiveCompletedHandler(fileUnReceivedChatRoom_FileReceiveCompletedEvent);
                            textBox.InsertControl(fileUnReceivedChatRoom, textBox.SelectionStart);

                            textBox.SelectedText = "\r\n";
                        }
                        else
                        {
                            fileSize = FileTransferManager.LoadFileSize(FileTransferMethod.Send, msgType, msgText, msgId);

                            UC_ChatFile chatFile = new UC_ChatFile(FileTransferMethod.Send, ftt, msgChatType, msgText, msgTime, fileSize, messageGuid: msgId, canFetchBack: receivJid != IMPPManager.Instance.UserInfo.Jid);
                            chatFile.Tag = msgId;

                            if (msgRecaptionState)
                            {
                                chatFile.HideFetchBackLink();
                            }

                            textBox.InsertControl(chatFile, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";

                            chatFile.SetFetchBackParam(msgId, textBox.SelectionStart + 1, receivJid, textBox);

                        }
                    }
                    break;
                #endregion
                #region 消息类型是离线语音
                case "OFFLINE_VOICE":
                    {
                        //如果消息是撤回消息，特殊处理后继续
                        if (msgRecaptionState && sendJid != IMPPManager.Instance.Connection.Jid.getBareJid().ToString())
                        {
                            UCFetchBack fetchBack = new UCFetchBack();
                            textBox.SelectionIndent = 10;
                            fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                            textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                            break;
                        }

                        if (fState == "漫游")
                        {
                            Chat chatTemp = null;
                            switch (msgChatType)
                            {
                                case MsgType.PERSON:
                                    chatTemp = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, sendJid, null, null);
                                    break;
                                case MsgType.GROUP:
                                    chatTemp = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, receivJid, null, "RESERVED");
                                    break;
                                default:
                                    break;
                            }
                            AudioControl audioControlTemp = new AudioControl();
                            audioControlTemp.RoamSign = fState;
                            audioControlTemp.Chat = chatTemp;
                            audioControlTemp.MessageTime = msgText;
                            audioControlTemp.MsgType = msgChatType;
                            audioControlTemp.MessageId = msgId;

                            textBox.InsertControl(audioControlTemp, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                            break;
                        }
                        else
                        {
                            ufp = new UCNoImg();
                            ufp.BackColor = textBox.BackColor;
                            ufp.Width = 102 ; 
                            ufp.Height = 35 ; 
                            ufp.BackgroundImageLayout = ImageLayout.Center;
                            ufp.BackgroundImage = ResManager<Image>.Resource("audio_del");
                            textBox.InsertControl(ufp, textBox.SelectionStart);
                        }
                    }
                    break;
                #endregion
                #region 为已发送的离线语音类型消息或接收语音类型消息
                case "VOICE":
                case "VOICE_SEND_OK":
                    {
                        //如果消息是撤回消息，特殊处理后继续
                        if (msgRecaptionState && sendJid != IMPPManager.Instance.Connection.Jid.getBareJid().ToString())
                        {
                            UCFetchBack fetchBack = new UCFetchBack();

                            textBox.SelectionIndent = 10;
                            fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                            textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                            break;
                        }

                        //是否是阅后即焚，已经被阅读的语音消息
                        if (msgBurnAfterRead && msgIsBurned)
                        {//显示已焚毁提示
                            UC_MessageIsBurned ucIsBurned = new UC_MessageIsBurned();
                            ucIsBurned.BackColor = textBox.BackColor;
                            textBox.InsertControl(ucIsBurned, textBox.SelectionStart);
                            break;
                        }

                        string fileName = string.Empty;
                        int time = -1;

                        if (msgText.Contains(";"))
                        {
                            if (fState == "漫游")
                            {
                                Chat chatTemp = null;
                                switch (msgChatType)
                                {
                                    case MsgType.PERSON:
                                        chatTemp = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, sendJid, null, null);
                                        break;
                                    case MsgType.GROUP:
                                        chatTemp = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, receivJid, null, "RESERVED");
                                        break;
                                    default:
                                        break;
                                }
                                AudioControl audioControlTemp = new AudioControl();
                                audioControlTemp.RoamSign = fState;
                                audioControlTemp.Chat = chatTemp;
                                audioControlTemp.MessageTime = msgText;
                                audioControlTemp.MsgType = msgChatType;
                                audioControlTemp.MessageId = msgId;

                                textBox.InsertControl(audioControlTemp, textBox.SelectionStart);
                                textBox.SelectedText = "\r\n";
                                return audioControl;
                            }
                            string[] msgs = msgText.Split(';');
                            fileName = msgs[0];
                            time = Convert.ToInt32(msgs[1]);
                        }
                        else
                        {
                            fileName = msgText;
                        }
                        if (File.Exists(fileName) == false)
                        {
                            //修改图片无法显示提示信息
                            ufp = new UCNoImg();
                            ufp.BackColor = textBox.BackColor;
                            ufp.Width = 102;
                            ufp.Height = 35;
                            ufp.BackgroundImageLayout = ImageLayout.Center;
                            ufp.BackgroundImage = ResManager<Image>.Resource("audio_del");
                            textBox.InsertControl(ufp, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                            return audioControl;
                        }
                        AudioControl audioControl2 = null;

                        if (time > -1)
                            audioControl2 = new AudioControl(fileName, time, msgTime);
                        else
                            audioControl2 = new AudioControl(fileName, msgTime);

                        if (msgReceiptState)
                        {
                            audioControl2.SetState(AudioControl.AudioControlState.SendSuccess);
                        }

                        //如果是阅后即焚消息，则处理burn显示
                        if (msgBurnAfterRead)
                        {
                            audioControl2.SetBurnImg(msgBurnAfterRead, msgId);
                        }

                        //设置已读状态
                        if (sendJid == IMPPManager.Instance.Connection.Jid.getBareJid())
                        {
                            audioControl2.ReadState = false;

                        }
                        else if (msgBurnAfterRead)
                        {
                            audioControl2.ReadState = true;

                        }
                        else
                        {
                            audioControl2.ReadState = false;
                        }


                        audioControl2.BackColor = textBox.BackColor;

                        //插入语音控件
                        textBox.InsertControl(audioControl2, textBox.SelectionStart);

                        audioControl = audioControl2;

                        break;
                    }
                #endregion
                #region 新建文件类型：超级信箱消息
                case "SUPERMESSAGE":
                    {
                        SuperXmppMessage message = new SuperXmppMessage(msgId, sendJid, receivJid, msgType, new XmppMessage.Body(msgText), IMPPManager.Instance.Connection);
                        message.IsUpdateMessage = false;
                        frmChatBase.InsertSuperMessage(textBox, message, drawTitleAction);
                    }
                    break;
                #endregion
                case "QuesitonList":
                    {
                        QuestionListEntity question = new QuestionListEntity();
                        dynamic obj = JSON.DynamicParse(msgText);
                        if (obj != null && obj.type == "robot" && obj.data != null)
                        {
                            question.contents = new List<Content>();
                            foreach (dynamic p in obj.data)
                            {
                                Content content = new Content();
                                content.content = p.question;
                                question.contents.Add(content);
                            }
                        }
                        UCCustomerQuestionList ctrl = new UCCustomerQuestionList(question, (frmP2PChat)(object)chatBase, false, false);
                        frmChatBase.InsertQuestionConfirmedMsg(textBox, ctrl);
                    }
                    break;
                    #region 其他消息
                    default:
                    {
                        //如果消息是撤回消息，特殊处理后继续
                        if (msgRecaptionState && sendJid != IMPPManager.Instance.Connection.Jid.getBareJid().ToString())
                        {
                            UCFetchBack fetchBack = new UCFetchBack();

                            textBox.SelectionIndent = 10;
                            fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                            textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            break;
                        }
                        else if (msgType == MSGTAG.REPLYMESSAGE)
                        {
                            try
                            {                               
                                ReplyMessageEntity message = Common.Json.Json.ParseToObject<ReplyMessageEntity>(msgText);
                                msgText = message.body;
                                string replyContent = FrmUtils.getMessageContent(message.ralderia.origin.originbody).ToString();
                                replyContent = FrmUtils.ImgToStr(replyContent);
                                UCMessageReply ctrlreply = new UCMessageReply(string.Format("“{0}：{1}", message.ralderia.origin.nick, replyContent.Trim()), message.ralderia.origin, msgId, true);
                                textBox.SelectionIndent = 10;
                                textBox.InsertControl(ctrlreply, textBox.SelectionStart);

                                if (!msgText.StartsWith("\n") && !msgText.StartsWith("\r"))
                                {
                                    textBox.SelectedText = "\r\n";
                                }                                
                            }
                            catch (Exception ex)
                            {
                                Utilities.Lib.Base.NLog.Loger.Error(ex);
                            }

                        }
                        string allText = FrmUtils.getMessageContent(msgText);
                        Font messageFont = FrmUtils.getMessageFont(msgText);

                        allText = allText.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");

                        string pattern = @"#img#([^#]*)#/img#";
                        string patternL = @"#label#([^#]*)#/label#";
                        Regex r = new Regex(pattern);
                        Regex rl = new Regex(patternL);
                        string[] ss = r.Split(allText);
                        string[] sss = null;
                        List<string> unReList = new List<string>();
                        for (int i = 0; i < ss.Length; i++)
                        {
                            sss = rl.Split(ss[i]);
                            for (int j = 0; j < sss.Length; j++)
                            {
                                unReList.Add(sss[j]);
                            }
                        }
                        ss = unReList.ToArray();

                        //是否是阅后即焚，未读消息
                        if (msgBurnAfterRead )
                        {
                            if (msgIsBurned)
                            {//显示已焚毁提示
                                UC_MessageIsBurned ucIsBurned = new UC_MessageIsBurned();
                                ucIsBurned.BackColor = textBox.BackColor;
                                textBox.InsertControl(ucIsBurned, textBox.SelectionStart);
                            }
                            else
                            {
                                UC_MessageReadBurned ucBurned = new UC_MessageReadBurned();
                                ucBurned.BodyText = msgText;
                                ucBurned.MessageId = msgId;
                                ucBurned.BackColor = textBox.BackColor;
                                if (sendJid == IMPPManager.Instance.Connection.Jid.getBareJid())
                                {
                                    ucBurned.ReadState = true;
                                }
                                else
                                {
                                    ucBurned.ReadState = false;
                                }
                                if (ss.Length > 1)
                                {
                                    ucBurned.IsReadImg = true;
                                }
                                else
                                {
                                    ucBurned.IsReadImg = false;
                                }
                                ucBurned.CalculateSize();
                                textBox.InsertControl(ucBurned, textBox.SelectionStart);
                            }

                            textBox.SelectedText = "\r\n";
                            return null;
                        }


                        Color messageColor = FrmUtils.getMessageColor(msgText);
                        Font fon = FrmUtils.getMessageFont(msgText);

                        int roamPosition = 0;
                        for (int i = 0; i < ss.Length; i++)
                        {
                            if (i % 2 == 0)
                            {
                                textBox.SelectionColor = messageColor;
                                textBox.SelectionFont = fon;
                                if (msgId.EndsWith("_notify"))
                                {
                                    Jid jid = new Jid(sendJid);
                                    AddFileLinkID(jid, msgTime, msgText, textBox);
                                }
                                else
                                {
                                    //只有字符串不为空时才以文字来插入，如果为空则什么都不作
                                    if (!string.IsNullOrEmpty(ss[i]))
                                        textBox.SelectedText = ss[i];
                                }
                            }
                            else
                            {
                                if (fState == "漫游" && !ss[i].StartsWith("Face_") && !ss[i].EndsWith("gif"))
                                {
                                    RoamImg roamText = new RoamImg();
                                    roamText.Body = msgText;
                                    roamText.MsgFrom = receivJid;
                                    roamText.MsgType = msgChatType;
                                    roamText.MsgId = msgId;
                                    roamPosition++;
                                    roamText.RoamCount = roamPosition;
                                    textBox.InsertControl(roamText, textBox.SelectionStart);
                                }
                                else
                                {
                                    if (ss[i].StartsWith("Face_") && ss[i].EndsWith("gif"))
                                    {
                                        string imgPath = ConfigPath.Common.DefaultEmoticonsPath + ss[i];
                                        textBox.InsertImage(imgPath, textBox.SelectionStart);
                                    }
                                    else if (ss[i].StartsWith("@"))
                                    {
                                        textBox.InsertControl(new AtOtherLable(ss[i], messageFont), textBox.SelectionStart);
                                    }
                                    else
                                    {
                                        //聊天记录中插入图片
                                        string filePath = null;
                                        if (ss[i].StartsWith("IMG_"))
                                        {
                                            filePath = downLoadPath + ss[i];
                                        }
                                        else if (ss[i].Contains(';'))
                                        {
                                            filePath = downLoadPath + ss[i].Split(';')[1];
                                        }
                                        else
                                        {
                                            filePath = downLoadPath + Path.GetFileName(ss[i]);
                                        }
                                        FileInfo fi = new FileInfo(filePath);
                                        FileInfo fi1 = new FileInfo(downLoadPath + Path.GetFileName(ss[i]));
                                        if (fi.Exists == true)
                                        {
                                            textBox.InsertImage(filePath, textBox.SelectionStart);
                                        }
                                        else if (fi1.Exists == true)
                                        {
                                            textBox.InsertImage(downLoadPath + Path.GetFileName(ss[i]), textBox.SelectionStart);
                                        }
                                        else if (r.Split(msgText).Length > 1)
                                        {
                                            ufp = new UCNoImg();
                                            ufp.BackColor = textBox.BackColor;
                                            ufp.Width = 63;
                                            ufp.Height = 48;
                                            ufp.BackgroundImageLayout = ImageLayout.None;
                                            ufp.BackgroundImage = ResManager<Image>.Resource("no_img");
                                            textBox.InsertControl(ufp, textBox.SelectionStart);
                                        }
                                        else
                                        {
                                            RoamImg roamImg = new RoamImg();
                                            roamImg.Body = msgText;
                                            roamImg.MsgFrom = receivJid;
                                            roamImg.MsgType = msgChatType;
                                            roamImg.MsgId = msgId;
                                            roamPosition++;
                                            roamImg.RoamCount = roamPosition;
                                            textBox.InsertControl(roamImg, textBox.SelectionStart);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                    #endregion
            }
            textBox.SelectedText = "\r\n";

            //插入回执消息
            if (msgChatType != MsgType.GROUP && stamp != null)
            {
                Chat chat = IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, sendJid, null, null);
                if (Config.BaseConfig != null && !string.IsNullOrEmpty(Config.BaseConfig.CustomerCN()) && !string.IsNullOrEmpty(receivJid) && Config.BaseConfig.CustomerCN() == new Jid(receivJid).Name)
                {
                    if (chat != null)
                    {
                        if (chat.IsRaldeRiaTransferReceipted)
                        {                            
                            if(!string.IsNullOrEmpty(msgReadStatus))
                                UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, stamp, true);
                            else
                                UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, stamp, false);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(msgReadStatus))
                        UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, stamp, true);
                    else
                        UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, stamp, false);
                }
            }

            return audioControl;
        }

        private System.Threading.ManualResetEvent _event = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// 处理语音文件
        /// </summary>
        /// <param name="list"></param>
        public void ProcessAudioMessage(ArrayList list, Chat chat)
        {
            try
            {
                curChat = chat;
                string downLoadPath = ConfigPath.User.VoicesPath;
                foreach (XmppMessage msg in list)
                {
                    curMessage = msg;
                    if (String.IsNullOrEmpty(msg.subject))
                    {
                        //补上后缀“.amr”
                        string fileName = msg.body.text.Split(';')[1];
                        localFilePath = downLoadPath + Guid.NewGuid().ToString("N") + ".amr";

                        string files = FileTransferManager.GetDomain(chat, "remote");
                        List<string> hostAndPort = Config.GetFileServerIPAddress(files);
                        string host = hostAndPort[0];
                        string port = hostAndPort[1];
                        FileDownPara downloadPara = new FileDownPara(host, Convert.ToUInt16(port), Config.FileURLDomain(files), localFilePath, fileName, 4096, 3600000);

                        downloadPara.FileTransferNodity += downloadPara_FileTransferNodity;
                        IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);

                        _event.WaitOne();

                        _event.Reset();
                    }
                }
            }
            catch(NullReferenceException nrex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nrex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case FileTransferStatus.Completed:
                        trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 处理下载完成的语音文件
        /// </summary>
        /// <param name="saveedFileName"></param>
        private void trans_DownloadCompletedEvent(string saveedFileName)
        {
            try
            {
                if (File.Exists(localFilePath))
                {
                    FileInfo fInfo = new FileInfo(localFilePath);

                    string wavFilePath = fInfo.DirectoryName + "\\" + fInfo.Name.Replace(fInfo.Extension, ".wav");

                    //amr to wav
                    if (AudioConvertor.AmrToWav(localFilePath, wavFilePath))
                    {
                        UtilsFile.DeleteFile(localFilePath, false);
                        //amr文件转成wav文件，修改消息类型
                        curMessage.type = "VOICE_RECV_OK";
                        //amr文件转成wav文件，消息内容改变
                        string linkChar = "?";
                        if (curChat is P2PChat)
                            linkChar = "@";
                        curMessage.body.text = wavFilePath + linkChar + curMessage.body.text;

                        //修改消息内容，离线语音改为在线语音
                        MessageManager.UpdateUnreadVoiceMsg(curChat, curMessage);

                        //是否需要回执,单人回执,漫游消息不回执
                        if (curMessage.IsReceipt && curChat is P2PChat && !curMessage.IsSyncMsg)
                        {
                            ReceiptProcessor.GetInstance().SendAudioReceipt(curMessage.id, ((P2PChat)curChat).OtherJid.getBareJid());
                        }
                    }
                }
            }
            finally
            {
                _event.Set();
            }
        }
        /// <summary>
        /// 插入历史消息分隔符
        /// </summary>
        /// <param name="textBox"></param>
        private void InsertHistoryMessageSplitter(ChatRichTextBox textBox )
        {
            UCHistorySplitter splitter = new UCHistorySplitter();
            int indent = (textBox.Width - 220) / 2;
            textBox.SelectionIndent = indent;
            textBox.InsertControl(splitter, textBox.SelectionStart);
            textBox.SelectedText = "\r\n";
            textBox.SelectionIndent = 0;
        }

        /// <summary>
        /// 加入下载链接id
        /// </summary>
        private void AddLinkID(ChatRichTextBox textBox, string Nick, Jid sendJid, string TimeStr, string MessageID, bool MsgRecaptionState, string MsgType,string interOut,string stamp)
        {
            Color linkColor = ConfigSystemManager.ChatTo_UserName_Color;

            if (sendJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
            {
                linkColor = ConfigSystemManager.ChatTo_UserName_Color;
            }
            else
            {
                linkColor = ConfigSystemManager.ChatForm_UserName_Color;
            }

            //处理撤回消息过过程中没法探测文件下载完成状态的功能
            UCfetchBackLabel uf = new UCfetchBackLabel();
            uf.Width = 1;
            uf.Height = 1;
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                if (!MsgRecaptionState)
                {
                    uf.MessageId = MessageID;
                }
                else
                {
                    uf.MessageId = "HasBack";
                }
            }
            else
            {
                uf.MessageId = MessageID;
            }
            uf.Jid = sendJid.getBareJid();
            //添加标记，记住了多好
            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType=="FILE_INFO" || MsgType=="Folder" || MsgType=="Folder_Send_OK")
            {
                uf.MessageId = "FileState";
                uf.FileMsgId = MessageID;
            }

            //处理撤回消息过过程中没法探测文件下载完成状态的功能
            uf.Jid = sendJid.getBareJid();

            uf.MessageStamp = stamp;
            textBox.InsertControl(uf, textBox.SelectionStart);
            textBox.SelectionColor = linkColor;
            textBox.SelectionIndent = 0;
            textBox.SelectionFont = new Font("宋体", 9f);

            string mark = string.Empty;
            int index = 0;
            if (!isShowAcctNo)
            {
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectionColor = linkColor;
                    textBox.SelectedText = Nick + " " + TimeStr + " " + interOut + "\r\n";
                }
                else
                {
                    //聊天室消息中默认带有机构信息
                    if (Nick.IndexOf("(") > 0)
                    {
                        index = Nick.IndexOf("(") + 1;
                        mark = Nick.Substring(index, Nick.Length - index - 1);
                        textBox.SelectedText = Nick.Substring(0, index);
                        textBox.SelectionColor = linkColor;
                        textBox.InsertLink(mark, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = linkColor;
                        textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                    }
                    else
                    {
                        textBox.InsertLink(Nick, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = linkColor;
                        textBox.SelectedText = " " + TimeStr + " " + interOut + "\r\n";
                    }
                    
                }
            }
            else
            {
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectedText = Nick + "(";
                    textBox.SelectedText = sendJid.Name;
                    textBox.SelectionColor = linkColor;
                    textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                }
                else
                {
                    if (Nick.Contains(")"))
                    {
                        textBox.SelectedText = Nick.Substring(0, Nick.Length - 1) + " ";
                    }
                    else
                    {
                        textBox.SelectedText = Nick + "(";
                    }
                    textBox.InsertLink(sendJid.Name, sendJid.getBareJid() + " text");
                    textBox.SelectionColor = linkColor;
                    textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                }
            }
        }
        /// <summary>
        /// 消息显示抬头
        /// </summary>
        /// <param name="textBox"></param>
        public void AddUserTitle(ChatRichTextBox textBox, string Nick, Jid sendJid, Jid receiveJid, string TimeStr, string MessageID, bool MsgRecaptionState, string MsgType, string interOut, string stamp, string msgReadStatus)
        {
            string mark = string.Empty;
            string tmp = string.Empty;
            if (!isShowAcctNo)
            {
                mark = string.Format("{0}", Nick);
            }
            else
            {
                if (Nick.Contains(")"))
                {
                    tmp = Nick.Substring(0, Nick.Length - 1);
                    mark = string.Format("{0} {1})", tmp, sendJid.Name);
                }
                else
                {
                    mark = string.Format("{0}({1})", Nick, sendJid.Name);
                }
            }
            if (sendJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
            {
                textBox.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                if (sendJid.getBareJid() == receiveJid.getBareJid() && RosterContacts.RosterContactsManager.IsClientDevices)
                {
                    if (Nick != "我的手机")
                    {
                        mark = " 我的电脑";
                    }
                    else
                    {
                        mark = " 我的手机";
                        textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                    }
                }
            }
            else
            {
                textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
            }
            //根据设定的用户名字颜色确定给昵称超链接的颜色
            Color linkColor = textBox.SelectionColor;
            //处理撤回消息过过程中没法探测文件下载完成状态的功能
            UCfetchBackLabel uf = new UCfetchBackLabel();
            uf.Width = 1;
            uf.Height = 1;
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                //判断是不是“同一账号内，移动端对PC端发送手机共享消息”的情形
                if (!MsgRecaptionState && sendJid.getBareJid() != receiveJid.getBareJid())
                {
                    uf.MessageId = MessageID;
                }
                else
                {
                    uf.MessageId = "HasBack";
                }
            }
            else
            {
                uf.MessageId = MessageID;
            }
            uf.Jid = sendJid.getBareJid();
            //添加标记，记住了多好
            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType == "FILE_INFO" || MsgType == "Folder" || MsgType == "Folder_Send_OK")
            {
                uf.MessageId = "FileState";
                uf.FileMsgId = MessageID;
            }
            uf.MessageStamp = stamp;
            uf.IsReceipt = !string.IsNullOrEmpty(msgReadStatus);
            textBox.InsertControl(uf, textBox.SelectionStart);
            textBox.SelectionColor = linkColor;
            textBox.SelectionFont = new Font("宋体", 9f);
            textBox.SelectionIndent = 0;
            textBox.SelectedText = mark + " " + TimeStr + " " + interOut + "\r\n";
        }

        /// <summary>
        /// 消息中含有“共享”，则“共享”为超链接
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="time"></param>
        /// <param name="msgtext"></param>
        /// <param name="UnreadMessageBox"></param>
        private void AddFileLinkID(Jid jid, string time, string msgtext, ChatRichTextBox UnreadMessageBox)
        {
            string[] textStrings = Regex.Split(msgtext, "共享");
            if (textStrings.Length == 2)
            {
                UnreadMessageBox.SelectedText = textStrings[0];
                UnreadMessageBox.InsertLink("共享", "共享文件夹 text");
                UnreadMessageBox.SelectedText = textStrings[1];
            }
        }
        /// <summary>
        /// 过滤未读消息,使其剔除已合并通知选项消息
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="unreadedList"></param>
        /// <param name="chat"></param>
        /// <returns></returns>
        public ArrayList FilterUnreadMessage(XMPPConnection conn, ArrayList unreadedList, Chat chat)
        {
            ArrayList filtedList = ArrayList.Synchronized(new ArrayList());

            foreach (XmppMessage msg in unreadedList)
            {
                if (!msg.IgnoreToShow)
                {
                    //过滤已读消息
                    if (typeof(ReceiptMessage) == msg.GetType() && chat is ChatRoom)
                    {
                        ReceiptMessage receiptMsg = (ReceiptMessage)msg;
                        if (!receiptMsg.SenderJid.Equals(conn.Jid.getBareJid()) || receiptMsg.IsReceived)
                        {
                            continue;
                        }
                    }

                    if (chat.FetchBackedFileIDS.Contains(msg.id))
                    {
                        lock (chat.FetchBackedFileIDS.SyncRoot)
                        {
                            chat.FetchBackedFileIDS.Remove(msg.id);
                        }
                        continue;
                    }
                    
                    if (String.IsNullOrEmpty(msg.subject))
                    {//subject为空时，才显示在消息显示界面
                        filtedList.Add(msg);
                    }
                }
            }
            unreadedList.Clear();

            return filtedList;
        }

        /// <summary>
        /// 将未读消息中语音、文件传输消息进行分类
        /// </summary>
        /// <param name="unreadedList"></param>
        /// <param name="list"></param>
        public void SortingMessage(ArrayList filteredList, ArrayList unreadedList, ArrayList audioMessageList, ArrayList fileDownLoadList, bool isWorkGroup, Chat chat)
        {
            foreach (XmppMessage msgTwo in filteredList)
            {
              
                if (!msgTwo.body.text.StartsWith(IMPlatformConstants.OFFLINE_FILE_TRANSFER))
                {
                    unreadedList.Add(msgTwo);
                    if (msgTwo.body.text.StartsWith(IMPlatformConstants.OFFLINE_VOICE_TRANSFER))
                    {
                        audioMessageList.Add(msgTwo);//存储离线语音消息
                    }
                }
                else
                {
                    if (isWorkGroup)
                    {
                        Jid from = new Jid(msgTwo.from);

                        Jid jtemp = new Jid(from.Resource);
                        if (!jtemp.getBareJid().Equals(IMPPManager.Instance.Connection.Jid.getBareJid()))
                        {
                            unreadedList.Add(msgTwo);
                        }
                        else
                        {
                            if (Utils.IsMobileGroupMessage(msgTwo.from) || msgTwo.MessageType == XmppMessageType.MessageTypeSendRecv)
                            {
                                unreadedList.Add(msgTwo);
                            }
                        }
                    }
                    else
                    {
                        //如果是agent咨询组的离线文件系统中是发送群消息
                        if (msgTwo.type == "groupchat" && ((ChatRoom)chat).Type == "INSTANT")
                        {
                            fileDownLoadList.Add(msgTwo);
                        }
                        //P2P会话过滤出自己发送的离线文件消息
                        else if (msgTwo.type == "chat")
                        {
                            if (((P2PChat)chat).OtherJid.getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                            {
                                string resource = new Jid(msgTwo.from).Resource;
                                if (!string.IsNullOrWhiteSpace(resource) && resource.Split('_')[1] != "pc")
                                {
                                    fileDownLoadList.Add(msgTwo);
                                }
                            }
                            else
                            {
                                fileDownLoadList.Add(msgTwo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示p2p历史消息
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <param name="count"></param>
        /// <param name="topMsgTime"></param>
        /// <param name="upTurning">是否向上翻页</param>
        private void ShowP2PMessage(ChatRichTextBox textBox,Chat chat, List<tblPersonMsg> list, bool upTurning, frmChatBase chatBase = null)
        {
            //显示聊天记录
            P2PChat p2pChat = (P2PChat)chat;
            string currentJidAccName = p2pChat.OtherJid.getBareJid();

            string downLoadPath = ConfigPath.User.ImagesPath;

            if (upTurning)
            {
                Application.DoEvents();
            }

            if (list != null)
            {
                if (upTurning)
                {
                    textBox.MaySetSplitterCenter = false;
                }
                textBox.Select(0, 0);
                for (int index = 0; index < list.Count; index++)
                {
                    tblPersonMsg msg = list[index];
                    if (upTurning)
                    {
                        Application.DoEvents();
                    }
                    string actionTime = UtilsDateTime.getDTime(msg.ActionTime);
                    if (msg.IsReceipt && msg.MsgType.Equals(MSGTAG.PERSON))
                    {
                        msg.MsgText = "[回执消息]" + msg.MsgText;
                    }

                    Jid senderJid = new Jid(msg.SndPersonId);
                    Jid receiveJid = new Jid(msg.RecvPersonId);

                    string groupCardName = "";
                    string groupCardJid = "";
                    if (IsGroupCardMsg(msg.MessageBody, out groupCardJid, out groupCardName))
                    {
                        string loginJid = IMPPManager.Instance.UserInfo.Jid;

                        GroupCardMessage gCard = new GroupCardMessage(msg.Id, loginJid, groupCardJid, "chat");
                        gCard.body = new XmppMessage.Body("推荐群组：" + groupCardName);
                        gCard.GroupCardName = groupCardName;
                        gCard.GroupCardJid = groupCardJid;
                        gCard.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());

                        frmChatBase.InsertGroupCardMessage(textBox, gCard, () =>
                        {
                            AddUserTitle(textBox, msg.SndPerson, senderJid, receiveJid, actionTime, msg.Id, msg.MsgRecaptionState, msg.MsgType, msg.InterOut, msg.MsgVersion, msg.MsgReadStatus);
                        }, false);

                        if (msg.MsgVersion != null)
                        {
                            if (!string.IsNullOrEmpty(msg.MsgReadStatus))
                                UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, msg.MsgVersion, true);
                            else
                                UCMsgReadedStatus.InsertMsgReadedStatusCtrl(textBox, msg.MsgVersion, false);
                        }
                    }
                    else
                    {
                        try
                        {
                            //显示名称过长，同样处理
                            msg.SndPerson = RegValue.CutByteString(msg.SndPerson, 25, "...");
                        }
                        catch { }

                        object ret = ShowUnreadMsg(
                           () => 
                       {
                           AddUserTitle(textBox, msg.SndPerson, senderJid, receiveJid, actionTime, msg.Id, msg.MsgRecaptionState, msg.MsgType, msg.InterOut, msg.MsgVersion, msg.MsgReadStatus);
                       }, textBox, msg.MsgType, msg.MsgText, msg.ActionTime.ToString(), downLoadPath, MsgType.PERSON, msg.Id, msg.SndPersonId, msg.MsgRecaptionState, msg.RecvPersonId, msg.BurnAfterRead, msg.IsBurned, msg.MsgReceiptState, msg.FStatus, msg.MsgVersion, msg.MsgReadStatus, chatBase);

                        //添加已读回执
                        if (msg.MsgRecaptionState == false || msg.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            if (msg.IsReceipt && msg.MsgType.Equals(MSGTAG.PERSON))
                            {
                                if (p2pChat.myJid.getBareJid().Equals(msg.SndPersonId))
                                {
                                    if (!msg.MsgReceiptState)
                                    {
                                        UCReceiptControl receiptCtrl = new UCReceiptControl(msg.Id, p2pChat.OtherJid.getBareJid());
                                        receiptCtrl.SetState(UCReceiptControl.ReceiptControlState.SenderBefore, "");
                                        textBox.InsertControl(receiptCtrl, textBox.SelectionStart);

                                        //保存控件和对应消息的ID
                                        Form form = textBox.FindForm();
                                        if (form is frmChatBase)
                                        {
                                            ((frmChatBase)form)._receiptCtrlTable.Add(msg.Id, receiptCtrl);
                                        }
                                        textBox.SelectedText = "\r\n";
                                    }
                                    else
                                    {
                                        ReceiptProcessor.GetInstance().InsertP2PReceiptControl(msg, currentJidAccName, textBox, textBox.SelectionStart);
                                    }
                                }
                                else
                                {
                                    ReceiptProcessor.GetInstance().InsertP2PReceiptControl(msg, currentJidAccName, textBox, textBox.SelectionStart);
                                }
                            }
                        }

                        //加载撤回消息对应的提示信息
                        if (msg.MsgRecaptionState && msg.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            UCFetchBack fetchBack = new UCFetchBack();
                            fetchBack.SetMessage("你撤回了这条消息", 1);

                            fetchBack.BackColor = textBox.BackColor;
                            textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                        }
                    }
                }
                if (upTurning)
                {
                    textBox.MaySetSplitterCenter = true;

                    frmChatBase form = (frmChatBase)textBox.TopLevelControl;
                    if (form.CurrentPage == 1)
                    {

                        if (form.HistorySplitterInserted == false)
                        {
                            InsertHistorySplitter(textBox);
                        }
                    }
                    if (form.CurrentPage > 1)
                    {
                        textBox.SelectionIndent = 0;
                        textBox.SelectedText = "\r\n";
                    }
                }
            }
        }

        /// <summary>
        /// 显示群组历史消息
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <param name="count"></param>
        /// <param name="topMsgTime"></param>
        /// <param name="upTurning"></param>
        /// <returns></returns>
        private int ShowGroupMessage(ChatRichTextBox textBox, Chat chat, List<tblMsgGroupPersonMsg> list, bool upTurning)
        {
            int roamPosition = 0;
            String downLoadPath = ConfigPath.User.ImagesPath;

            if (upTurning)
            {
                Application.DoEvents();
            }

            if (list != null)
            {
                if (upTurning)
                {
                    textBox.MaySetSplitterCenter = false;
                }
                textBox.Select(0, 0);
                for (int index = 0; index < list.Count; index++)
                {
                    if (upTurning)
                    {
                        Application.DoEvents();
                    }
                    tblMsgGroupPersonMsg msg = list[index];
                    string actionTime = UtilsDateTime.getDTime(msg.MsgTime);
                    if (msg.IsReceipt)
                    {
                        msg.MsgText = "[回执消息]" + msg.MsgText;
                    }
                    Jid senderJid = new Jid(msg.SndPersonId);

                    string groupCardName = "";
                    string groupCardJid = "";
                    if (IsGroupCardMsg(msg.MessageBody, out groupCardJid, out groupCardName))
                    {
                        string loginJid = IMPPManager.Instance.UserInfo.Jid;

                        GroupCardMessage gCard = new GroupCardMessage(System.Guid.NewGuid().ToString(), loginJid, groupCardJid, "chat");
                        gCard.body = new XmppMessage.Body("推荐群组：" + groupCardName);
                        gCard.GroupCardName = groupCardName;
                        gCard.GroupCardJid = groupCardJid;
                        gCard.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());

                        frmChatBase.InsertGroupCardMessage(textBox, gCard, () =>
                        {
                            AddLinkID(textBox, msg.SndPerson, senderJid, actionTime, msg.Id, msg.MsgRecaptionState, msg.MsgType, msg.InterOut, msg.MsgVersion);
                        }, false);
                    }
                    else
                    {
                        try
                        {
                            //显示名称过长，同样处理
                            msg.SndPerson = RegValue.CutByteString(msg.SndPerson, 25, "...");
                        }
                        catch { }

                        object ret = ShowUnreadMsg(
                            () =>
                            {
                                AddLinkID(textBox, msg.SndPerson, senderJid, actionTime, msg.Id, msg.MsgRecaptionState, msg.MsgType, msg.InterOut, msg.MsgVersion);
                            }, textBox, msg.MsgType, msg.MsgText, msg.MsgTime.ToString(), downLoadPath, MsgType.GROUP, msg.Id, msg.SndPersonId, msg.MsgRecaptionState, msg.MsgGroupId, fState: msg.SessionTitle);

                        //添加已读回执
                        if (msg.MsgRecaptionState == false || msg.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            if (msg.IsReceipt)
                            {
                                UCReceiptControl receiptCtrl = ReceiptProcessor.GetInstance().InsertGroupReceiptControl(msg, textBox, textBox.SelectionStart);

                                if (chat.myJid.getBareJid().Equals(msg.SndPersonId) && !msg.MsgReceiptState)
                                {
                                    //保存控件和对应消息的ID
                                    Form form = textBox.FindForm();
                                    if (form is frmChatBase)
                                    {
                                        ((frmChatBase)form)._receiptCtrlTable.Add(msg.Id, receiptCtrl);
                                    }
                                }
                            }
                        }

                        //加载撤回消息对应的提示信息
                        if (msg.MsgRecaptionState && msg.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            UCFetchBack fetchBack = new UCFetchBack();
                            fetchBack.SetMessage("你撤回了这条消息", 1);

                            fetchBack.BackColor = textBox.BackColor;
                            textBox.InsertControl(fetchBack, textBox.SelectionStart);
                            textBox.SelectedText = "\r\n";
                        }

                    }
                }
                if (upTurning)
                {
                    textBox.MaySetSplitterCenter = true;

                    frmChatBase form = (frmChatBase)textBox.TopLevelControl;
                    if (form.CurrentPage == 1)
                    {
                        if (form.HistorySplitterInserted == false)
                        {
                            InsertHistorySplitter(textBox);
                        }
                    }

                    if (form.CurrentPage > 1)
                    {
                        textBox.SelectionIndent = 0;
                        textBox.SelectedText = "\r\n";
                    }
                }

                roamPosition = textBox.SelectionStart;
            }

            return roamPosition;
        }
        /// <summary>
        /// 配置字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string BuildIDS(List<tblPersonMsg> list)
        {
            StringBuilder idListBuilder = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                int count = 0;
                idListBuilder.Append("(");
                foreach (tblPersonMsg msg in list)
                {
                    //未读消息
                    if (msg.MsgReadState)
                    {
                        count++;
                        idListBuilder.Append("'");
                        idListBuilder.Append(msg.Id == null ? null : msg.Id.Replace("'", "''"));
                        idListBuilder.Append("',");
                    }
                }
                idListBuilder.Remove(idListBuilder.Length - 1, 1);
                idListBuilder.Append(")");
                if (count <= 0)
                {
                    return string.Empty;
                }
            }
            return idListBuilder.ToString();
        }
        /// <summary>
        /// 配置字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string BuildIDS(List<tblMsgGroupPersonMsg> list)
        {
            StringBuilder idListBuilder = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                int count = 0;
                idListBuilder.Append("(");
                foreach (tblMsgGroupPersonMsg msg in list)
                {
                    //未读消息
                    if (msg.MsgReadState)
                    {
                        count++;
                        idListBuilder.Append("'");
                        idListBuilder.Append(msg.Id == null ? null : msg.Id.Replace("'", "''"));
                        idListBuilder.Append("',");
                    }
                }
                idListBuilder.Remove(idListBuilder.Length - 1, 1);
                idListBuilder.Append(")");
                if (count <= 0)
                {
                    return string.Empty;
                }
            }
            return idListBuilder.ToString();
        }
        /// <summary>
        /// 显示历史记录，供外部使用默认方法
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <param name="count"></param>
        /// <param name="topMsgTime"></param>
        /// <param name="chatBase">当前聊天窗口</param>
        /// <returns></returns>
        public int ShowHistoryMessage(ChatRichTextBox textBox, Chat chat, int count, string topMsgTime, frmChatBase chatBase = null)
        {
            int position = 0;
            return ShowHistoryMessage(textBox, chat, count, out position, topMsgTime, false, chatBase);
        }
        /// <summary>
        /// 显示历史记录
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <param name="count">显示几条</param>
        /// <param name="position">从什么地方开始插入消息，插入群组消息历史时保存回车前的位置</param>
        /// <param name="topMsgTime">比这个时间小的消息</param>
        /// <param name="isUpTuring">是否向上翻滚页面</param>
        /// <param name="chatBase">当前聊天窗口</param>
        /// <returns></returns>
        public int ShowHistoryMessage(ChatRichTextBox textBox, Chat chat, int count , out int position, string topMsgTime, bool isUpTuring = false, frmChatBase chatBase = null)
        {
            SetShowAccount();
            position = 0;
            if (textBox == null)
            {
                return 0;
            }
            bool upTurning = isUpTuring;

            if (chat is P2PChat)
            {
                //显示聊天记录
                P2PChat p2pChat = (P2PChat)chat;
                string currentJidAccName = p2pChat.OtherJid.getBareJid(); 
                List<tblPersonMsg> list = IMPPDAL.Instance.GetP2PMessageList(currentJidAccName, count, topMsgTime, UtilsDateTime.GetOpenfireDateTime());

                try
                {
                    if (Config.BaseConfig != null)
                    {
                        string suffix = Config.BaseConfig.CustomerServiceSuffix();
                        if (!string.IsNullOrEmpty(suffix) && p2pChat.OtherJid != null && !string.IsNullOrEmpty(p2pChat.OtherJid.Name) && p2pChat.OtherJid.Name.EndsWith(suffix))//判断是不是客服
                        {
                            string customerCN = Config.BaseConfig.CustomerCN();
                            if (!string.IsNullOrEmpty(customerCN))
                            {
                                string newJid = customerCN + "@" + IMPPManager.Instance.UserInfo.Domain;
                                list = IMPPDAL.Instance.GetP2PMessageList(newJid, count, topMsgTime, UtilsDateTime.GetOpenfireDateTime());
                            }
                        }
                    }
                }
                catch
                {

                }

                //处理特殊情况：当consult为空，本地聊天记录大于JVM内存时，返回的聊天记录会出现时间乱序
                //通过对list数据集里消息进行时间排序
                list = list.OrderBy(n => n.ActionTime).ToList();

                if (textBox.TopLevelControl.InvokeRequired)
                {
                    textBox.TopLevelControl.Invoke(new MethodInvoker(delegate
                    {
                        ShowP2PMessage(textBox, chat, list, upTurning, chatBase);
                    }));
                }
                else
                {
                    ShowP2PMessage(textBox, chat, list, upTurning, chatBase);
                }
                if (list != null && list.Count > 0)
                {
                    SetChatFormProperty(textBox, list[0].ActionTime, list.Count, upTurning);
                }

                return list.Count;
            }
            else if (chat is ChatRoom)
            {
                //显示聊天记录
                string roomJid = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                List<tblMsgGroupPersonMsg> list = IMPPDAL.Instance.GetGroupMessageList(roomJid, count, topMsgTime, UtilsDateTime.GetOpenfireDateTime());

                //处理特殊情况：当consult为空，本地聊天记录大于JVM内存时，返回的聊天记录会出现时间乱序
                //通过对list数据集里消息进行时间排序
                list = list.OrderBy(n => n.MsgTime).ToList();

                if (textBox.TopLevelControl.InvokeRequired)
                {
                    textBox.TopLevelControl.Invoke(new MethodInvoker(delegate
                    {
                        ShowGroupMessage(textBox, chat, list, upTurning);
                    }));
                }
                else
                {
                    position = ShowGroupMessage(textBox, chat, list, upTurning);
                }
                if (list != null && list.Count > 0)
                {
                    SetChatFormProperty(textBox, list[0].MsgTime, list.Count, upTurning);
                }

                return list.Count;
            }
            else
            {
                return 0;
            }
        }
        private void SetChatFormProperty(ChatRichTextBox textBox,DateTime topMsgTime, int count, bool upTurning)
        {
            frmChatBase form = (frmChatBase)textBox.TopLevelControl;
            form.topMsgTime = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", topMsgTime);
            if (upTurning)
            {
                form.UpTurningCount += count;
            }
        }
        /// <summary>
        /// 插入历史消息分隔符
        /// </summary>
        /// <param name="textBox"></param>
        public void InsertHistorySplitter(ChatRichTextBox textBox)
        {
            if (textBox == null)
            {
                return;
            }

            frmChatBase form = (frmChatBase)textBox.TopLevelControl;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(delegate
                {
                    //先保存splitter在richtextbox中的位置，必须在UI线程中获取
                    textBox.SplitMessagePosition = textBox.SelectionStart;
                    //显示分隔符
                    InsertHistoryMessageSplitter(textBox);
                }));
            }
            else
            {
               
                //先保存splitter在richtextbox中的位置，必须在UI线程中获取
                textBox.SplitMessagePosition = textBox.SelectionStart;
                //显示分隔符
                InsertHistoryMessageSplitter(textBox);
                
            }
            
            form.HistorySplitterInserted = true;            
        }
        /// <summary>
        /// 根据消息ID获取时间
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public string GetTimeByMessageID(Chat chat, string msgID)
        {
            if (chat is P2PChat)
            {
                return IMPPDAL.Instance.GetTimeByMessageID(msgID, MsgType.PERSON);
            }
            else if (chat is ChatRoom)
            {
                return IMPPDAL.Instance.GetTimeByMessageID(msgID, MsgType.GROUP);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 展示前一页，供外部使用默认方法
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <returns></returns>
        public ShowMoreType ShowPreviousPage(ChatRichTextBox textBox, Chat chat)
        {
            int position = 0;
            return ShowPreviousPage(textBox, chat, out position);
        }
        /// <summary>
        /// 展示前一页
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="chat"></param>
        /// <param name="position">从什么地方开始插入消息，插入群组消息历史时保存回车前的位置</param>
        /// <returns></returns>
        public ShowMoreType ShowPreviousPage(ChatRichTextBox textBox, Chat chat, out int position)
        {
            position = 0;
           ShowMoreType moreType= ShowMoreType.NotShow;
            if (textBox == null)
            {
                return moreType;
            }
            frmChatBase form = (frmChatBase)textBox.TopLevelControl;
            string lastTime = form.topMsgTime;

            if (!string.IsNullOrEmpty(form.TopMessageGUID))
            {
                lastTime = GetTimeByMessageID(chat, form.TopMessageGUID);
                if (string.IsNullOrEmpty(lastTime))
                {
                    lastTime = FindTopRowID(textBox, chat);
                }
                form.TopMessageGUID = string.Empty;
             }

            int newPos = 0;
            int count = ShowHistoryMessage(textBox, chat, 25, out newPos, lastTime, true);
            position = newPos;
            if (count < 25)
            {
                moreType = ShowMoreType.NotShow;
            }
            else
            {
                if (form.UpTurningCount < 100)
                {
                    moreType = ShowMoreType.ShowMore;
                }
            }
            return moreType;
        }

        /// <summary>
        /// 获取历史消息记录
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public int GetHistoryMessageCount(Chat chat)
        {
            if (chat is P2PChat)
            {
                P2PChat p2pChat = (P2PChat)chat;
                string currentJidAccName = p2pChat.OtherJid.getBareJid(); 
                int count = IMPPDAL.Instance.GetHistoryMessageCount(currentJidAccName, MsgType.PERSON);

                try
                {
                    if (Config.BaseConfig != null)
                    {
                        string suffix = Config.BaseConfig.CustomerServiceSuffix();
                        if (!string.IsNullOrEmpty(suffix) && p2pChat.OtherJid != null && !string.IsNullOrEmpty(p2pChat.OtherJid.Name) && p2pChat.OtherJid.Name.EndsWith(suffix))//判断是不是客服
                        {
                            string customerCN = Config.BaseConfig.CustomerCN();
                            if (!string.IsNullOrEmpty(customerCN))
                            {
                                string newJid = customerCN + "@" + IMPPManager.Instance.UserInfo.Domain;
                                count = IMPPDAL.Instance.GetHistoryMessageCount(newJid, MsgType.PERSON);
                            }
                        }
                    }
                }
                catch
                {

                }

                return count;
            }
            else if (chat is ChatRoom)
            {
                string roomJid = ((ChatRoom)chat).ChatRoomJid.getBareJid();
                return IMPPDAL.Instance.GetHistoryMessageCount(roomJid, MsgType.GROUP);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取非通知消息个数
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int GetRealMessageCount(ArrayList list)
        {
            int sum = 0;
            foreach (XmppMessage msg in list)
            {
                //如果不是合并通知消息和选项回执则为真实消息内容
                if (!(typeof(ReceiptMessage) == msg.GetType()) && !(typeof(WorkGroupEventNotity)==msg.GetType()))
                {
                    sum++;
                }
            }
            return sum;
        }
        /// <summary>
        /// 寻找位于顶部的消息的保存ID
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        private string FindTopRowID(ChatRichTextBox textBox,Chat chat)
        {
            List<REOBJECT> reobjList = textBox.RichEditOle.GetAllREOBJECT();
            for (int i = 0; i < reobjList.Count; i++)
            {
                //获取反射后的对象
                object reflexObj = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(reobjList[i].poleobj);
                //判断对象是否为消息时间控件
                if (reflexObj.GetType() == typeof(UCfetchBackLabel))
                {
                    string topMessageGuid = ((UCfetchBackLabel)reflexObj).MessageGuid;
                    return GetTimeByMessageID(chat, topMessageGuid);
                }
            }
            return string.Empty;
        }

        #region 显示设置及文件接收回调
        /// <summary>
        /// 读取是否显示账号的设置
        /// </summary>
        private void SetShowAccount()
        {
            isShowAcctNo = Config.BaseConfig.IsShowUserTrait();
        }

        private void fileUnReceivedChatRoom_FileReceiveCompletedEvent(UC_WorkGroupFile workGroupFile, UC_FileReceive fileReceiveControl)
        {
            if (workGroupFile != null)
            {
                workGroupFile.LoadRoamFileReceived();
                workGroupFile.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// 是否推荐群组消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="groupCardJid"></param>
        /// <param name="groupCardName"></param>
        /// <returns></returns>
        private bool IsGroupCardMsg(string msg, out string groupCardJid, out string groupCardName)
        {
            groupCardJid = "";
            groupCardName = "";
            try
            {
                if (msg != null)
                {
                    if (msg.StartsWith("<message"))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(msg);
                        foreach (XmlElement child1 in doc.DocumentElement.ChildNodes)
                        {
                            if ("ralderia".Equals(child1.Name))
                            {
                                //遍历一级子节点
                                foreach (XmlElement child in child1.ChildNodes)
                                {
                                    //<groupcard id="" groupjid="" groupname="" />
                                    if ("groupcard".Equals(child.Name))
                                    {
                                        //获取groupjid
                                        groupCardJid = child.GetAttribute("groupjid");
                                        //获取groupname
                                        groupCardName = child.GetAttribute("groupname");
                                        return true;
                                    }
                                }//foreach
                            }
                        }//foreach


                    }//if
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("IsGroupCardMsg", ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// 是否问题确认列表消息
        /// </summary>
        /// <param name="sendJid"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static bool IsQuestionListMsg(string sendJid, string body)
        {
            try
            {
                if (!string.IsNullOrEmpty(sendJid) && !string.IsNullOrEmpty(body))
                {
                    if (Config.BaseConfig != null)
                    {
                        string suffix = Config.BaseConfig.CustomerCN();
                        if (!string.IsNullOrEmpty(suffix))
                        {//判断是不是客服（确认列表消息只能客服会话中出现）
                            Jid j = new Jid(sendJid);
                            if (j != null && j.Name == suffix)
                            {
                                dynamic obj = JSON.DynamicParse(body);
                                if (obj != null && obj.type == "robot")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("IsQuestionListMsg", ex);
                return false;
            }
        }

        #endregion
    }
}
