/*
 * An image-only toolbar drop-down button with no arrow that lists the plugins available for a chat
 * room. LoadMenu rebuilds the items each time from GroupPluginHandler and stores every IMPlugin in
 * its item's Tag. Clicking an item reads the plugin back from Tag and starts it through
 * PluginManager by its PluginID.
 */
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core.Plugins.Manager;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.muc;

namespace IMPP.Client.Controls
{
    public class UCGroupPluginMenu : ToolStripDropDownButton
    {
        public UCGroupPluginMenu()
        {
            this.ShowDropDownArrow = false;
            this.AutoSize = false;
            this.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.Image = global::IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("chatroomtools_plugin");
            this.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("chatroomtools_plugin");
            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.Size = new Size(44, 28);
            this.Margin = new Padding(13, 5, 0, 5);
        }

        public void LoadMenu(ChatRoom room)
        {
            // Clearing first means that calling again, for example for another room, replaces the
            // items rather than appending to them.
            this.DropDownItems.Clear();
            List<IMPlugin> menuList = GroupPluginHandler.GetInstance().GetGroupPluginMenuList(room);
            foreach (var plugin in menuList)
            {
                ToolStripMenuItem menu = new ToolStripMenuItem(plugin.Name, plugin.ImageSmall);
                menu.Tag = plugin;
                // The handler checks the sender and the type of its Tag, and returns without doing
                // anything when either is missing.
                menu.Click += (s, e) =>
                {
                    ToolStripMenuItem item = s as ToolStripMenuItem;
                    if (item == null || item.Tag == null)
                    {
                        return;
                    }
                    IMPlugin _plugin = item.Tag as IMPlugin;
                    if (_plugin == null)
                    {
                        return;
                    }
                    PluginManager.GetInstance().StartPlugin(_plugin.PluginID);
                };
                this.DropDownItems.Add(menu);
            }
        }
    }
}
