/*
 * Writes the chat-history entry for a sent file into tblPersonMsg, the table DeleteP2PMsg deletes
 * from, and queues it through AsynDBExcute. AddSendFileMessage_tblPerson calls it before storing
 * its own file record. The full file path becomes MsgText, and MsgContent is derived from that
 * path and the message type by GetMsgContent.
 */
using IMPP.Common;
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 发送文件信息写入tblPersonMsg
        /// </summary>
        private void Insert_FileMsg_To_tblPerson(UserInfo userInfo, string msgGuid, string sourceID, string sourceName, string filePathName, string receivePersonId, string receivePersonName,
                                          string receiveTime, string dbmessageType, string msgVersion)
        {
            // Only a UserInfo whose Sex is exactly 男 gives 1; a null userInfo or any other value
            // gives 0. The result is stored as RecvPersonSex, while SndPersonSex is written as
            // null.
            int nSex = 0;
            if (userInfo != null && userInfo.Sex == "男")
            {
                nSex = 1;
            }

            string sqlString = @"insert into tblPersonMsg(Id,SndPerson,SndPersonId,MsgType,MsgText,MsgFont,FStatus,ActionTime,RecvPerson,RecvPersonId,ObjPerson,ObjPersonId,SndPersonSex,RecvPersonSex,MsgContent,MsgVersion,MsgReadStatus)
                               values(@Id,@SndPerson,@SndPersonId,@MsgType,@MsgText,@MsgFont,@FStatus,@ActionTime,@RecvPerson,@RecvPersonId,@ObjPerson,@ObjPersonId,@SndPersonSex,@RecvPersonSex,@MsgContent,@MsgVersion,@MsgReadStatus)";

            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@Id", msgGuid);
            p.Add("@SndPerson", sourceName);
            p.Add("@SndPersonId", sourceID);
            p.Add("@MsgType", dbmessageType);
            p.Add("@MsgText", filePathName);
            p.Add("@MsgFont", null);
            // FStatus is the same fixed literal for every entry written here.
            p.Add("@FStatus", "在线");
            // receiveTime is bound as the raw string here, whereas AddSendFileMessage_tblPerson
            // parses the same value with DateTime.Parse for its own record.
            p.Add("@ActionTime", receiveTime);
            p.Add("@RecvPerson", receivePersonName);
            p.Add("@RecvPersonId", receivePersonId);
            // The object person repeats the receiver, so a sent file's conversation partner is its
            // receiver.
            p.Add("@ObjPerson", receivePersonName);
            p.Add("@ObjPersonId", receivePersonId);
            p.Add("@SndPersonSex", null);
            p.Add("@RecvPersonSex", nSex);
            p.Add("@MsgContent", GetMsgContent(filePathName, dbmessageType));
            p.Add("@MsgVersion", msgVersion);
            // MsgReadStatus is stored as an empty string, not null.
            p.Add("@MsgReadStatus", "");

            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, sqlString, p);
            AsynDBExcute(para);
        }
    }
}
