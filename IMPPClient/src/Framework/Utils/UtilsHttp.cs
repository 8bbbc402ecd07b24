/*
 * Wraps HttpWebRequest for synchronous GET, POST, PUT and DELETE calls. Get, Put and Delete read
 * the whole body as a string and return an empty string on any exception, including the
 * WebException raised for error status codes, so an empty result cannot be told apart from a
 * failed call; only Get logs the failure. Post returns the live response instead and lets
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Utils
{
    public class UtilsHttp
    {
        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string Get(string url, int timeout = -1)
        {
            string html = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "Get";
                request.ContentType = "text/html;charset=UTF-8";
                // Zero or negative keeps the request's default timeout; positive values are in
                // milliseconds.
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Encoding encode = Encoding.GetEncoding("UTF-8");
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), encode))
                    {
                        html = streamReader.ReadToEnd();
                    }
                }
                return html;
            }
            catch (Exception ex)
            {
                // Logs the inner and outer messages joined by a comma; html is normally still
                // empty here because it is only set once the body has been read.
                String innerExceptionMessage = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : "";
                String exMessage = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                String exMsg = innerExceptionMessage + "," + exMessage;
                Loger.Error("HttpGetUrl:" + url + "  Response:" + html + "  Exception:" + exMsg);
                return "";
            }
        }

        /// <summary>
        /// The caller owns the returned response and must dispose it. para must not be null, and a
        /// null value is sent as an empty string.
        /// </summary>
        public static HttpWebResponse Post(string url, IDictionary<string, string> para, int timeout = -1)
        {
            //拼接请求参数信息
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in para)
            {
                // Each pair has a leading "&"; keys are sent as given, values percent-encoded as
                // UTF-8, and the body is sent as UTF-8 bytes.
                builder.Append("&" + kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? ""));
            }
            byte[] data = new UTF8Encoding().GetBytes(builder.ToString());
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.ContentLength = data.Length;
            if (timeout > 0)
            {
                webRequest.Timeout = timeout;
            }
            // The body is written and the stream closed before GetResponse, which completes the
            // request.
            Stream stream = webRequest.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
            return response;
        }

        /// <summary>
        /// PUT方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string Put(string url, int timeout = -1)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "Put";
                request.ContentType = "text/html;charset=UTF-8";
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                string html;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Encoding encode = Encoding.GetEncoding("UTF-8");
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), encode))
                    {
                        html = streamReader.ReadToEnd();
                    }
                }

                return html;
            }
            catch (Exception)
            {

                // Failures are swallowed without logging.
                return "";
            }
        }


        public static string Delete(string url, int timeout = -1)
        {
            string html = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                if (timeout > 0)
                {
                    request.Timeout = timeout;
                }
                request.Method = "DELETE";
                // Turns off the Expect: 100-continue handshake on the host's ServicePoint, which
                // other requests to the same host share.
                request.ServicePoint.Expect100Continue = false;
                // The reader decodes with StreamReader's default UTF-8.
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    html = reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                html = "";
            }
            return html;
        }
    }
}
