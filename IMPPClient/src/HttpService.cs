using System;
using System.Net;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 本机服务：在 127.0.0.1 的端口上把登录用户的信息（头像、姓名、帐号、口令、令牌的 JSON）
    /// 提供给本机网页；带 callback 参数时按 JSONP 返回。
    /// </summary>
    public class HttpService
    {
        private readonly string _ip;
        private readonly int _port;
        private readonly string _param;
        private HttpListener _listener;

        public HttpService(string ip, int port, string param)
        {
            _ip = ip;
            _port = port;
            _param = param;
        }

        /// <summary>
        /// 开始监听（在线程中运行，直到进程结束）
        /// </summary>
        public void Start()
        {
            try
            {
                _listener = new HttpListener();
                _listener.Prefixes.Add(string.Format("http://{0}:{1}/", _ip, _port));
                _listener.Start();
                while (_listener.IsListening)
                {
                    HttpListenerContext context = _listener.GetContext();
                    string callback = context.Request.QueryString["callback"];
                    string body = string.IsNullOrEmpty(callback) ? _param : callback + "(" + _param + ")";
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = string.IsNullOrEmpty(callback) ? "application/json; charset=utf-8" : "application/javascript; charset=utf-8";
                    context.Response.AddHeader("Access-Control-Allow-Origin", "*");
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
            }
            catch (Exception ex)
            {
                Loger.Error("HttpService", ex);
            }
        }
    }
}
