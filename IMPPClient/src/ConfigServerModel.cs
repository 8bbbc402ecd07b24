using System;
using System.Xml.Serialization;

namespace IMPP.Client
{
    /// <summary>
    /// 服务器配置文件
    /// </summary>
    [Serializable]
    public class ConfigServerModel
    {
        /// <summary>
        /// 服务器ID
        /// </summary>
        public string serverId { get; set; }
        /// <summary>
        /// 服务器名称
        /// </summary>
        public string serverName { get; set; }
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string serverIp { get; set; }
        /// <summary>
        /// 服务器DNS
        /// </summary>
        public string serverDomain { get; set; }
        /// <summary>
        /// 服务器所在组织的组织ID
        /// </summary>
        public string orgId { get; set; }
        /// <summary>
        /// 服务器所在组织的名字
        /// </summary>
        public string orgName { get; set; }
        /// <summary>
        /// 服务器类型
        /// </summary>
        public string serverType { get; set; }
        /// <summary>
        /// 服务器用户名
        /// </summary>
        public string serUserName { get; set; }
        /// <summary>
        /// 服务器密码
        /// </summary>
        public string serRiddle { get; set; }
        /// <summary>
        /// 服务器端口
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// XMPP连接协议
        /// </summary>
        public string protocol { get; set; }
    }
}
