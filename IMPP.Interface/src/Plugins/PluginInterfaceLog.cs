using Utilities.Lib.Base.NLog;

namespace IMPP.Interface.Plugins
{
    /// <summary>Writes one log line for each call of the client's interface that a plug-in makes.</summary>
    public class PluginLogManager
    {
        public const string LoggerName = "PluginInterface";

        public void Write(string interfaceName)
        {
            Loger.Info("插件接口调用：" + interfaceName, LoggerName);
        }
    }

    /// <summary>The record of the client's interface calls, one method a call.</summary>
    public class PluginInterfaceLog
    {
        private readonly PluginLogManager _logManager;

        public PluginInterfaceLog(PluginLogManager logManager)
        {
            _logManager = logManager;
        }

        public void RecordSendP2PFiles() { _logManager.Write("SendP2PFiles"); }

        public void RecordPopupSelectUserFormNoPara() { _logManager.Write("PopupSelectUserForm"); }

        public void RecordPopupSelectUserFormWithLocation() { _logManager.Write("PopupSelectUserForm(location)"); }

        public void RecordPopupSelectUserFormWithOwner() { _logManager.Write("PopupSelectUserForm(owner)"); }

        public void RecordGetGroupAuthorityList() { _logManager.Write("GetGroupAuthorityList"); }

        public void RecordGetGroupAllList() { _logManager.Write("GetGroupAllList"); }

        public void RecordSendChatRoomMessage() { _logManager.Write("SendChatRoomMessage"); }

        public void RecordCreateWorkGroup() { _logManager.Write("CreateWorkGroup"); }

        public void RecordOpenWorkGroup() { _logManager.Write("OpenWorkGroup"); }

        public void RecordDissolveWorkGroup() { _logManager.Write("DissolveWorkGroup"); }

        public void RecordPopupCreateReservedRoom() { _logManager.Write("PopupCreateReservedRoom"); }

        public void RecordShowPluginForm() { _logManager.Write("ShowPluginForm"); }

        public void RecordShowPluginFormWithPara() { _logManager.Write("ShowPluginForm(command)"); }

        public void RecordSendPluginMessage() { _logManager.Write("SendPluginMessage"); }
    }
}
