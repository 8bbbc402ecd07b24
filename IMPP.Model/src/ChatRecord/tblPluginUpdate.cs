namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// Plugin update record. Type and flag values are kept as the strings "1" and "0", not as
    /// numbers or booleans, so compare them as text.
    /// </summary>
    public class tblPluginUpdate
    {
        /// <summary>
        /// 消息主键
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 插件唯一标识
        /// </summary>
        public string PluginId { get; set; }
        /// <summary>
        /// 插件名称
        /// </summary>
        public string PluginName { get; set; }
        /// <summary>
        /// 插件更新时间
        /// </summary>
        public string ActionTime { get; set; }
        /// <summary>
        /// 插件类型：消息类1、集成类0
        /// </summary>
        public string PluginType { get; set; }
        /// <summary>
        /// 插件是否显示红点 1是0否
        /// </summary>
        public string IsShowRedPoint { get; set; }
        /// <summary>
        /// 插件是否显示蓝点 1是0否
        /// </summary>
        public string IsShowBluePoint { get; set; }
    }
}
