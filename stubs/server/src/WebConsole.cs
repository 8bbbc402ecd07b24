// Stand-in for the web management console the client's "后台管理" menu opens in the browser
// (/ElveRexServerP2/user/loginByPC.action): the account and its DES-encoded password are checked against the
// data file's users and a small console page, or a refusal, is answered.
using System;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        // the client's own placeholder key for the console login (frmMain's desKey)
        private const string ConsoleKey = "YOUR_KEY";

        private void WebConsole(HttpListenerContext ctx, NameValueCollection form)
        {
            var user = Data.FindUser(form["userName"]);
            var iv = form["iv"] ?? "";
            var password = DecodeHexDes(form["userPwd"], iv);
            var loginType = DecodeHexDes(form["DESCode"], iv);
            if (user == null || password != user.Password || loginType != "PCLogin")
            {
                Text(ctx, 401, "text/html; charset=utf-8", "<html><body><h1>登录失败</h1></body></html>");
                return;
            }
            _stub.Log("web console opened by " + user.Id);
            Text(ctx, 200, "text/html; charset=utf-8", "<html><head><title>后台管理</title></head><body><h1>后台管理</h1><p>"
                + HttpUtility.HtmlEncode(user.Name) + " (" + HttpUtility.HtmlEncode(Data.OrgName) + ")</p></body></html>");
        }

        /// <summary>The client's DESEncryptor.Encode reversed: upper-case hex of DES-CBC over GB2312, key and IV their first 8 characters.</summary>
        private static string DecodeHexDes(string hex, string iv)
        {
            try
            {
                var data = new byte[hex.Length / 2];
                for (int i = 0; i < data.Length; i++) data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                using (var des = new DESCryptoServiceProvider())
                using (var dec = des.CreateDecryptor(Encoding.ASCII.GetBytes(ConsoleKey.Substring(0, 8)), Encoding.ASCII.GetBytes(iv.Substring(0, 8))))
                    return Encoding.GetEncoding("GB2312").GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
