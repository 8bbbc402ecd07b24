/*
 * Hosts the quick start bar content form inside this control and gives it the background colour of
 * the nearest ancestor that is not transparent. InitQuickStartBar builds a borderless child form,
 * docks it to fill panel1, shows it, and then asks it to initialise itself. The control must
 * already have a handle and a Parent before that call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinClass;
using IMPP.Interface.Plugins;
using System.IO.Compression;
using IMPP.Client.Core.Plugins.Manager.WindowForm;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager.Controls
{
    public partial class UCQuickStartBar : UserControl
    {
        public UCQuickStartBar()
        {
            InitializeComponent();
        }

        public void InitQuickStartBar()
        {
            // Invoke runs the setup on the thread that owns this control's handle, so callers on
            // other threads can use this method.
            this.Invoke(new Action(() =>
            {
                FrmQuictStartBarContent frmQuicStart = new FrmQuictStartBarContent();
                frmQuicStart.CanResize = false;
                frmQuicStart.Mobile = UI.MobileStyle.MobileWithoutContent;
                frmQuicStart.RoundStyle = UI.SkinClass.RoundStyle.None;
                frmQuicStart.ShowDrawIcon = false;
                frmQuicStart.ShowBorder = false;
                frmQuicStart.MaximizeBox = false;
                frmQuicStart.MinimizeBox = false;
                frmQuicStart.ControlBox = false;
                // A form must not be top level before it can be added to another control's
                // Controls collection; WinForms throws otherwise.
                frmQuicStart.TopLevel = false;
                Control parentControl = this.Parent;
                // Climbs past transparent ancestors so the embedded form copies a real colour
                // rather than Transparent.
                while (parentControl.BackColor == Color.Transparent)
                {
                    parentControl = parentControl.Parent;
                }
                frmQuicStart.BackColor = parentControl.BackColor;
                frmQuicStart.Dock = DockStyle.Fill;
                frmQuicStart.Show();
                panel1.Controls.Add(frmQuicStart);
                frmQuicStart.InitQuickStartBar();
            }));
        }
    }
}
