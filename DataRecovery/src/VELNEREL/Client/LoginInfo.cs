using System;

namespace VELNEREL.Client
{
    /// <summary>
    /// 个人登录信息
    /// </summary>
    [Serializable]
    public class LoginInfo
    {
        /// <summary>
        /// One shared, mutable instance: a change made through Default is seen by every user of it.
        /// </summary>
        public static LoginInfo Default;

        static LoginInfo()
        {
            // TrueTraid and UUKey are not set here, so they stay null while the other strings
            // start empty.
            Default = new LoginInfo();
            Default.Trait = "";
            Default.Riddle = "";
            Default.KeepRiddle = false;
            Default.Organize = "";
            Default.AutoLogin = false;
            Default.ProductName = "";
            Default.Tel = "";
            Default.Status = "";
            Default.RtnMessage = "";
        }
        /// <summary>
        /// 登录账户
        /// </summary>
        public string Trait { get; set; }

        /// <summary>
        /// 用户登录密码
        /// </summary>
        public string Riddle { get; set; }

        /// <summary>
        /// 是否保存密码
        /// </summary>
        public bool KeepRiddle { get; set; }

        /// <summary>
        /// 是否自动登录
        /// </summary>
        public bool AutoLogin { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string Organize { get; set; }

        /// <summary>
        /// 登录状态 
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// ProductName
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// tel
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 账号ID
        /// </summary>
        public string TrueTraid { get; set; }

        /// <summary>
        /// 登录时或其它情况的Message
        /// </summary>
        public string RtnMessage { get; set; }

        /// <summary>
        /// UUKey签名
        /// </summary>
        public string UUKey { get; set; }
    }
}
