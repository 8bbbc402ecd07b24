using System;
using System.Collections.Generic;
using IMPP.Common;
using IMPP.Interface.Plugins;
using IMPP.UI;

namespace IMPP.Interface
{
    /// <summary>
    /// The base class of every plug-in. The client creates the class that a plug-in's plugin.xml names, sets its
    /// PluginID, calls Init and InitExtend, and then hands it the user's actions (menus, toolbars, messages). The
    /// client's managers are shared through the two static members, set once by the client.
    /// </summary>
    public abstract class AbsPlugin
    {
        /// <summary>The client's plug-in manager.</summary>
        public static IPluginManager PluginManager { get; set; }

        /// <summary>The client's resources that a plug-in may use.</summary>
        public static IAppContextManager AppContextManager { get; set; }

        public string PluginID { get; set; }

        /// <summary>The signed-in user given to Init.</summary>
        public UserInfo LocalUserInfo { get; private set; }

        /// <summary>The plug-in's parameters from the app store (e.g. "extAttr", the JSON of its menu extensions).</summary>
        public Dictionary<string, string> Extends { get; private set; }

        /// <summary>Raised by the plug-in when its count of unread messages changes.</summary>
        public event PluginMessageEventHandler PluginMessageNotifyEvent;

        public virtual PluginReturnValue Init(UserInfo pLocalUserInfo)
        {
            LocalUserInfo = pLocalUserInfo;
            return fnInit(pLocalUserInfo);
        }

        public virtual void InitExtend(UserInfo pLocalUserInfo, Dictionary<string, string> pExtends)
        {
            Extends = pExtends;
        }

        /// <summary>Tells the client the plug-in's count of unread messages.</summary>
        protected void NotifyMessageCount(int count)
        {
            var handler = PluginMessageNotifyEvent;
            if (handler != null)
                handler(this, new PluginMessageEventArgs { pluginID = PluginID, Count = count });
        }

        public abstract PluginReturnValue fnInit(UserInfo pLocalUserInfo);

        public abstract void fnDestroy();

        public abstract CCSkinMain DoUserAction(string pSelfCmd, UserInfo pUserInfoSelected);

        public abstract CCSkinMain DoGroupAction(string pSelfCmd, UserInfo[] pUserInfoListSelected);

        public abstract CCSkinMain DoMainToolBarAction(string pSelfCmd);

        public abstract CCSkinMain DoNotifyAction(string pSelfCmd, PluginMessage pPluginMessage);

        public abstract CCSkinMain LoadTodoFrm(string pSelfCmd);

        public abstract CCSkinMain DoFileAction(string pSelfCmd, string[] pFilePaths);

        public abstract CCSkinMain DoMessageAction(string pSelfCmd, string pMessage);

        public abstract CCSkinMain DoFileAndMessageAction(string pSelfCmd, string pMessage, string[] pFilePaths);

        /// <summary>A plug-in message (its body) arrived from the server.</summary>
        public abstract void MessageArrived(string pMessage);

        /// <summary>The plug-in's window is being closed by the client.</summary>
        public virtual void DoCloseAction()
        {
        }

        /// <summary>A command sent to the started plug-in (ShowPluginForm with a command).</summary>
        public virtual void ReceiveCommand(string pCommand)
        {
        }

        /// <summary>A group chat's toolbar item of the plug-in was clicked.</summary>
        public virtual CCSkinMain DoGroupActionWithGroupInfo(string pSelfCmd, string pGroupJid, string pGroupName)
        {
            return null;
        }

        /// <summary>The plug-in's floating button (link "custom") was clicked.</summary>
        public virtual void FloatingButtonClick(object sender, FloatingButtonEventArgs e)
        {
        }

        /// <summary>The plug-in's item of a chat message's context menu was clicked.</summary>
        public virtual void ChatContextMenuItem_Click(List<UserInfo> pUserInfos, ChatInfo pChatInfo)
        {
        }
    }
}
