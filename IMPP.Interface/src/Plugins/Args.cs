using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;

namespace IMPP.Interface.Plugins
{
    public class ShowPluginFormArgs : EventArgs
    {
        public string PluginID { get; set; }

        /// <summary>Handed to the started plug-in's ReceiveCommand; none starts it plainly.</summary>
        public string Command { get; set; }
    }

    /// <summary>The options of the client's window for choosing users.</summary>
    public class ShowSelectUserFormArgs : EventArgs
    {
        public ShowSelectUserFormArgs()
        {
            MaxNum = 500;
            ShowRoster = true;
            ShowOrganization = true;
        }

        public Point Location { get; set; }

        public IWin32Window Owner { get; set; }

        public int MaxNum { get; set; }

        public bool ShowRoster { get; set; }

        public bool ShowOrganization { get; set; }

        public bool ShowGroup { get; set; }

        public bool ShowMyDevice { get; set; }

        public List<UserInfo> SelectedUserList { get; set; }

        public bool HasCheckBox { get; set; }
    }

    public class OpenP2PChatArgs : EventArgs
    {
        public string JID { get; set; }
    }

    public class CreateWorkGroupArgs : EventArgs
    {
        public string Name { get; set; }

        public string Desc { get; set; }

        /// <summary>The members' JIDs.</summary>
        public List<string> UserList { get; set; }
    }

    public class OpenWorkGroupArgs : EventArgs
    {
        public string ID { get; set; }
    }

    public class DissolveWorkGroupArgs : EventArgs
    {
        public string ID { get; set; }
    }

    public class GetPluginParameterArgs : EventArgs
    {
        public string PluginID { get; set; }

        public string Key { get; set; }
    }

    /// <summary>A plug-in's item of a chat message's context menu.</summary>
    public class CommandInfo
    {
        public string Command { get; set; }

        public string MenuName { get; set; }

        public AbsPlugin PluginObj { get; set; }

        public string IconPath { get; set; }

        public string OptPcUrl { get; set; }

        public string OptType { get; set; }
    }
}
