/*
 * A modal dialog that edits one contact's remark name. It is seeded with the jid, the current
 * remark and the group, and it blocks punctuation while the user types. On OK or Enter it trims
 * the text and sends it through a RosterRemarksItem, then closes; Cancel closes without sending.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business;

namespace IMPP.Client.Business.RosterRemarks
{
    public partial class frmRosterRemarks : IMPP.UI.CCSkinMain
    {
        private RosterRemarksItem _rosterRemarkItem = new RosterRemarksItem();

        private string _jid;
        private string _rosterRemarks;
        private string _group;

        public frmRosterRemarks(string jid, string rosterRemarks, string group)
        {
            this._jid = jid;
            this._rosterRemarks = rosterRemarks;
            this._group = group;

            InitializeComponent();

            this.skinTxtRosterRemarks.Text = this._rosterRemarks;

            // Registers this dialog with the main window as its current modal form.
            IMPPManager.Instance.frmMain.CurrentModalForm = this;
        }

        #region 事件

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.SaveRosterRemarks();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._rosterRemarkItem = null;

            this.Close();
        }
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDownUpdateForm(this, e);
        }

        /// <summary>
        /// Enter is handled on KeyUp, so the save runs when the key is released; an empty or
        /// all-space box saves an empty remark.
        /// </summary>
        private void skinTxtRosterRemarks_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SaveRosterRemarks();
            }
        }

        private void skinTxtRosterRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character in this set, ASCII or full-width, is replaced with '\0' so that it is
            // not typed; for example "@" or "，" is dropped, while letters and digits pass through.
            if ("[`~!@#$^&*()=|{}':;',\\[\\].<>~！@#￥%……&*（）——|{}【】‘；：”“'。，、？]\"+/?_-—’《》".Contains(e.KeyChar))
            {
                e.KeyChar = '\0';
                base.OnKeyPress(e);
            }
        }
        #endregion

        #region 私有方法

        private void SaveRosterRemarks()
        {
            string saveRosterRemarks = this.skinTxtRosterRemarks.Text.Trim();

            this._rosterRemarkItem.UpdateRosterRemarks(this._jid, saveRosterRemarks, this._group);

            this.Close();
        }

        #endregion
    }
}
