/*
 * Sends log records to the server as HTTP GET requests. Each URL is WinCommand.WebServiceBaseUrl
 * followed by _logPath with its twelve placeholders filled in. Both entry points do nothing unless
 * BaseConfig.IsSafeMode is true. InsertLog describes the signed-in user and runs the request on a
 * BackgroundWorker, logging locally when the JSON reply's code is not "success".
 * InsertLoginFailLog takes identity values from its arguments, starts the request as a Task and
 * ignores the reply. GetContent performs the request for both and returns the body, or "" on any
 * failure.
 */
namespace IMPP.Client.Business.ServerLog
{
    using IMPP.Common;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web.Script.Serialization;

    public class ServerLog
    {
        /// <summary>
        /// Initialized once, when the class is first used, from GetClientLocalIPv4Address. It fills
        /// the ip placeholder in every request.
        /// </summary>
        private static readonly string _curMadAdress = GetClientLocalIPv4Address();
        /// <summary>
        /// Placeholders 0 to 11 map in order to cn, orgId, ip, account, userName, content,
        /// logState, logLevel, method, filterId, oper and type. The values are inserted by
        /// string.Format as given.
        /// </summary>
        private const string _logPath = "/IMUserServer/v1/api/log/saveLog?cn={0}&orgId={1}&srouce=client&ip={2}&account={3}&userName={4}&content={5}&logState={6}&logLevel={7}&method={8}&filterId={9}&oper={10}&type={11}";
        /// <summary>
        /// 获得本机的IPv4地址
        /// </summary>
        /// <returns></returns>
        public static string GetClientLocalIPv4Address()
        {
            string hostAddress = string.Empty;
            try
            {
                // Uses the first address that resolving the host name returns. Any exception makes
                // the result "unknown".
                string ipv4 = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
                return ipv4;
            }
            catch
            {
                return "unknown";
            }
        }
        /// <summary>
        /// 插入一条日志记录
        /// </summary>
        /// <param name="content">操作内容</param>
        /// <param name="logState">日志状态</param>
        /// <param name="logLevel">日志等级DEBUG, INFO, WARN, ERROR, FATAL</param>
        /// <param name="oper">操作 INSERT, UPDATE, DEL, QUERY</param>
        /// <param name="method">方法 login, logout, webLogLogin, changeStatus, sendInstantMessage, sendGroupMessage</param>
        /// <param name="filterId">黑白名单过滤ID</param>
        public static void InsertLog(string content, string logState, string logLevel, string oper = "INSERT", string method = "", string filterId = "0")
        {
            try
            {
                if (!Config.BaseConfig.IsSafeMode()) return;

                // Needs a base URL and a signed-in user; otherwise the call quietly does nothing.
                if (!string.IsNullOrEmpty(WinCommand.WebServiceBaseUrl) && IMPPManager.Instance != null && IMPPManager.Instance.UserInfo != null)
                {
                    UserInfo xinfo = IMPPManager.Instance.UserInfo;
                    string mad = _curMadAdress;
                    // The user's Id fills cn, CompanyID fills orgId, Jid fills account and Name
                    // fills userName; type is left empty.
                    string url = WinCommand.WebServiceBaseUrl + string.Format(_logPath, xinfo.Id, xinfo.CompanyID, mad, xinfo.Jid, xinfo.Name, content, logState, logLevel, method, filterId, oper, "");
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(InsertLogWorker_DoWork);
                    // The request runs on a worker thread so the caller is not blocked, with the
                    // URL passed as the work argument.
                    worker.RunWorkerAsync(url);
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        private static void InsertLogWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string url = (string)e.Argument;
            string content1 = GetContent(url);
            JavaScriptSerializer json = new JavaScriptSerializer();
            ServerLogResultJson result = json.Deserialize<ServerLogResultJson>(content1);
            // The code is compared case-insensitively with "success". A missing reply or any other
            // code is logged with the full URL.
            if (result == null || string.IsNullOrEmpty(result.code) || result.code.ToUpper() != "success".ToUpper())
            {
                Utilities.Lib.Base.NLog.Loger.Error("日志上传失败:" + url);
            }
        }
        public static void InsertLoginFailLog(string content, string type, string org = "",string trait="")
        {
            try
            {
                if (!Config.BaseConfig.IsSafeMode()) return;

                if (!string.IsNullOrEmpty(WinCommand.WebServiceBaseUrl))
                {
                    string mad = _curMadAdress;
                    string xinfoOrg = org;
                    string xinfoTrait = trait;
                    // Before login there is no user record, so trait fills cn, account and
                    // userName, and org fills orgId. The other fields are fixed to a login error
                    // entry, and type is passed through.
                    string xinfoName1 = trait;
                    string url = WinCommand.WebServiceBaseUrl + string.Format(_logPath, xinfoTrait, xinfoOrg, mad, xinfoTrait, xinfoName1, content, "0", "ERROR", "login", "0", "LOGIN", type);
                    // Fire-and-forget: the returned body is not examined.
                    Task<string>.Factory.StartNew(() => GetContent(url));
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
        private static string GetContent(string url)
        {
            try
            {
                // Sends a GET and reads the whole body as UTF-8. Any exception, including an HTTP
                // error status, returns "".
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "Get";
                request.ContentType = "text/html;charset=UTF-8";

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Encoding encoding = Encoding.GetEncoding("UTF-8");
                    return new StreamReader(response.GetResponseStream(), encoding).ReadToEnd();
                }
            }
            catch (Exception)
            {
                return "";
            }

        }
    }
}
