namespace IMPP.Model.Constant
{
    /// <summary>
    /// 配置文件的常量类
    /// </summary>
    public class ConfigConstant
    {
        #region Section Key
        /// <summary>
        /// Config文件Section下的CompProperty主键
        /// </summary>
        public const string CompanyProperyLocal = "Local";
        /// <summary>
        /// Config文件Section下的CompProperty主键
        /// </summary>
        public const string CompanyProperyRemote = "Remote";
        #endregion
    }
}
