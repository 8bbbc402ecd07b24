/*
 * Shows and edits the remark name of one roster contact, using a picture button and a text box
 * that starts read-only. UpdateRosterRemarksControl must be called first: it stores the user and
 * roster entry, fills the box from the roster nick and subscribes to nick changes. Clicking the
 * button unlocks the box. Leaving the box runs validation, which sends a changed remark to the
 * roster manager and restores the read-only layout. _oldRosterRemarks holds the last shown value,
 * so unchanged text is not sent again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Common;
using com.vision.smack;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.RosterRemarks
{
    public partial class RosterRemarksControlNew : UserControl
    {
        private string _oldRosterRemarks = string.Empty;
        private UserInfo _userInfo;
        private MyRoster _myRoster;
        /// <summary>
        /// True only between a button click that opens the box and the next Validated, so losing
        /// focus while the box is read-only sends nothing.
        /// </summary>
        private bool _isUpdate;

        public string ShowText { get; set; }

        public RosterRemarksControlNew()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(RosterRemarksControl_Disposed);
            this.txtRosterRemarks.ReadOnly = true;
        }

        #region 公共方法

        public void UpdateRosterRemarksControl(UserInfo userInfo)
        {
            this._userInfo = userInfo;

            string rosterRemarks = string.Empty;

            // For a null user, or for the signed-in user's own entry, the button is hidden and
            // nothing else is loaded.
            if (this._userInfo != null && this._userInfo.Jid != IMPPManager.Instance.UserInfo.Jid)
            {
                this._myRoster = RosterRemarksManager.GetRosterByJid(this._userInfo.Jid);

                if (this._myRoster != null)
                {
                    this.skinPBRosterRemarks.Visible = true;

                    rosterRemarks = RosterRemarksManager.GetSubStringRosterRemarks(this._myRoster);

                    if (rosterRemarks != string.Empty)
                    {
                        this.RosterRemarkLoad();

                        // The nick carries the remark after the 11-character "#anmerkung#" marker,
                        // so for "#anmerkung#Alice" the box gets "Alice".
                        rosterRemarks = this._myRoster.Nick.Substring(11);

                        this.txtRosterRemarks.Text = rosterRemarks;

                        this._oldRosterRemarks = rosterRemarks;
                    }
                    else
                    {
                        this.NoRosterRemarkLoad();
                    }
                    // From here on, every nick change on this roster entry runs
                    // myRoster_NickChanged.
                    this._myRoster.NickChanged += new NickChangeHandler(myRoster_NickChanged);
                }
                else
                {
                    this.skinPBRosterRemarks.Visible = false;
                }
            }
            else
            {
                this.skinPBRosterRemarks.Visible = false;
            } 
        }

        #endregion

        #region 私有方法

        private void RosterRemarksControl_Disposed(object sender, EventArgs e)
        {
            // Detaches from the roster entry so that it stops calling into this disposed control.
            if (this._myRoster != null)
            {
                this._myRoster.NickChanged -= new NickChangeHandler(myRoster_NickChanged);
            }
        }

        /// <summary>
        /// With a remark, the box is shown from x=2 with a width of 110, and the button moves to
        /// x=118, just past it.
        /// </summary>
        private void RosterRemarkLoad()
        {
            this.txtRosterRemarks.Visible = true;
            this.txtRosterRemarks.BorderColor = Color.FromArgb(250, 250, 250);
            this.skinPBRosterRemarks.Location = new Point(118, 5);        
        }

        /// <summary>
        /// Without a remark, the box is hidden and the button moves back to x=2, so the strip shows
        /// only the button.
        /// </summary>
        private void NoRosterRemarkLoad()
        {
            this.txtRosterRemarks.Visible = false;
            this.txtRosterRemarks.BorderColor = Color.FromArgb(250, 250, 250);

            this.skinPBRosterRemarks.Location = new Point(2, 5);
             
        }

        /// <summary>
        /// Rebuilds the display from the roster's current nick. A nick longer than 11 characters
        /// that contains the marker yields the text after its first 11 characters. Any other nick,
        /// for example "Bob", clears the remark and switches to the button-only layout.
        /// _oldRosterRemarks is updated too, so a later validation compares against the new value.
        /// </summary>
        private void myRoster_NickChanged(MyRoster roster)
        {
            if (roster != null && this._userInfo != null)
            {
                string rosterRemarks = string.Empty;

                rosterRemarks = RosterRemarksManager.GetRosterRemarksByJid(roster.Jid.getBareJid(),"");

                this.skinPBRosterRemarks.Image = ResManager<Image>.Resource("rosterRemarks_button_normal");

                if (roster.Nick.Length > 11 && roster.Nick.Contains("#anmerkung#"))
                {
                    rosterRemarks = roster.Nick.Substring(11);
                    this.RosterRemarkLoad();
                }
                else
                {
                    rosterRemarks = string.Empty;
                    this.NoRosterRemarkLoad();
                }

                this.txtRosterRemarks.Text = rosterRemarks;

                this._oldRosterRemarks = rosterRemarks;
            }
        }

        #endregion

        #region 控件事件

        private void txtRosterRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter calls Focus on label1; if focus leaves the box, Validated runs and commits the
            // edit.
            if (e.KeyChar == '\r')
            {
                this.label1.Focus();
            }
        }

        private void txtRosterRemarks_Validated(object sender, EventArgs e)
        {
            if (this._myRoster != null && this._isUpdate)
            {
                this.txtRosterRemarks.Visible = true;
                this.txtRosterRemarks.BackColor = Color.FromArgb(250, 250, 250);
                this.txtRosterRemarks.ReadOnly = true;

                // Example: with an old value of "Alice", typing " Alicia " trims to "Alicia",
                // which differs, so an update is sent and "Alicia" becomes the stored value.
                if (this._oldRosterRemarks != this.txtRosterRemarks.Text.Trim() && this._myRoster != null)
                {
                    this.UpdateRosterRemarks();

                    this._oldRosterRemarks = this.txtRosterRemarks.Text.Trim();
                }
                else
                {
                    // If the unchanged input is only spaces, it is reset to an empty string, and
                    // the layout check below then hides the box.
                    if (this.txtRosterRemarks.Text.Trim() == string.Empty)
                    {
                        this.txtRosterRemarks.Text = string.Empty;
                    }
                }

                this._isUpdate = false;

                if (this.txtRosterRemarks.Text.Trim() != string.Empty)
                {
                    this.RosterRemarkLoad();
                }
                else
                {
                    this.NoRosterRemarkLoad();
                }
            }
        }

        private void UpdateRosterRemarks()
        {
            // The update reuses the contact's first group; if the contact has no groups, no update
            // is sent.
            if (this._myRoster.Groups.Count > 0)
            {
                string group = this._myRoster.Groups[0];

                Contact newContact = new Contact(this._myRoster.Jid.getBareJid(), this.txtRosterRemarks.Text.Trim(), group);

                IMPPManager.Instance.RosterManager.UpdateRosterRemarks(newContact, group);
            }
        }

        /// <summary>
        /// Enters edit mode: the box becomes editable, white and focused, and _isUpdate is set so
        /// that the next Validated commits.
        /// </summary>
        private void skinPBRosterRemarks_MouseUp(object sender, MouseEventArgs e)
        {
            this.skinPBRosterRemarks.Image = ResManager<Image>.Resource("rosterRemarks_button_normal");

            this.skinPBRosterRemarks.Location = new Point(118, 5);

            this.txtRosterRemarks.Visible = true;
            this.txtRosterRemarks.ReadOnly = false;
            this.txtRosterRemarks.BackColor = Color.White;
            this.txtRosterRemarks.BorderColor = Color.FromArgb(221, 221, 221);
            this.txtRosterRemarks.Focus();

            this._isUpdate = true;
        }

        /// <summary>
        /// MouseDown, MouseEnter and MouseLeave only swap the button between its pressed, hover and
        /// normal images.
        /// </summary>
        private void skinPBRosterRemarks_MouseDown(object sender, MouseEventArgs e)
        {
            this.skinPBRosterRemarks.Image = ResManager<Image>.Resource("rosterRemarks_button_down");
        }

        private void skinPBRosterRemarks_MouseEnter(object sender, EventArgs e)
        {
            this.skinPBRosterRemarks.Image = ResManager<Image>.Resource("rosterRemarks_button_hover");
        }

        private void skinPBRosterRemarks_MouseLeave(object sender, EventArgs e)
        {
            this.skinPBRosterRemarks.Image = ResManager<Image>.Resource("rosterRemarks_button_normal");
        }

        #endregion
    }
}
