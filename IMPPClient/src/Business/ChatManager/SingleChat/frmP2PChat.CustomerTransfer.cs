/*
 * Handles handing the current one-to-one chat over to another service agent, and letting the agent
 * pick common questions from a group's question list. The transfer flows all end in
 * QuestionListCtrl_TransferToLaborEvent: the gateway lookup worker calls it with the userId it
 * found, the group dialog opened by the transfer button subscribes to it, and so does each
 * question-list control. The question list is fetched on a BackgroundWorker and then inserted into
 * the chat history as an embedded control. These methods share the form's _chat, _customerGroups
 * and otherUserInfo state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Controls;
using com.vision.smack;
using System.Web;
using com.vision.smack.util;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Forms;
using System.ComponentModel;
using IMPP.Common.Json;
using System.Threading.Tasks;
using IMPP.Service;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {
        #region 事件 点击转接弹出的分组信息Evnet

        /// <summary>
        /// 获取可转接的客服信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetToCustomerWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                HttpItem httpItem = ServiceManager.GetAuthHttpItem();
                Server gateWayServer = Config.ServerInfo.GateWayServer;
                // The request asks the gateway's route service for an agent to transfer to, using
                // the worker argument as systemId and the other party's name as userId, with
                // isTransfer=1.
                string url = string.Format("{0}://{1}:{2}/allChannelService/route/match/getToCustomer?systemId={3}&userId={4}&isTransfer=1", gateWayServer.GetProtocol(), gateWayServer.IP, gateWayServer.Port, e.Argument, _chat.OtherJid.Name);
                httpItem.URL = url;
                HttpHelper httpHelper = new HttpHelper();
                HttpResult httpResult = httpHelper.GetHtml(httpItem);
                // e.Result stays null on an empty response, a missing data.userId, or any
                // exception, so the completed handler then shows the no-idle-agent warning.
                if (httpResult != null && !string.IsNullOrEmpty(httpResult.Html))
                {
                    dynamic json = Json.DynamicParse(httpResult.Html);
                    if (json != null && json.data != null && !string.IsNullOrWhiteSpace(json.data.userId))
                    {
                        e.Result = json.data.userId;
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("GetToCustomerWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// 获取可转接的客服信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetToCustomerWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            object result = e.Result;
            // A result that is not a string, including null, falls to the warning; only a
            // non-empty string starts the transfer.
            if (result != null && result is string )
            {
                string customerJid = (string)result;
                if (!string.IsNullOrEmpty(customerJid))
                {
                    QuestionListCtrl_TransferToLaborEvent(customerJid);
                }
            }
            else
            {
                MessageBoxEx.Show("没有空闲的客服！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        } 
        #endregion

        #region 事件 在分组中选择客户问题列表的Evnet

        /// <summary>
        /// 选择客户问题发送
        /// </summary>
        /// <param name="content"></param>
        public void QuestionListCtrl_SendQuestion(string content)
        {
            // The chosen question is placed in the input box and sent through the normal
            // send-button path, so it goes out like a typed message.
            rtbSendMessage.Text = content;
            ucChatSendMessageBox1_OnSendMessageClick();
        }

        /// <summary>
        /// 转接按钮事件  
        /// </summary>
        /// <param name="customerJid">客户JID</param>
        public void QuestionListCtrl_TransferToLaborEvent(string customerJid)
        {
            try
            {
                // An empty JID does nothing, so no chat status is ended and the title is
                // unchanged.
                if (string.IsNullOrEmpty(customerJid)) { return; }
                // This task is not awaited, so the event, title and tab updates below run without
                // waiting for it. The welcome-message query reads otherUserInfo.Jid before the
                // same task replaces otherUserInfo with a freshly fetched copy.
                Task task=Task.Factory.StartNew(() =>
                {
                    EndCurrentCustomerChatStatus();
                    QueryWelcomeMsg(new List<string>() {otherUserInfo.Jid,myUserInfo.Jid,customerJid});
                    otherUserInfo = UserInfoManager.getUserInfo(_chat.OtherJid.getBareJid(), true); //重新拉取购买端角色信息
                });
                // The chat for the new agent's JID is obtained only when something subscribes to
                // TransferToLaborEvent. Subscribers receive both the current chat and that chat.
                if (TransferToLaborEvent != null)
                {
                    com.vision.smack.ChatManager cm = IMPPManager.Instance.P2PChatManager;

                    Chat customerChat = cm.GetChat(IMPPManager.Instance.Connection, customerJid, "", "chat");

                    TransferToLaborEvent.Invoke(this, _chat, customerChat);
                }
                toolBtnAddRoster.Visible = false;

                FrmExtendTabCtrl_TransferEvent(customerJid);

                // The save-as JID is built from the configured customer name plus "@" and the
                // gateway domain, not from customerJid.
                string customerCN = Config.BaseConfig.CustomerCN() + "@" + Config.ServerInfo.GateWayServer.Domain;
                _chat.SaveAsCustomerJid = new Jid(customerCN);

                string rosterRemarks = RosterRemarks.RosterRemarksManager.GetRosterRemarksByJid(customerCN, "");
                // Both lookups can return null. The matching title segment then stays empty.
                UserInfo customerCNUF = UserInfoManager.getUserInfo(customerCN, true);
                UserInfo customerUI = UserInfoManager.getUserInfo(customerJid, true);

                string grouptitle = "";
                string username = "";

                if (customerCNUF != null)
                {
                    grouptitle = customerCNUF.GetExpansion(UserInfoExpansionType.GroupTitle);
                }
                if (customerUI != null)
                {
                    username = customerUI.Name;
                }

                // The title joins remarks, agent name and group title with four spaces. Ampersands
                // are doubled, the WinForms escape for a literal &.
                this.Text = (rosterRemarks + "    " + username + "    " + grouptitle).Replace("&", "&&");
            }
            catch (Exception ex)
            {
                Loger.Error("QuestionListCtrl_TransferToLaborEvent", ex);
            }
        }

        /// <summary>
        /// 转接按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBtnTransfer_Click(object sender, EventArgs e)
        {
            // Any exception while opening the group dialog is caught and ignored, so the user sees
            // no message.
            try
            {
                // The dialog opens only when customer groups have been loaded. A null or empty
                // list gives a warning instead.
                if (_customerGroups != null && _customerGroups.Count > 0)
                {
                    var cg = new frmCustomerGroup(_customerGroups, _chat.OtherJid.Name, false);//人工客服
                    cg.TransferToLaborEvent += QuestionListCtrl_TransferToLaborEvent;
                    cg.Show();
                }
                else
                {
                    MessageBoxEx.Show("未检测到客服分组列表！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 事件 点击分组后的Evnet


        /// <summary>
        /// Jid在【客户问题列表】
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="groupId"></param> 
        private void QuestionListCtrl_QueryQuestionListByGroupId(string groupName, string groupId)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += QueryQuestionListWorker_DoWork;
            worker.RunWorkerCompleted += QueryQuestionListWorker_RunWorkerCompleted;
            // Order matters: DoWork reads index 0 as the group name and index 1 as the group id.
            worker.RunWorkerAsync(new List<string>() { groupName, groupId });
        }

        /// <summary>
        /// 获取问题列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryQuestionListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> paramList = (List<string>)e.Argument;
            string groupName = paramList[0];
            string groupId = paramList[1];
            QuestionListEntity list = QueryQuestionList(groupName, groupId);
            // The current customer groups are attached to a non-null result, so the list control
            // receives them together with the questions.
            if (list != null) list.Groups = _customerGroups;
            e.Result = list;
        }

        /// <summary>
        /// 获取问题列表之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueryQuestionListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The `is` check also rejects null, so a null result from QueryQuestionList shows the
            // no-question-list message.
            if (e.Result != null && e.Result is QuestionListEntity)
            {
                QuestionListEntity list = (QuestionListEntity)e.Result;
                // The control's send and transfer events are routed back to this form's handlers,
                // so picking a question sends it and transferring from the list follows the same
                // path as the transfer button.
                UCCustomerQuestionList ctrl = new UCCustomerQuestionList(list, this, true, false);//问题列表
                ctrl.SendQuestion += QuestionListCtrl_SendQuestion;
                ctrl.TransferToLaborEvent += QuestionListCtrl_TransferToLaborEvent;
                if (list != null)
                {
                    // The control is appended into the chat history box rather than shown as a
                    // separate window.
                    AppendToRichTxtBox("", ctrl, false);
                }
            }
            else
            {
                MessageBoxEx.Show("您选择的分组没有常见问题列表！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        } 
        #endregion

    }
}
