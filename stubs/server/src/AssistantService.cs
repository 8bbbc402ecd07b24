// Stand-in for the desktop assistant's server (IMPP.RaldeRia.exe; its base address is the client's
// RaldeRiaAssistant setting, here http://127.0.0.1:<httpPort>/ralderia): the floating ball's button list
// (/v1/common/suspendedBallList, from the <ballButton> entries of data.xml, whose pictures it puts on the
// file server under their btnUrl/spare1 ids) and the one-key report page (/pc/client/add).
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        private void Assistant(HttpListenerContext ctx, string lower)
        {
            var q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            if (lower.EndsWith("/v1/common/suspendedballlist"))
            {
                var buttons = Data.BallButtons.Select(b =>
                {
                    var item = b.Attributes().Where(a => a.Name != "image" && a.Name != "notifyImage" && a.Name != "sort")
                        .ToDictionary(a => a.Name.LocalName, a => (object)a.Value);
                    item["sort"] = int.Parse((string)b.Attribute("sort") ?? "0", CultureInfo.InvariantCulture);
                    PutPicture((string)b.Attribute("btnUrl"), (string)b.Attribute("image"));
                    PutPicture((string)b.Attribute("spare1"), (string)b.Attribute("notifyImage"));
                    return item;
                }).ToList();
                Json(ctx, 200, Obj("code", 200, "data", buttons));
                return;
            }
            if (lower.EndsWith("/pc/client/add"))
            {
                var jid = HttpUtility.HtmlEncode(q["jid"] ?? "");
                var files = HttpUtility.HtmlEncode(q["files"] ?? "");
                Text(ctx, 200, "text/html; charset=utf-8", "<html><head><meta charset=\"utf-8\"><title>问题提报</title>" +
                    "<script>window.UploadImage = function (ids) { document.getElementById('files').textContent = ids; };</script></head>" +
                    "<body><h3>问题提报</h3><p>提报人：" + jid + "</p><p>截图：<span id=\"files\">" + files + "</span></p></body></html>");
                return;
            }
            Json(ctx, 404, Obj("code", 404, "message", "unknown"));
        }

        /// <summary>A button's picture (base64 in data.xml) on the file server under its id.</summary>
        private void PutPicture(string id, string base64)
        {
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(base64)) return;
            lock (_files) _files[id] = new System.Collections.Generic.KeyValuePair<string, byte[]>(id + ".png", Convert.FromBase64String(base64));
        }
    }
}
