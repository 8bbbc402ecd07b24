/*
 * Deletes stored messages: system messages by type, and group or one-to-one chat messages by Id.
 * These calls go straight to _dbAccess.Delete rather than through the AsynDBExcute queue that most
 * other writes here use.
 */
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 删除指定类型的系统消息
        /// </summary>
        /// <param name="msgType"></param>
        public void DeleteSysMsg(string msgType)
        {
            // Removes every system message of the given type, not just one of them.
            var sqlStr = "delete from TD_SystemMessageRecord where MsgType = @MsgType";
            var param = new NDbParameterCollection();
            param.Add("@MsgType", msgType);
            _dbAccess.Delete(sqlStr, null, param);
        }

        /// <summary>
        /// 删除群聊消息
        /// </summary>
        /// <param name="msgID"></param>
        public void DeleteGroupMsg(string msgID)
        {          
            // The placeholder is named @MsgGuid but compares against the Id column, so msgID must
            // hold the stored Id value.
            var sqlStr = "delete from tblMsgGroupPersonMsg where Id=@MsgGuid";
            var param = new NDbParameterCollection();
            param.Add("@MsgGuid", msgID);
            _dbAccess.Delete(sqlStr, null, param);
        }

        /// <summary>
        /// 删除P2P消息
        /// </summary>
        /// <param name="msgID"></param>
        public void DeleteP2PMsg(string msgID)
        {
            // Same shape as DeleteGroupMsg, but against the one-to-one message table tblPersonMsg.
            var sqlStr = "delete from tblPersonMsg where Id=@MsgGuid";
            var param = new NDbParameterCollection();
            param.Add("@MsgGuid", msgID);
            _dbAccess.Delete(sqlStr, null, param);
        }
    }
}
