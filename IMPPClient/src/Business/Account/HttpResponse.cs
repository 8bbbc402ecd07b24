/*
 * Thin HttpWebRequest helpers for POST, GET, PUT and DELETE calls. Post sends a form-urlencoded
 * body and returns the raw HttpWebResponse; the caller must read and close it, and exceptions
 * propagate. The other three return the response body as text and turn any exception into an empty
 * string, including the WebException that GetResponse throws on an error status. An empty reply
 * and a failure therefore look the same.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

namespace IMPP.Client.Business.Account
{
    public static class HttpResponse
    {
        /// <summary>
        /// Post方式请求
        /// </summary>
        /// <param name="url">请求链接</param>
        /// <param name="para">请求参数字典(key,value)</param>
        /// <returns></returns>
        public static HttpWebResponse Post(string url, IDictionary<string, string> para)
        {
            // Every pair is prefixed with "&", so {a=1, b=2} becomes "&a=1&b=2". Keys are appended
            // as given; values are percent-encoded as UTF-8.
            StringBuilder builder = new StringBuilder();
            foreach (string key in para.Keys)
            {
                builder.Append("&" + key + "=" + Uri.EscapeDataString(para[key] ?? ""));
            }
            // ContentLength is taken from this same array, so the declared length always matches
            // the bytes written below.
            byte[] data = Encoding.ASCII.GetBytes(builder.ToString());

            HttpWebRequest req = (HttpWebRequest)(WebRequest.Create(url));
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = data.Length;
            Stream stream = req.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            // GetResponse throws a WebException on an error status, and that exception reaches the
            // caller.
            return (HttpWebResponse)req.GetResponse();
        }

        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <returns></returns>
        public static string GetContent(string url)
        {
            try
            {
                HttpWebRequest reqGET = (HttpWebRequest)(WebRequest.Create(url));
                reqGET.Method = "Get";
                // GET sends no body, so this ContentType describes nothing; the reply is decoded
                // as UTF-8 below whatever the server declares.
                reqGET.ContentType = "text/html;charset=UTF-8";
                HttpWebResponse res = (HttpWebResponse)reqGET.GetResponse();
                //处理中文乱码
                Encoding utf = Encoding.GetEncoding("UTF-8");
                StreamReader reader = new StreamReader(res.GetResponseStream(), utf);
                string ret = reader.ReadToEnd();
                res.Close();
                return ret;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public static string HttpPut(string url)
        {
            try
            {
                HttpWebRequest reqGET = (HttpWebRequest)(WebRequest.Create(url));
                // PUT is sent with no body here, so any data must travel in the URL.
                reqGET.Method = "Put";
                reqGET.ContentType = "text/html;charset=UTF-8";
                HttpWebResponse res = (HttpWebResponse)reqGET.GetResponse();
                Encoding utf = Encoding.GetEncoding("UTF-8");
                StreamReader reader = new StreamReader(res.GetResponseStream(), utf);
                string ret = reader.ReadToEnd();
                res.Close();
                return ret;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public static string DeleteHttp(string url)
        {
            string callbackData = "";
            int timeout = 30000;
            try
            {
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                // 30000 ms caps the wait at 30 seconds; the other helpers keep the HttpWebRequest
                // default.
                webReq.Timeout = timeout;
                webReq.Method = "DELETE";
                // Expect100Continue is set on the ServicePoint shared per host, so it also applies
                // to later requests to that host.
                webReq.ServicePoint.Expect100Continue = false;

                callbackData = new StreamReader(webReq.GetResponse().GetResponseStream()).ReadToEnd();
            }
            catch (Exception ex)
            {
                callbackData = "";
            }
            return callbackData;
        }
    }
}
