/*
 * Fetches the customer consultation groups from the gateway server with an authenticated HTTP
 * request and turns the JSON reply into a list of Group objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Controls;
using IMPP.Client.Forms;
using System.Threading;
using MType = IMPP.Common.MessageType;
using IMPP.Common;
using IMPP.Common.Json;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        #region 企业客户-咨询分组

        /// <summary>
        /// Returns an empty list when the reply is empty or unusable, but null when any exception
        /// is thrown, so callers must handle both.
        /// </summary>
        private List<Group> QueryCustomerGroupList()
        {
            try
            {
                Thread.Sleep(100);
                var result = new List<Group>();
                var httpItem = ServiceManager.GetAuthHttpItem();
                var po = Config.ServerInfo.GateWayServer;
                var url = string.Format("{0}://{1}:{2}/plugin-problem/v1/user/problem/initPluginPrSystem", po.GetProtocol(), po.IP, po.Port);
                httpItem.URL = url;
                var httpResult = new HttpHelper().GetHtml(httpItem);
                if (httpResult != null && !string.IsNullOrEmpty(httpResult.Html))
                {
                    var jo = Json.DynamicParse(httpResult.Html);
                    // Entries are read only when the reply's code is 200 and data holds at least
                    // one entry.
                    if (jo != null && jo.code == 200 && jo.data != null && jo.data.Count > 0)
                    {
                        foreach (var item in jo.data)
                        {
                            // Entries without a group name are skipped, and their id is never
                            // read.
                            if (!string.IsNullOrEmpty(item.groupName))
                            {
                                result.Add(new Group() { GroupName = item.groupName, GroupId = item.id });
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("QueryCustomerGroupList", ex);
                // Exceptions are logged under the method's name.
                return null;
            }
        }

        #endregion

    }
}
