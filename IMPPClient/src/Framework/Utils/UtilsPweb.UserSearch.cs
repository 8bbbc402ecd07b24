/*
 * Fetches one page of users matching a search text within a department from the gateway server,
 * converts each returned item with GetUserInfo_ and drops items whose JID name ends with the
 * customer-service suffix. The caller's ref isFinished is only ever set to true, never reset, so a
 * paging loop can advance searchPage until it flips.
 */
using IMPP.Common;
using IMPP.Interface;
using IMPP.Model;
using IMPP.ServiceBase;
using System;
using System.Collections.Generic;
using System.Text;

namespace IMPP.Client.Framework.Utils
{
    public partial class UtilsPweb
    {
        
        /// <summary>
        /// 得到用户信息
        /// </summary>
        /// <param name="deptID"></param>
        /// <param name="content"></param>
        /// <param name="searchPage"></param>
        /// <param name="isFinished"></param>
        /// <returns></returns>
        public static UserInfoDTO_[] GetUserInfoListBySearch(string deptID, string content, int searchPage, ref bool isFinished)
        {
            try
            {
                List<UserInfoDTO_> list = new List<UserInfoDTO_>();
                var gw = IMPP.Client.Config.ServerInfo.GateWayServer;
                com.vision.smack.Jid jid = IMPPManager.Instance.Connection.Jid;
                HttpItem hi = ServiceManager.GetAuthHttpItem();
                // The URL is built from the gateway protocol, IP and port plus the current
                // connection's bare JID, then the auth query suffix is appended.
                hi.URL = string.Format(GetUserInfoListBySearchUrl, gw.GetProtocol(), gw.IP, gw.Port, jid.getBareJid()) + ServiceManager.GetAuthUrl();
                hi.Method = "POST";
                // Page size is fixed at "20" and the page number is sent as text, so searchPage 3
                // gives pageNum "3".
                hi.Postdata = new GetUserInfoJson() { enterId = deptID, pageNum = searchPage.ToString(), pageSize = "20", token = "1", searchText = content }.ToJson();
                hi.ContentType = "application/json";
                hi.Encoding = Encoding.UTF8;
                var result_ = Common.Json.Json.DynamicParse(new HttpHelper().GetHtml(hi).Html);

                // A non-200 code or missing data yields an empty array and leaves isFinished
                // unchanged.
                if (result_ != null && result_.code == 200 && result_.data != null)
                {
                    if (result_.data.list != null)
                    {
                        foreach (var item in result_.data.list)
                        {
                            var info = GetUserInfo_(item);
                            if (info != null)
                            {
                                // If reading the suffix or parsing the JID throws, the error is
                                // swallowed and the item is still kept.
                                try
                                {
                                    if (IMPP.Client.Config.BaseConfig != null)
                                    {
                                        string cs = IMPP.Client.Config.BaseConfig.CustomerServiceSuffix();
                                        if (!string.IsNullOrEmpty(cs) && !string.IsNullOrEmpty(info.jid))
                                        {
                                            com.vision.smack.Jid itemJid = new com.vision.smack.Jid(info.jid);
                                            // With suffix "_cs", a JID name "alice_cs" is skipped.
                                            if (itemJid != null && !string.IsNullOrEmpty(itemJid.Name) && itemJid.Name.EndsWith(cs))
                                                continue;
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                list.Add(info);
                            }
                        }
                    }
                    // Both flags are compared as lowercase text, so True and true match alike. If
                    // either flag is absent, isFinished keeps its incoming value.
                    if (result_.data.hasNextPage != null && result_.data.isLastPage != null && result_.data.hasNextPage.ToString().ToLower() == "false" && result_.data.isLastPage.ToString().ToLower() == "true")
                        isFinished = true;
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("GetUserInfoListBySearch", ex);
                // Null is returned only after an exception.
                return null;
            }
        }

    }
}
