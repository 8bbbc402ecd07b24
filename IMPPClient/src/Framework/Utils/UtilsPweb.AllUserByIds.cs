/*
 * Fetches detailed user records for the given ids by one of two routes, chosen by the RSA flag.
 * Without RSA it calls the shared web service object. With RSA it builds a gateway URL, parses the
 * JSON reply and converts each data entry through GetUserInfo. Any exception is logged and yields
 * null.
 */
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using System;
using System.Collections.Generic;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Utils
{
    public partial class UtilsPweb
    {
        /// <summary>
        /// 按ids获取员工详细信息,以json格式返回
        /// </summary>
        public static UserInfoDTO[] AllUserByIds(string jids)
        {
            try
            {
                if (!RSAForJava.IsEnableRSA)
                {
                    ElveRexService service = ServiceManager.webService;
                    // The shared service carries the caller's bare jid in its header, so it is set
                    // before each call.
                    service.RalderiaHeader.cn = IMPPManager.Instance.Connection.Jid.getBareJid();
                    return service.allUserByIds(IMPPManager.Instance.UserInfo.CompanyID, jids);
                }
                else
                {
                    List<UserInfoDTO> list = new List<UserInfoDTO>();
                    var hi = ServiceManager.GetAuthHttpItem();
                    Server server = IMPP.Client.Config.ServerInfo.GateWayServer;
                    String srcJid = IMPPManager.Instance.Connection.Jid.getBareJid();
                    // The format arguments fill, in order, protocol, IP, port, ids and source jid,
                    // and the auth query is appended.
                    hi.URL = string.Format(AllUserByIdsUrl, server.GetProtocol(), server.IP, server.Port, jids, srcJid) + ServiceManager.GetAuthUrl();
                    dynamic d = IMPP.Common.Json.Json.DynamicParse(new HttpHelper().GetHtml(hi).Html);
                    // Any other code, or missing data, gives an empty array rather than null.
                    if (d != null && d.code == 200 && d.data != null)
                    {
                        foreach (dynamic r in d.data)
                        {
                            dynamic t = GetUserInfo(r);
                            // Entries that GetUserInfo cannot convert are skipped.
                            if (t != null)
                            { list.Add(t); }
                        }
                    }
                    return list.ToArray();
                }
            }
            catch (Exception e)
            {
                Loger.Error("AllUserByIds", e);
                // Null marks failure, as distinct from the empty array of the RSA branch.
                return null;
            }
        }

    }
}
