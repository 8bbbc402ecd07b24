/*
 * Holds process-wide authentication state and lazily created SOAP service proxies for the client.
 * InitUnifiedAuthentication stores the token, user and organisation, and every read of
 * UnifiedAuthentication then restamps the request time from the server-adjusted clock and
 * recomputes an MD5 signature; the URL, header and comma-token helpers all read through it. Each
 * service property creates its proxy once, points it at a URL, wires HandTokenTimeOut so an HTTP
 * 403 raises TokenTimeOut, and on every read attaches a fresh ticket header and the current Auth.
 * The SM4 helpers encrypt and decrypt text with a constant key and return the input when the
 * cipher fails.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using IMPP.Common.Soap;
using System.Text;
using System.Net;

namespace IMPP.Common
{

    public class ServiceManager
    {
        /// <summary>
        /// app_key is sent in URLs, headers and tokens, while app_secret only enters the MD5 input
        /// and is never sent itself.
        /// </summary>
        public const string app_key = "YOUR_APP_KEY";
        public const string app_secret = "YOUR_APP_SECRET";
        /// <summary>
        /// 是否安全登录
        /// </summary>
        public static bool IsSafeMode = false;

        /// <summary>
        /// Raised with a null sender and empty args when any proxy reports a 403 Forbidden response
        /// through HandTokenTimeOut.
        /// </summary>
        public static event EventHandler TokenTimeOut;

        /// <summary>
        /// Offset added to the local clock to approximate server time; it defaults to zero, so
        /// until it is set GetNowServerTime equals DateTime.Now.
        /// </summary>
        public static TimeSpan TimeSpan { get; set; }

        /// <summary>
        /// 获取当前的服务器时间
        /// </summary>
        public static DateTime GetNowServerTime()
        {
            // Example: local 10:00:00 with an offset of +5 seconds gives 10:00:05, whose HHmmss
            // part is signed as 100005.
            return DateTime.Now + TimeSpan;
        }

        public static Soap.Auth UnifiedAuthentication
        {
            get
            {

                // The lazy path only fills app_key with an empty user and token; org_id stays
                // unset until InitUnifiedAuthentication replaces the object.
                if (_unifiedAuthentication == null)
                {
                    _unifiedAuthentication = new Soap.Auth();
                    //密钥对
                    _unifiedAuthentication.app_key = app_key;
                    _unifiedAuthentication.user_id = string.Empty;
                    _unifiedAuthentication.token = string.Empty;
                }
                // Restamped on every read, so time and client_secret always match each other; the
                // shared object keeps the pair from the latest read.
                _unifiedAuthentication.time = GetNowServerTime().ToString("yyyyMMddHHmmss");

                string client_secret;
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    // Signs the UTF-8 bytes of app_key + time + app_secret; BitConverter gives
                    // upper-case hex pairs joined by dashes, e.g. bytes 0x0A 0xFF become "0A-FF",
                    // and the next line turns that into "0aff", so the digest ends up as 32
                    // lower-case hex characters.
                    client_secret = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(app_key + _unifiedAuthentication.time + app_secret)));
                    client_secret = client_secret.Replace("-", "").ToLower();
                }
                _unifiedAuthentication.client_secret = client_secret;
                // Returns the shared instance itself, so a caller holding it sees later restamps
                // made by other reads.
                return _unifiedAuthentication;
            }
        }

        public static string GetAuthUrl()
        {
            // Read once into a local so every parameter in the query comes from the same stamp.
            var auth = UnifiedAuthentication;
            // Before a token is stored, no auth parameters are produced at all.
            if (string.IsNullOrWhiteSpace(auth.token))
            {
                return string.Empty;
            }
            // The result begins with "&" so it is appended to a URL that already has a query;
            // placeholder {4} appears twice, sending user_id as both user_id and jid, and each
            // value is percent-escaped.
            return string.Format("&token={0}&app_key={1}&client_secret={2}&time={3}&user_id={4}&org_id={5}&jid={4}&device=pc",
                Uri.EscapeDataString(auth.token),
                Uri.EscapeDataString(auth.app_key),
                Uri.EscapeDataString(auth.client_secret),
                Uri.EscapeDataString(auth.time),
                Uri.EscapeDataString(auth.user_id),
                Uri.EscapeDataString(auth.org_id));
        }

        public static HttpItem GetAuthHttpItem()
        {
            var httpItem = new HttpItem();
            var auth = UnifiedAuthentication;
            // Carries the same credentials as GetAuthUrl but as request headers, plus isEncrypt
            // set to "true", with values added unescaped.
            httpItem.Header.Add("token", auth.token);
            httpItem.Header.Add("app_key", auth.app_key);
            httpItem.Header.Add("client_secret", auth.client_secret);
            httpItem.Header.Add("time", auth.time);
            httpItem.Header.Add("user_id", auth.user_id);
            httpItem.Header.Add("org_id", auth.org_id);
            httpItem.Header.Add("isEncrypt", "true");
            httpItem.ContentType = "application/x-www-form-urlencoded";
            httpItem.Encoding = System.Text.Encoding.UTF8;
            return httpItem;
        }

        /// <summary>
        /// Joins token, app_key, client_secret and time with commas in that order, giving a string
        /// shaped like "T,K,S,TIME".
        /// </summary>
        public static string GetOpenfireAuthToken()
        {
            var auth = UnifiedAuthentication;
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append(auth.token);
            strbuilder.Append(',');
            strbuilder.Append(auth.app_key);
            strbuilder.Append(',');
            strbuilder.Append(auth.client_secret);
            strbuilder.Append(',');
            strbuilder.Append(auth.time);
            return strbuilder.ToString();
        }

        public static HttpItem GetHttpItem(string url, string method, string postData)
        {
            // Starts from the signed header set and then sets URL, method and body; encoding and
            // content type are reassigned to the values GetAuthHttpItem already gave.
            var http = ServiceManager.GetAuthHttpItem();
            http.URL = url;
            http.Method = method;
            http.Postdata = postData;
            http.Encoding = Encoding.UTF8;
            http.ContentType = "application/x-www-form-urlencoded";
            return http;
        }

        public static void InitUnifiedAuthentication(string token, string userID, string orgID)
        {
            // Replaces the whole Auth object, discarding anything from the lazy path; time and
            // client_secret are not set here and get filled on the next UnifiedAuthentication
            // read.
            _unifiedAuthentication = new Soap.Auth();
            //密钥对
            _unifiedAuthentication.app_key = app_key;
            _unifiedAuthentication.token = token;
            _unifiedAuthentication.user_id = userID;
            _unifiedAuthentication.org_id = orgID;
        }

        /// <summary>
        /// 用户登录认证服务
        /// </summary>
        public static ElveRexService webService
        {
            get
            {
                // The proxy is built once and cached; assigning null through the setter makes the
                // next read build it again.
                if (_webService == null)
                {
                    try
                    {
                        _webService = new ElveRexService();
                        _webService.HandTokenAction = HandTokenTimeOut;
                        // Reading webService here re-enters this getter, but _webService is
                        // already assigned, so creation is skipped and only the headers are
                        // attached before the type name goes to WinCommand.GetUrl; the other
                        // proxies resolve their URLs the same way.
                        _webService.Url = WinCommand.GetUrl(webService.GetType().Name); //设置新的URL
                    }
                    catch (Exception ex)
                    {
                        // Of the proxies, only this one logs a construction failure; the rest
                        // catch it without logging.
                        Utilities.Lib.Base.NLog.Loger.Faltal(ex);
                        _webService = null;
                    }
                }
                // A new ticket header is attached on every read so the proxy carries the current
                // Tickets.Ticket, and reading UnifiedAuthentication here restamps the signature.
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _webService.Authentication = ticket;
                _webService.Auth = UnifiedAuthentication;
                return _webService;
            }
            set
            {
                _webService = value;
            }
        }
        /// <summary>
        /// 应用微服务
        /// </summary>
        /// <returns></returns>
        public static IAppWService AppWService
        {
            get
            {
                if (_appWService == null)
                {
                    try
                    {
                        _appWService = new IAppWService();
                        _appWService.HandTokenAction = HandTokenTimeOut;
                        _appWService.Url = WinCommand.GetUrl(AppWService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _appWService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _appWService.Authentication = ticket;
                _appWService.Auth = UnifiedAuthentication;
                return _appWService;
            }
            set
            {
                _appWService = value;
            }
        }

        /// <summary>
        /// 用户登录认证服务
        /// </summary>
        public static IMUserService UserService
        {
            get
            {
                if (_userService == null)
                {
                    try
                    {
                        _userService = new IMUserService();
                        _userService.HandTokenAction = HandTokenTimeOut;
                        // The URL is a fixed path under WebServiceBaseUrl instead of a
                        // WinCommand.GetUrl lookup by type name.
                        _userService.Url = WinCommand.WebServiceBaseUrl + "/IMUserServer/service/IMUserService"; //设置新的URL
                    }
                    catch
                    {
                        _userService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _userService.Authentication = ticket;
                _userService.Auth = UnifiedAuthentication;
                return _userService;
            }
            set
            {
                _userService = value;
            }
        }

        /// <summary>
        /// 工作组服务类
        /// </summary>
        /// <returns></returns>
        public static IFileWebService WorkGroupService
        {
            get
            {
                if (_workGroupService == null)
                {
                    try
                    {
                        _workGroupService = new IFileWebService();
                        _workGroupService.HandTokenAction = HandTokenTimeOut;
                        _workGroupService.Url = WinCommand.GetUrl(WorkGroupService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _workGroupService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _workGroupService.Authentication = ticket;
                _workGroupService.Auth = UnifiedAuthentication;
                return _workGroupService;
            }
            set
            {
                _workGroupService = value;
            }
        }

        /// <summary>
        /// 短信地址服务类
        /// </summary>
        /// <returns></returns>
        public static ISMSAddressWebService SMSAddressService
        {
            get
            {
                if (_smsAddressService == null)
                {
                    try
                    {
                        _smsAddressService = new ISMSAddressWebService();
                        _smsAddressService.HandTokenAction = HandTokenTimeOut;
                        _smsAddressService.Url = WinCommand.GetUrl(SMSAddressService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _smsAddressService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _smsAddressService.Authentication = ticket;
                _smsAddressService.Auth = UnifiedAuthentication;
                return _smsAddressService;
            }
            set
            {
                _smsAddressService = value;
            }
        }
        /// <summary>
        /// 消息服务
        /// </summary>
        /// <returns></returns>
        public static IMessageWService MessageService
        {
            get
            {
                if (_messageService == null)
                {
                    try
                    {
                        _messageService = new IMessageWService();
                        _messageService.HandTokenAction = HandTokenTimeOut;
                        _messageService.Url = WinCommand.GetUrl(MessageService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _messageService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _messageService.Authentication = ticket;
                _messageService.Auth = UnifiedAuthentication;
                return _messageService;
            }
            set
            {
                _messageService = value;
            }
        }

        /// <summary>
        /// 邮件服务类
        /// </summary>
        /// <returns></returns>
        public static IEmailInfoService EmailInfoService
        {
            get
            {
                if (_emailInfoService == null)
                {
                    try
                    {
                        _emailInfoService = new IEmailInfoService();
                        _emailInfoService.HandTokenAction = HandTokenTimeOut;
                        _emailInfoService.Url = WinCommand.GetUrl(EmailInfoService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _emailInfoService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _emailInfoService.Authentication = ticket;
                _emailInfoService.Auth = UnifiedAuthentication;
                return _emailInfoService;
            }
            set
            {
                _emailInfoService = value;
            }
        }

        /// <summary>
        /// 日志服务类
        /// </summary>
        /// <returns></returns>
        public static ILogService LogService
        {
            get
            {
                if (_logService == null)
                {
                    try
                    {
                        _logService = new ILogService();
                        _logService.HandTokenAction = HandTokenTimeOut;
                        _logService.Url = WinCommand.GetUrl(LogService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _logService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _logService.Authentication = ticket;
                _logService.Auth = UnifiedAuthentication;
                return _logService;
            }
            set
            {
                _logService = value;
            }
        }

        /// <summary>
        /// 多人聊天
        /// </summary>
        public static IMUCWService MUCWService
        {
            get
            {
                if (_mucWService == null)
                {
                    try
                    {
                        _mucWService = new IMUCWService();
                        _mucWService.HandTokenAction = HandTokenTimeOut;
                        _mucWService.Url = WinCommand.GetUrl(MUCWService.GetType().Name); //设置新的URL
                    }
                    catch
                    {
                        _mucWService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _mucWService.Authentication = ticket;
                _mucWService.Auth = UnifiedAuthentication;
                return _mucWService;
            }
            set
            {
                _mucWService = value;
            }
        }

        /// <summary>
        /// 天气服务类
        /// </summary>
        public static IWeatherWService WeatherWService
        {
            get
            {
                if (_weatherWService == null)
                {
                    try
                    {
                        _weatherWService = new IWeatherWService();
                        _weatherWService.HandTokenAction = HandTokenTimeOut;
                        // Resolves its URL through the plugin lookup with the "plugin-weather"
                        // name instead of GetUrl.
                        _weatherWService.Url = WinCommand.GetPluginUrl(WeatherWService.GetType().Name, "plugin-weather"); //设置新的URL
                    }
                    catch
                    {
                        _weatherWService = null;
                    }
                }
                var ticket = new RequestSOAPHeader();
                ticket.Token = Tickets.Ticket;
                _weatherWService.Authentication = ticket;
                _weatherWService.Auth = UnifiedAuthentication;
                return _weatherWService;
            }
            set
            {
                _weatherWService = value;
            }
        }

        private static ElveRexService _webService = null;//用户登录认证服务实例

        private static IFileWebService _workGroupService = null;//工作组业务服务类

        private static ISMSAddressWebService _smsAddressService = null;//短信地址服务类

        private static IMessageWService _messageService = null;//消息服务

        private static IEmailInfoService _emailInfoService = null;//邮件服务类

        private static ILogService _logService = null;//日志服务类

        private static IMUCWService _mucWService = null;//多人聊天服务

        private static IWeatherWService _weatherWService = null;//天气服务类

        private static IMUserService _userService = null; //用户登录认证服务


        private static IAppWService _appWService = null;//应用服务业务服务类

        /// <summary>
        /// Shared Auth instance, null until UnifiedAuthentication is first read or
        /// InitUnifiedAuthentication runs.
        /// </summary>
        private static Soap.Auth _unifiedAuthentication = null;

        /// <summary>
        /// Server address text that LogHelper adds to each log record when it is non-blank.
        /// </summary>
        public static string connTest = "";

        private static void OnTokenTimeOut()
        {
            // Copies the delegate to a local so a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            var action = TokenTimeOut;
            if (action != null)
            {
                action(null, EventArgs.Empty);
            }
        }

        private static void HandTokenTimeOut(WebResponse response)
        {
            var httpWebResponse = response as HttpWebResponse;
            // Responses that are not HTTP responses are ignored.
            if (httpWebResponse == null)
            {
                return;
            }
            // Only 403 Forbidden is treated as an expired token; every other status leaves the
            // event unraised.
            if (httpWebResponse.StatusCode == HttpStatusCode.Forbidden)
            {
                OnTokenTimeOut();
            }
        }

        /// <summary>
        /// SM4加密
        /// </summary>
        /// <returns></returns>
        public static string SM4Encrypt(string content)
        {
            try
            {
                // Null or empty input is returned unchanged without calling the cipher.
                if (string.IsNullOrEmpty(content))
                {
                    return content;
                }
                // Encrypts in ECB mode with the constant sm4_key; the output text format is
                // decided by SM4Utils.
                return (new com.sylavia.smcrypto.SM4Utils()).encryptText_ECB(content, sm4_key);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the input is returned, so the result may be
                // the unchanged text.
                Utilities.Lib.Base.NLog.Loger.Error("SM4Encrypt", ex);
                return content;
            }
        }

        /// <summary>
        /// SM4解密
        /// </summary>
        public static string SM4Decrypt(string content)
        {
            try
            {
                // There is no empty check here, so null or empty input reaches the cipher; any
                // exception is logged and the input comes back unchanged.
                return (new com.sylavia.smcrypto.SM4Utils()).decryptText_ECB(content, sm4_key);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("SM4Decrypt", ex);
                return content;
            }

        }

        /// <summary>
        /// SM4密钥
        /// </summary>
        public const string sm4_key = "YOUR_SM4_KEY";

    }
}
