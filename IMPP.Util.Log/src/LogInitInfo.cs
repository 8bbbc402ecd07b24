namespace IMPP.Util.Log
{
    /// <summary>
    /// 日志初始化信息
    /// </summary>
    public class LogInitInfo
    {
        /// <summary>
        /// 连接信息
        /// </summary>
        public string LinkInfo { get; private set; }

        /// <summary>
        /// 登陆号
        /// </summary>
        public string Jid { get; private set; }

        /// <summary>
        /// 组织编码
        /// </summary>
        public string OrganID { get; private set; }

        /// <summary>
        /// 日志输出类型（带UI还是不带UI）
        /// </summary>
        public string LogAppenderType { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="linkInfo">连接信息</param>
        /// <param name="jid">登陆号</param>
        /// <param name="organID">组织编码</param>
        /// <param name="logAppenderType">日志输出类型（带UI还是不带UI）</param>
        public LogInitInfo(string linkInfo, string jid, string organID, string logAppenderType)
        {
            // Values are stored as given, with no null or format checks; private setters keep them
            // fixed after construction.
            this.LinkInfo = linkInfo;
            this.Jid = jid;
            this.OrganID = organID;
            // Nothing here limits this to the UI or non-UI choice.
            this.LogAppenderType = logAppenderType;
        }
    }
}
