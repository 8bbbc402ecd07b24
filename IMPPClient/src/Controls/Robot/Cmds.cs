/*
 * Holds one command as string properties: id, parent id, sequence number, name and type. No
 * property is validated or converted, and values, null included, pass straight through to the
 * backing fields. MsgInfo.ListCmds holds lists of these.
 */
namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 命令实体
    /// </summary>
    public class Cmds
    {
        private string _CmdsID;
        /// <summary>
        /// 命令ID
        /// </summary>
        public string CmdsID
        {
            get { return _CmdsID; }
            set { _CmdsID = value; }
        }
        /// <summary>
        /// Stored as a plain string like CmdsID; nothing here links it to another Cmds.
        /// </summary>
        private string _CmdsPid;
        /// <summary>
        /// 命令父ID
        /// </summary>
        public string CmdsPid
        {
            get { return _CmdsPid; }
            set { _CmdsPid = value; }
        }
        private string _CmdsSn;
        /// <summary>
        /// 命令序号
        /// </summary>
        public string CmdsSn
        {
            get { return _CmdsSn; }
            set { _CmdsSn = value; }
        }
        private string _CmdsName;
        /// <summary>
        /// 命令名称
        /// </summary>
        public string CmdsName
        {
            get { return _CmdsName; }
            set { _CmdsName = value; }
        }
        private string _CmdsType;
        /// <summary>
        /// 命令类型
        /// </summary>
        public string CmdsType
        {
            get { return _CmdsType; }
            set { _CmdsType = value; }
        }
    }
}
