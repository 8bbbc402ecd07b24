using System;
using System.IO;
using System.Xml;
using IMPP.Helper.Config;

namespace IMPP.Common
{
    /// <summary>
    /// 系统功能控制类：由客户端连接配置文件ConnSel.xml（&lt;Section&gt;&lt;conn linktype="http" str="IP:端口"/&gt;&lt;/Section&gt;）得到各服务地址
    /// </summary>
    public static class WinCommand
    {
        /// <summary>
        /// 服务所在的应用路径
        /// </summary>
        private const string ServiceApplication = "ElveRexServerP2";

        /// <summary>
        /// 配置文件中的连接字符串（IP:端口）
        /// </summary>
        private static string _connStr = string.Empty;

        /// <summary>
        /// 连接方式 http 或 https
        /// </summary>
        public static string LinkType { get; private set; } = "http";

        /// <summary>
        /// 服务根地址 {连接方式}://{IP:端口}
        /// </summary>
        public static string WebServiceBaseUrl { get; set; }

        /// <summary>
        /// 读取客户端连接配置文件，须在ConfigPath.Init()之后调用
        /// </summary>
        public static void Init()
        {
            string path = ConfigPath.SystemConnectionFilePath;
            if (!File.Exists(path))
            {
                throw new ApplicationException("客户端数据库连接配置文件丢失！");
            }
            XmlDocument xmlDoc = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                xmlDoc.Load(reader);
            }
            XmlNode node = xmlDoc.SelectSingleNode("Section");
            XmlElement conn = node == null ? null : node.FirstChild as XmlElement;
            if (conn == null || string.IsNullOrWhiteSpace(conn.GetAttribute("str")))
            {
                throw new ApplicationException("在客户端数据库连接配置文件中，第一个配置节点的连接字符串为空！");
            }
            _connStr = conn.GetAttribute("str").Trim().Replace(" ", string.Empty);
            string linkType = conn.GetAttribute("linktype");
            LinkType = string.IsNullOrWhiteSpace(linkType) ? "http" : linkType.Trim();
            WebServiceBaseUrl = LinkType + "://" + _connStr;
        }

        /// <summary>
        /// 获取服务地址 {连接方式}://{IP:端口}/ElveRexServerP2/service/{服务名}；
        /// 测试连接时(ServiceManager.connTest不为空)使用待测试的IP:端口
        /// </summary>
        /// <param name="typeName">服务类名，如ElveRexService</param>
        public static string GetUrl(string typeName)
        {
            string conn = string.IsNullOrWhiteSpace(ServiceManager.connTest) ? _connStr : ServiceManager.connTest;
            return string.Format("{0}://{1}/{2}/service/{3}", LinkType, conn, ServiceApplication, typeName);
        }

        /// <summary>
        /// 获取插件服务地址 {服务根地址}/{插件}/service/{服务名}
        /// </summary>
        /// <param name="typeName">服务类名，如IWeatherWService</param>
        /// <param name="plugin">插件应用名，如plugin-weather</param>
        public static string GetPluginUrl(string typeName, string plugin)
        {
            return string.Format("{0}/{1}/service/{2}", WebServiceBaseUrl, plugin, typeName);
        }
    }
}
