/*
 * Holds one plugin's file-forward entry, made of a command and a display name. GetLinkLabel builds
 * a blue, never-underlined link label with Name as its text. SendFile passes a single file name to
 * the plugin under that command and shows any form the plugin returns.
 */
using System.Windows.Forms;
using System.Drawing;
using IMPP.Interface;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class FileForward
    {
        public AbsPlugin MainPluginObject;
        public string Command { get; set; }
        public string Name { get; set; }

        public LinkLabel GetLinkLabel()
        {
            // Tag = this lets a click handler cast the label's Tag back to this entry and call
            // SendFile on it. Text is read from Name when the label is built.
            return new LinkLabel
            {
                ActiveLinkColor = Color.FromArgb(39, 134, 228),
                AutoSize = true,
                DisabledLinkColor = Color.FromArgb(39, 134, 228),
                Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                ForeColor = Color.FromArgb(39, 134, 228),
                LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline,
                LinkColor = Color.FromArgb(39, 134, 228),
                Location = new System.Drawing.Point(13, 7),
                Size = new System.Drawing.Size(32, 17),
                TabStop = true,
                VisitedLinkColor = Color.FromArgb(39, 134, 228),
                Text = Name,
                Tag = this
            };
        }

        public void SendFile(string pFileName)
        {
            Form tForm = null;
            tForm = MainPluginObject.DoFileAction(Command, new string[] { pFileName });
            // When the plugin returns null there is nothing to show, so the method returns without
            // opening a window.
            if (tForm == null)
            {
                return;
            }

            tForm.Show();
        }
    }

}
