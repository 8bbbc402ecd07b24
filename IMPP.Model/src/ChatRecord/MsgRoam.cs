namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 漫游数据结构
    /// </summary>
    public class MsgRoam
    {
        /// <summary>
        /// The parameterless constructor leaves every field at its default, so both states read as
        /// 0.
        /// </summary>
        public MsgRoam()
        {
        }

        /// <summary>
        /// The state argument goes to RoamState and the setting argument goes to RoadSetting; their
        /// codes are listed on those properties.
        /// </summary>
        public MsgRoam(string jid, string roamStartTime, string roamEndTime, int count, int state,int setting)
        {
            Jid = jid;
            // Start and end times are stored as strings, so they are compared as text unless they
            // are parsed first.
            StartTime = roamStartTime;
            EndTime = roamEndTime;
            RoamMsgCount = count;
            RoamState = state;
            RoadSetting = setting;
        }

        public string Jid { get; set; }
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        /// <summary>
        /// 漫游服务器返回的具体条数
        /// </summary>
        public int RoamMsgCount { get; set; }

        //主要根据漫游的状态来保存各种数据
        /// <summary>
        /// 漫游的设置信息 0 设置成功，1 未知设置失败，2数据库无数据 3响应头错误
        /// </summary>
        public int RoamState { get; set; }

        /// <summary>
        /// 漫游的状态（漫游设置的修改 0 修改为开通漫游 1修改为关闭漫游 2未开通漫游 3未知错误）
        /// </summary>
        public int RoadSetting { get; set; }

        /// <summary>
        /// Free fields with no fixed meaning in this class.
        /// </summary>
        public string TempOne { get; set; } //临时字段1

        public string TempTwo { get; set; }  //临时字段2
    }
}
