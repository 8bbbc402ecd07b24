using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using IMPP.Helper.Utils;

namespace IMPP.Client
{
    /// <summary>
    /// 部门配置文件
    /// </summary>
    [Serializable]
    public class ConfigRootModel
    {
        /// <summary>
        /// 部门ID
        /// </summary>
        public string deptid { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string deptname { get; set; }

        /// <summary>
        /// 部门属性列表
        /// </summary>
        public string deptProperty { get; set; }

        /// <summary>
        /// 文件服务器IP
        /// </summary>
        public string fileserverip { get; set; }
        /// <summary>
        /// 文件服务器DNS
        /// </summary>
        public string fileserverdns { get; set; }
        /// <summary>
        /// 消息服务器IP
        /// </summary>
        public string messageserverip { get; set; }
        /// <summary>
        /// 消息服务器DNS
        /// </summary>
        public string messageserverdns { get; set; }
        /// <summary>
        /// 获取部门人数信息
        /// </summary>
        public string deptnamepersonnum { get; set; }

        /// <summary>
        /// This is serialized like the other string properties, under its own property name.
        /// Renaming it changes the element name in files already saved.
        /// </summary>
        public string rootUsers { get; set; }

        /// <summary>
        /// 服务器信息列表
        /// </summary>
        public List<ConfigServerModel> ServerInfoList { get; set; }
    }
}
