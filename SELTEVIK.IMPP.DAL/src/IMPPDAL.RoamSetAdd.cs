/*
 * Stores one Jid's roaming settings in TD_MsgRoam with insert or replace. It writes directly
 * through _dbAccess.Insert instead of the AsynDBExcute queue.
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
        /// 会话管理器里面添加需要漫游的信息列表
        /// </summary>
        /// <param name="roam"></param>
        public void AddRoamSet(MsgRoam roam)
        {
            // A zero or negative count is stored as 0 and RoamState is forced to 1, and the
            // caller's MsgRoam object is changed too. For example, RoamMsgCount -3 is saved as 0
            // with state 1.
            if (roam.RoamMsgCount <= 0)
            {
                roam.RoamMsgCount = 0;
                roam.RoamState = 1;
            }
            var option = new NDbParameterCollection();
            option.Add("@Jid", roam.Jid);
            option.Add("@StartTime", roam.StartTime);
            option.Add("@EndTime", roam.EndTime);
            option.Add("@RoamMsgCount", roam.RoamMsgCount);
            option.Add("@RoamState", roam.RoamState);
            option.Add("@RoadSetting", roam.RoadSetting);
            // If Jid is a key of TD_MsgRoam, calling again for the same Jid replaces its settings
            // row.
            string strSql = @"insert or replace into TD_MsgRoam(Jid,StartTime,EndTime,RoamMsgCount,RoamState,RoadSetting)
                               values(@Jid,@StartTime,@EndTime,@RoamMsgCount,@RoamState,@RoadSetting)";
            _dbAccess.Insert(strSql, option);
        }

    }
}
