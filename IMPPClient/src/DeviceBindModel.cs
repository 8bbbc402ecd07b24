namespace IMPP.Client
{
    /// <summary>
    /// 绑定设备参数
    /// </summary>
    public class DeviceBindModel
    {
        public DeviceBindModel()
        {
            // BindType defaults to "1", which means phone. The service also sends "1" when
            // fetching bind rules.
            this.BindType = "1";
        }
        /// <summary>
        /// 帐号
        /// </summary>
        public string CN { get; set; }

        /// <summary>
        /// 域
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 认证码，直接绑设备时传手机号，验证后为验证码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 认证方式 1.手机号 2.邮箱
        /// </summary>
        public string BindType { get; set; }

        /// <summary>
        /// 设备类型  操作系统类型
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// 设备名称	电脑名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 客户端版本 软件版本号：修改数据库
        /// </summary>
        public string DeviceVer { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceCode { get; set; }
    }
}
