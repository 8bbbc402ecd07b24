/*
 * Stores one burn-after-reading message in TD_MsgReadBurn. It binds eleven model fields as
 * parameters and queues an insert or replace through AsynDBExcute. The update and delete for this
 * table use the same queue.
 */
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
        /// 增加一条阅后即焚的消息记录
        /// </summary>
        /// <param name="msgReadBurn"></param>
        public void AddMsgReadBurn(MsgReadBurn msgReadBurn)
        {
            // A null message is ignored without error.
            if (msgReadBurn == null)
            {
                return;
            }
            var option = new NDbParameterCollection();
            option.Add("@Id", msgReadBurn.Id);
            option.Add("@SendPerson", msgReadBurn.SendPerson);
            option.Add("@SendPersonId", msgReadBurn.SendPersonId);
            option.Add("@MsgType", msgReadBurn.MsgType);
            option.Add("@MsgText", msgReadBurn.MsgText);
            option.Add("@ActionTime", msgReadBurn.ActionTime);
            option.Add("@RecvPerson", msgReadBurn.RecvPerson);
            option.Add("@RecvPersonId", msgReadBurn.RecvPersonId);
            option.Add("@DialogPerson", msgReadBurn.DialogPerson);
            option.Add("@DialogPersonId", msgReadBurn.DialogPersonId);
            option.Add("@InterOut", msgReadBurn.InterOut);
            // If Id is a key of TD_MsgReadBurn, saving a message whose Id already exists replaces
            // the earlier row instead of failing, so adding the same message twice leaves one
            // record.
            string strSql = @"insert or replace into TD_MsgReadBurn(Id,SendPerson,SendPersonId,MsgType,MsgText,ActionTime,RecvPerson,RecvPersonId,DialogPerson,
                DialogPersonId,InterOut)values(@Id,@SendPerson,@SendPersonId,@MsgType,@MsgText,@ActionTime,@RecvPerson,@RecvPersonId,@DialogPerson,
                @DialogPersonId,@InterOut)";
            AsynDBExcute(new AsynDBExcutePara(IMPPDBExcuteType.Insert, strSql, option));
        }
    }
}
