/*
 * Hosts a FrmFuzzyQuery inside a user control as a docked child form and hands it the result list.
 * InitFuzzyQuery must run after ChatList is set, once the control's handle exists for Invoke and
 * once the control has a Parent.
 */
using IMPP.UI.SkinControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Controls
{
    public class UCFuzzyQuery : UserControl
    {
       
        public UCFuzzyQuery()
        {
        }
       /// <summary>
       /// Created together with this control, so the form's constructor has already run when
       /// InitFuzzyQuery is called.
       /// </summary>
       public FrmFuzzyQuery frm = new FrmFuzzyQuery();

       private ChatListBox _chatList = null;
       [Description("ChatListBox列表")]
       public ChatListBox ChatList
       {
           get { return _chatList; }
           set { _chatList = value; }
       }


        public void InitFuzzyQuery()
        {
            this.Invoke(new Action(() =>
            {
                frm.CanResize = false;
                frm.Mobile = MobileStyle.None;
                // A Form must stop being top-level before Controls.Add accepts it as a child.
                frm.TopLevel = false;

                /***查询结果***/
                frm.ChatList = _chatList;

                Control _cont = this.Parent;
                while (_cont.BackColor == Color.Transparent)
                {
                    _cont = _cont.Parent;
                }

                // Filling the control makes the hosted form take the user control's size.
                frm.Dock = DockStyle.Fill;
                frm.Show();
                this.Controls.Add(frm);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
    }
}
