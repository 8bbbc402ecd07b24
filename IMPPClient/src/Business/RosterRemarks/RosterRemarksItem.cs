/*
 * A context-menu entry for editing a contact's remark name. On click, it reads the current remark
 * from the roster nick and, when a roster group is available, opens frmRosterRemarks modally.
 * UpdateRosterRemarks is the call that dialog uses to send the new remark, together with its
 * group, to the roster manager.
 */
using System;
using System.Windows.Forms;
using IMPP.Client.Business;
using IMPP.Common;

namespace IMPP.Client.Business.RosterRemarks
{
    public class RosterRemarksItem : ToolStripMenuItem
    {
        private UserInfo _userInfo;
        private string _rosterGroup;

        public RosterRemarksItem(UserInfo userInfo)
        {
            this._userInfo = userInfo;
            this.Text = "修改备注姓名";
        }

        /// <summary>
        /// Leaves _userInfo null, so OnClick does nothing; frmRosterRemarks creates one this way
        /// only to call UpdateRosterRemarks.
        /// </summary>
        public RosterRemarksItem()
        {
            
        }

        #region 事件

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            string rosterRemarks = string.Empty;

            if (this._userInfo != null)
            {
                com.vision.smack.MyRoster myRoster = RosterRemarksManager.GetRosterByJid(this._userInfo.Jid);

                if (myRoster != null)
                {
                    if (myRoster.Nick.Contains("#anmerkung#"))
                    {
                        // Drops the first 11 characters, the marker's length, so
                        // "#anmerkung#Alice" becomes "Alice".
                        rosterRemarks = myRoster.Nick.Substring(11);
                    }
                    else
                    {
                        rosterRemarks = string.Empty;
                    }

                    this._rosterGroup = RosterRemarksManager.Group;

                    // If RosterRemarksManager supplies no group, the dialog is not shown.
                    if (this._rosterGroup != null)
                    {
                        frmRosterRemarks frrk = new frmRosterRemarks(this._userInfo.Jid, rosterRemarks, this._rosterGroup);
                        frrk.ShowDialog();
                    }
                }
            }
        }

        #endregion

        #region 公共方法

        public void UpdateRosterRemarks(string jid, string rosterRemarks, string group)
        {
            com.vision.smack.Contact newContact = new com.vision.smack.Contact(jid, rosterRemarks, group);

            IMPPManager.Instance.RosterManager.UpdateRosterRemarks(newContact, group);
        }

        #endregion
    }
}
