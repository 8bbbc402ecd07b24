/*
 * Roster-entry menu with a single delete-contact item. Clicking it asks for confirmation showing
 * the user's name and, only on OK, unsubscribes from the contact's JID through the roster manager.
 */
using IMPP.Client.Business.RosterRemarks;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;

namespace IMPP.Client.control.ContextMenu
{
    public class RosterContextMenu : UserContextMenu
    {
        public RosterContextMenu(UserInfo pUserInfo) : base(pUserInfo)
        {
        }

        public override List<System.Windows.Forms.ToolStripMenuItem> BuildToolStripMenuItems()
        {
            List<System.Windows.Forms.ToolStripMenuItem> list = new List<System.Windows.Forms.ToolStripMenuItem>();

            // 删除联系人
            System.Windows.Forms.ToolStripMenuItem tmiDel = new System.Windows.Forms.ToolStripMenuItem("删除联系人");
            tmiDel.Click += new EventHandler(tmiDel_Click);
            list.Add(tmiDel);
            return list;
        }

        /// <summary>
        /// Cancel or closing the dialog returns with no change. The JID comes from the base class,
        /// which parsed it when the menu was constructed.
        /// </summary>
        public virtual void tmiDel_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show("确定要删除常用联系人“" + mUserInfo.Name + "”吗？", "信息提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            IMPP.Client.IMPPManager.Instance.RosterManager.UnSubscribe(Jid.ToString());
        }
    }
}
