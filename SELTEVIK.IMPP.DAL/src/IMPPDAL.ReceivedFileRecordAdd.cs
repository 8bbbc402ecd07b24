/*
 * Records a file received while offline as one TD_ReceiveFileRecord row. The file type comes from
 * the extension of fileName, or is Folder for folder transfers. Size and send time arrive as
 * strings and are parsed before binding, and the insert is queued through AsynDBExcute.
 * DeleteReceiveMessage later removes the row by the same ReceiveMsgGuid.
 */
using System;
using System.IO;
using com.vision.smack.packet;
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 离线情况下，接收文件消息。
        /// </summary>
        /// <param name="msgGuid">消息Guid。</param>
        /// <param name="sourceID">发送文件人Jid。</param>
        /// <param name="sourceName">发送文件人名字。</param>
        /// <param name="fileName">文件名。</param>
        /// <param name="fileDir">文件所在目录。</param>
        /// <param name="fileSize">文件大小。</param>
        /// <param name="sendPersonId">发送文件人Jid。</param>
        /// <param name="sendPersonName">发送文件人名字。</param>
        /// <param name="sendTime">发送文件时间。</param>
        /// <param name="transferType">文件类型。</param>
        public void AddReceiveFileMessage(string msgGuid, string sourceID, string sourceName, string fileName, string fileDir, string fileSize,
            string sendPersonId, string sendPersonName, string sendTime, FileTransferType transferType)
        {
            // Path.GetExtension keeps the leading dot: report.pdf gives .pdf, and a name without a
            // dot gives an empty string.
            var fileType = Path.GetExtension(fileName);
            if (transferType == FileTransferType.Folder)
            {
                fileType = "Folder";
            }
            var p = new NDbParameterCollection();
            p.Add("@ReceiveMsgGuid", msgGuid);
            p.Add("@FileName", fileName);
            // decimal.Parse uses the current culture and throws on an empty or non-numeric
            // fileSize. Nothing has been queued yet at that point, so a bad size leaves no record.
            p.Add("@FileSize", decimal.Parse(fileSize));
            p.Add("@FilePath", fileDir);
            // sourceID and sendPersonId go into separate columns even though both are documented
            // as the sender's Jid.
            p.Add("@SourceID", sourceID);
            p.Add("@SourceName", sourceName);
            p.Add("@FileType", fileType);
            p.Add("@SendPersonJid", sendPersonId);
            p.Add("@SendPersonName", sendPersonName);
            // DateTime.Parse reads sendTime in the current culture and throws if the text cannot
            // be parsed, which also prevents the insert.
            p.Add("@SendTime", DateTime.Parse(sendTime));
            string sqlString = @"insert into TD_ReceiveFileRecord(ReceiveMsgGuid,FileName,FileSize,FilePath,SourceID,SourceName,FileType,SendPersonJid,SendPersonName,SendTime)values
                                        (@ReceiveMsgGuid,@FileName,@FileSize,@FilePath,@SourceID,@SourceName,@FileType,@SendPersonJid,@SendPersonName,@SendTime)";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, sqlString, p);
            AsynDBExcute(para);
        }
    }
}
