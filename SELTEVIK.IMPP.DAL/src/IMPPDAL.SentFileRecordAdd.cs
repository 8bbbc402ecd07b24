/*
 * Records a file sent while offline in two places. It first writes a chat entry to tblPersonMsg
 * through Insert_FileMsg_To_tblPerson, then a TD_SendFileRecord row with the file's name, folder,
 * size and type. Both writes are queued through AsynDBExcute in that order, and DeleteSendMessage
 * later removes the file record by the same msgGuid.
 */
using System;
using Utilities.Lib.DBModel.Model;
using IMPP.Common;
using System.IO;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 离线情况下，发送文件消息。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="msgGuid">消息Guid。</param>
        /// <param name="sourceID">发送文件人Jid。</param>
        /// <param name="sourceName">发送文件人名字。</param>
        /// <param name="filePathName">文件路径名称。</param>
        /// <param name="fileSize">文件大小。</param>
        /// <param name="receivePersonId">接收文件人Jid。</param>
        /// <param name="receivePersonName">接收文件人名字。</param>
        /// <param name="receiveTime">接收文件时间。</param>
        /// <param name="dbMessageType">文件类型。</param>
        /// <param name="msgVersion"></param>
        public void AddSendFileMessage_tblPerson(UserInfo userInfo, string msgGuid, string sourceID, string sourceName, string filePathName, string fileSize, string receivePersonId,
            string receivePersonName, string receiveTime, string dbMessageType, string msgVersion)
        {
            // The chat entry is queued before fileSize and receiveTime are parsed below. If either
            // parse throws, the chat entry is already queued but no file record is written.
            this.Insert_FileMsg_To_tblPerson(userInfo, msgGuid, sourceID, sourceName, filePathName,
                                                     receivePersonId, receivePersonName, receiveTime, dbMessageType, msgVersion);

            // The extension keeps its dot, so C:\docs\a.txt gives .txt. The Folder_Send_OK message
            // type overrides it with Folder.
            var fileType = Path.GetExtension(filePathName);
            if (dbMessageType == "Folder_Send_OK")
            {
                fileType = "Folder";
            }
            var p = new NDbParameterCollection();
            p.Add("@SendMsgGuid", msgGuid);
            // The full path is split into parts: for C:\docs\a.txt, FileName is a.txt and FilePath
            // is C:\docs.
            p.Add("@FileName", Path.GetFileName(filePathName));
            // decimal.Parse here and DateTime.Parse below use the current culture and throw on
            // empty or malformed strings.
            p.Add("@FileSize", decimal.Parse(fileSize));
            p.Add("@FilePath", Path.GetDirectoryName(filePathName));
            p.Add("@SourceID", sourceID);
            p.Add("@SourceName", sourceName);
            p.Add("@FileType", fileType);
            p.Add("@ReceivePersonJid", receivePersonId);
            p.Add("@ReceivePersonName", receivePersonName);
            p.Add("@ReceiveTime", DateTime.Parse(receiveTime));
            string sqlString = @"insert into TD_SendFileRecord(SendMsgGuid,FileName,FileSize,FilePath,SourceID,SourceName,FileType,ReceivePersonJid,ReceivePersonName,ReceiveTime)values
                                        (@SendMsgGuid,@FileName,@FileSize,@FilePath,@SourceID,@SourceName,@FileType,@ReceivePersonJid,@ReceivePersonName,@ReceiveTime)";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, sqlString, p);
            AsynDBExcute(para);
        }
    }
}
