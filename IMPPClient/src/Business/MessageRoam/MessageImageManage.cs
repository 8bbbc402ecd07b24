/*
 * Rewrites fetched XMPP messages so each #ftp#path#/ftp# tag becomes an #img#localPath#/img# tag,
 * and starts a download of that file into the user's image folder. DownLoadMessageImage walks a
 * list and hands each message to DownLoadImage. DownLoadImage skips messages with a subject and
 * offline file transfers, and marks group messages this PC client sent itself as IgnoreToShow.
 * Download callbacks go to downloadPara_FileTransferNodity, which only logs errors, and the
 * completion event fires once after the list is walked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;
using IMPP.Helper.Config;
using System.IO;
using IMPP.Helper.Utils;
using IMPP.Client.Business;
using com.vision.smack.muc;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System.Text.RegularExpressions;
using com.vision.smack;

namespace IMPP.Client.Business.MessageRoam
{
    public class MessageImageManage
    {
        public delegate void ImageDownloadCompletedHandler();
        public event ImageDownloadCompletedHandler OnImageDownloadCompleted;

        public void DownLoadMessageImage(List<XmppMessage> lstMessage)
        {
            foreach (XmppMessage item in lstMessage)
            {
                DownLoadImage(item);
            }

            if (OnImageDownloadCompleted != null)
            {
                OnImageDownloadCompleted();
            }
        }

        private void DownLoadImage(XmppMessage message)
        {
            try { 
                string photoURL = message.body.text;

                if (message.subject != null && !string.IsNullOrWhiteSpace(message.subject))
                { 
                     //暂时在此处过滤超级消息，避免误认为被@人消息而下载图片
                }
                else
                {
                    if (!photoURL.StartsWith("OFFLINE_FILE_TRANSFER"))
                    {
                        bool isGroup = IsGroupMessageToSelf(message);
                        string msg = message.body.text;
                        // Because the pattern has a capture group, Split keeps the captured paths:
                        // "a#ftp#/x/p.png#/ftp#b" gives ["a", "/x/p.png", "b"], so even indices
                        // are plain text and odd indices are paths.
                        Regex r = new Regex("#ftp#([^#]*)#/ftp#");
                        string[] ss = r.Split(msg);
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < ss.Length; i++)
                        {
                            if (i % 2 == 0)//非#ftp#标签的内容
                            {
                                sb.Append(ss[i]);
                            }
                            else//匹配#ftp#
                            {
                                if (isGroup)//自己在群里发的消息,不再显示
                                {
                                    message.IgnoreToShow = true;
                                    // Returning here skips the body rewrite below, so the message
                                    // keeps its original text and only the flag changes.
                                    return;
                                }
                                else
                                {
                                    string urlPath = ConfigPath.User.ImagesPath;
                                    string fullName = Path.GetFileName(ss[i]);
                                    // The same savePath is both the download target and the path
                                    // written into the new #img# tag, so the displayed image
                                    // points at where the file will land.
                                    string savePath = UtilsFile.GetNewPathForDupes(urlPath + fullName);
                                    string locPath = ss[i];

                                    string from = message.from;
                                    // The file server is picked from the sender's chat domain; the
                                    // config list is read as host at index 0 and port at index 1,
                                    // and a port outside the UInt16 range throws and ends in the
                                    // catch below.
                                    string domain = IMPP.Client.Core.FileTransferEngine.FileTransferManager.GetDomain(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, from, null, message.type), "remote");
                                    List<string> list = IMPP.Client.Config.GetFileServerIPAddress(domain);
                                    string reciverHostName = list[0];
                                    string port = list[1];

                                    FileDownPara downParas = new FileDownPara(
                                        reciverHostName,
                                        Convert.ToUInt16(port),
                                        Config.FileURLDomain(domain),
                                        savePath,
                                        locPath,
                                        4096, 3600000, 0, null);
                                    downParas.FileTransferNodity += downloadPara_FileTransferNodity;
                                    IMPPManager.Instance.Service.FileTransfer.FileDownload(downParas);
                                    sb.Append("#img#" + savePath + "#/img#");
                                }
                            }
                        }
                        // A message with no #ftp# tags comes back with the same text, since every
                        // piece is appended unchanged.
                        message.body.text = sb.ToString();
                    }
                }
            }
            catch (NullReferenceException ex) { Loger.Error(ex); }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        private void downloadPara_FileTransferNodity(object sender, IMPP.ServiceBase.ModelBase.FileServiceBase.FileTransferNodityArgs e)
        {
            try
            {
                if (e.Status == FileTransferStatus.Error)
                {
                    // Only the Error status is handled, and only by logging the local target path
                    // with the exception; the #img# tag already written to the message body stays
                    // as it is.
                    trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex); 
            }
        }

        void trans_DownloadErrorEvent(Exception ex, string errorFileName)
        {
            Loger.Error(errorFileName,ex);
        }

        /// <summary>
        /// 判断是自己在群里发的消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool IsGroupMessageToSelf(XmppMessage message)
        {
            bool isSelf = false;

            if (message.type == "groupchat")
            {
                // In a group chat the from address carries the sender's full JID as its resource;
                // for example a resource of user@host/u_pc_1 yields bare JID user@host and
                // resource u_pc_1.
                string sendString = new Jid(message.from).Resource;
                Jid securResJid = new Jid(sendString);

                if (securResJid.getBareJid() == IMPPManager.Instance.Connection.Jid.getBareJid())
                {
                    string jidResouce = new Jid(sendString).Resource;//jidResouce：userId_clientType_DeskId

                    // Only a match on bare JID plus "pc" as the second underscore-separated field
                    // of the resource counts as self, so the same user's messages from other
                    // client types are still shown.
                    if (!string.IsNullOrWhiteSpace(jidResouce) && jidResouce.Split('_')[1] == "pc")
                    {
                        isSelf = true;
                    }
                }
            }

            return isSelf;
        }
    }
}
