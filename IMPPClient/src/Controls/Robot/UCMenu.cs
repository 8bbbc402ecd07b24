using System.Linq;

namespace IMPP.Client.Controls.Robot
{
    /// <summary>
    /// 运维助手的指令菜单（getcmd）：当前层的指令，点击一条即把它发给运维助手
    /// </summary>
    public class UCMenu : RobotCardControl
    {
        private MsgInfo _MInfo;

        public MsgInfo MInfo
        {
            get { return _MInfo; }
            set
            {
                _MInfo = value;
                Clear(value == null ? "" : (value.CmdTitle ?? value.Title));
                if (value == null || value.ListCmds == null)
                {
                    return;
                }
                // the commands directly under the menu's root, in their sequence order
                var commands = value.ListCmds.Where(c => c.CmdsPid == value.RootID).ToList();
                if (commands.Count == 0)
                {
                    commands = value.ListCmds;
                }
                int sn;
                foreach (Cmds cmd in commands.OrderBy(c => int.TryParse(c.CmdsSn, out sn) ? sn : int.MaxValue))
                {
                    AddLine(cmd.CmdsSn + ". " + cmd.CmdsName, new SendMsg { MsgType = cmd.CmdsType, CmdParams = cmd.CmdsID });
                }
            }
        }
    }
}
