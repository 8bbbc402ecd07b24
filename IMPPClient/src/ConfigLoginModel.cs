using System;

namespace IMPP.Client
{
    /// <summary>
    /// 本地保存登录账号
    /// </summary>
    [Serializable]
    public class ConfigLoginModel
    {
        /// <summary>
        /// 本地默认配置
        /// </summary>
        public static ConfigLoginModel Default;

        #region 构造函数
        /// <summary>
        /// Default is built once, when the type is first used. Every string starts as empty rather
        /// than null, so callers can read its fields without null checks.
        /// </summary>
        static ConfigLoginModel()
        {
            // This is a fresh instance. Code that changes Default changes the shared object for
            // every later reader.
            Default = new ConfigLoginModel();
            Default.IsAutoLogin = false;
            Default.IsKeepRiddle = false;
            Default.LoginRiddle = "";
            Default.LoginState = "";
            Default.LoginTrait = "";
            Default.Organize = "";
            Default.ProductName = "";
            Default.VER = "";
        }
        #endregion

        /// <summary>
        /// 帐户
        /// </summary>
        public string LoginTrait { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string LoginRiddle { get; set; }
        /// <summary>
        /// 是否保存登陆密码
        /// </summary>
        public bool IsKeepRiddle { get; set; }
        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool IsAutoLogin { get; set; }
        /// <summary>
        /// 登录状态
        /// </summary>
        public string LoginState { get; set; }
        /// <summary>
        /// 使用版本
        /// </summary>
        public string VER { get; set; }
        /// <summary>
        /// 组织名称
        /// </summary>
        public string Organize { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
    }
}
