/*
 * Runs as a background worker's DoWork handler when the user leaves a reserve chat room. It first
 * posts to the work-group HTTP service to delete this member's authorization in the room's parent
 * groups. Only if that reply reports "success" does it query the room's parent groups. It then
 * closes the open chat window of each parent the user no longer occupies, either directly or
 * through any of its child groups. Failed replies and exceptions are logged rather than thrown, so
 * the worker completes either way.
 */
using System;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using Microsoft.CSharp.RuntimeBinder;
using IMPP.Client;
using IMPP.Client.Business;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Forms;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Interface;
using IMPP.Service;
using IMPP.Util;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.muc;
using ChatRoom = com.vision.smack.muc.ChatRoom;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        private void ExitWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                var workGroupUrl = WorkGroupManageHttp.Address;
                // The endpoint path is appended to the configured work-group base address with a
                // single slash.
                var httpUrl = string.Format("{0}/{1}", workGroupUrl, "ifim/muc/groupRelation/deleteLeftMemberAuth");
                var groupJid = _chatRoom.ChatRoomJid.getBareJid();
                // The member is identified by the full JID, meaning the user's JID plus the
                // current connection resource, while the group uses the room's bare JID.
                var memberJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                var stritem = string.Format("{0}={1}&{2}={3}", "groupJid", groupJid, "memberJid", memberJid);
                var httpitem = ServiceManager.GetHttpItem(httpUrl, "POST", stritem);
                var httpResult = new HttpHelper().GetHtml(httpitem);
                dynamic data = JSON.DynamicParse(httpResult.Html);
                // Parent groups are looked up only after the authorization deletion succeeds;
                // otherwise the raw reply is logged in the else branch.
                if (data != null && data.data != null && data.data.result == "success")
                {
                    #region 查询父群并关闭父群窗口
                    // This inner try makes a failure in the parent query log under its own tag
                    // instead of reaching the outer handler.
                    try
                    {
                        var url2 = string.Format("{0}/{1}", workGroupUrl, "ifim/muc/groupRelation/queryParentGroups");
                        var item = string.Format("{0}={1}", "groupJid", _chatRoom.ChatRoomJid.getBareJid());
                        var httpitem1 = ServiceManager.GetHttpItem(url2, "POST", item);
                        var result = new HttpHelper().GetHtml(httpitem1);
                        dynamic json = JSON.DynamicParse(result.Html);
                        if (json != null && json.data != null && json.data.result == "success")
                        {
                            //如果存在父群
                            if (json.data.groupList != null)
                            {
                                foreach (var groupJid2 in json.data.groupList)
                                {
                                    // Parent entries without a group JID are skipped.
                                    if (string.IsNullOrEmpty(groupJid2.groupjid))
                                        continue;
                                    // A null result is skipped by the check below, so only parent
                                    // rooms held by the local MUC manager are examined.
                                    var chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(groupJid2.groupjid);
                                    // A parent is a candidate for closing only when the user is no
                                    // longer one of its direct occupants.
                                    if (chatRoom != null && !chatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                                    {
                                        // The flag is set when the user still occupies any child
                                        // group of this parent. For example, with children A and B
                                        // and the user still in B, the flag becomes true and the
                                        // parent window stays open.
                                        var flag = false;
                                        foreach (ChildGroup cgInfo in chatRoom.Groups.Values)
                                        {
                                            var cc2 = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(cgInfo.Jid);
                                            if (cc2 != null && cc2.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                                            {
                                                flag = true;
                                                break;
                                            }
                                        }
                                        if (!flag)
                                        {
                                            var chatForm = UtilsForm.GetChatOpenForm(chatRoom);
                                            if (chatForm != null)
                                            {
                                                //关闭父群聊天界面
                                                chatForm.BeginInvoke(new Action(chatForm.Close));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Loger.Info("查询父群接口访问失败：" + result.Html);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("QueryParentGoups_DoWork", ex);
                    }
                    #endregion
                }
                else
                {
                    #region 日志打印
                    Loger.Info("删除成员所在父群授权接口访问失败：" + httpResult.Html);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // This catch covers the deletion request and its parsing, so exceptions never
                // escape the worker.
                Loger.Error("ExitWorker_DoWork", ex);
            }
        }
    }
}
