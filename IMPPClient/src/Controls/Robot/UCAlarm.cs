using System.Collections.Generic;

namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 运维助手的报警（warning）：报警内容、处理建议和可执行的报警命令
    /// </summary>
    public class UCAlarm : RobotCardControl
    {
        private MsgInfo _MInfo;

        public MsgInfo MInfo
        {
            get { return _MInfo; }
            set
            {
                _MInfo = value;
                Clear(value == null ? "" : value.Title);
                if (value == null)
                {
                    return;
                }
                foreach (string content in value.Content ?? new List<string>())
                {
                    AddLine(content, null);
                }
                if (value.Advice != null && value.Advice.Count > 0)
                {
                    AddLine("处理建议：", null);
                    foreach (string advice in value.Advice)
                    {
                        AddLine(advice, null);
                    }
                }
                foreach (Alarm_Cmds cmd in value.ListAlarmCmds ?? new List<Alarm_Cmds>())
                {
                    SendMsg msg = new SendMsg
                    {
                        MsgType = cmd.Alarm_CmdsType,
                        AlarmID = value.AlarmID,
                        CmdParams = cmd.Alarm_CmdsSn,
                        ListAlarm = new List<AlarmParams>
                        {
                            new AlarmParams { AlarmType = cmd.Alarm_CmdsType, AlarmValue = cmd.Alarm_CmdsValue, AlarmUnit = cmd.Alarm_Unit }
                        }
                    };
                    AddLine(cmd.Alarm_CmdsName + " " + cmd.Alarm_CmdsValue + cmd.Alarm_Unit, msg);
                }
            }
        }
    }
}
