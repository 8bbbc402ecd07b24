/*
 * Rewrites incoming chat message bodies that embed remote image references between #ftp# and
 * #/ftp# markers. For each reference, a download is started from the configured file server into
 * the user's images folder. If the local file then exists, the marker is replaced with an #img#
 * tag holding the local path; otherwise the original marker is kept. Messages with a subject, and
 * offline-file-transfer bodies, are left alone. Group messages the account sent to its own PC
 * resource are flagged as not to be shown, and download errors are only logged.
 */
using System;

using System.IO;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Helper.Config;
using com.vision.smack.packet;
using com.vision.smack;
using System.Text;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using Utilities.Lib.Base.NLog;
using IMPP.Helper.Utils;

namespace IMPP.Client
{
    /// <summary>
    ///  图文混排拦截器
    /// </summary>
    public class MessageImagesInterceptor : MessageInterceptor
    {
        #region 字段

        /// <summary> 连接 </summary>
        private XMPPConnection _connection;

        #endregion 字段

        #region 构造函数

        /// <summary>
        /// 创建消息拦截器
        /// </summary>
        /// <param name="conn">连接</param>
        public MessageImagesInterceptor(XMPPConnection conn)
        {
            _connection = conn;
        }

        #endregion 构造函数

        #region MessageInterceptor成员

