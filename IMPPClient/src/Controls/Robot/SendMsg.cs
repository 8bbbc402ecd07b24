/*
 * Defines the shape of a parameter message for sending. SendMsg holds a message type, an alarm id,
 * a command parameter string and a list of AlarmParams, and each AlarmParams is a type, value and
 * unit triple. All values are strings passed through unchanged. ListAlarm is null until assigned
 * and shares the list it is given.
 */
namespace IMPP.Client.Controls.Robot
{
    using System.Collections.Generic;

    /// <summary>
    /// 参数的报警
    /// </summary>
    public class AlarmParams
    {
        private string _AlarmType;
        /// <summary>
        /// 报警类别
        /// </summary>
        public string AlarmType
        {
            get { return _AlarmType; }
            set { _AlarmType = value; }
        }
        /// <summary>
        /// The value is a string, not a number, so parsing it and applying its unit are left to
        /// callers.
        /// </summary>
        private string _AlarmValue;
        /// <summary>
        /// 报警值
        /// </summary>
        public string AlarmValue
        {
            get { return _AlarmValue; }
            set { _AlarmValue = value; }
        }
        private string _AlarmUnit;
        /// <summary>
        /// 报警单位
        /// </summary>
        public string AlarmUnit
        {
            get { return _AlarmUnit; }
            set { _AlarmUnit = value; }
        }
    }
    /// <summary>
    /// 发送参数消息格式
    /// </summary>
    public class SendMsg
    {
        private string _MsgType;
        /// <summary>
        /// 消息类型
        /// </summary>
        public string MsgType
        {
            get { return _MsgType; }
            set { _MsgType = value; }
        }
        private string _AlarmID;
        /// <summary>
        /// 报警ID
        /// </summary>
        public string AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }
        /// <summary>
        /// A single string, unlike the alarm list; no format is imposed on it here.
        /// </summary>
        private string _CmdParams;
        /// <summary>
        /// 报警命令
        /// </summary>
        public string CmdParams
        {
            get { return _CmdParams; }
            set { _CmdParams = value; }
        }
        /// <summary>
        /// Each entry stands for one alarm parameter; duplicates and nulls are kept as given.
        /// </summary>
        private List<AlarmParams> _ListAlarm;
        /// <summary>
        /// 参数报警集合
        /// </summary>
        public List<AlarmParams> ListAlarm
        {
            get { return _ListAlarm; }
            set { _ListAlarm = value; }
        }
    }
}
