/*
 * Fetches a group's question list from the gateway server and wraps it in a QuestionListEntity
 * titled with the group's name, for the peer-to-peer chat form. Any failure, empty reply or
 * unaccepted response yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.Controls;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        private QuestionListEntity QueryQuestionList(string groupName, string groupId)
        {
            try
            {
                // Blocks the calling thread for 100 ms before each request.
                System.Threading.Thread.Sleep(100);
                HttpItem httpItem = ServiceManager.GetAuthHttpItem();
                Server server = Config.ServerInfo.GateWayServer;
                string strUrl = String.Format("{0}://{1}:{2}/plugin-problem/v1/statistics/getKfKnowledgeList?id={3}", server.GetProtocol(), server.IP, server.Port, groupId);
                httpItem.URL = strUrl;

                var httpHelper = new HttpHelper();
                HttpResult result = httpHelper.GetHtml(httpItem);
                if (result != null && !string.IsNullOrEmpty(result.Html))
                {
                    var response = Json.DynamicParse(result.Html);

                    // The code checked is the JSON body's own field, not the HTTP status. A reply
                    // with code 200 but an empty data array still returns null, not an empty
                    // entity.
                    if (response != null && response.code == 200 && response.data != null && response.data.Count > 0)
                    {
                        QuestionListEntity questionListEntity = new QuestionListEntity();
                        questionListEntity.Title = groupName;
                        questionListEntity.CurGroupId = groupId;
                        questionListEntity.contents = new List<Content>();
                        foreach (var item in response.data)
                        {
                            // Entries with a null or empty question are dropped, so contents can
                            // end up empty even when data had entries.
                            if (!string.IsNullOrEmpty(item.question))
                            {
                                questionListEntity.contents.Add(new Content() { content = item.question });
                            }
                        }
                        return questionListEntity;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers see the same null as for "no
                // data".
                Loger.Error("QueryQuestionList", ex);
                return null;
            }
        }
    }
}
