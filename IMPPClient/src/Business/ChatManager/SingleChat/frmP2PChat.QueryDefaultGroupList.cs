/*
 * Fetches a short list of problem systems from the gateway server over an authenticated HTTP GET
 * and turns each named entry into a Content item of a QuestionListEntity, returning null when the
 * request fails or yields no usable data.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Controls;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Service.BLL;
using IMPP.Util;
using Microsoft.DirectX.DirectSound;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        /// <summary>
        /// 查询默认群列表数据源。
        /// </summary>
        private QuestionListEntity QueryDefaultGroupList()
        {
            try
            {
                System.Threading.Thread.Sleep(100);

                // The authenticated request item from ServiceManager is reused, with only its URL
                // replaced.
                var HttpItem = ServiceManager.GetAuthHttpItem();
                var server = Config.ServerInfo.GateWayServer;
 
                // The address is built from the configured gateway protocol, IP and port.
                string url = $"{server.GetProtocol()}://{server.IP}:{server.Port}/plugin-problem/v1/user/problem/initPluginPrSystemTop5";
                HttpItem.URL = url;
                
                HttpHelper http = new HttpHelper();
                HttpResult result = http.GetHtml(HttpItem);
                // A missing or empty response body ends with null instead of an empty list.
                if (result != null && !string.IsNullOrEmpty(result.Html))
                {

                    dynamic json = Json.DynamicParse(result.Html);

                    // The response must report code 200 and a non-empty data array; any other
                    // shape also gives null.
                    if (json != null && json.code == 200 && json.data != null && json.data.Count>0)
                    {
                        QuestionListEntity entity = new QuestionListEntity();
                        entity.contents = new List<Content>();

                        foreach (var item in json.data)

                        {
                            // Entries with an empty systemName are skipped, so a non-null result
                            // can still hold zero contents.
                            if (!string.IsNullOrEmpty(item.systemName))

                            {
                                entity.contents.Add(new Content { content = item.systemName, id = item.id.ToString() });
                            }
                        }
                        return entity;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, including malformed JSON, is logged and yields null, which
                // callers cannot tell apart from an empty response.
                Loger.Error("QueryDefaultGroupList", ex);
                return null;
            }


        }


    }
}
