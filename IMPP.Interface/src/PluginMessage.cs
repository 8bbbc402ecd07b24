using System;

namespace IMPP.Interface
{
    /// <summary>What a plug-in's fnInit answers.</summary>
    public class PluginReturnValue
    {
        public enum ReturnValue
        {
            OK,
            Error,
        }

        public PluginReturnValue(ReturnValue result, string message)
        {
            Result = result;
            Message = message;
        }

        public ReturnValue Result { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>A message the client hands to a plug-in's DoNotifyAction.</summary>
    public class PluginMessage
    {
        public string Content { get; set; }
    }

    /// <summary>A plug-in's count of unread messages.</summary>
    public class PluginMessageEventArgs : EventArgs
    {
        public string pluginID { get; set; }

        public int Count { get; set; }
    }

    public delegate void PluginMessageEventHandler(object sender, PluginMessageEventArgs e);

    public class FloatingButtonEventArgs : EventArgs
    {
    }

    /// <summary>The text of a chat message whose context menu item was clicked.</summary>
    public class ChatInfo
    {
        public string ChatText { get; set; }
    }

    /// <summary>What a plug-in's menu item hands on to its page: the menu's place, its address and the content.</summary>
    [Serializable]
    public class ConvertInfo
    {
        public string OptType { get; set; }

        public string ConvertType { get; set; }

        public string OptPcUrl { get; set; }

        public string ConvertContent { get; set; }
    }

    /// <summary>The kinds of chat room.</summary>
    public enum MucType
    {
        RESERVED,
        WORK,
        DISCUSS,
        INSTANT,
    }
}
