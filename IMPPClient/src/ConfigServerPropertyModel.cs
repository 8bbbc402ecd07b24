using System;

namespace IMPP.Client
{
    /// <summary>
    /// 服务器属性
    /// </summary>
    [Serializable]
    public class ConfigServerPropertyModel
    {
        #region 字段属性

        /// <summary>
        /// 系统类型的ID
        /// </summary>
        public string PropertyID { get; set; }

        /// <summary>
        /// 系统类型的名称
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// 系统类型的值
        /// </summary>
        public string PropertyValue { get; set; }

        /// <summary>
        /// 系统类型的描述
        /// </summary>
        public string PropertyDescription { get; set; }

        #endregion 字段属性
    }
}
