/*
 * Stores the time of the last offline message as the LastOfflineMessageTime entry of
 * TD_SystemProperty, queued through AsynDBExcute.
 */
using System;
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {

        public void UpdateLastTime(DateTime time)
        {
            var param = new NDbParameterCollection();
            param.Add("@PropertyValue", time);
            // If PropertyName is a unique key, insert or replace overwrites the single entry on
            // each call instead of adding rows.
            string strSql = @" insert or replace into TD_SystemProperty  (PropertyName, DateTypeValue) values  ('LastOfflineMessageTime',@PropertyValue) ";
            AsynDBExcutePara para = new AsynDBExcutePara(IMPPDBExcuteType.Insert, strSql, param);
            AsynDBExcute(para);
        }
    }
}
