using IMPP.Helper.Utils;
using IMPP.Interface.Plugins;

namespace IMPP.Interface
{
    /// <summary>The client's resources that a plug-in may use (AbsPlugin.AppContextManager).</summary>
    public interface IAppContextManager
    {
        /// <summary>Opens the main window of the plug-in with this ID.</summary>
        void ShowPluginForm(string pluginID);

        /// <summary>Opens the main window of the plug-in with this ID and hands it the command.</summary>
        void ShowPluginForm(string pluginID, string command);

        ShowPluginFormReturnValue StartPlugin(ShowPluginFormArgs e);

        /// <summary>Opens the chat window of a user (by default) or a work group.</summary>
        void ShowChatFrom(string jid, UtilsEnum.ChatType chatType = UtilsEnum.ChatType.Chat);

        void SendTxtMessageByJid(string jid, UtilsEnum.ChatType chatType, string content);
    }
}
