/*
 * Builds a one-to-one chat toolbar button for a plugin and opens the plugin's user form when it is
 * clicked. The icon comes from IconPath, and the target user is kept in the button's Tag for the
 * click handler to read back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using IMPP.Common;
using IMPP.Interface;
using com.vision.smack.muc;
using IMPP.UI;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class UserChatToolItem
    {
        public AbsPlugin MainPluginObject;
        public string Command { get; set; }
        public string Name { get; set; }
        public string IconPath { get; set; }
        public ToolStripButton GetToolStripButtonInstance(UserInfo pUserInfo)
        {
            Image tImage = null;
            try
            {
                // Any failure to read or decode the icon, including an unset path, falls back to
                // PluginDefaultValue.DefaultImage. No error is logged.
                tImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(this.IconPath)) { Position = 0 });
            }
            catch (NullReferenceException)
            {
                tImage = PluginDefaultValue.DefaultImage;
            }
            catch (Exception)
            {
                tImage = PluginDefaultValue.DefaultImage;
            }

            var tsbItem = new ToolStripButton
            {
                Name = MainPluginObject.PluginID,
                Image = tImage,
                ToolTipText = Name,
                Tag = pUserInfo,
                AutoSize = false,
                Width = 26,
                Height = 28,
                Margin = new Padding(13, 5, 0, 5),
                ImageScaling = ToolStripItemImageScaling.None,
                DisplayStyle = ToolStripItemDisplayStyle.Image
            };
            tsbItem.Click += fTsb_Click;

            return tsbItem;
        }

        private void fTsb_Click(Object sender, EventArgs e)
        {
            // The sender is cast directly to ToolStripButton and its Tag to UserInfo, so this
            // handler expects only buttons built by GetToolStripButtonInstance.
            var tIMUserInfo = (UserInfo)((ToolStripButton)sender).Tag;
            var customerTTT = MainPluginObject.DoUserAction(Command, tIMUserInfo);
            if (customerTTT != null)
            {
                // Only one form of a given type is kept per user. If a matching form is already
                // open it is brought to the front, and the newly returned form is never shown.
                var tCCSkinForm = CommMethod.GetOpenFormByP2P(customerTTT.GetType().FullName, tIMUserInfo);
                if (tCCSkinForm == null)
                {
                    customerTTT.ToUserInfo = tIMUserInfo;
                    customerTTT.Show();
                }
                else
                {
                    tCCSkinForm.BringToFront();
                }
            }
        }
    }
}