        /// <summary>
        /// 拦截器形成了一个以消息处理链为主的核心消息处理机制
        /// </summary>
        /// <param name="message">消息包</param>
        void MessageInterceptor.Intercept(XmppMessage message)
        {
            try
            {
                string bodyText = message.body.text;
                // Only messages whose subject is null, empty or whitespace are rewritten.
                if (message.subject == null || string.IsNullOrWhiteSpace(message.subject))
                {
                    if (!bodyText.StartsWith("OFFLINE_FILE_TRANSFER"))//如果是离线文件就不拦截图文混排消息
                    {
                        var isMsgToSelf = this.IsGroupMessageToSelf(message); //是否自己发送给自己的|true:发送给是自己的 false:不是发送给自己的
                        // IgnoreToShow is set for every processed message. It becomes true for
                        // this account's own PC-resource group messages that end with #/font#.
                        message.IgnoreToShow = IsGroupIgnoreToShowOwnMessage(message);
                        var bodyTextTemp = message.body.text;
                        // Burn-after-reading messages keep their text in ReadBurnText, so that
                        // text is parsed instead of the body. A blank text on a group-sync message
                        // falls back to that message's Body.
                        if (message.GetType() == typeof(ReadAfterBurnMessage))
                        {
                            bodyTextTemp = (message as ReadAfterBurnMessage).ReadBurnText;
                        }
                        if (string.IsNullOrEmpty(bodyTextTemp.Trim()))
                        {
                            CreateGroupSync groupSyncMag = message as CreateGroupSync;
                            if (groupSyncMag != null && groupSyncMag.Body != null)
                            {
                                bodyTextTemp = groupSyncMag.Body.text;
                            }
                        }

                        System.Text.RegularExpressions.Regex rgxText = new System.Text.RegularExpressions.Regex(@"#ftp#([^#]*)#/ftp#");
                        // Split with a capturing group keeps each captured reference, so even
                        // indexes hold plain text and odd indexes hold references. For example,
                        // "a#ftp#h_1;x/p.png#/ftp#b" splits into "a", "h_1;x/p.png" and "b".
                        string[] imgUrl = rgxText.Split(bodyTextTemp);
                        StringBuilder bodyTextParser = new StringBuilder();
                        for (int i = 0; i < imgUrl.Length; i++)
                        {
                            if (i % 2 == 0)
                            {
                                bodyTextParser.Append(imgUrl[i]);
                            }
                            else
                            {
                                // A reference in a message the account sent to itself hides the
                                // whole message and returns before the body is rewritten.
                                if (isMsgToSelf)
                                {
                                    //自己发送给自己的 过滤
                                    message.IgnoreToShow = true;
                                    return;
                                }
                                string localPath = ConfigPath.User.ImagesPath;
                                string remoteFile = string.Empty;
                                // A reference is either hash;path or just a path. The file name
                                // comes from the part after the first ';' when there is one. The
                                // hash is the part before the first ';' cut at the first '_'. For
                                // "h_1;x/p.png" that gives p.png and h.
                                if (imgUrl[i].Split(';').Length > 1)
                                {
                                    remoteFile = Path.GetFileName(imgUrl[i].Split(';')[1]);
                                }
                                else
                                {
                                    remoteFile = Path.GetFileName(imgUrl[i]);
                                }
                                string localFile = UtilsFile.GetNewPathForDupes(localPath + remoteFile);
                                string fileHash = imgUrl[i].Split(';')[0].Split('_')[0];
                                var fromJid = message.from; //rcv: 发送者
                                // When the message has a parent group, that group's JID instead of
                                // the sender's selects the chat used to pick the file server
                                // domain.
                                if (!string.IsNullOrWhiteSpace(message.ParentgroupJid))
                                {
                                    fromJid = message.ParentgroupJid;
                                }
                                string flow = FileTransferManager.GetDomain(IMPPManager.Instance.P2PChatManager.GetChat(_connection, fromJid, null, message.type), "remote");
                                var fileIpList = Config.GetFileServerIPAddress(flow);
                                // The list is read as ip then port. Convert.ToUInt16 throws on a
                                // non-numeric or out-of-range port; the outer handler logs that,
                                // and the body is left unchanged because it is only assigned after
                                // the loop.
                                string ip = fileIpList[0];
                                string port = fileIpList[1];
                                FileDownPara fileDownPara = new FileDownPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(flow), localFile, fileHash, 4096, 3600000, 0, null);                                
                                fileDownPara.FileTransferNodity += new EventHandler<FileTransferNodityArgs>(downloadPara_FileTransferNodity);
                                IMPPManager.Instance.Service.FileTransfer.FileDownload(fileDownPara);

                                // The file is checked right after FileDownload returns; only if it
                                // exists by then does the reference become an #img# tag.
                                FileInfo fileInfo = new FileInfo(localFile);
                                if (fileInfo.Exists)
                                {
                                    bodyTextParser.Append("#img#" + localFile + "#/img#");
                                    continue;
                                }
                                else
                                {                                    
                                    bodyTextParser.Append("#ftp#" + imgUrl[i] + "#/ftp#");
                                    continue;
                                }
                            }
                        }

                        // Burn messages get the rewritten text in both ReadBurnText and the body.
                        if (message.GetType() == typeof(ReadAfterBurnMessage))
                        {
                            (message as ReadAfterBurnMessage).ReadBurnText = bodyTextParser.ToString();
                        }
                        message.body.text = bodyTextParser.ToString();
                    }
                }
            }
            catch (NullReferenceException catex)
            {
                Loger.Error(catex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        #region 下载文件方法

        /// <summary>
        /// 下载进度
        /// </summary>
        /// <param name="sender">发布者</param>
        /// <param name="e">消息信息</param>
        private void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
        {

            try
            {
                // Only the Error status is acted on; every other status is ignored.
                switch (e.Status)
                {
                    case FileTransferStatus.Error:
                        this.trans_DownloadErrorEvent(e.ErrorInfo.Exception, e.TransferPara.LocalFilePath);
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException catex)
            {
                Loger.Error(catex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 下载失败事件
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="errorFileName">本地文件名称</param>
        private void trans_DownloadErrorEvent(Exception ex, string errorFileName)
        {
            Loger.Error(ex);
        }

        #endregion 下载文件方法

        /// <summary> 是否发送给自己的消息 </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool IsGroupMessageToSelf(XmppMessage message)
        {
            // True only for groupchat messages whose sender resource is itself a JID with this
            // connection's bare JID, and whose own resource has "pc" as its second '_'-separated
            // part.
            bool istomyisPC = false;
            //是否组消息 是否发送给自己
            if (message.type == "groupchat")
            {
                string isSelfMessage = new Jid(message.from).Resource;
                //是否发送给自己 
                if (new Jid(isSelfMessage).getBareJid() == IMPPManager.Instance.Connection.Jid.getBareJid())
                {
                    string groupSendTo = new Jid(isSelfMessage).Resource;
                    if (!string.IsNullOrWhiteSpace(groupSendTo) && groupSendTo.Split('_')[1] == "pc")
                    {
                        istomyisPC = true;
                    }
                }
            }
            return istomyisPC;
        }

        /// <summary> 是否忽略本机消息 </summary>
        private bool IsGroupIgnoreToShowOwnMessage(XmppMessage message)
        {
            string bodyText = message.body.text;
            // Requires both the own-PC check and a body ending in #/font#.
            if (this.IsGroupMessageToSelf(message) && bodyText.EndsWith("#/font#"))
            {
                return true;
            }
            return false;
        }

        #endregion MessageInterceptor成员
    }
}
