/*
 * Gives plugins one object through which they reach the running client: chat windows, file and
 * text sending, contact pickers, work group create, open and dissolve, plugin start and messaging,
 * configuration lookups, keywords and DES helpers. Many methods first write a call record through
 * PluginManager's interface log, then hand off to the IMPPManager singleton, its connection and
 * chat managers, or static business helpers. The Args-based work group and plugin-start methods
 * catch exceptions into a ReturnValue's ReturnCode and Exception. The older overloads return plain
 * values or nothing and let exceptions reach the caller. The only instance state is the DES
 * initialisation string and key, so RandomVi changes after each one-argument Encode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Framework;
using IMPP.Common;
using IMPP.Client.Forms;
using IMPP.UI;
using IMPP.Interface.FileDownload;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.SafetyProtection;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 提供对插件所能访问客户端资源的集中管理
    /// 客户端对外接口
    /// </summary>
    public class AppContextManager : IMPP.Interface.IAppContextManager
    {
        #region 定义

        /// <summary>
        /// 向插件发送自定义消息的消息常量ID
        /// </summary>
        public const UInt32 CustomMessage = 0x0500;

        /// <summary>
        /// 向窗体处理程序发送消息
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        [System.Runtime.InteropServices.DllImport("User32.DLL")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, string lParam);

        #endregion

        #region 发送私聊消息及文件

        /// <summary>
        /// 向指定用户发送文件
        /// </summary>
        /// <param name="pUserInfos">人员信息列表</param>
        /// <param name="pFiles">文件列表</param>
        public void SendP2PFiles(IMPP.Common.UserInfo[] pUserInfos, string[] pFiles)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordSendP2PFiles();

            // A null or empty recipient array ends the call after the log record is written, so
            // nothing opens even when pFiles has entries.
            if (pUserInfos == null || pUserInfos.Length < 1)
            {
                return;
            }

            // Each recipient gets its own chat window and the whole file list; two users and three
            // files means two windows, each sending all three files.
            for (int i = 0; i < pUserInfos.Length; i++)
            {
                // GetChat returns the session for the user's Jid over the current connection; the
                // as cast turns any session that is not a P2PChat into null, and that value goes
                // straight to GetChatCreateForm, whose form is used below.
                frmChatBase chatForm = Framework.Utils.UtilsForm.GetChatCreateForm(
                                   IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection,
                                   pUserInfos[i].Jid, null, null) as
                                   com.vision.smack.P2PChat, null, false, "");

                // Show comes before SendFiles, so the files are sent from a window that is already
                // visible.
                chatForm.Show();

                // The same pFiles array is passed to every window without any check for null or
                // emptiness.
                chatForm.SendFiles(pFiles);
            }
        }

        #endregion

        #region 打开用户聊天窗口

        /// <summary>
        /// 打开指定用户的聊天窗口
        /// </summary>
        public IMPP.Interface.Plugins.OpenP2PChatReturnValue OpenP2PChat(IMPP.Interface.Plugins.OpenP2PChatArgs e)
        {
            // No field of this return value is set before it is returned, so callers only ever see
            // its defaults; a failure while opening the window propagates as an exception instead.
            IMPP.Interface.Plugins.OpenP2PChatReturnValue returnValue = new IMPP.Interface.Plugins.OpenP2PChatReturnValue();
            // Unlike SendP2PFiles, this path writes no log record and does not create a form
            // itself; it passes the session for e.JID to ShowChatFrmLevel with false as the second
            // argument.
            Framework.Utils.UtilsForm.ShowChatFrmLevel(IMPPManager.Instance.P2PChatManager.GetChat(
                                                                                IMPPManager.Instance.Connection,
                                                                                e.JID, null, null) as
                                                                                com.vision.smack.P2PChat
                                                                           , false);
            return returnValue;
        }

        #endregion


        #region 人员选择窗口

        /// <summary>
        ///  打开选人窗口（默认参数）
        /// </summary>
        /// <returns></returns>
        public IList<IMPP.Common.UserInfo> PopupSelectUserForm()
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordPopupSelectUserFormNoPara();

            // A default args object is used, so the dialog gets whatever MaxNum, visibility flags,
            // Location and Owner that type starts with.
            IMPP.Interface.Plugins.ShowSelectUserFormArgs e = new IMPP.Interface.Plugins.ShowSelectUserFormArgs();
            // ShowSelectUserForm positions and shows the dialog and fills the return value only
            // when the user confirms with OK.
            IMPP.Interface.Plugins.ShowSelectUserFormReturnValue returnValue = ShowSelectUserForm(e);

            // Only the user list is passed on; any departments chosen in the dialog are dropped,
            // and after a cancel this is whatever UserList holds by default.
            return returnValue.UserList;
        }


        /// <summary>
        /// 打开指定坐标的选人窗口
        /// </summary>
        public IList<IMPP.Common.UserInfo> PopupSelectUserForm(Point location)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordPopupSelectUserFormWithLocation();

            // Stays null unless the dialog closes with OK, so a cancelled selection returns null
            // rather than an empty list.
            List<IMPP.Common.UserInfo> userInfoList = null;
            // The six-argument constructor gets 500, three true flags, false and null; the
            // eight-argument call in ShowSelectUserForm fills its first five positions from
            // MaxNum, ShowRoster, ShowOrganization, ShowGroup and ShowMyDevice.
            IMPP.Client.Business.RosterContacts.FrmSelectContacts frmSelectContacts = new IMPP.Client.Business.RosterContacts.FrmSelectContacts(500, true, true, true, false, null);
            // Manual start position is needed for the Location set next to be honoured; WinForms
            // otherwise chooses the position itself when the form is shown.
            frmSelectContacts.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // The caller's coordinates become the dialog's top-left corner in screen coordinates.
            frmSelectContacts.Location = new Point(location.X, location.Y);
            // ShowDialog blocks until the dialog closes; any result other than OK, including
            // closing with the window button, leaves the list null.
            if (frmSelectContacts.ShowDialog() == DialogResult.OK)
            {
                userInfoList = frmSelectContacts.SelectUserInfoList;
            }

            return userInfoList;
        }

        /// <summary>
        /// 打开默认坐标或指定与父窗体的选择联系人窗体
        /// </summary>
        public IList<IMPP.Common.UserInfo> PopupSelectUserForm(ref System.Windows.Forms.Form selectUserForm)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordPopupSelectUserFormWithOwner();

            List<IMPP.Common.UserInfo> userInfoList = null;
            // Here -1 takes the place of 500 in the located overload, and no Location or
            // StartPosition is set, so the form opens at its own default position.
            IMPP.Client.Business.RosterContacts.FrmSelectContacts frmSelectContacts = new IMPP.Client.Business.RosterContacts.FrmSelectContacts(-1, true, true, true, false, null);
            // The form is assigned to the ref parameter before ShowDialog blocks, so code that
            // runs while the modal dialog is open can reach it through the caller's variable;
            // afterwards that variable still refers to the closed form.
            selectUserForm = frmSelectContacts;
            if (frmSelectContacts.ShowDialog() == DialogResult.OK)
            {
                userInfoList = frmSelectContacts.SelectUserInfoList;
            }
            // Null after a cancel, otherwise the dialog's selected users.
            return userInfoList;
        }


        /// <summary>
        /// 打开指定选项的人员选择窗口
        /// </summary>
        /// <returns></returns>
        public IMPP.Interface.Plugins.ShowSelectUserFormReturnValue ShowSelectUserForm(IMPP.Interface.Plugins.ShowSelectUserFormArgs e)
        {
            // Starts empty; its lists stay at their defaults unless the user confirms with OK.
            IMPP.Interface.Plugins.ShowSelectUserFormReturnValue returnValue = new IMPP.Interface.Plugins.ShowSelectUserFormReturnValue();
            // Every option from the args reaches the dialog, including the preselected users and
            // whether checkboxes are shown; the seventh argument is null.
            IMPP.Client.Business.RosterContacts.FrmSelectContacts frmSelectContacts = new IMPP.Client.Business.RosterContacts.FrmSelectContacts(e.MaxNum, e.ShowRoster, e.ShowOrganization, e.ShowGroup, e.ShowMyDevice, e.SelectedUserList, null, e.HasCheckBox);
            // Without a location the dialog is centred on the screen; otherwise only Location is
            // set and StartPosition keeps the form's own value, so the coordinates take effect
            // only if that start position honours them.
            if (e.Location == null)
            {
                frmSelectContacts.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            }
            else
            {
                frmSelectContacts.Location = e.Location;
            }
            // Starts as None so that only an explicit OK from either ShowDialog overload fills the
            // result.
            System.Windows.Forms.DialogResult showReturn = System.Windows.Forms.DialogResult.None;
            // With an Owner the dialog is modal to that window; without one WinForms uses the
            // currently active window as owner.
            if (e.Owner == null)
            {
                showReturn = frmSelectContacts.ShowDialog();
            }
            else
            {
                showReturn = frmSelectContacts.ShowDialog(e.Owner);
            }
            if (showReturn == System.Windows.Forms.DialogResult.OK)
            {
                // Both users and departments are copied from the dialog, while the parameterless
                // PopupSelectUserForm passes on only the users.
                returnValue.UserList = frmSelectContacts.SelectUserInfoList;
                returnValue.DepartmentList = frmSelectContacts.SelectDepartmentList;
            }
            return returnValue;
        }

        #endregion


        #region 群组插件
        /// <summary>
        /// 获取当前用户具有管理权限的群组列表
        /// </summary>
        public IList<DictionaryEntry> GetGroupAuthorityList()
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordGetGroupAuthorityList();

            // Each entry pairs a bookmarked room's Jid, as key, with its Name, as value.
            List<DictionaryEntry> groups = new List<DictionaryEntry>();
            // The current user's Jid is the key looked up in each room's occupant table to find
            // the user's own affiliation.
            string userJid = IMPPManager.Instance.UserInfo.Jid;
            // Rooms come only from the bookmark list, so a group the user is in but has not
            // bookmarked is never examined.
            IList<com.vision.smack.muc.BookMarkConfenerce> bookMarks = IMPPManager.Instance.BookMarkManager.getBookMarks();
            // A null bookmark list yields an empty list, not null.
            if (bookMarks != null)
            {
                foreach (com.vision.smack.muc.BookMarkConfenerce item in bookMarks)
                {
                    // Each room is fetched with the "RESERVED" marker, as AddWorkGroupMember also
                    // does; a session that is not a ChatRoom becomes null and is skipped.
                    com.vision.smack.muc.ChatRoom groupChat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.Jid, item.Name, "RESERVED") as com.vision.smack.muc.ChatRoom;
                    if (groupChat != null)
                    {
                        // If the occupant lookup for the user gives null, the room is left out.
                        com.vision.smack.muc.Occupant oc = (com.vision.smack.muc.Occupant)groupChat.Occupants[userJid];
                        if (oc != null)
                        {
                            // Only the exact strings admin and owner count as managing rights; any
                            // other affiliation, or a different letter case, is excluded.
                            if (oc.Affiliation == "admin" || oc.Affiliation == "owner")
                            {
                                DictionaryEntry de = new DictionaryEntry(item.Jid, item.Name);
                                groups.Add(de);
                            }
                        }
                    }
                }
            }
            // Bookmark order is kept, since rooms are added as the bookmark list is walked.
            return groups;
        }

        /// <summary>
        /// 获取当前用户的所有群组列表
        /// </summary>
        public IList<DictionaryEntry> GetGroupAllList()
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordGetGroupAllList();

            // Same bookmark walk as GetGroupAuthorityList, but every room that resolves to a
            // ChatRoom is listed, whatever the user's affiliation.
            List<DictionaryEntry> groups = new List<DictionaryEntry>();
            string userJid = IMPPManager.Instance.UserInfo.Jid;
            IList<com.vision.smack.muc.BookMarkConfenerce> bookMarks = IMPPManager.Instance.BookMarkManager.getBookMarks();
            if (bookMarks != null)
            {
                foreach (com.vision.smack.muc.BookMarkConfenerce item in bookMarks)
                {
                    com.vision.smack.muc.ChatRoom groupChat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.Jid, item.Name, "RESERVED") as com.vision.smack.muc.ChatRoom;
                    if (groupChat != null)
                    {
                        com.vision.smack.muc.Occupant oc = (com.vision.smack.muc.Occupant)groupChat.Occupants[userJid];
                        DictionaryEntry de = new DictionaryEntry(item.Jid, item.Name);
                        groups.Add(de);
                    }
                }
            }
            // Empty when there are no bookmarks or none resolve to a room.
            return groups;
        }

        /// <summary>   
        /// 群发聊天室消息
        /// </summary>
        /// <param name="pRoomJid">目标群JID</param>
        /// <param name="pMessage">消息内容</param>
        public void SendChatRoomMessage(string pRoomJid, string pMessage, string pluginID)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordSendChatRoomMessage();

            // Room Jid, text and plugin ID pass unchanged to the group message manager, which
            // decides how the message goes out; nothing is validated here.
            Client.Business.SystemMessage.GroupMessageManager.GetInstance().SendPluginSystemMessage(pRoomJid, pMessage, pluginID);
        }

        #endregion

        #region 工作组插件

        /// <summary>
        /// 接口创建工作组不需要发送系统回话出登录创建外，都需要发送
        /// （旧版本兼容性代码）
        /// </summary>
        /// <param name="WorkGroupName">工作组名称</param>
        /// <param name="WorkGroupDesc">工作组描述</param>
        /// <param name="CreateUserJid">创建人JID</param>
        /// <param name="WorkGroupUserList">工作组成员JID列表</param>
        /// <returns></returns>
        public string CreateWorkGroup(string WorkGroupName, string WorkGroupDesc, string CreateUserJid, List<string> WorkGroupUserList)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordCreateWorkGroup();

            // This overload does no validation of the name or member list, and exceptions from the
            // connection or room creation reach the caller rather than being wrapped as in the
            // Args overload.
            string workGroupName = WorkGroupName;
            string workGroupDesc = WorkGroupDesc;
            List<IMPP.Common.UserInfo> workGroupUserList = new List<IMPP.Common.UserInfo>();
            IMPP.Common.UserInfo lUserInfo = null;

            // Member limit handed to createReservedChatRoom; the Args overload uses the same 300.
            int maxUser = 300;

            com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;
            com.vision.smack.muc.MucManager mucManager = IMPPManager.Instance.MucManager;
            // A new GUID makes each room address unique, so two calls with the same name create
            // two separate rooms.
            Guid refID = Guid.NewGuid();
            string workGroupJid = "reserved_" + refID.ToString() + "@conference." + connection.Jid.Domain + "/" + connection.Jid.ToString();
            // The returned ID is the same address without the resource part, the form that
            // OpenWorkGroup and DissolveWorkGroup pass to GetChat.
            string workGroupID = "reserved_" + refID.ToString() + "@conference." + connection.Jid.Domain;
            // The room is created before any member is resolved, so a failure while resolving
            // members leaves a room without the added members.
            com.vision.smack.muc.ChatRoom chatRoom = mucManager.createReservedChatRoom(workGroupJid, workGroupName, workGroupDesc, maxUser, false, false);
            // WorkGroupUserList has to be non-null here, because the loop runs after the room
            // already exists.
            foreach (string tempUser in WorkGroupUserList)
            {
                lUserInfo = new IMPP.Common.UserInfo();
                // Each Jid is resolved through UserInfoManager with the true flag; its result
                // replaces the UserInfo created on the line above.
                lUserInfo = UserInfoManager.getUserInfo(tempUser, true);
                workGroupUserList.Add(lUserInfo);
            }

            if (workGroupUserList != null)
            {
                // All resolved users are added in a single call once the room exists.
                Business.WorkGroupManage.GroupMemberManager.AddMember(chatRoom, workGroupUserList);
            }

            // Returns the bare room address, not the resource form used to create the room.
            return workGroupID;
        }


        /// <summary>
        /// 打开工作组
        /// </summary>
        /// <param name="WorkGroupID">工作组ID</param>
        public void OpenWorkGroup(string WorkGroupID)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordOpenWorkGroup();
            // The ID is used directly as the room Jid for the one-argument GetChat lookup.
            string workGroupJID = WorkGroupID;
            com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;

            // A session that is not a ChatRoom becomes null through the cast.
            com.vision.smack.Chat chatRoom = IMPPManager.Instance.MucManager.GetChat(workGroupJID) as
                                   com.vision.smack.muc.ChatRoom;

            // When no room is found the call does nothing visible; the Args overload reports
            // NoChatObject in that case.
            if (chatRoom != null)
            {
                Framework.Utils.UtilsForm.ShowChatFrmLevel(chatRoom, false);
            }
        }


        /// <summary>
        /// 清理特定工作组
        /// </summary>
        /// <param name="WorkGroupID">工作组ID</param>
        public void DissolveWorkGroup(string WorkGroupID)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordDissolveWorkGroup();

            // Room lookup is the same as in OpenWorkGroup.
            string workGroupJID = WorkGroupID;
            com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;
            com.vision.smack.muc.ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetChat(workGroupJID) as
                                    com.vision.smack.muc.ChatRoom;
            if (chatRoom != null)
            {
                // Destroy runs on the found room; a missing room is passed over without any
                // report.
                chatRoom.Destroy();
            }
        }


        /// <summary>
        /// 弹出创建工作组窗口
        /// </summary>
        public void PopupCreateReservedRoom()
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordPopupCreateReservedRoom();

            // The constructor gets true and false; Show is modeless, so this call returns at once
            // while the form stays open.
            Client.Business.WorkGroupManage.FrmCreateReservedRoom frmCreateReservedRoom = new Client.Business.WorkGroupManage.FrmCreateReservedRoom(true, false);
            frmCreateReservedRoom.Show();
            // Activate after Show brings the new form to the foreground and gives it focus.
            frmCreateReservedRoom.Activate();
        }

        /// <summary>
        /// 接口创建工作组
        /// </summary>
        /// <param name="e">参数Name、Desc、UserList</param>
        /// <returns>返回工作组ID</returns>
        public IMPP.Interface.Plugins.CreateWorkGroupReturnValue CreateWorkGroup(IMPP.Interface.Plugins.CreateWorkGroupArgs e)
        {
            // Anything raised inside the try, including a null e, comes back as an Error code with
            // the caught exception instead of being thrown.
            IMPP.Interface.Plugins.CreateWorkGroupReturnValue returnValue = new IMPP.Interface.Plugins.CreateWorkGroupReturnValue();

            try
            {
                // A null or empty name stops before any room is created, returning Error with an
                // exception carrying the message.
                if (string.IsNullOrEmpty(e.Name))
                {
                    returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                    returnValue.Exception = new Exception("工作组名称不能为空");
                    return returnValue;
                }
                // A null member list is replaced on the caller's own args object, so the loop
                // below adds nobody.
                if (e.UserList == null)
                {
                    e.UserList = new List<string>();
                }
                // Same member limit as the legacy overload.
                int maxUser = 300;
                com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;
                com.vision.smack.muc.MucManager mucManager = IMPPManager.Instance.MucManager;
                Guid refID = Guid.NewGuid();
                string workGroupJid = "reserved_" + refID.ToString() + "@conference." + connection.Jid.Domain + "/" + connection.Jid.ToString();
                // ID is set before createReservedChatRoom runs, so if creation or a member lookup
                // throws, the result carries both the Error code and the ID.
                returnValue.ID = "reserved_" + refID.ToString() + "@conference." + connection.Jid.Domain;
                com.vision.smack.muc.ChatRoom chatRoom = mucManager.createReservedChatRoom(workGroupJid, e.Name, e.Desc, maxUser, false, false);
                List<IMPP.Common.UserInfo> workGroupUserList = new List<IMPP.Common.UserInfo>();

                foreach (string tempUser in e.UserList)
                {
                    IMPP.Common.UserInfo lUserInfo = UserInfoManager.getUserInfo(tempUser, true);
                    workGroupUserList.Add(lUserInfo);
                }

                // Called even when the list is empty.
                Business.WorkGroupManage.GroupMemberManager.AddMember(chatRoom, workGroupUserList);

            }
            catch (NullReferenceException ne)
            {
                // NullReferenceException and every other exception are handled the same way: Error
                // plus the caught exception.
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ne;
            }
            catch (Exception ee)
            {
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ee;
            }

            return returnValue;
        }

        /// <summary>
        /// 接口工作组打开
        /// </summary>
        /// <param name="e">参数ID</param>
        /// <returns>返回未连接工作组或没有查到工作组则返回NoChatObject</returns>
        public IMPP.Interface.Plugins.OpenWorkGroupReturnValue OpenWorkGroup(IMPP.Interface.Plugins.OpenWorkGroupArgs e)
        {
            // A found room is shown and the default ReturnCode is kept; a missing room, or a
            // session that is not a ChatRoom, gives NoChatObject.
            IMPP.Interface.Plugins.OpenWorkGroupReturnValue returnValue = new IMPP.Interface.Plugins.OpenWorkGroupReturnValue();
            try
            {
                com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;

                com.vision.smack.Chat chatRoom = IMPPManager.Instance.MucManager.GetChat(e.ID) as
                                       com.vision.smack.muc.ChatRoom;

                if (chatRoom != null)
                {
                    // false is passed as the second argument, as in the legacy OpenWorkGroup and
                    // in OpenP2PChat.
                    Framework.Utils.UtilsForm.ShowChatFrmLevel(chatRoom, false);
                }
                else
                {
                    returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.OpenWorkGroup.NoChatObject;
                }
            }
            catch (NullReferenceException ne)
            {
                // Both catch blocks set Error and keep the exception for the caller.
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ne;
            }
            catch (Exception ee)
            {
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ee;
            }

            return returnValue;
        }

        /// <summary>
        /// 接口清理特定工作组
        /// </summary>
        /// <param name="e">参数ID</param>
        /// <returns>为空返回IDisNull，没有查到工作组则返回NoChatObject</returns>
        public IMPP.Interface.Plugins.DissolveWorkGroupReturnValue DissolveWorkGroup(IMPP.Interface.Plugins.DissolveWorkGroupArgs e)
        {
            // Null or empty ID is checked first and gives IDisNull without touching the chat
            // manager.
            IMPP.Interface.Plugins.DissolveWorkGroupReturnValue returnValue = new IMPP.Interface.Plugins.DissolveWorkGroupReturnValue();
            try
            {
                if (string.IsNullOrEmpty(e.ID))
                {
                    returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.DissolveWorkGroup.IDisNull;
                    return returnValue;
                }

                com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;
                com.vision.smack.muc.ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetChat(e.ID) as
                                       com.vision.smack.muc.ChatRoom;
                // A missing room is passed over here and the default ReturnCode is returned.
                if (chatRoom != null)
                {
                    chatRoom.Destroy();
                }
            }
            catch (NullReferenceException ne)
            {
                // Failures in lookup or Destroy surface as Error with the caught exception.
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ne;
            }
            catch (Exception ee)
            {
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ee;
            }

            return returnValue;
        }
        #endregion
        #region 操作日志与插件显示

        /// <summary>
        /// 上传操作日志
        /// </summary>
        /// <param name="coding"></param> 
        /// <param name="content"></param>   
        /// <param name="startTime"></param>   
        /// <param name="endTime"></param>     
        /// <param name="module"></param>
        /// <param name="details"></param>
        public void UploadOperationLog(string coding, string content, long startTime, long endTime, string module, string details)
        {
            // Fields are joined with no separator, so coding A1, content x, startTime 10 and
            // endTime 20 give A1x1020; an Info entry in the local log is the only action taken.
            Utilities.Lib.Base.NLog.Loger.Info(coding + content + startTime.ToString() + endTime.ToString() + module + details);

        }

        /// <summary>
        /// 打开指定ID的插件的主窗体
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        public void ShowPluginForm(string pluginID)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordShowPluginForm();

            // The ID is passed on without checking that such a plugin exists.
            PluginManager.GetInstance().StartPlugin(pluginID);
        }

        /// <summary>
        /// 打开指定ID的插件的主窗体并发送指定参数
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        /// <param name="command">命令的字符串</param>
        public void ShowPluginForm(string pluginID, string command)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordShowPluginFormWithPara();

            // The command string is forwarded unchanged to the two-argument StartPlugin.
            PluginManager.GetInstance().StartPlugin(pluginID, command);
        }

        /// <summary>
        /// 向指定ID插件发送消息
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        /// <param name="command">命令ID</param>
        /// <param name="para">自定义参数</param>
        public void SendPluginMessage(string pluginID, int command, string para)
        {
            //记录插件调用日志
            PluginManager.GetInstance().PluginInterfaceLog.RecordSendPluginMessage();

            // An unknown plugin ID ends the call without sending anything.
            IMPlugin plugin = PluginManager.GetInstance().GetPluginInfo(pluginID);
            if (plugin == null)
            {
                return;
            }
            // The plugin's window handle is the target of the Win32 message.
            IntPtr handle = plugin.Handle;

            // SendMessage is synchronous: it returns after the plugin's window procedure handles
            // CustomMessage, with command as wParam and para marshalled as a string in lParam; the
            // result is discarded.
            SendMessage(handle, CustomMessage, command, para);
        }


        /// <summary>
        /// 打开指定参数的插件窗体
        /// </summary>
        public IMPP.Interface.Plugins.ShowPluginFormReturnValue StartPlugin(IMPP.Interface.Plugins.ShowPluginFormArgs e)
        {
            IMPP.Interface.Plugins.ShowPluginFormReturnValue returnValue = new IMPP.Interface.Plugins.ShowPluginFormReturnValue();
            try
            {
                PluginManager pluginManager = PluginManager.GetInstance();
                // Checking registration first turns an unknown ID into NoPlugin rather than a call
                // into StartPlugin.
                if (pluginManager.GetPluginInfo(e.PluginID) == null)
                {
                    returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.ShowPluginForm.NoPlugin;
                    return returnValue;
                }
                // A null or empty command picks the one-argument StartPlugin, as
                // ShowPluginForm(pluginID) does; any other command uses the two-argument form.
                if (string.IsNullOrEmpty(e.Command))
                {
                    pluginManager.StartPlugin(e.PluginID);
                }
                else
                {
                    pluginManager.StartPlugin(e.PluginID, e.Command);
                }
            }
            catch (NullReferenceException ne)
            {
                // Errors from either StartPlugin call are wrapped in the return value.
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ne;
            }
            catch (Exception ee)
            {
                returnValue.ReturnCode = IMPP.Interface.Plugins.ReturnValue.Error;
                returnValue.Exception = ee;
            }
            return returnValue;
        }

        #endregion
        #region 客户端功能接口

        /// <summary>
        /// 把IMClient主窗口置前
        /// </summary>
        public void BringToFront()
        {
            // Acts on the main form held by IMPPManager; no log record is written.
            IMPPManager.Instance.frmMain.BringToFront();
        }

        /// <summary>
        /// OA系统获取服务器日期时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerDate()
        {
            // The date comes from the date helper, not the local clock.
            return IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime();
        }

        /// <summary>
        /// 提供OA系统文件上传控件
        /// </summary>
        /// <returns></returns>
        public IMPP.Interface.ITransportProtocol CreateProtocol()
        {
            // Each call asks the factory for a protocol object.
            return TransferFactory.CreateProtocol();
        }

        /// <summary>
        /// 获取好友列表
        /// </summary>
        /// <returns></returns>
        public List<IMPP.Common.UserInfo> GetRosterList()
        {
            // Returns the list IMPPManager exposes for the roster; no copy is made here.
            return IMPPManager.Instance.RosterUserInfoList;
        }

        /// <summary>
        /// 获取用户头像
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public System.Drawing.Image GetUserImage(IMPP.Common.UserInfo userInfo, string imageSize, string status)
        {

            // status and imageSize pick one effigy type: Online, Offline and Leave each map the
            // sizes 16, 56, 70, 80, 85 and 95 to their own type and fall back to the 56 variant,
            // so Offline with size 64 gives Offline_56.
            IMPP.Client.Business.CustomEffigy.CustomEffigyType customEffigyType;
            if (status == "Online")
            {
                switch (imageSize)
                {
                    case "16":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_16;
                        break;
                    case "56":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_56;
                        break;
                    case "70":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_70;
                        break;
                    case "80":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_80;
                        break;
                    case "85":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_85;
                        break;
                    case "95":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_95;
                        break;
                    default:
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Online_56;
                        break;
                }
            }
            else if (status == "Offline")
            {
                switch (imageSize)
                {
                    case "16":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_16;
                        break;
                    case "56":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_56;
                        break;
                    case "70":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_70;
                        break;
                    case "80":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_80;
                        break;
                    case "85":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_85;
                        break;
                    case "95":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_95;
                        break;
                    default:
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Offline_56;
                        break;
                }
            }
            else if (status == "Leave")
            {
                switch (imageSize)
                {
                    case "16":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_16;
                        break;
                    case "56":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_56;
                        break;
                    case "70":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_70;
                        break;
                    case "80":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_80;
                        break;
                    case "85":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_85;
                        break;
                    case "95":
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_95;
                        break;
                    default:
                        customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Leave_56;
                        break;
                }
            }
            else
            {
                // Any other status, including null, ends up with Notify_16 for every size.
                if (imageSize == "16")
                {
                    customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Notify_16;
                }
                else
                {
                    customEffigyType = IMPP.Client.Business.CustomEffigy.CustomEffigyType.Notify_16;
                }
            }

            // A new CustomEffigyManager is built for the user and chosen type, and its
            // CustomEffigyImage is returned.
            return new Client.Business.CustomEffigy.CustomEffigyManager(userInfo,
                  customEffigyType).CustomEffigyImage;
        }

        /// <summary>
        /// 获取个人信息或通讯录人员信息（内部有缓存）
        /// </summary>
        /// <param name="userJid"></param>
        /// <returns></returns>
        public IMPP.Common.UserInfo GetUserInfo(string userJid)
        {
            // The true flag is the same one used when work group members are resolved.
            return UserInfoManager.getUserInfo(userJid,true);
        }

        /// <summary>
        /// 获取机构列表
        /// </summary>
        /// <returns></returns>
        public Hashtable LoadOrganization()
        {
            // Keys are company IDs and values their names; Hashtable.Add throws on a repeated key,
            // so two companies sharing an ID make this call fail.
            Hashtable hs = new Hashtable();

            foreach (Company package in Config.Companys)
            {
                hs.Add(package.ID, package.Name);
            }

            return hs;
        }

        /// <summary>
        /// 获取文件传输服务端域名
        /// </summary>
        /// <returns></returns>
        public string GetServerDomain()
        {
            // Reads the domain of the HTTP file server from configuration.
            return Config.ServerInfo.HTTPFileServer.Domain;
        }

        /// <summary>
        /// 获取用户jid
        /// </summary>
        /// <returns></returns>
        public string GetUserJID()
        {
            // Returns the Id property of the current user, while the group methods above read
            // UserInfo.Jid.
            return IMPPManager.Instance.UserInfo.Id;
        }

        /// <summary>
        /// 添加工作组成员
        /// </summary>
        /// <param name="WorkGroupID">工作组ID</param>
        /// <param name="WorkGroupUserList">jid列表</param>
        public void AddWorkGroupMember(string WorkGroupID, List<string> WorkGroupUserList)
        {
            // No log record is written and the room found, null or not, goes straight to
            // AddMember.
            string workGroupJID = WorkGroupID;
            com.vision.smack.XMPPConnection connection = IMPPManager.Instance.Connection;
            // Uses the four-argument GetChat with a null name and the "RESERVED" marker, like the
            // group list methods.
            com.vision.smack.muc.ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetChat(connection, workGroupJID, null, "RESERVED") as com.vision.smack.muc.ChatRoom;
            List<IMPP.Common.UserInfo> workGroupUserList = new List<IMPP.Common.UserInfo>();
            IMPP.Common.UserInfo lUserInfo = null;
            // Each Jid becomes a lookup with the true flag; WorkGroupUserList must be non-null for
            // this loop.
            foreach (string tempUser in WorkGroupUserList)
            {
                lUserInfo = new IMPP.Common.UserInfo();
                lUserInfo = UserInfoManager.getUserInfo(tempUser, true);
                workGroupUserList.Add(lUserInfo);
            }

            if (workGroupUserList != null)
            {
                Business.WorkGroupManage.GroupMemberManager.AddMember(chatRoom, workGroupUserList);
            }
        }


        public TimeSpan GetServerTimeSpan()
        {
            // Returns the time span kept by the same date helper that GetServerDate reads.
            return IMPP.Helper.Utils.UtilsDateTime.OpenfireTimeSpan;
        }


        /// <summary>
        /// 更新工作组图像
        /// </summary>
        /// <param name="groupJID">工作组JID</param>
        /// <param name="imgFilePath">图像路径文件</param>
        public void UpdateWorkGroupImage(string groupJID, string imgFilePath)
        {
            // Group Jid and image file path pass straight to the work group upload helper.
            IMPP.Client.Business.WorkGroupManage.WorkGroupManage.UploadGroupImage(groupJID, imgFilePath);
        }

        #endregion

        /// <summary>
        /// 调用插件的方法
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        /// <param name="json">消息体</param>
        public void CallPluginFunction(string pluginID, IMPP.Common.Json.PluginBodyMessage json)
        {
            //发送插件消息到插件
            Client.Core.Plugins.MessageCenter.MessageDispatcher.Dispatcher(pluginID, json.ToString());
        }


        #region IMCLient 2.8 新增
        /// <summary>
        /// 获取是否显示用户账号的信息
        /// </summary>
        /// <returns></returns>
        public bool IsShowAcctNo()
        {
            // The answer comes from the base configuration.
            return Config.BaseConfig.IsShowUserTrait();
        }

        /// <summary>
        ///  设置工作组设置
        /// </summary>
        /// <param name="workgroupID">工作组ID</param>
        /// <param name="groupAdding">工作组加入策略</param>
        public void SetWorkGroupSetting(string workgroupID, string groupAdding)
        {
            // groupAdding is forwarded unchanged as the join setting for the group.
            IMPP.Client.Business.WorkGroupManage.WorkGroupManage.MsgJoinNumberSet(workgroupID, groupAdding);
        }

        #region 2.8.1.32

        /// <summary>
        /// 实例化插件下载接口；
        /// 开放给插件初始化插件下载接口
        /// </summary>
        /// <returns></returns>
        public IPluginFileDownload CreateFileDownload()
        {
            // A new downloader is created on every call, so each caller gets its own instance.
            return new Client.Core.Plugins.FileDownload.PluginFileDownload();
        }

        #endregion

        #region 2.8.1.31
        /// <summary>
        /// 获取关键字列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetKeywordList()
        {
            // The keyword list from KeywordsManager is returned as is.
            return KeywordsManager.Keywords;
        }

        /// <summary>
        /// 检查内容中是否包含关键字（重复的只返回一个在返回字符串中）
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string CheckContent(string content)
        {
            // Matching and removal of repeated keywords happen in KeywordsManager.
            return KeywordsManager.CheckContent(content);
        }

        /// <summary>
        /// 显示关键字消息框
        /// </summary>
        /// <param name="content">所有关键字之间用|隔开</param>
        /// <param name="title"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        public void ShowKeywordsMessageBox(string content, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Title, buttons and icon are passed through unchanged.
            KeywordsManager.ShowKeywordsMessageBox(content, title, buttons, icon);
        }
        #endregion

        #region 2.8.1.30
        /// <summary>
        /// 提供选择文件夹接口
        /// </summary>
        /// <returns>文件夹路径 如果选择取消则返回""</returns>
        public string ShowFolderBrowserDialog()
        {
            // Starts empty so a cancelled dialog returns an empty string rather than null.
            string path = "";
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The main form's Owner is passed as the dialog's owner.
            if (dlg.ShowDialog(IMPPManager.Instance.frmMain.Owner) == DialogResult.OK)
            {
                path = dlg.SelectedPath;
            }
            return path;
        }

        /// <summary>
        /// 开放接口打开指定的聊天窗口（P2P或工作组）
        /// </summary>
        /// <param name="jid">单聊或工作组JID</param>
        /// <param name="chatType"></param>
        public void ShowChatFrom(string jid, Helper.Utils.UtilsEnum.ChatType chatType)
        {
            // For group chats the room must already exist; otherwise a message box says the group
            // was dissolved and nothing opens. Other chat types skip this check.
            if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.GroupChat)//如果是工作组
            {
                if (IMPP.Client.Framework.Utils.UtilsForm.GetChatRoomWithOutCreate(jid, chatType) == null)
                {
                    MessageBoxEx.Show("该工作组已解散。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            // An empty plugin tab string opens the plain chat form; ShowChatFormWithPluginTab
            // passes its pluginInfo in this position.
            IMPP.Client.Framework.Utils.UtilsForm.ShowChatFrmAll(jid, chatType, null, "");
        }
        #endregion

        #region 2.8.1.26
        /// <summary>
        /// 当前DES加密解密的vi值
        /// </summary>
        private string _randomVi = IMPP.Common.UtilsText.GetRandomString(8);
        /// <summary>
        /// Key shared by Encode(str) and Decode(str, vi); only the initialisation string changes
        /// between calls.
        /// </summary>
        private string _desKey = "CHANGEME";
        /// <summary>
        /// 当前DES的vi值
        /// </summary>
        public string RandomVi
        {
            // Holds the initialisation string of the latest one-argument Encode, or the one made
            // when this object was built if Encode has not run.
            get { return _randomVi; }
        }

        /// <summary>
        /// DES加密指定str
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string Encode(string str)
        {
            // A new eight-character string replaces the previous one before encrypting, so
            // RandomVi must be read after this call and before the next Encode for the result to
            // be decodable.
            _randomVi = IMPP.Common.UtilsText.GetRandomString(8);
            return Encode(str, _desKey, _randomVi);
        }

        /// <summary>
        /// DES解密指定str
        /// </summary>
        /// <param name="str"></param>
        /// <param name="vi"></param>
        /// <returns></returns>
        public string Decode(string str, string vi)
        {
            // The caller supplies the initialisation string, normally the RandomVi read right
            // after the matching Encode.
            return Decode(str, _desKey, vi);
        }
        #endregion

        #region 2.8.1.26
        /// <summary>
        /// 新的DES加密；
        /// 其中key为1-8个a-z大小字母以及数字；vi与key相同
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <param name="vi"></param>
        /// <returns></returns>
        public string Encode(string str, string key, string vi)
        {
            // DESEncryptor does the work; key and vi pass through unchanged.
            return Business.SafetyProtection.DESEncryptor.Encode(str, key, vi);
        }
        /// <summary>
        /// DES解密指定str
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <param name="vi"></param>
        /// <returns></returns>
        public string Decode(string str, string key, string vi)
        {
            // Decoding needs the same key and vi that were used to encode.
            return Business.SafetyProtection.DESEncryptor.Decode(str, key, vi);
        }
        #endregion

        #region 2.8.1.26
        /// <summary>
        /// 获取配置文件中的CAS的URL，包含端口和反射地址，以及项目名称
        /// </summary>
        /// <returns>转换后的URL</returns>
        public string CASUrl()
        {
            // Null, empty or whitespace-only configuration gives an empty string, so callers never
            // receive null.
            string strUrl = Config.BaseConfig.CASServerUrl();
            string returnURL = "";
            if (strUrl != null && !string.IsNullOrWhiteSpace(strUrl))
            {
                returnURL = strUrl;
            }
            return returnURL;
        }

        /// <summary>
        /// 返回重试次数
        /// </summary>
        /// <returns></returns>
        public int CASResqustCount()
        {
            // A fixed count of five; no configuration is read.
            return 5;
        }
        #endregion

        #region 2.8.1.25
        /// <summary>
        /// 截图功能
        /// </summary>
        public void Screenshot()
        {
            // The capture form takes its toolbar as base ToolButton items.
            List<UI.SkinControl.ToolButton> dealBtns = new List<UI.SkinControl.ToolButton>();
            List<SrceenshotToolItem> screeShotBtns = new List<SrceenshotToolItem>();
            foreach (SrceenshotToolItem SrceenShotBtn in IMPP.Client.Framework.Utils.UtilsPlugin.ScreenshotBtns)
            {
                // Each registered screenshot button is copied into a new item whose Name and Text
                // both take MenuName, so the capture form works on its own items rather than those
                // held in UtilsPlugin.
                screeShotBtns.Add(new SrceenshotToolItem()
                            {
                                BtnImgPath = SrceenShotBtn.BtnImgPath,
                                BtnImage = SrceenShotBtn.BtnImage,
                                MenuName = SrceenShotBtn.MenuName,
                                Name = SrceenShotBtn.MenuName,
                                Text = SrceenShotBtn.MenuName,
                                MainPluginObject = SrceenShotBtn.MainPluginObject

                            });
            }

            // AddRange stores the items in the ToolButton list the capture form constructor takes.
            dealBtns.AddRange(screeShotBtns);
            UI.SkinControl.FrmCapture frmCapture = new UI.SkinControl.FrmCapture(dealBtns);
            // Show is modeless, so this returns while the capture form stays open.
            frmCapture.Show();
        }
        #endregion

        #region 2.8.1.24
        /// <summary>
        /// 显示聊天框指定插件TabPage
        /// </summary>
        /// <param name="jid">聊天对象JID</param>
        /// <param name="chatType">聊天类型</param>
        /// <param name="pluginInfo">格式如：插件ID|插件TabPage名称</param>
        public void ShowChatFormWithPluginTab(string jid, Helper.Utils.UtilsEnum.ChatType chatType, string pluginInfo)
        {
            // Same dissolved-group guard as ShowChatFrom.
            if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.GroupChat)//如果是工作组
            {
                if (IMPP.Client.Framework.Utils.UtilsForm.GetChatRoomWithOutCreate(jid, chatType) == null)
                {
                    MessageBoxEx.Show("该工作组已解散。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            // The only difference from ShowChatFrom is that pluginInfo is passed instead of an
            // empty string.
            IMPP.Client.Framework.Utils.UtilsForm.ShowChatFrmAll(jid, chatType, null, pluginInfo);
        }

        /// <summary>
        /// 发送文本消息
        /// </summary>
        /// <param name="content">内容</param>
        public void SendTxtMessageByJid(string jid, Helper.Utils.UtilsEnum.ChatType chatType, string content)
        {
            // Group chats are checked for an existing room first; a missing one shows the
            // dissolved message and nothing is sent.
            if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.GroupChat)//如果是工作组
            {
                if (IMPP.Client.Framework.Utils.UtilsForm.GetChatRoomWithOutCreate(jid, chatType) == null)
                {
                    MessageBoxEx.Show("该工作组已解散。", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            com.vision.smack.Chat smackChatSession = null;
            // Single chats look up the P2P session by Jid; group and temporary group chats both
            // use the MUC manager, whose cast turns any other session type into null.
            if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.SingleChat)
            {
                smackChatSession = IMPPManager.Instance.P2PChatManager.GetChat(jid);
            }
            else
            {
                smackChatSession = IMPPManager.Instance.MucManager.GetChat(jid) as com.vision.smack.muc.ChatRoom;
            }
            if (smackChatSession != null)
            {
                // The open form for the session is cast by chat type, since each form has its own
                // send method: SendTxtMessage for P2P, SendTxtMsg for both room forms.
                frmChatBase frmChatBase = IMPP.Client.Framework.Utils.UtilsForm.GetChatOpenForm(smackChatSession);
                if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.SingleChat)
                {
                    (frmChatBase as Business.ChatManager.SingleChat.frmP2PChat).SendTxtMessage(content);
                }
                else if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.GroupChat)
                {
                    (frmChatBase as Business.ChatManager.WorkGroup.frmReserveChatRoom).SendTxtMsg(content);
                }
                else if (chatType == IMPP.Helper.Utils.UtilsEnum.ChatType.TempGroupChat)
                {
                    (frmChatBase as frmTempChatRoom).SendTxtMsg(content);
                }
            }
            else
            {
                // Without a session the text is only logged with the Jid; no message box is shown.
                Utilities.Lib.Base.NLog.Loger.Info("发送文本消息时未找到\"" + jid + "\"对应的会话");
            }
        }
        #endregion

        #region 2.8.1.23
        /// <summary>
        /// 获取Http服务器的信息
        /// </summary>
        /// <returns>List(协议，服务器IP或域名，端口)</returns>
        public List<string> GetHttpServerInfo()
        {
            // Entries are protocol, IP and port in that order; an exception stops further adds, so
            // the list can hold zero, one or two entries and callers should check Count.
            List<string> result = new List<string>();
            try
            {
                result.Add(Config.ServerInfo.HTTPFileServer.GetProtocol());
                result.Add(Config.ServerInfo.HTTPFileServer.IP);
                result.Add(Config.ServerInfo.HTTPFileServer.Port);
            }
            catch (Exception exp)
            {
                // The exception is logged and not rethrown.
                Utilities.Lib.Base.NLog.Loger.Error("GetHttpServerInfo", exp);
            }
            return result;
        }
        #endregion

        #endregion
    }
}
