/*
 * Keeps one chat window per chat object in a static Hashtable and routes requests to open a
 * conversation through it. The ShowChat entry points resolve a chat from a JID or user, apply
 * permission checks, close a matching burn-after-read window, then call GetChatCreateForm, which
 * returns the registered form or builds, registers and hooks a new one. Each new form's
 * FormClosing handler removes its entry, and the transfer-to-labor handler moves a form to a new
 * chat key, so closed windows leave the table. The Check methods separately gate chats on the
 * configured interconnected company list.
 */
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Core.Plugins;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Helper.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ChatManager.BaseControl;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Utils
{
    public class UtilsForm
    {
        #region 对话窗体

        /// <summary>
        /// Maps each Chat key, compared through the Chat's own Equals and hash code, to its open
        /// frmChatBase; every Add is guarded by a ContainsKey check, so a chat has at most one
        /// window.
        /// </summary>
        private static Hashtable htableOpenForms = new Hashtable(); 
        /// <summary>
        /// 返回打开的聊天窗体
        /// </summary>
        /// <returns>窗体列表</returns>
        public static List<frmChatBase> GetOpenChatList()
        {
            // Copies the values into a new list, so callers can iterate while forms close; the
            // order follows the Hashtable's enumeration and carries no meaning.
            List<frmChatBase> formList = new List<frmChatBase>();

            foreach (DictionaryEntry de in htableOpenForms)
            {
                formList.Add((frmChatBase)de.Value);
            }

            return formList;
        }

        /// <summary>
        /// 消息列表是否包含窗体
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public static bool ContainsFrm(com.vision.smack.Chat chat)
        {
            // Hash lookup on the chat key; true only while a window for that chat is registered.
            return htableOpenForms.Contains(chat);
        }

        /// <summary>
        /// 根据聊天对象获取聊天窗体
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public static frmChatBase GetChatOpenForm(com.vision.smack.Chat chat)
        {
            frmChatBase chatFrm = null;

            // Linear scan using Equals on each key; returns null when no window is registered for
            // the chat.
            foreach (DictionaryEntry de in htableOpenForms)
            {
                if (de.Key.Equals(chat))
                {
                    chatFrm = (frmChatBase)de.Value;
                    break;
                }
            }

            return chatFrm;
        }

        /// <summary>
        /// 判断是否已经打开聊天窗口
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static bool CheckP2PChatInterworking(UserInfo userInfo)
        {
            // 判断互联状态，不允许发起会话
            if (userInfo == null)
            {
                // A null user means the user lookup failed, so the chat is refused after the
                // warning.
                IMPP.UI.MessageBoxEx.Show("获取信息失败，无法进行会话。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The user's company must appear in the configured Companys list; otherwise the
            // interconnection counts as broken.
            if (!IMPP.Client.Config.Companys.Any(n => n.ID == userInfo.CompanyID))
            {
                IMPP.UI.MessageBoxEx.Show("已断开互联，无法进行会话。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根绝会话Jid判断会话用户互联
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static bool CheckInterConnection(com.vision.smack.Jid jid)
        {
            String companyId = IMPPDAL.Instance.GetChatCompanyInfomation(jid);
            // A blank or missing company ID passes; only a known ID absent from Config.Companys
            // blocks the chat with a warning.
            if (!string.IsNullOrWhiteSpace(companyId) && !Client.Config.Companys.Any(n => n.ID == companyId))
            {
                IMPP.UI.MessageBoxEx.Show("已断开互联，无法进行会话！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 已有聊天框则返回聊天框否则打开新聊天框
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="userInfoList"></param>
        /// <param name="pluginInfo">窗体菜单插件信息</param>
        /// <returns>聊天窗体</returns>
        public static frmChatBase GetChatCreateForm(com.vision.smack.Chat chat, List<UserInfo> userInfoList = null, bool isHintOfflineMember = false, string pluginInfo = "")
        {
            frmChatBase frmChat = null;
            lock (htableOpenForms)//多线程加对象锁
            {
                // Lookup and insert run under the same lock, so two threads opening the same chat
                // cannot both reach Add, which throws on a duplicate key.
                if (htableOpenForms.ContainsKey(chat))
                {
                    frmChat = (frmChatBase)htableOpenForms[chat];
                    // For a window that is already open, only the plugin tab is reloaded with
                    // pluginInfo; the first branch tests the chat type, the other two test the
                    // form type.
                    if (chat is P2PChat)
                    {
                        ((frmChat as frmP2PChat)).LoadPluginTabCtrl(pluginInfo);
                    }
                    else if (frmChat is frmReserveChatRoom)
                    {
                        ((frmChat as frmReserveChatRoom)).LoadPluginTabCtrl(pluginInfo);
                    }
                    else if (frmChat is frmTempChatRoom)
                    {
                        ((frmChat as frmTempChatRoom)).LoadPluginTabCtrl(pluginInfo);
                    }
                }
                else
                {
                    if (chat is P2PChat)
                    {
                        frmP2PChat frmP2P = new frmP2PChat(chat, pluginInfo, "");
                        // A P2P form whose other party cannot be resolved is never registered or
                        // returned; the null result makes ShowChatFrm show the invalid-or-departed
                        // contact message.
                        if (frmP2P.getOtherUserInfo() != null)
                        {
                            frmP2P.FormClosing += frmChat_FormClosing;
                            frmP2P.TransferToLaborEvent += P2pChat_TransferToLaborEvent;
                            htableOpenForms.Add(chat, frmP2P);
                            frmChat = frmP2P;
                        }
                    }
                    else
                    {
                        // Any non-P2P chat is cast to ChatRoom; the cast throws
                        // InvalidCastException for other Chat types.
                        ChatRoom chatRoom = (com.vision.smack.muc.ChatRoom)chat;
                        frmChatRoom frmChatRoom = null;
                        //根据Type 将聊天室分为两种
                        if ("RESERVED" == chatRoom.Type)
                        {
                            frmChatRoom = new frmReserveChatRoom(chatRoom, userInfoList, pluginInfo);
                        }
                        else
                        {
                            // Any Type other than exactly "RESERVED" (case-sensitive) gets a
                            // temporary room, which is the only kind that receives
                            // isHintOfflineMember.
                            frmChatRoom = new frmTempChatRoom(chatRoom, userInfoList, isHintOfflineMember, pluginInfo);
                        }
                        // Room forms are always created and registered, with no resolution check
                        // and without the transfer handler, which only P2P forms use.
                        frmChatRoom.FormClosing += frmChat_FormClosing;
                        htableOpenForms.Add(chat, frmChatRoom);
                        frmChat = frmChatRoom;
                    }
                }
            }

            return frmChat;
        }

        /// <summary>
        /// 根据聊天对象展示聊天窗体（带等级判断）
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="ignorLevel">忽略等级</param>
        /// <returns></returns>
        public static frmChatBase ShowChatFrmLevel(com.vision.smack.Chat chat, bool ignorLevel = false)
        {
            frmChatBase frmchat = null;
            // P2P chats without ignorLevel are rerouted through the UserInfo overload, which looks
            // up the other party by bare JID and runs the level check; with ignorLevel set they go
            // straight to ShowChatFrm.
            if (chat is P2PChat && !ignorLevel)
            {
                frmchat = ShowChatFrmLevel(UserInfoManager.getUserInfo(((P2PChat)chat).OtherJid.getBareJid(), true), ignorLevel);
            }
            else
            {
                //工作组会话已解散时不再打开聊天框
                if (chat is ChatRoom)
                {
                    ChatRoom room = (ChatRoom)chat;
                    string workGroupJid = room.ChatRoomJid.getBareJid();
                    // For a dissolved work group no window opens and null is returned once its
                    // messages are consumed.
                    if (IMPPManager.Instance.MucManager.IsWorkGroupDisolvedByJid(workGroupJid))
                    {
                        //处理消息为已读状态
                        IMPPManager.Instance.GetMessageCenter().MessageConsume(room);
                        return frmchat;
                    }
                }
                frmchat = ShowChatFrm(chat);
            }
            return frmchat;
        }

        /// <summary>
        /// 根据聊天对象展示聊天窗体（带等级判断）
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ignorLevel">忽略等级</param>
        /// <returns></returns>
        public static frmChatBase ShowChatFrmLevel(UserInfo userInfo, bool ignorLevel = false)
        {
            if (userInfo != null)
            {
                XMPPConnection connection = IMPPManager.Instance.Connection;
                // The chat is fetched with the JID passed in, before userInfo may be replaced by
                // the fresh lookup below.
                com.vision.smack.Chat chatApp = IMPPManager.Instance.P2PChatManager.GetChat(connection, userInfo.Jid);
                try
                {
                    if (userInfo.EmpExArray == null)
                    {
                        //如果空对象重新获取
                        userInfo = UserInfoManager.getUserInfo(userInfo.Jid, false);
                    }
                    //ChanelJid 等级判断
                    string otherLevel = userInfo.GetExpansion(UserInfoExpansionType.ChanelJid);
                    string selfeLevel = IMPPManager.Instance.UserInfo.GetExpansion(UserInfoExpansionType.ChanelJid);
                    // An empty level counts as 1; a non-numeric value makes int.Parse throw, which
                    // the general catch logs and turns into null.
                    int otherId = string.IsNullOrEmpty(otherLevel) ? 1 : int.Parse(otherLevel);
                    int selfeId = string.IsNullOrEmpty(selfeLevel) ? 1 : int.Parse(selfeLevel);
                    int crossId = IMPP.Client.Config.BaseConfig.ChatLevelCross();
                    // Allowed while the other level is at most selfeId + crossId - 1. Example:
                    // self 1 and cross 2 let levels 1 and 2 through, while other level 3 gives 1 +
                    // 2 - 1 = 2 < 3 and is refused with a warning.
                    if ((selfeId + crossId - 1) < otherId)
                    {
                        IMPP.UI.MessageBoxEx.Show("您暂时不能与该人员进行会话，如需会话请联系管理员！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return null;
                    }
                }
                catch (NullReferenceException nEx)
                {
                    // Any failure in the lookup, the level reads or the parsing is logged and
                    // yields null, with no message shown to the user.
                    Loger.Error("ShowChatFrm", nEx);
                    return null;
                }
                catch (Exception ex)
                {
                    Loger.Error("ShowChatFrm", ex);
                    return null;
                }
                return ShowChatFrm(chatApp);
            }
            return null;
        }

        /// <summary>
        /// 根据聊天对象展示聊天窗体
        /// </summary>
        /// <param name="chatJid">会话JId</param>
        /// <returns></returns>
        public static frmChatBase ShowChatFrm(string chatJid, List<UserInfo> userInfoList = null, bool isHintOfflineMember = false)
        {
            // A bare chat JID is resolved as a DISCUSSION chat; ShowChatFrmAll takes the chat type
            // from the caller.
            return ShowChatFrm(UtilsChat.GetChat(chatJid, UtilsEnum.ChatType.DISCUSSION), userInfoList, isHintOfflineMember);
        }

        /// <summary>
        /// Like ShowChatFrm(string), but the caller picks the chat type, P2P by default, and may
        /// pass plugin info; isHintOfflineMember is always false here.
        /// </summary>
        public static frmChatBase ShowChatFrmAll(string chatJid, UtilsEnum.ChatType chatType = UtilsEnum.ChatType.P2P, List<UserInfo> userInfoList = null, string pluginInfo = "")
        {
            return ShowChatFrm(UtilsChat.GetChat(chatJid, chatType), userInfoList, false, pluginInfo);
        }

        /// <summary>
        /// Opens a chat with an extra tab described by extendJson. isFrmOpened is set from
        /// LoadExtendTabCtrl only for an already open P2P window and stays false for a new one.
        /// Only P2P windows are created here, so a room with no open window yields null. Any
        /// exception is logged and returns null.
        /// </summary>
        public static frmChatBase ShowChatWithExtendTab(string chatJid, string extendJson, ref bool isFrmOpened, UtilsEnum.ChatType chatType = UtilsEnum.ChatType.P2P)
        {
            try
            {
                isFrmOpened = false;
                com.vision.smack.Chat chat = UtilsChat.GetChat(chatJid, chatType);
                FrmMessageReadBurned frmcurrMeg = FrmMessageReadBurned.GetInstance();
                P2PChat otherChat = null;
                // Comparing the type name matches P2PChat exactly and not subclasses, unlike the
                // is checks further down.
                if (chat.GetType().Name == "P2PChat")
                {
                    otherChat = (P2PChat)chat;
                    //立即阅读->阅后即焚->关闭
                    if (frmcurrMeg != null)
                    {
                        // Only a burn-after-read window on the same other JID is closed, and
                        // frmCloseTab is cleared before OnCloseClick runs.
                        if (frmcurrMeg.chat.OtherJid == otherChat.OtherJid)
                        {
                            frmcurrMeg.frmCloseTab = false;
                            frmcurrMeg.OnCloseClick();
                        }
                    }
                }
                frmChatBase frmChat = null;
                //多线程加对象锁
                lock (htableOpenForms)
                {
                    //已有窗体则加载扩展页签
                    if (htableOpenForms.ContainsKey(chat))
                    {
                        frmChat = (frmChatBase)htableOpenForms[chat];
                        if (chat is P2PChat)
                        {
                            isFrmOpened = ((frmChat as frmP2PChat)).LoadExtendTabCtrl(extendJson);
                        }
                    }
                    else
                    {
                        //创建聊天窗体
                        if (chat is P2PChat)
                        {
                            // A new window gets no plugin info here, only the extend JSON, and is
                            // registered with the same close and transfer handlers as in
                            // GetChatCreateForm.
                            frmP2PChat frmP2P = new frmP2PChat(chat, "", extendJson);
                            if (frmP2P.getOtherUserInfo() != null)
                            {
                                frmP2P.FormClosing += frmChat_FormClosing;
                                frmP2P.TransferToLaborEvent += P2pChat_TransferToLaborEvent;
                                htableOpenForms.Add(chat, frmP2P);
                                frmChat = frmP2P;
                            }
                        }
                    }
                }

                //展示窗口
                if (frmChat != null)
                {
                    frmChat.Show();
                    frmChat.Activate();
                }
                else
                {
                    //对方离职排除（讨论组）
                    if (chat is P2PChat)
                    {
                        P2PChat p2pChat = chat as P2PChat;
                        // No warning is shown when the other party's name is null or equals the
                        // user's own name.
                        if (p2pChat != null && p2pChat.OtherJid.Name != null && !p2pChat.OtherJid.Name.Equals(p2pChat.myJid.Name))
                        {
                            IMPP.UI.MessageBoxEx.Show("该联系人已失效或离职。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Ends as true in both branches, so the chat is marked as having a window even
                // when none was created.
                chat.ConsumeFormOpened = chat.ConsumeFormOpened ? chat.ConsumeFormOpened : true;

                return frmChat;
            }
            catch (Exception exception)
            {
                Loger.Error("ShowChatWithExtendTab", exception);
                return null;
            }
        }

        /// <summary>
        /// Finds an already joined room by comparing bare JIDs, so any resource part of jid is
        /// ignored; returns null when there is no room list or no match, and never creates a room.
        /// </summary>
        public static com.vision.smack.Chat GetChatRoomWithOutCreate(string jid, UtilsEnum.ChatType chatType)
        {
            List<com.vision.smack.muc.ChatRoom> chatRooms = UtilsChat.GetChatRoomList();
            Jid roomJid = new Jid(jid);
            if (chatRooms == null || chatRooms.Count == 0)
            {
                return null;
            }
            return chatRooms.FirstOrDefault(n => n.ChatRoomJid.getBareJid() == roomJid.getBareJid());
        }

        /// <summary>
        /// 根据聊天对象展示聊天窗体
        /// </summary>
        /// <param name="chat"></param> 
        /// <param name="userInfoList"></param>
        /// <param name="isHintOfflineMember"></param> 
        /// <param name="pluginInfo">窗体菜单插件信息</param>
        /// <returns></returns>
        public static frmChatBase ShowChatFrm(com.vision.smack.Chat chat, List<UserInfo> userInfoList = null, bool isHintOfflineMember = false, string pluginInfo = "")
        {
            FrmMessageReadBurned frmcurrMeg = FrmMessageReadBurned.GetInstance();
            P2PChat otherChat = null;
            if (chat.GetType().Name == "P2PChat")
            {
                otherChat = (P2PChat)chat;
                //立即阅读->阅后即焚->关闭
                if (frmcurrMeg != null)
                {
                    if (frmcurrMeg.chat.OtherJid == otherChat.OtherJid)
                    {
                        frmcurrMeg.frmCloseTab = false;
                        frmcurrMeg.OnCloseClick();
                    }
                }
            }

            // Reuses or creates the window; null comes back only for a P2P chat whose contact
            // could not be resolved.
            frmChatBase frmChat = GetChatCreateForm(chat, userInfoList, isHintOfflineMember, pluginInfo);
            if (frmChat != null)
            {
                // A reused window may be minimized, so it is restored to Normal before Show and
                // Activate bring it to the front.
                frmChat.WindowState = FormWindowState.Normal;
                frmChat.StartPosition = FormStartPosition.CenterScreen;
                frmChat.Show();
                frmChat.Activate();
            }
            else
            {
                if (chat is P2PChat)
                {
                    P2PChat p2pChat = chat as P2PChat;
                    if (p2pChat != null && p2pChat.OtherJid.Name != null && !p2pChat.OtherJid.Name.Equals(p2pChat.myJid.Name))
                    {
                        MessageBoxEx.Show("该联系人已失效或离职。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

            // As in ShowChatWithExtendTab, this always leaves ConsumeFormOpened true.
            chat.ConsumeFormOpened = chat.ConsumeFormOpened ? chat.ConsumeFormOpened : true;
            return frmChat;
        }

        /// <summary>
        /// 获取临时会话人员集合
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <param name="tempChatJid"></param>
        /// <returns></returns>
        private static List<UserInfo> GetTempChatUserInfoList(ChatRoom chatRoom, string tempChatJid)
        {
            //创建聊天室
            XMPPConnection conn = IMPPManager.Instance.Connection;
            // The room JID is the temp chat JID, then "/", then the full connection JID; the room
            // is created before presence is sent.
            string jid = tempChatJid + "/" + conn.Jid.ToString();
            IMPPManager.Instance.MucManager.createChatRoom(jid);

            //发送上线消息
            List<UserInfo> userList = new List<UserInfo>();
            Hashtable presenceTable = Presence.getStatusTable();
            string strLoginState = conn.LoginState;
            // The status text is looked up in the presence table by the current login state.
            string statusText = (string)presenceTable[strLoginState];
            chatRoom.sendPresence(statusText, strLoginState);
            string discussMemberJids = IMPPDAL.Instance.GetDiscussMemberNames(tempChatJid);
            // Members arrive as one comma-separated string; the user's own bare JID is skipped and
            // members with no UserInfo are dropped.
            foreach (string jid1 in discussMemberJids.Split(','))
            {
                if (jid1 == conn.Jid.getBareJid()) continue;
                UserInfo ui = UserInfoManager.getUserInfo(jid1, true);
                if (ui != null)
                {
                    userList.Add(ui);
                }
            }
            return userList;
        }

        public static List<string> GetChatUserJids(Jid roomJid)
        {
            // Unlike GetTempChatUserInfoList, every comma-separated entry is kept, including the
            // user's own JID; an empty string yields one empty entry.
            string discussMemberJids = IMPPDAL.Instance.GetDiscussMemberNames(roomJid.getBareJid());
            List<string> list = new List<string>();
            foreach (string jid1 in discussMemberJids.Split(','))
            {
                list.Add(jid1);
            }
            return list;
        }

        /// <summary>
        /// 聊天窗关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void frmChat_FormClosing(object sender, FormClosingEventArgs e)
        {
            //删除窗体
            foreach (DictionaryEntry de in htableOpenForms)
            {
                // Matched by form value; the break after Remove matters because continuing a
                // foreach over a modified Hashtable throws InvalidOperationException.
                if (sender.Equals(de.Value))
                {
                    htableOpenForms.Remove(de.Key);
                    break;
                }
            }
        }

        /// <summary>
        /// Rekeys a window when its chat is replaced: the old key is dropped with ConsumeFormOpened
        /// cleared and, for P2P, SaveAsCustomerJid reset, then the same form is registered under
        /// newChat with its handlers attached again. If newChat already has a window, curForm stays
        /// unregistered.
        /// </summary>
        private static void P2pChat_TransferToLaborEvent(frmP2PChat curForm, com.vision.smack.Chat curChat, com.vision.smack.Chat newChat)
        {
            if (htableOpenForms.ContainsKey(curChat))
            {
                curChat.ConsumeFormOpened = false;
                if (curChat is P2PChat)
                {
                    (curChat as P2PChat).SaveAsCustomerJid = null;
                }
                htableOpenForms.Remove(curChat);
            }
            if (!htableOpenForms.ContainsKey(newChat))
            {
                curForm.FormClosing += frmChat_FormClosing;
                curForm.TransferToLaborEvent += P2pChat_TransferToLaborEvent;
                htableOpenForms.Add(newChat, curForm);
                newChat.ConsumeFormOpened = true;
            }
        }
        #endregion
    }
}
