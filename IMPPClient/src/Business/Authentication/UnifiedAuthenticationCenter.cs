/*
 * Logs the client in to the unified authentication platform and measures the server clock offset.
 * Authentication reads the service base URL and builds a DES timetoken from server time plus
 * password. It posts a form to /login and turns the reply into an AuthenticationResult, falling
 * back to status-code messages when the body does not deserialise. Only a 200 result hands the
 * token, user id and organisation to ServiceManager. GetServerTimeSpan asks /auth_sync_time for a
 * millisecond timestamp and returns server time minus local time; both methods depend on
 * WinCommand.WebServiceBaseUrl being set beforehand.
 */
using System;
using IMPP.Common.Json;
using System.Net;
using IMPP.Common.Authentication;
using System.Text;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
namespace IMPP.Client.Business.Authentication
{
    public class UnifiedAuthenticationCenter
    {

        /// <summary>
        /// 调用统一认证服务平台授权方法获取access_token值以及初始化ServiceManager
        /// </summary>
        /// <param name="org_id">组织编码</param>
        /// <param name="user_name">用户名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public AuthenticationResult Authentication(string org_id, string user_name, string password)
        {
            try
            {
                // Read once and reused, so the login request and the value written back on success
                // are the same URL.
                string epg_web_url = WinCommand.WebServiceBaseUrl;

                //timetoken时间
                string strDateTime = ServiceManager.GetNowServerTime().ToString("yyyyMMddHHmmss");

                //timetoken使用明文(时间+密码)进行DES加密生成本次发送的timetoken
                var strEncrypt = SafetyProtection.DESEncryptor.EncryptDES(strDateTime + password, "<DES_KEY>", "<DES_KEY>");
                //URL转义
                strEncrypt = Uri.EscapeDataString(strEncrypt);

                // The plain timestamp goes in time alongside the encrypted time+password in
                // password, both built from the same strDateTime value.
                HttpItem httpItem = new HttpItem
                {
                    URL = epg_web_url + "/login",//请求URL
                    Method = "POST",//请求方式
                    Postdata = $"app_key={"<APP_KEY>"}&org_id={org_id}&user_name={user_name}&password={strEncrypt}&time={strDateTime}",//Post数据
                    ContentType = "application/x-www-form-urlencoded",//请求内容类型
                    Encoding = Encoding.UTF8
                };

                HttpHelper httpHelper = new HttpHelper();
                var result = httpHelper.GetHtml(httpItem);

                Loger.Debug($"获取token：StatusCode:{result.StatusCode}");

                // A null result means the body did not deserialise as AuthenticationResult, and
                // the HTTP status then decides the message.
                var auth_result = Json.ParseToObject<AuthenticationResult>(result.Html);

                if (auth_result == null)
                {
                    // The raw body is stored first, but every branch below overwrites
                    // error_description, so the caller sees one of three fixed messages.
                    auth_result = new AuthenticationResult
                    {
                        StatusCode = result.StatusCode,
                        error_description = result.Html
                    };


                    // 401 maps to an unknown account or wrong password and 403 to a locked
                    // account; any other status gets the connection-failure text.
                    if (auth_result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        auth_result.error_description = "系统中不存在此帐号或密码不正确";
                    }
                    else if (auth_result.StatusCode == HttpStatusCode.Forbidden)
                    {
                        auth_result.error_description = "用户帐号已被锁请联系管理人员解锁！";
                    }
                    else
                    {
                        auth_result.error_description = "连接远程服务器失败，请检查网络连接或重试";
                    }
                }
                else
                {
                    // The body's own StatusCode is replaced by the HTTP status, which is what the
                    // success check below tests.
                    auth_result.StatusCode = result.StatusCode;
                }

                // Only a 200 response stores the base URL and initialises ServiceManager; any
                // other result is just returned for the caller to show.
                if (auth_result.StatusCode == HttpStatusCode.OK)
                {
                    WinCommand.WebServiceBaseUrl = epg_web_url;
                    InitServiceManager(auth_result.access_token, auth_result.userId, org_id);
                }

                return auth_result;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                // Any failure, including network or JSON errors, is logged and rethrown as one
                // generic connection message, with the original kept as the inner exception.
                throw new Exception("连接远程服务器失败，请检查网络连接或重试", ex);
            }
        }

        /// <summary>
        /// 获取服务器时间差
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetServerTimeSpan()
        {
            string epg_web_url = WinCommand.WebServiceBaseUrl;

            HttpItem httpItem = new HttpItem
            {
                URL = epg_web_url + "/auth_sync_time",//请求URL
                ContentType = "application/x-www-form-urlencoded",//请求内容类型
                Encoding = Encoding.UTF8
            };

            HttpHelper httpHelper = new HttpHelper();
            var html = httpHelper.GetHtml(httpItem).Html;
            // A body that does not parse as SyncTime gives null, which makes the method return a
            // zero offset.
            var time = Json.ParseToObject<SyncTime>(html);

            if (time == null)
            {
                return new TimeSpan();
            }
            else
            {
                // Positive when the server clock is ahead, e.g. server 10:00:05 and local 10:00:00
                // gives +5 seconds.
                return ConvertStringToDateTime(time.sync_time) - DateTime.Now;
            }

        }

        /// <summary>
        /// 将毫秒时间戳转换为本地时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        DateTime ConvertStringToDateTime(string timeStamp)
        {
            try
            {
                // The epoch is moved into local time so the sum below is a local DateTime
                // comparable with DateTime.Now.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // Appending four zeros multiplies milliseconds by 10,000, turning them into 100 ns
                // ticks: "1500" becomes 15000000 ticks, which is 1.5 seconds.
                long lTime = long.Parse(timeStamp + "0000");
                TimeSpan toNow = new TimeSpan(lTime); //这个时间格式为尾数加四个0的长整形
                return dtStart.Add(toNow);
            }
            catch(Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                // A non-numeric or overflowing timestamp falls back to now, so GetServerTimeSpan
                // then reports an offset close to zero.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 认证通过后初始化ServiceManager管理类
        /// </summary>
        /// <param name="token"></param>
        /// <param name="userID"></param>
        /// <param name="orgid"></param>
        public void InitServiceManager(string token,string userID,string orgid)
        {
            // Passes the login results to ServiceManager; Authentication calls this only after a
            // 200 response.
            ServiceManager.InitUnifiedAuthentication(token, userID, orgid);
        }

    }
}
