/*
 * Holds the data for extension menus. MenuExtend carries a title, a PC address and icon, a mobile
 * address, and string arrays of locations and conditions. MenuLocation holds string constants for
 * the preset menu positions, each named as module_device_position.
 */
using IMPP.Interface.Plugins;
using IMPP.Common;
using IMPP.ServiceBase;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class MenuExtend
    {
        public string optTitle { get; set; }
        public string optPcUrl { get; set; }
        public string optPcIcon { get; set; }
        public string optMobileUrl { get; set; }
        /// <summary>
        /// An array, so one menu entry can name several positions.
        /// </summary>
        public string[] optLocation { get; set; }
        public string[] condition { get; set; }
    }

    /// <summary>
    /// 扩展菜单各预设位置(规则为模块_设备_位置)，每个模块根据自身需求添加扩展菜单，单人好友聊天框(pc_p2p_message_pop)，群聊天框(pc_group_message_pop)、群组群聊简介(pc_group_info)(群配置固定)、邮件详情(pc_email_detail)
    /// </summary>
    public class MenuLocation
    {
        //单人好友聊天框
        public const string pc_p2p_message_pop = "pc_p2p_message_pop";
        //群聊天框
        public const string pc_group_message_pop = "pc_group_message_pop";
        //群组群聊简介
        public const string pc_group_info = "pc_group_info";
        //邮件详情
        public const string pc_email_detail = "pc_email_detail";
    }
}
