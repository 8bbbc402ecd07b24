using System.Net;

namespace IMPP.Common.Authentication
{
    /// <summary>
    /// 统一认证的结果：token 服务返回的 JSON（access_token、userId、userStatus、httpStatus、error_description），
    /// 以及本次 HTTP 请求的状态码。XMPP 登录以 userId 为用户名、access_token 为密码。
    /// </summary>
    public class AuthenticationResult
    {
        public string access_token { get; set; }

        public string userId { get; set; }

        /// <summary>"1"、"2" 为不可登录的用户状态</summary>
        public string userStatus { get; set; }

        public string httpStatus { get; set; }

        public string error_description { get; set; }

        public HttpStatusCode StatusCode { get; set; }
    }
}
