/*
 * Starts or finishes a customer-service conversation for this chat window by posting a form to the
 * gateway server's allChannelService endpoints. The isChatStart flag picks the branch. On start,
 * it makes sure a conversation source id exists, derives the other user's id from their Jid, and
 * stores the chatId returned by the server in _customerChatId. On finish, it posts that stored
 * chatId back. For the finish call to refer to the right conversation, a start call must succeed
 * first. Every failure is logged and reported as false rather than thrown.
 */
using System;
using System.Windows.Forms;
using IMPP.Common.Json;
using IMPP.Service;
using com.vision.smack;
using IMPP.Client.Controls;
using IMPP.Model;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Forms;
namespace IMPP.Client.Business.ChatManager.SingleChat
{
    /// <summary>
    /// 用户与用户的单聊窗口  客户端A与客户端B
    /// </summary>
    public partial class frmP2PChat : frmChatBase
    {
        /// <summary>
        /// 创建或更新客服会话
        /// </summary>
        private bool UpdateCustomerChatStatus(bool isChatStart)
        {
            // Any exception from building the request, the HTTP call or parsing the reply is
            // caught below and turned into false, so callers only ever see a bool.
            try
            {
                if (isChatStart)
                {
                    #region 创建客服会话
                    // The source id is generated only when the field is empty, so later start
                    // calls in the same window reuse the same source.
                    if (string.IsNullOrEmpty(_conversationSource))
                    {
                        _conversationSource = Guid.NewGuid().ToString();
                    }
                    string customId;
                    // customId is the name part of the other user's Jid. For example, a Jid whose
                    // name part is "alice" sends "alice". Without a Jid, an empty customId is
                    // still posted.
                    if (!string.IsNullOrEmpty(otherUserInfo.Jid))
                    {
                        customId = new Jid(otherUserInfo.Jid).Name;//有JID
                    }
                    else
                    {
                        customId = "";//无JID
                    }
                    Server _gateWayServer = Config.ServerInfo.GateWayServer;//网关服务
                    // Both branches build their URL from the gateway's protocol, IP and port, so
                    // changing Config.ServerInfo.GateWayServer redirects the start and finish
                    // calls together.
                    string postUrl = ("{0}://{1}:{2}/allChannelService/app/chat/addCustomerChats").FormatWith(_gateWayServer.GetProtocol(), _gateWayServer.IP, _gateWayServer.Port);
                    // The body is form-style key=value pairs joined by &, and userId is the
                    // logged-in user's Id.
                    string postData = "userId={0}&customId={1}&conversationSource={2}".FormatWith(
                                  IMPPManager.Instance.UserInfo.Id, customId, _conversationSource);
                    HttpItem CookieItem = ServiceManager.GetHttpItem(postUrl, "POST", postData);
                    HttpHelper http = new HttpHelper();
                    HttpResult Codehtml = http.GetHtml(CookieItem);
                    if (Codehtml != null && !string.IsNullOrEmpty(Codehtml.Html))
                    {
                       
                        dynamic addAccessJsonData = Json.DynamicParse(Codehtml.Html);
                        // Success needs the whole path resultObject.data.chatId to be present and
                        // non-empty. If any level is missing, control falls to the logging branch.
                        if (addAccessJsonData != null
                            && addAccessJsonData.resultObject != null
                            && addAccessJsonData.resultObject.data != null
                            && !string.IsNullOrEmpty(addAccessJsonData.resultObject.data.chatId))
                        {
                            // The chatId is kept because the finish branch sends it back. If no
                            // start succeeds, the field keeps whatever value it had before.
                            _customerChatId = (string)addAccessJsonData.resultObject.data.chatId;
                            return true;
                        }
                        else
                        {
                            Loger.Info("调用客服会话开始接口失败：" + Environment.NewLine +
                                "访问地址："
                                + CookieItem.URL
                                + "， 参数："
                                + postData
                                + "， 返回值："
                                + Codehtml.Html);
                            return false;
                        }
                        
                    }
                    else
                    {
                        Loger.Info("调用客服会话开始接口失败：" + Environment.NewLine +
                                "访问地址："
                                + CookieItem.URL
                                + "， 参数："
                                + postData
                                + "， 返回值：为空");
                        return false;
                    }
                    #endregion
                }
                else
                {
                    #region 完成客服会话
                    Server _gateWayServer = Config.ServerInfo.GateWayServer;//网关服务
                    string postUrl = ("{0}://{1}:{2}/allChannelService/app/chat/updCustomerChatStatus").FormatWith(_gateWayServer.GetProtocol(), _gateWayServer.IP, _gateWayServer.Port);
                    // The finish request carries only the chatId stored by a successful start
                    // call.
                    string postData = "chatId={0}".FormatWith(_customerChatId);
                    HttpItem CookieItem = ServiceManager.GetHttpItem(postUrl, "POST", postData);
                    HttpHelper http = new HttpHelper();
                    HttpResult Codehtml = http.GetHtml(CookieItem);
                    if (Codehtml != null && !string.IsNullOrEmpty(Codehtml.Html))
                    {
                        dynamic updAccessJsonData = Json.DynamicParse(Codehtml.Html);
                        // Unlike the start call, success here depends only on resultCode being the
                        // string "100", and the rest of the reply is ignored.
                        if (updAccessJsonData != null && updAccessJsonData.resultCode == "100")
                        {
                            return true;
                        }
                        else
                        {
                            Loger.Info("调用客服会话结束接口失败：" + Environment.NewLine +
                                "访问地址："
                                + CookieItem.URL
                                + "， 参数："
                                + postData
                                + "， 返回值："
                                + Codehtml.Html);
                            return false;
                        }
                    }
                    else
                    {
                        // The URL and parameters are logged so a failed request can be repeated by
                        // hand.
                        Loger.Info("调用客服会话结束接口失败：" + Environment.NewLine +
                                "访问地址："
                                + CookieItem.URL
                                + "， 参数："
                                + postData
                                + "， 返回值：空");
                        return false;
                    }
                   
                    #endregion
                }
            }
            catch(Exception ex)
            {
                // The method name is used as the log message, so both branches log errors under
                // the same label.
                Loger.Error("UpdateCustomerChatStatus", ex);
                return false;
            }
        }
    }
}
