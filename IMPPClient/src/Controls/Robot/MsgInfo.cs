/*
 * Groups the fields of one message: type, alarm id, title and command title, text lines, a parent
 * id, an attachment path, command lists and advice lines. Strings are stored as given. Each list
 * property returns the same List instance it was set with, so changes made through the property
 * change the message. No list is created here, so every list property is null until assigned.
 */
namespace IMPP.Client.Controls.Robot
{
    using System.Collections.Generic;

    /// <summary>
    /// 消息实体
    /// </summary>
    public class MsgInfo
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
        private string _Title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _CmdTitle;
        /// <summary>
        /// 命令标题
        /// </summary>
        public string CmdTitle
        {
            get { return _CmdTitle; }
            set { _CmdTitle = value; }
        }
        /// <summary>
        /// Null until assigned, so callers must check it before enumerating.
        /// </summary>
        private List<string> _Content;
        /// <summary>
        /// 内容
        /// </summary>
        public List<string> Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        private string _RootID;
        /// <summary>
        /// 上级ID
        /// </summary>
        public string RootID
        {
            get { return _RootID; }
            set { _RootID = value; }
        }
        private string _FilePath;
        /// <summary>
        /// 附件路径
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        /// <summary>
        /// Holds Cmds entries; nothing here orders them or checks their CmdsPid values.
        /// </summary>
        private List<Cmds> _ListCmds;
        /// <summary>
        /// 命令列表
        /// </summary>
        public List<Cmds> ListCmds
        {
            get { return _ListCmds; }
            set { _ListCmds = value; }
        }
        /// <summary>
        /// Kept separate from ListCmds and holds Alarm_Cmds entries, each with its own value and
        /// unit.
        /// </summary>
        private List<Alarm_Cmds> _ListAlarmCmds;
        /// <summary>
        /// 报警命令列表
        /// </summary>
        public List<Alarm_Cmds> ListAlarmCmds
        {
            get { return _ListAlarmCmds; }
            set { _ListAlarmCmds = value; }
        }
        /// <summary>
        /// Null until assigned, like the other lists.
        /// </summary>
        private List<string> _Advice;
        /// <summary>
        /// 报警建议
        /// </summary>
        public List<string> Advice
        {
            get { return _Advice; }
            set { _Advice = value; }
        }
    }
}
