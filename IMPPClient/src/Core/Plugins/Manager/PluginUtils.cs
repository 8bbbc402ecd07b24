/*
 * Fills a chat window's right-click menu with plugin menu items for one chat message.
 * LoadPluginContextMenu picks each plugin's single-chat or group-chat item list. It then calls
 * GetMsgTextByGuid to load the message record by guid, filter out unsupported kinds and collect
 * the chat's users. Finally it stores users and text on every item before adding it to the strip.
 * For the task plugin, GetContextInfo replaces the plain text with an XML-serialized ConvertInfo
 * that wraps a JSON description of the chat. Items are shared plugin instances, so their stored
 * data always reflects the last menu load.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using IMPP.Model.ChatRecord;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Common;
using IMPP.Common.Json;
using System.Collections.Generic;

using IMPP.Client.utils;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Framework.DataBase.ChatRecord;
using SELTEVIK.IMPP.DAL;
using IMPP.Interface;
using System.Web.Script.Serialization;
using IMPP.Helper;

namespace IMPP.Client.Core.Plugins.Manager
{
    internal class PluginUtils
    {
        /// <summary>
        /// 根据插件信息加载聊天窗口单聊群聊右键菜单
        /// </summary>
        /// <param name="cmsOneRout"></param>
        /// <param name="guid"></param>
        /// <param name="cType"></param>
        public static void LoadPluginContextMenu(ContextMenuStrip cmsOneRout, string guid, com.vision.smack.Chat cType)
        {
            List<IMPlugin> lPlugin = PluginManager.GetInstance().GetPluginList();
            if (lPlugin != null && lPlugin.Count > 0)
            {
                foreach (IMPlugin plugin in lPlugin)
                {
                    ArrayList arrContextMenu = null;
                    // Only P2PChat and ChatRoom select a list; any other chat type leaves it null
                    // and skips the plugin.
                    if (cType is com.vision.smack.P2PChat)
                    {
                        arrContextMenu = plugin.ChatContextMenu;
                    }
                    else if (cType is ChatRoom)
                    {
                        arrContextMenu = plugin.GroupChatContextMenu;
                    }
                    if (arrContextMenu != null && arrContextMenu.Count > 0 && !string.IsNullOrWhiteSpace(guid))
                    {
                        List<UserInfo> listUInfo = null;
                        object msg = null;
                        // The lookup runs once for each plugin that has items. An empty result
                        // hides all of that plugin's items. This happens for an unsupported or
                        // recalled message, a file, voice or super message, or a caught exception.
                        string messageContent = GetMsgTextByGuid(cmsOneRout, guid, cType, ref listUInfo, out msg);
                        if (!string.IsNullOrWhiteSpace(messageContent))
                        {
                            foreach (ChatContextMenuItem contextMenu in arrContextMenu)
                            {
                                if (contextMenu != null)
                                {
                                    // The ID is matched to the task plugin ignoring case; only
                                    // that plugin receives the serialized ConvertInfo instead of
                                    // the plain text.
                                    if (plugin.PluginID.ToUpper() == "plugins.task".ToUpper())
                                    {
                                        string chatText = GetContextInfo(messageContent, contextMenu, cType, msg);
                                        contextMenu.SetUserInfo(listUInfo, chatText);
                                    }
                                    else
                                    {
                                        contextMenu.SetUserInfo(listUInfo, messageContent);
                                    }
                                    cmsOneRout.Items.Add(contextMenu);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a dictionary with keys user (own Jid), msgText, sender and either groupId or
        /// participant, plus condition keys. It then wraps it in a one-element list and serializes
        /// it to JSON. For example, this gives
        /// [{"user":"me@x","msgText":"hi","sender":"s","groupId":"r@x"}]. That JSON becomes
        /// ConvertContent of an XML-serialized ConvertInfo.
        /// </summary>
        private static string GetContextInfo(string msgText, ChatContextMenuItem menuItem, 
            com.vision.smack.Chat cType, object msg)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("user", IMPPManager.Instance.UserInfo.Jid);
            dic.Add("msgText", CommonTools.DealSpecialChar(msgText));
            ChatRoom c = cType as ChatRoom;
            List<Dictionary<string, string>> lData;
            if (c != null)
            {
                // msg is the record GetMsgTextByGuid returned, typed by chat kind:
                // tblMsgGroupPersonMsg here, tblPersonMsg in the single-chat branch.
                tblMsgGroupPersonMsg personMsg = msg as tblMsgGroupPersonMsg;
                dic.Add("sender", personMsg.SndPersonId);
                dic.Add("groupId", c.Extend.RoomJid);
                if (menuItem != null && menuItem.Condition != null && menuItem.Condition.Count > 0)
                {
                    foreach(string key in menuItem.Condition)
                    {
                        // Only condition keys present in the room's extends are copied; missing
                        // keys are left out of the payload.
                        if (c.Extend.Extends.ContainsKey(key))
                        {
                            dic.Add(key, c.Extend.Extends[key]);
                        }
                    }
                }
            }
            else
            {
                P2PChat p2p = cType as P2PChat;
                dic.Add("participant", p2p.OtherJid.getBareJid());
                tblPersonMsg personMsg = msg as tblPersonMsg;
                dic.Add("sender", personMsg.SndPersonId);
                if(menuItem != null && menuItem.Condition != null && menuItem.Condition.Count > 0)
                {
                    // If the other user is not found, no condition keys are added; otherwise every
                    // key is added with whatever GetExpansion returns.
                    UserInfo user = UserInfoManager.getUserInfo(p2p.OtherJid.getBareJid(), true);
                    if (user != null)
                    {
                        foreach(string key in menuItem.Condition)
                        {
                            dic.Add(key, user.GetExpansion(key));
                        }
                    }
                }
            }

            JavaScriptSerializer js = new JavaScriptSerializer();
            lData = new List<Dictionary<string, string>> { dic };
            string str = js.Serialize(lData);
            // ConvertType gets a fresh GUID on each call, so two loads of the same menu yield
            // different payloads.
            return CommonTools.XMLSerialize<ConvertInfo>(new ConvertInfo
            {
                OptType = menuItem.OptType,
                ConvertType = System.Guid.NewGuid().ToString(),
                OptPcUrl = menuItem.OptPcUrl,
                ConvertContent = str
            });
        }


        /// <summary>
        /// Returns the display text of the message with the given guid, or empty when the message
        /// should offer no plugin items. It also fills listUInfo with the chat's known users and
        /// msg with the raw record. Exceptions are logged and turned into an empty result.
        /// </summary>
        public static string GetMsgTextByGuid(ContextMenuStrip cmsOneRout, string guid, com.vision.smack.Chat cType, ref List<UserInfo> listUInfo, out object msg)
        {
            msg = null;
            string messageContent = string.Empty;
            try
            {
                // Exact type comparison: a subclass of P2PChat or ChatRoom matches neither branch,
                // leaving content empty and listUInfo untouched.
                if (cType.GetType() == typeof(com.vision.smack.P2PChat))
                {
                    com.vision.smack.P2PChat chat = cType as com.vision.smack.P2PChat;
                    if (chat != null)
                    {
                        // A new list replaces whatever the caller passed in; it holds the other
                        // party only if that user is in the cache.
                        listUInfo = new List<UserInfo>();
                        UserInfo user = UserInfoManager.GetUserInfoCache(chat.OtherJid.getBareJid());
                        if (user != null)
                        {
                            listUInfo.Add(user);
                        }
                    }
                    tblPersonMsg messg = ChatRecordDbHelper.GetPersonMessaeByID(guid);
                    msg = messg;
                    // Single-chat messages are skipped when burn-after-read or recalled, or when
                    // the type contains FILE or VOICE or equals SUPERMESSAGE. Reply messages fall
                    // through to the next branch.
                    if (messg != null && !messg.BurnAfterRead && !messg.MsgRecaptionState 
                        && !messg.MsgType.Contains("FILE") && !messg.MsgType.Contains("VOICE") 
                        && !messg.MsgType.Equals("SUPERMESSAGE")
                        && !messg.MsgType.Equals("REPLYMESSAGE"))
                    {
                        messageContent = messg.MsgText;
                    }
                    else if(messg != null && messg.MsgType.Equals("REPLYMESSAGE"))
                    {
                        // Reply messages store JSON in MsgText; only its body is shown, or empty
                        // if parsing yields null.
                        ReplyMessageEntity replayMsg = Json.ParseToObject<ReplyMessageEntity>(messg.MsgText);
                        messageContent = replayMsg != null ? replayMsg.body : string.Empty;
                    }
                }
                else if (cType.GetType() == typeof(com.vision.smack.muc.ChatRoom))
                {
                    com.vision.smack.muc.ChatRoom chat = cType as com.vision.smack.muc.ChatRoom;
                    if (chat != null)
                    {
                        listUInfo = new List<UserInfo>();
                        // Occupant values are cast to Occupant; each cached user other than the
                        // current user object is added.
                        foreach (object op in chat.Occupants.Values)
                        {
                            UserInfo user = UserInfoManager.GetUserInfoCache(((Occupant)op).Jid);
                            if (user != null && user != IMPPManager.Instance.UserInfo)
                            {
                                listUInfo.Add(user);
                            }
                        }
                    }
                    tblMsgGroupPersonMsg messg = IMPPDAL.Instance.GetGroupMessaeByID(guid);
                    msg = messg;
                    // Unlike single chat, group messages are not checked for burn-after-read, and
                    // reply handling sits inside the same filter.
                    if (messg != null && !messg.MsgRecaptionState 
                        && !messg.MsgType.Contains("FILE") 
                        && !messg.MsgType.Contains("VOICE") 
                        && !messg.MsgType.Equals("SUPERMESSAGE"))
                    {
                        if (messg.MsgType == "REPLYMESSAGE")
                        {
                            ReplyMessageEntity customMessage = Json.ParseToObject<ReplyMessageEntity>(messg.MsgText);
                            if (customMessage != null && customMessage.body != null)
                            {
                                messageContent = customMessage.body;
                            }
                        }
                        else
                        {
                            messageContent = messg.MsgText;
                        }
                    }
                }
                // Non-empty text goes through getMessageContent and then ImgToStr, in that order.
                if (!string.IsNullOrWhiteSpace(messageContent))
                {
                    messageContent = FrmUtils.getMessageContent(messageContent);
                    messageContent = FrmUtils.ImgToStr(messageContent);
                }
            }
            catch (NullReferenceException ex)
            {
                // Both handlers log and return empty, so a failed lookup hides plugin items
                // instead of breaking the menu. msg may already hold the record.
                Loger.Error("聊天窗口右键加载插件项", ex);
                messageContent = string.Empty;
            }
            catch (Exception ex)
            {
                Loger.Error("聊天窗口右键加载插件项", ex);
                messageContent = string.Empty;
            }

            return messageContent;
        }
    }
}
