// Stand-in for the ticket server (CAS REST) that the client's GetTicket asks for a service ticket when the org's
// "castoken" property names one: POST /cas/v1/tickets with the user's name and password gives a ticket-granting
// ticket (201, its address in Location); POST to that address gives a service ticket as plain text.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

namespace IMPP.StubServer
{
    public partial class HttpFront
    {
        private readonly Dictionary<string, string> _grantingTickets = new Dictionary<string, string>();

        private void CasTickets(HttpListenerContext ctx, string path, NameValueCollection form)
        {
            var rest = path.Substring("/cas/v1/tickets".Length).Trim('/');
            if (ctx.Request.HttpMethod != "POST") { Text(ctx, 405, "text/plain", "POST only"); return; }
            if (rest.Length == 0)
            {
                var user = Data.FindUser(form["username"]);
                if (user == null || user.Password != form["password"]) { Text(ctx, 401, "text/plain", "Bad credentials"); return; }
                var tgt = "TGT-" + Guid.NewGuid().ToString("N");
                lock (_grantingTickets) _grantingTickets[tgt] = user.Id;
                ctx.Response.Headers[HttpResponseHeader.Location] = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/cas/v1/tickets/" + tgt;
                Text(ctx, 201, "text/plain", tgt);
                return;
            }
            bool known;
            lock (_grantingTickets) known = _grantingTickets.ContainsKey(rest);
            if (!known) { Text(ctx, 404, "text/plain", "unknown ticket"); return; }
            Text(ctx, 200, "text/plain", "ST-" + Guid.NewGuid().ToString("N"));
        }
    }
}
