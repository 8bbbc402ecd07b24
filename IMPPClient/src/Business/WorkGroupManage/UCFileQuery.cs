/*
 * Embeds the file-search form inside a user control, creating the form on first initialisation and
 * docking it to fill the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.WorkGroup;

namespace IMPP.Client.Business.WorkGroupManage
{
    public class UCFileQuery : UserControl
    {  
        private System.ComponentModel.IContainer components = null;

        public frmFileQuery frmFileQuery { get; set; }
        public UCFileQuery()
        {
        }

        /// <summary>
        /// Calls from another thread are marshalled onto the UI thread and re-enter here. An
        /// existing frmFileQuery is reused, so parentChatRoom and isManagerRole take effect only
        /// when the property is still null.
        /// </summary>
        public void InitFuzzyQuery(frmReserveChatRoom parentChatRoom,bool isManagerRole)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    InitFuzzyQuery(parentChatRoom, isManagerRole);
                }));
                return;
            }
            this.frmFileQuery = this.frmFileQuery == null ? new frmFileQuery(parentChatRoom, isManagerRole) : this.frmFileQuery;
            this.frmFileQuery.CanResize = false;
            this.frmFileQuery.Mobile = IMPP.UI.MobileStyle .None ;
            // TopLevel must be false before the form is added to Controls, because Windows Forms
            // will not add a top-level form as a child control.
            this.frmFileQuery.TopLevel = false;
            Control parent = this.Parent;
            while (parent.BackColor == Color.Transparent)
            {
                parent = parent.Parent;
            }
            this.frmFileQuery.Dock = DockStyle.Fill;
            this.frmFileQuery.Show();
            this.Controls.Add(this.frmFileQuery);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
