using System;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack
{
    /// <summary>
    /// 设备绑定：web 平台发来的设备绑定消息（ralderia type=20 btype=00001）。
    /// </summary>
    public class DeviceBindManager : Manager
    {
        public DeviceBindManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }
    }

    /// <summary>
    /// 跨网消息（ralderia type=20 btype=002001）。
    /// </summary>
    public class InterConnectionManager : Manager
    {
        public InterConnectionManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }
    }

    /// <summary>
    /// 插件、应用、组件更新消息（ralderia type=20 btype=003001）。
    /// </summary>
    public class PluginContentUpdateManager : Manager
    {
        public PluginContentUpdateManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }
    }
}

namespace com.vision.smack.MessageCount
{
    /// <summary>
    /// 未读数同步：目标不是用户（没有 @）的已读回执属于插件，以 (插件ID, PluginMsgSyncJson) 通知。
    /// </summary>
    public class UnreadMsgChatManager : Manager
    {
        public event Action<string, string> PluginMsgArrived;

        public UnreadMsgChatManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        public override void ProccessPacket(Packet p_packet)
        {
            MessageReadReceipt receipt = p_packet as MessageReadReceipt;
            Action<string, string> handler = PluginMsgArrived;
            if (receipt == null || handler == null || string.IsNullOrEmpty(receipt.Target) || receipt.Target.Contains("@"))
            {
                return;
            }
            try
            {
                PluginMsgSyncJson json = new PluginMsgSyncJson
                {
                    type = receipt.ReadType,
                    id = receipt.Uids,
                    unReadCount = receipt.UnreadCount,
                    stamp = receipt.Stamp
                };
                handler(receipt.Target, json.ToString());
            }
            catch (Exception ex)
            {
                Loger.Error("UnreadMsgChatManager-ProccessPacket", ex);
            }
        }
    }
}
