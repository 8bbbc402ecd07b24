using System;
using com.vision.smack.commandCenter;

namespace IMPP.Client.Business.MessageFetchBack
{
    /// <summary>
    /// 撤回事件参数：被撤回的消息（或文件）ID 和带来它的撤回命令。
    /// </summary>
    public class FetchBackEventArgs : EventArgs
    {
        /// <summary>被撤回的消息ID（文件撤回时为文件ID）</summary>
        public string MessageGUID { get; set; }

        /// <summary>撤回命令（MESSAGEBACK、GROUP_MESSAGEBACK、FILEBACK、GROUP_FILEBACK）</summary>
        public CommandMessage Command { get; set; }
    }
}
