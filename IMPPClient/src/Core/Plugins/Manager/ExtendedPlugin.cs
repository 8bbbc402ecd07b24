/*
 * A placeholder plugin: its user, group, toolbar, notify, file and message actions each pop up one
 * notice naming the plugin and open no form. Initialization reports OK, LoadTodoFrm returns
 * nothing and shows no notice, and destroy and incoming messages are ignored.
 */
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class ExtendedPlugin : AbsPlugin
    {
        public string PluginName { get; set; }
        public string Message { get; set; }

        public ExtendedPlugin(string Name)
        {
            this.PluginName = Name;
            // Message is built once here from the name plus a fixed notice that the licensed
            // period has expired. Assigning PluginName later does not update Message.
            this.Message = this.PluginName + "应用已过授权使用期限，请联系管理员";
        }

        /// <summary>
        /// Always reports OK, whatever user info is passed.
        /// </summary>
        public override PluginReturnValue fnInit(UserInfo pLocalUserInfo)
        {
            return new PluginReturnValue(PluginReturnValue.ReturnValue.OK, "OK");
        }

        public override void fnDestroy()
        {

        }

        public override CCSkinMain DoUserAction(string pSelfCmd, UserInfo pUserInfoSelected)
        {
            MessageBoxEx.Show(this.Message, "提示");
            // No form is returned, so the message box is the whole effect of the action.
            return null;
        }

        public override CCSkinMain DoGroupAction(string pSelfCmd, UserInfo[] pUserInfoListSelected)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        public override CCSkinMain DoMainToolBarAction(string pSelfCmd)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        public override CCSkinMain DoNotifyAction(string pSelfCmd, PluginMessage pPluginMessage)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        /// <summary>
        /// Unlike the action handlers, this returns nothing without showing the notice.
        /// </summary>
        public override CCSkinMain LoadTodoFrm(string pSelfCmd)
        {
            return null;
        }

        public override CCSkinMain DoFileAction(string pSelfCmd, string[] pFilePaths)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        public override CCSkinMain DoMessageAction(string pSelfCmd, string pMessage)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        public override CCSkinMain DoFileAndMessageAction(string pSelfCmd, string pMessage, string[] pFilePaths)
        {
            MessageBoxEx.Show(this.Message, "提示");
            return null;
        }

        public override void MessageArrived(string pMessage)
        {

        }        
    }
}
