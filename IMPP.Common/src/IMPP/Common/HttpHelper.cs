using System;
using System.IO;
using System.Net;
using System.Text;

namespace IMPP.Common
{
    /// <summary>
    /// Http请求参数
    /// </summary>
    public class HttpItem
    {
        /// <summary>
        /// 请求URL
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 请求方式 GET/POST，默认GET
        /// </summary>
        public string Method { get; set; } = "GET";

        /// <summary>
        /// Post的数据
        /// </summary>
        public string Postdata { get; set; }

        /// <summary>
        /// 请求内容类型
        /// </summary>
        public string ContentType { get; set; } = "text/html";

        /// <summary>
        /// 请求与返回的编码，为空时使用UTF8
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// 请求头
        /// </summary>
        public WebHeaderCollection Header { get; set; } = new WebHeaderCollection();
    }

    /// <summary>
    /// Http返回结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// 返回的文本，请求失败且无返回时为异常信息
        /// </summary>
        public string Html { get; set; }

        /// <summary>
        /// 返回状态码
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// 返回的响应头
        /// </summary>
        public WebHeaderCollection Header { get; set; }
    }

    /// <summary>
    /// Http请求类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 发送请求并返回结果，非成功状态码同样返回其状态码和内容
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            Encoding encoding = item.Encoding ?? Encoding.UTF8;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = string.IsNullOrEmpty(item.Method) ? "GET" : item.Method.ToUpper();
                request.ContentType = item.ContentType;
                if (item.Header != null && item.Header.Count > 0)
                {
                    foreach (string key in item.Header.AllKeys)
                    {
                        request.Headers.Add(key, item.Header[key]);
                    }
                }
                if (request.Method == "POST")
                {
                    // a POST without data still says its length (0): a server may refuse one that doesn't
                    byte[] buffer = encoding.GetBytes(item.Postdata ?? string.Empty);
                    request.ContentLength = buffer.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    ReadResponse(response, encoding, result);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    using (response)
                    {
                        ReadResponse(response, encoding, result);
                    }
                }
                else
                {
                    result.Html = ex.Message;
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }

        private static void ReadResponse(HttpWebResponse response, Encoding encoding, HttpResult result)
        {
            result.StatusCode = response.StatusCode;
            result.Header = response.Headers;
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, encoding))
            {
                result.Html = reader.ReadToEnd();
            }
        }
    }
}
