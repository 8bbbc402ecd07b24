using System;
using IMPP.Helper.Utils;

namespace IMPP.Client
{
    /// <summary>
    /// 版本信息
    /// </summary>
    public class ConfigVersionModel
    {
        #region 字段属性

        /// <summary>
        /// 版本类型
        /// </summary>
        public string VersionType { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public int Version { get; set; }

        #endregion 字段属性
    }
}
