/*
 * Holds one alarm command as plain string properties: sequence number, name, value, type and unit.
 * Each property reads and writes its backing field directly with no checks, so any value, null
 * included, is stored as given. MsgInfo.ListAlarmCmds holds lists of these.
 */
namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 报警命令
    /// </summary>
    public class Alarm_Cmds
    {
        private string _Alarm_CmdsSn;
        /// <summary>
        /// 报警命令序号
        /// </summary>
        public string Alarm_CmdsSn
        {
            get { return _Alarm_CmdsSn; }
            set { _Alarm_CmdsSn = value; }
        }
        private string _Alarm_CmdsName;
        /// <summary>
        /// 报警命令名称
        /// </summary>
        public string Alarm_CmdsName
        {
            get { return _Alarm_CmdsName; }
            set { _Alarm_CmdsName = value; }
        }
        /// <summary>
        /// The value is kept as a string, so any numeric parsing or use of the unit is left to
        /// callers.
        /// </summary>
        private string _Alarm_CmdsValue;
        /// <summary>
        /// 报警命令值
        /// </summary>
        public string Alarm_CmdsValue
        {
            get { return _Alarm_CmdsValue; }
            set { _Alarm_CmdsValue = value; }
        }
        private string _Alarm_CmdsType;
        /// <summary>
        /// 报警命令类型
        /// </summary>
        public string Alarm_CmdsType
        {
            get { return _Alarm_CmdsType; }
            set { _Alarm_CmdsType = value; }
        }
        private string _Alarm_Unit;
        /// <summary>
        /// 报警单位
        /// </summary>
        public string Alarm_Unit
        {
            get { return _Alarm_Unit; }
            set { _Alarm_Unit = value; }
        }
    }
}
