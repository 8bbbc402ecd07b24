// Stand-in for the log-in services of the client's gateway that the log-in window calls besides /login:
// scan-to-log-in (the PC shows a QR code, the phone app confirms it; /auth/scanQrcodeAuth/rest/qrcode/...,
// with /confirm playing the phone), the change-password route of IMUserServer and the password-recovery page.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using QRCoder;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        private class QrTicket
        {
            public string Qid;
            public DateTime Created;
            public StubUser ConfirmedBy;
        }

        /// <summary>How long a QR code can be scanned.</summary>
        private static readonly TimeSpan QrLifetime = TimeSpan.FromMinutes(2);
        /// <summary>How long a status poll waits for the phone before answering "not yet".</summary>
        private static readonly TimeSpan QrPollWait = TimeSpan.FromSeconds(20);
        private readonly List<QrTicket> _qrTickets = new List<QrTicket>();

        private void QrCodeLogin(HttpListenerContext ctx, string lower)
        {
            var q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            if (lower.EndsWith("/getqid"))
            {
                var ticket = new QrTicket { Qid = Guid.NewGuid().ToString("N"), Created = DateTime.UtcNow };
                lock (_qrTickets) _qrTickets.Add(ticket);
                _stub.Log("qr: new code " + ticket.Qid);
                Json(ctx, 200, Obj("successful", "true", "resultValue", ticket.Qid, "errCode", "", "resultHint", "", "extMap", ""));
                return;
            }
            if (lower.EndsWith("/generateloginqrcode"))
            {
                var ticket = FindQr(q["qid"]);
                if (ticket == null) { Text(ctx, 404, "text/plain", "unknown qid"); return; }
                int size;
                if (!int.TryParse(q["x"], out size) || size <= 0) size = 100;
                using (var gen = new QRCodeGenerator())
                using (var data = gen.CreateQrCode("impp-qrlogin:" + ticket.Qid, QRCodeGenerator.ECCLevel.M))
                {
                    // modules of at least one pixel, about the size asked for
                    int pixels = Math.Max(1, size / data.ModuleMatrix.Count);
                    Bytes(ctx, 200, "image/png", new PngByteQRCode(data).GetGraphic(pixels));
                }
                return;
            }
            if (lower.EndsWith("/checkrtxqrcodelogin"))
            {
                var ticket = FindQr(q["qid"]);
                var until = DateTime.UtcNow + QrPollWait;
                while (ticket != null && ticket.ConfirmedBy == null && DateTime.UtcNow < until && DateTime.UtcNow - ticket.Created < QrLifetime)
                    Thread.Sleep(200);
                if (ticket == null || (ticket.ConfirmedBy == null && DateTime.UtcNow - ticket.Created >= QrLifetime))
                {
                    Json(ctx, 200, Obj("successful", "false", "errCode", "1", "resultHint", "二维码已过期"));
                    return;
                }
                if (ticket.ConfirmedBy == null)
                {
                    Json(ctx, 200, Obj("successful", "false", "errCode", "0", "resultHint", "等待扫码"));
                    return;
                }
                lock (_qrTickets) _qrTickets.Remove(ticket);
                var u = ticket.ConfirmedBy;
                _stub.Log("qr: " + ticket.Qid + " logs in " + u.Id);
                Json(ctx, 200, Obj("successful", "true", "errCode", "", "resultValue", _json.Serialize(Obj("cn", u.Id, "pwd", u.Password, "orgId", Data.OrgId))));
                return;
            }
            if (lower.EndsWith("/confirm"))
            {
                // the phone app: the user scanned the code (qid; without one, the newest code) and confirmed
                QrTicket ticket;
                lock (_qrTickets)
                    ticket = string.IsNullOrEmpty(q["qid"]) ? _qrTickets.LastOrDefault(t => t.ConfirmedBy == null) : FindQr(q["qid"]);
                var user = Data.FindUser(q["user"]);
                if (ticket == null || user == null || DateTime.UtcNow - ticket.Created >= QrLifetime)
                {
                    Json(ctx, 404, Obj("successful", "false", "resultHint", ticket == null ? "no such code" : "no such user or code expired"));
                    return;
                }
                ticket.ConfirmedBy = user;
                Json(ctx, 200, Obj("successful", "true", "resultValue", ticket.Qid));
                return;
            }
            Json(ctx, 404, Obj("successful", "false", "resultHint", "unknown"));
        }

        private QrTicket FindQr(string qid)
        {
            lock (_qrTickets) return _qrTickets.FirstOrDefault(t => t.Qid == qid);
        }

        /// <summary>
        /// POST cn, oldpass, newpass, each RSA-encrypted with the client's public key. The client's key is a
        /// placeholder, so its encryption gives nothing and there is no private key here: a password that
        /// can't be read can't be checked, and the change is refused.
        /// </summary>
        private void PasswordUpdate(HttpListenerContext ctx, NameValueCollection form)
        {
            var user = Data.FindUser(form["cn"]);
            if (user == null) { Json(ctx, 200, Obj("code", "404", "msg", "用户不存在")); return; }
            if (string.IsNullOrEmpty(form["oldpass"]) || string.IsNullOrEmpty(form["newpass"]))
            {
                Json(ctx, 200, Obj("code", "400", "msg", "密码不能为空"));
                return;
            }
            Json(ctx, 200, Obj("code", "400", "msg", "原密码错误"));
        }

        /// <summary>The page the log-in window's "找回密码" link opens (base property PWD_RECOVER_URL).</summary>
        private void RiddleRecover(HttpListenerContext ctx)
        {
            Text(ctx, 200, "text/html; charset=utf-8", "<html><head><meta charset=\"utf-8\"><title>找回密码</title></head><body><h3>找回密码</h3><p>请联系管理员重置密码。</p></body></html>");
        }
    }
}

namespace IMPP.StubServer
{
    public partial class SoapService
    {
        /// <summary>
        /// Self-registration from the log-in window (ElveRexService.signEmployee cn=phone, name, sex, password):
        /// a new phone number becomes a user of the organisation's root department ("success");
        /// one already used is "error1".
        /// </summary>
        private object SignEmployee(SoapCall c)
        {
            string phone = c.Arg("cn");
            lock (Data.Users)
            {
                if (string.IsNullOrEmpty(phone) || Data.FindUser(phone) != null)
                {
                    return "error1";
                }
                var user = new StubUser
                {
                    Id = phone, Name = c.Arg("name") ?? phone, Password = c.Arg("password") ?? "", Sex = c.Arg("sex") == "woman" ? "1" : "0",
                    Duty = "", Tel = "", Mobile = phone, Email = "", DeptId = Data.Root.Id, DeptName = Data.Root.Name
                };
                Data.Root.Users.Add(user);
                Data.Users[user.Id] = user;
            }
            return "success";
        }
    }
}
