/*
 * Fixed Chinese status messages describing login outcomes: authentication result, device-binding
 * state and connection failures or timeouts.
 */
namespace com.vision.smack
{
    public class LoginInfor
    {
        public const string AuthenticateFailed = "认证失败";
        public const string AuthenticateSuccess = "认证成功";
        public const string BindNotSame_CanBind = "绑定设备不一致,仍可自主绑定";
        public const string BindNotSame_CanNotBind = "绑定设备不一致,不可自主绑定";
        public const string BindSame = "绑定设备一致";
        public const string CanNotConnect = "连接远程服务器失败，请检查网络连接或重试";
        public const string CanNotConnectOpenfire = "无法连接消息服务器";
        public const string ConnectedTimeout = "连接超时";
        public const string UnBind = "未绑定";
        public const string UnkonwBind = "绑定规则未知";
    }
}
