/*
 * Fetches the chat's opening welcome text from the gateway server's HTTP service and returns it,
 * or a fixed greeting when none can be got. The method reads three ids from its argument, reduces
 * two of them to their Jid name, and makes sure the shared _conversationSource field has a value
 * before building the request URL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IMPP.Client.Forms;
using System.Web;
using System.Windows.Controls;
using System.Windows;
using IMPP.Common;
using System.IO.Compression;
using System.Runtime.InteropServices;
using DataTable = System.Data.DataTable;
using Utilities.Lib.Base.NLog;
using System.Xml.Serialization;
using ThoughtWorks.QRCode.Codec;
using com.vision.smack;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    /// <summary>
    /// P2P聊天
    /// </summary>
    public partial class frmP2PChat : frmChatBase
    {
        #region 字段

        /// <summary>
        /// 1、客户为发起人：存的为客户id和坐席id的组合，设置为客户id相同，唯一标识会话
        /// 2、坐席为发起人：transferId+customerid;
        /// 第一次为空，使用guid，查询之后进行替换
        /// </summary>

        #endregion

        #region 方法

        #region 获取欢迎语 QueryWelcomeMsg

        /// <summary>
        /// 根据业务服务器接口从服务器获取会话欢迎语，显示在起始系统消息
        /// </summary>
        /// <param name="info">业务服务需要的参数：transferId，agentId，customerId</param>
        private string QueryWelcomeMsg(object info)
        {
            try
            {
                // The argument must be a List<string> holding transferId, agentId and customerId
                // in that order; any other type or a shorter list throws, and the catch below
                // returns the default greeting.
                string transferId = (info as List<string>)[0];
                string agentId = (info as List<string>)[1];
                string customerId = (info as List<string>)[2];

                HttpItem item = ServiceManager.GetAuthHttpItem();
                Server gateWayServer = Config.ServerInfo.GateWayServer;

                // A null or empty id becomes an empty string, so the query parameter is still
                // sent, just blank.
                transferId = string.IsNullOrEmpty(transferId) ? "" : (new Jid(transferId)).Name;
                agentId = string.IsNullOrEmpty(agentId) ? "" : (new Jid(agentId)).Name;

                // The field is set once here and then reused, so repeated calls send the same
                // conversation_source.
                if (string.IsNullOrEmpty(_conversationSource))
                {
                    _conversationSource = Guid.NewGuid().ToString(); //没有就创建
                }

                //获取欢迎语：创建时间未传
                string url = String.Format("{0}://{1}:{2}/allChannelService/app/chat/getWelcomeMsg?type=1&transfer_id={3}&user_id={4}&customer_id={5}&conversation_source={6}",
                    gateWayServer.GetProtocol(), gateWayServer.IP, gateWayServer.Port, transferId, agentId, customerId, _conversationSource);

                item.URL = url;
                var result = (new HttpHelper()).GetHtml(item);
                if (result != null && !string.IsNullOrEmpty(result.Html))
                {
                    dynamic json = IMPP.Common.Json.Json.DynamicParse(result.Html);
                    // Empty or whitespace-only content counts as missing, so the default greeting
                    // is used.
                    if (json != null && json.data != null &&
                        !string.IsNullOrWhiteSpace(json.data.content))
                    {
                        return (string)json.data.content; //欢迎语
                    }
                }

                return "您好，有什么能帮到您？"; //取不到时使用默认欢迎语
            }
            catch (Exception ex)
            {
                // Every exception, from the cast, the request or the JSON parse, is logged, and
                // the caller still gets a greeting.
                Loger.Error("QueryWelcomeMsg", ex);
                return "您好，有什么能帮到您？"; //取不到时使用默认欢迎语
            }
        }
        #endregion
        
        #endregion
    }
}
