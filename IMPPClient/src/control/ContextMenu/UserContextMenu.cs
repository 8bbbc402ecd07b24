/*
 * Base for per-user menus: it keeps the user and a Jid parsed from the user at construction, and
 * returns an empty item list unless a subclass overrides BuildToolStripMenuItems.
 */
using com.vision.smack;
using System.Collections.Generic;

namespace IMPP.Client.control.ContextMenu
{
    public class UserContextMenu
    {
        public Jid Jid;
        public IMPP.Common.UserInfo mUserInfo;

        public UserContextMenu(IMPP.Common.UserInfo pUserInfo)
        {
            mUserInfo = pUserInfo;
            Jid = new Jid(mUserInfo.Jid);
        }

        public virtual List<System.Windows.Forms.ToolStripMenuItem> BuildToolStripMenuItems()
        {
            return new List<System.Windows.Forms.ToolStripMenuItem>();
        }
    }
}
