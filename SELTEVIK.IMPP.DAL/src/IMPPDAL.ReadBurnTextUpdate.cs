/*
 * Replaces the MsgText of one burn-after-reading message, found by Id, by queueing an update
 * through AsynDBExcute.
 */
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    public partial class IMPPDAL
    {

        /// <summary>
        /// 通过Id更新MsgText
        /// </summary>
        /// <param name="msgText"></param>
        /// <param name="rowId"></param>
        public void UpdateMsgReadBurnText(string msgText, string rowId)
        {
            NDbParameterCollection p = new NDbParameterCollection();
            p.Add("@MsgText", msgText);
            p.Add("@Id", rowId);
            // Only MsgText changes, and an unknown Id updates nothing without reporting back. The
            // text comes first and the Id second, so swapping the arguments would match the wrong
            // row or none.
            var strSql = @"UPDATE TD_MsgReadBurn SET MsgText = @MsgText WHERE Id = @Id";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Update, strSql, p);
            AsynDBExcute(para);
        }
    }
}
