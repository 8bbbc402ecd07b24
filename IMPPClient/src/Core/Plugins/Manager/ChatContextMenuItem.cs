/*
 * A chat-window context-menu entry that a plugin supplies. It holds the plugin's command and
 * routing settings. SetUserInfo fills it with the chat's users and message text before the menu is
 * shown, and a click passes that stored data to MainPluginObject.ChatContextMenuItem_Click.
 */
using IMPP.Common;
using IMPP.Interface;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class ChatContextMenuItem : ToolStripMenuItem
    {
        public AbsPlugin MainPluginObject;

        public string MenuCommand
        {
            get;
            set;
        }

        public string IconPath
        {
            get;
            set;
        }

        /// <summary>
        /// These are keys that PluginUtils.GetContextInfo copies from room extends or user
        /// expansions into the task payload.
        /// </summary>
        public List<string> Condition
        {
            get;
            set;
        }

        public string OptPcUrl
        {
            get;
            set;
        }

        public string OptType
        {
            get;
            set;
        }

        protected List<UserInfo> _listUserInfo;
        protected ChatInfo _chatInfo = new ChatInfo();

        /// <summary>
        /// Each call replaces the users and text that the previous menu load left on this reused
        /// item.
        /// </summary>
        public void SetUserInfo(List<UserInfo> listUserInfo, string chatText)
        {
            _listUserInfo = listUserInfo;
            _chatInfo.ChatText = chatText;
        }

        protected override void OnClick(EventArgs e)
        {
            MainPluginObject.ChatContextMenuItem_Click(_listUserInfo, _chatInfo);
        }
    }
}
