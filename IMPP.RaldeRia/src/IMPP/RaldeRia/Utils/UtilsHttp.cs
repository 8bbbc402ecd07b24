using System;
using System.IO;
using System.Net;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.RaldeRia.Utils
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class UtilsHttp
    {
        /// <summary>
        /// GET 请求，返回 UTF-8 文本；失败时记日志并返回空串。timeout（毫秒）不大于 0 时使用默认超时
        /// </summary>
        public static string Get(string url, int timeout = -1)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Loger.Error("HttpGetUrl:" + url, ex);
                return string.Empty;
            }
        }
    }
}
