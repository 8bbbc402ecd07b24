/*
 * Holds static lists that plugins fill with tray-menu items, screenshot toolbar buttons and chat
 * tab controls; the empty constructor shows the lists are shared through the type itself.
 */
using IMPP.Client.Core.Plugins;
using IMPP.Client.Core.Plugins.Manager;
using System.Collections.Generic;

namespace IMPP.Client.Framework.Utils
{
    public class UtilsPlugin
    {
        public UtilsPlugin()
        {
        }

        public static List<NotifyIconContextMenuItem> NotifuIconContextMenuItems = new List<NotifyIconContextMenuItem>();

        /// <summary>
        /// 截图工具栏
        /// </summary>
        public static List<SrceenshotToolItem> ScreenshotBtns = new List<SrceenshotToolItem>();

        public static List<UserChatTabControlItem> UserChatTabCtrls = new List<UserChatTabControlItem>();
    }
}
