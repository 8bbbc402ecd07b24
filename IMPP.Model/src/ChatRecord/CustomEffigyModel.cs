using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 非好友头像数据结构
    /// </summary>
    public class CustomEffigyModel
    {
        /// <summary>
        ///  人员Jid
        /// </summary>
        public string PersonJid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string PersonName { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string PersonSex { get; set; }
        /// <summary>
        /// 大小
        /// </summary>
        public string HeadImageSize { get; set; }
        /// <summary>
        /// 本地路径
        /// </summary>
        public string LocalPath { get; set; }
        /// <summary>
        /// 服务器更新时间
        /// </summary>
        public DateTime ServerUpdateTime { get; set; }
    }
}
