/*
 * Updates the roaming message count of one Jid and moves either its end time or its start time, as
 * selected by roamState. It writes directly through _dbAccess.Update.
 */
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 更新缓存信息
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="count"></param>
        /// <param name="roamState"></param>
        /// <param name="time"></param>
        public void UpdateRoamSet(string jid, int count, int  roamState, string time)
        {
            // Negative counts are stored as 0; for example, -2 becomes 0.
            if (count <= 0)
            {
                count = 0;
            }
            string upState = string.Empty;
            var param = new NDbParameterCollection();
            param.Add("@Jid", jid);
            param.Add("@RoamMsgCount", count);
            param.Add("@time", time);
            // roamState 0 sets EndTime, and any other value, such as 1, sets StartTime. Unlike
            // AddRoamSet, the RoamState column itself is not written.
            if(roamState == 0)
            {
                upState = @"update TD_MsgRoam set RoamMsgCount=@RoamMsgCount,EndTime=@time where Jid=@Jid";
            }
            else
            {
                upState = @"update TD_MsgRoam set RoamMsgCount=@RoamMsgCount,StartTime=@time where Jid=@Jid";
            }
            // A Jid without a TD_MsgRoam row is not inserted; the update simply matches nothing.
            _dbAccess.Update(upState, param);
        }
    }
}
