/*
 * Looks up one user's details by jid and returns them as a UserInfoDTO, or null on failure. When
 * RSA is enabled it calls the gateway's HTTP endpoint with auth parameters and parses the JSON
 * reply; otherwise it uses the SOAP-style web service.
 */
namespace IMPP.Client.Framework.Utils
{
    using com.vision.smack;
    using IMPP.Common;
    using IMPP.Common.Json;
    using IMPP.Helper.Utils;
    using System;
    using System.Net;
    using Utilities.Lib.Base.NLog;

    public partial class UtilsPweb
    {
        /// <summary>
        /// Placeholders are protocol, host and port, followed by the query values.
        /// </summary>
        public const string AllUserByIdsUrl = "{0}://{1}:{2}/pweb/enter/getUserDetailList?fromJids={3}&srcJid={4}";

        public const string GetUserInfoListBySearchUrl = "{0}://{1}:{2}/pweb/enter/getUserInfoListBySearch?fromJid={3}";

        public const string QueryUserInfoUrl = "{0}://{1}:{2}/pweb/enter/getEnterUserDetailByToken?fromJid={3}&toJid={4}";

        public static UserInfoDTO QueryUserInfo(string jid)
        {
            HttpResult result = null;
            try
            {
                if (IMPP.Helper.Utils.RSAForJava.IsEnableRSA)
                {
                    UserInfoDTO dto = null;
                    HttpItem item = ServiceManager.GetAuthHttpItem();
                    Server gateWayServer = IMPP.Client.Config.ServerInfo.GateWayServer;
                    Jid jid2 = IMPPManager.Instance.Connection.Jid;
                    // Same pattern as QueryUserInfoUrl: fromJid is the logged-in connection's bare
                    // jid and toJid is the requested one, with the auth query string appended
                    // after formatting.
                    item.URL = string.Format("{0}://{1}:{2}/pweb/enter/getEnterUserDetailByToken?fromJid={3}&toJid={4}", new object[] { gateWayServer.GetProtocol(), gateWayServer.IP, gateWayServer.Port, jid2.getBareJid(), jid }) + ServiceManager.GetAuthUrl();
                    result = new HttpHelper().GetHtml(item);
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        dynamic d = Json.DynamicParse(result.Html);
                        // An HTTP 200 whose JSON lacks code 200 or data still returns null.
                        if ((d != null) && (d.code == 200) && (d.data != null))
                        {
                            dto = GetUserInfo(d.data);
                        }
                        return dto;
                    }
                    // A non-OK status only logs; control then reaches the final null return.
                    Loger.Error("QueryUserInfo, 人员不存在或服务器错误, jid:" + jid);
                }
                else
                {
                    ElveRexService webService = ServiceManager.webService;
                    // The caller's identity goes in the header before the query is sent.
                    webService.RalderiaHeader.cn = IMPPManager.Instance.Connection.Jid.getBareJid();
                    return webService.queryUserInfo(jid);
                }
            }
            catch (Exception exception)
            {
                string html;
                // Result is still null if the exception came before GetHtml returned.
                if (result == null)
                {
                    html = "null";
                }
                else
                {
                    html = result.Html;
                }
                Loger.Error("QueryUserInfo result:" + html, exception);
            }
            return null;
        }
    }
}
