/*
 * Builds and maintains the signed-in user's list of group chat rooms, and hands out chat objects
 * for one-to-one and group conversations. GetLoginChatRoomList fills a shared static list from the
 * gateway's group-list endpoint, or from server bookmarks when that reply carries no data, then
 * links child rooms to parent groups using a second endpoint. GetChatRoomList later reconciles the
 * same static list against the rooms the MUC manager holds, adding new ones and pruning the rest.
 * GetChat and GetOpenChat map a chat type to the P2P or MUC manager.
 */
using com.OffLineMessage;
using com.vision.smack;
using com.vision.smack.muc;
using SELTEVIK.IMPP.DAL;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.control;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Framework;
using IMPP.Client.utils;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity;
using IMPP.Helper.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Utils
{
    public class UtilsChat
    {
        /// <summary>
        /// Grows across calls to GetLoginChatRoomList with no clearing, but a room already listed
        /// by bare JID is not added again. GetChatRoomList checks by bare JID before
        /// adding and also prunes.
        /// </summary>
        private static List<ChatRoom> _chatRoomList = new List<ChatRoom>();
        /// <summary>
        /// 获取当前登录用户所有工作组列表
        /// </summary>
        /// <returns></returns>
        public static List<ChatRoom> GetLoginChatRoomList(out bool apiSuccess)
        {
            // The outer try makes sure apiSuccess is assigned on every path, including exceptions,
            // and the finally block below runs whatever happens.
            try
            {
                WorkGroupManageHttp workGroupManageHttp = new WorkGroupManageHttp();
                HttpItem httpItem = ServiceManager.GetAuthHttpItem();
                // The gateway protocol, IP and port come from configuration, and the current
                // user's JID is passed as fromJid.
                string URL = string.Format("{0}://{1}:{2}/pweb/muc/getMyGroupListByToken?fromJid={3}&token=24434", IMPP.Client.Config.ServerInfo.GateWayServer.GetProtocol(), IMPP.Client.Config.ServerInfo.GateWayServer.IP.ToString(), IMPP.Client.Config.ServerInfo.GateWayServer.Port, IMPPManager.Instance.UserInfo.Jid);
                httpItem.URL = URL;
                var data = new HttpHelper().GetHtml(httpItem).Html;
                var jsonPwebWorkGroups = Json.ParseToObject<IMPP.Client.control.PwebWorkGroups>(data);
                // This name is shown for any room whose server-side name is blank or whitespace.
                var robotName = "（未命名工作组）";
                // A null parse result or a missing data array counts as an API failure and
                // switches to the bookmark fallback. An empty but present array still counts as
                // success.
                if (jsonPwebWorkGroups != null && jsonPwebWorkGroups.data != null)
                {
                    StringBuilder groupJidStr = new StringBuilder();
                    foreach (var item in jsonPwebWorkGroups.data)
                    {
                        // Entries without a JID are skipped entirely: no room, no log entry, no
                        // local save.
                        if (!string.IsNullOrWhiteSpace(item.jid))
                        {
                            // Only the discussion group type maps to INSTANT rooms. Every other
                            // value, including null, becomes RESERVED.
                            var groupType = item.groupType == GroupType.discussion.ToString() ? "INSTANT" : "RESERVED";
                            var chatrom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.jid, string.IsNullOrWhiteSpace(item.naturalname) ? robotName : item.naturalname, groupType);

                            chatrom.CompanyID = item.myEnterId;
                            chatrom.OwnerJid = item.creatorJID;
                            // IsInterconnectGroup is set only when the flag is present, and only
                            // the exact string "true" sets it to true. Otherwise the room's
                            // existing value is left unchanged.
                            if (item.roomExt != null && item.roomExt.INTERCONN != null) {
                                chatrom.IsInterconnectGroup = item.roomExt.INTERCONN == "true";
                            }
                            // The duplicate check compares bare JIDs. Example: with room@host
                            // already listed, room@host/res is not added a second time.
                            if (!_chatRoomList.Exists(p => p.ChatRoomJid.getBareJid() == chatrom.ChatRoomJid.getBareJid()))
                                _chatRoomList.Add(chatrom);

                            // Each accepted JID is followed by a comma, so "a,b," is logged for
                            // two rooms.
                            groupJidStr.Append(item.jid + ",");
                            chatrom.IsMyOwnGroup = true;
                            // Each room is also saved locally with its type, whether or not it was
                            // already in the list.
                            IMPPDAL.Instance.SaveGroupInfomation(new Jid(item.jid), groupType, false);
                        }
                    }
                    Loger.Debug("工作组列表：" + groupJidStr.ToString());
                    apiSuccess = true;
                }
                else
                {
                    apiSuccess = false;
                    // In the fallback, the room type comes from the JID prefix instead of the
                    // server's group type. Example: tmp123@host becomes INSTANT and abc@host
                    // becomes RESERVED.
                    var bookMarkConfences = IMPPManager.Instance.BookMarkManager.getBookMarks();
                    if (bookMarkConfences != null)
                    {
                        foreach (var item in bookMarkConfences)
                        {
                            var groupType = item.Jid.StartsWith("tmp") ? "INSTANT" : "RESERVED";
                            var chatrom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.Jid, string.IsNullOrWhiteSpace(item.Name) ? robotName : item.Name, groupType);
                            if (!_chatRoomList.Exists(p => p.ChatRoomJid.getBareJid() == chatrom.ChatRoomJid.getBareJid()))
                                _chatRoomList.Add(chatrom);
                            chatrom.IsMyOwnGroup = true;
                            IMPPDAL.Instance.SaveGroupInfomation(new Jid(item.Jid), groupType, false);
                        }
                    }
                }

                // Parent-group failures are caught and logged here, so they never change
                // apiSuccess or discard the rooms gathered above.
                try
                {
                    var grouprelation =
                        WorkGroupManageHttp.Address;
                    var url = string.Format("{0}/ifim/muc/groupRelation/queryParentGroupsByUserId", grouprelation);
                    var postData = string.Format("userJid={0}", IMPPManager.Instance.UserInfo.Jid);
                    var httpitem = ServiceManager.GetHttpItem(url, "POST", postData);
                    var httpresult = new HttpHelper().GetHtml
                        (httpitem);
                    dynamic parseJson = JSON.DynamicParse(httpresult.Html);
                    // The groups are read only when data.result equals "success". Any other reply
                    // is logged with its raw body.
                    if (parseJson != null && parseJson.data != null && parseJson.data.result == "success")
                    {
                        foreach (dynamic item in parseJson.data.groups)
                        {
                            // chatpa supplies the child room's name, which is stored in each
                            // parent's ChildGroup entry.
                            var chatpa = (ChatRoom)IMPPManager.Instance
                                .MucManager.GetChat(
                                IMPPManager.Instance.Connection,
                                item.groupJid, "", "RESERVED");

                            foreach (dynamic groupItem in item.parentGroups)
                            {
                                // The single-argument lookup runs before the four-argument GetChat
                                // call. A null here means the room was not held before that call,
                                // and only then is it named, flagged as a parent and added to the
                                // list.
                                var chatroom = IMPPManager.Instance.MucManager.GetChat(groupItem.groupjid);
                                var chat = (ChatRoom)IMPPManager.Instance
                                    .MucManager.GetChat(
                                    IMPPManager.Instance.Connection,
                                    groupItem.groupjid, "", "RESERVED");

                                if (chatroom == null)
                                {
                                    chat.Name = groupItem.groupname;
                                    chat.IsParentGroup = true;
                                    _chatRoomList.Add(chat);
                                }
                                // Dictionary Add throws on a key that is already present. That
                                // exception is caught by the inner catch and stops the rest of the
                                // parent-group pass.
                                chat.Groups.Add(item.groupJid,
                                    new com.vision.smack.muc.ChildGroup(
                                        item.groupJid,
                                        chatpa.Name));
                            }
                        }
                    }
                    else
                    {
                        Loger.Info("查询父群列表失败：" + httpresult.Html);
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error("queryParentGroups", ex);
                }
            }
            catch (Exception ex)
            {
                apiSuccess = false;
                Loger.Error(ex);
            }
            finally
            {
                // The offline-message manager is told groups are loaded even when both requests
                // failed.
                OfflineMessageManager.IsGroupLoaded = true;
            }
            // The same static list instance is returned every time, so callers share its later
            // changes.
            return _chatRoomList;
        }

        /// <summary>
        /// 获取当前登录用户所有聊天室列表
        /// </summary>
        /// <returns>聊天室列表</returns>
        public static List<ChatRoom> GetChatRoomList()
        {
            // JidChats is enumerated as DictionaryEntry items, so it is a non-generic dictionary
            // of rooms. When it is null the list is returned unchanged.
            var jidChats = IMPPManager.Instance.MucManager.JidChats;
            if (jidChats != null)
            {
                foreach (var item in jidChats)
                {
                    var chatrom = (ChatRoom)((System.Collections.DictionaryEntry)item).Value;
                    // Only rooms whose JID name starts with "reserved" or "tmp" are added here.
                    // Others already in the list still pass through the pruning below.
                    if (chatrom.ChatRoomJid.Name.StartsWith("reserved") ||
                        chatrom.ChatRoomJid.Name.StartsWith("tmp"))
                    {
                        if (!_chatRoomList.Exists(
                            p =>
                                p.ChatRoomJid.getBareJid() ==
                                chatrom.ChatRoomJid.getBareJid()))
                        {
                            _chatRoomList.Add(chatrom);
                        }
                    }
                }

                // Removals are collected first and applied afterwards, because changing a List
                // during foreach throws InvalidOperationException.
                var removeList = new List<ChatRoom>();
                foreach (var item in _chatRoomList)
                {
                    // Contains on the dictionary tests keys. A room is dropped once its bare JID
                    // is no longer held by the MUC manager.
                    if (!jidChats.Contains(item.ChatRoomJid.getBareJid()))
                    {
                        removeList.Add(item);
                    }
                    else
                    {
                        // A room is also dropped when its owner's user info cannot be found, or
                        // when the owner's company ID is not among the configured companies.
                        var ownerJid = UserInfoManager.getUserInfo(item.OwnerJid, true);
                        if (ownerJid == null || !IMPP.Client.Config.Companys.Any(n => n.ID == ownerJid.CompanyID))
                        {
                            removeList.Add(item);
                        }
                    }
                }
                foreach (var removeItem in removeList)
                {
                    // RemoveAll by bare JID also removes any other entries that share that JID.
                    _chatRoomList.RemoveAll(
                        p => p.ChatRoomJid.getBareJid() == removeItem.ChatRoomJid.getBareJid());
                }
            }

            return _chatRoomList;
        }
        /// <summary>
        /// 获取当前登录用户特定联系人的聊天容器
        /// </summary>
        /// <param name="jid">指定的jid</param>
        /// <returns>返回获取的聊天容器</returns>
        public static Chat GetChat(string jid, UtilsEnum.ChatType chatType)
        {
            // Both methods return null for any chat type not listed in their switch.
            Chat chat = null;
            var xmppConnection = IMPPManager.Instance.Connection;
            switch (chatType)
            {
                case UtilsEnum.ChatType.Lixin:
                    // The P2P call passes null for the last two arguments. Only the MUC calls pass
                    // a room type, RESERVED or INSTANT.
                    chat = IMPPManager.Instance.P2PChatManager.GetChat(xmppConnection, jid, null, null);
                    break;
                case UtilsEnum.ChatType.ReservedChatRoom:
                    chat = IMPPManager.Instance.MucManager.GetChat(xmppConnection, jid, null, "RESERVED");
                    break;
                case UtilsEnum.ChatType.RegularChatRoom:
                    chat = IMPPManager.Instance.MucManager.GetChat(xmppConnection, jid, null, "INSTANT");
                    break;
            }

            return chat;
        }

        //得到当前已经打开的对话框
        public static Chat GetOpenChat(string jid, UtilsEnum.ChatType chatType)
        {
            Chat chat = null;
            var xmppConnection = IMPPManager.Instance.Connection;
            switch (chatType)
            {
                case UtilsEnum.ChatType.Lixin:
                    // Unlike GetChat, these lookups pass only the JID, with no connection or room
                    // type. Reserved and regular rooms share one MUC lookup.
                    chat = IMPPManager.Instance.P2PChatManager.GetChat(jid);
                    break;
                case UtilsEnum.ChatType.ReservedChatRoom:
                case UtilsEnum.ChatType.RegularChatRoom:
                    chat = IMPPManager.Instance.MucManager.GetChat(jid);
                    break;
            }
            return chat;
        }
    }
}
