/*
 * Handles client work groups: it joins a group when the server sends a create-group sync, works
 * out the current user's role in a room, uploads a group image, and sets a group's join threshold
 * through the MUC web service. GroupSync must run first so that sync messages reach
 * MucManager_SyncGroup, which then calls AddNewGroup. UploadGroupImage keeps the room, the local
 * path and a generated file name in static fields, and the completion step reads them afterwards.
 * When a service call fails with the ticket-validation message, the code requests a new ticket and
 * counts the attempt, warning the user once the count passes the configured limit.
 */
#region using

using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.UI;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using SELTEVIK.IMPP.DAL;
using com.vision.smack.muc;
using com.vision.smack.muc.packet;
using com.vision.smack.packet;
using com.vision.smack;
using System.Management;
using Utilities.Lib.Base.NLog;



#endregion


namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 群组管理功能
    /// </summary>
    public class WorkGroupManage
    {
        #region 字段

        /// <summary>
        /// Set by UploadGroupImage and read by trans_GroupUploadCompletedEvent; being static, it
        /// holds whatever the most recent upload stored.
        /// </summary>
        private static ChatRoom _chatRoom = null;
        /// <summary>
        /// Generated name of the uploaded image; it is used both for the copy in the custom face
        /// folder and for the database record.
        /// </summary>
        private static string _fileName = string.Empty;
        /// <summary>
        /// Path of the user's source image, copied after a completed upload.
        /// </summary>
        private static string _uploadLocalPath = string.Empty;

        #endregion

        #region 方法
        /// <summary>
        /// Event handler for MucManager.SyncGroup: only CreateGroupSync messages lead to a join,
        /// and any other message type is ignored.
        /// </summary>
        private static void MucManager_SyncGroup(string groupJid,XmppMessage message)
        {
            if (message.GetType() == typeof(com.vision.smack.packet.CreateGroupSync))
            {
                com.vision.smack.packet.CreateGroupSync c = (com.vision.smack.packet.CreateGroupSync)message;
                AddNewGroup(groupJid);
            }
        }

        #region 获取自己在某一群的身份  2012-6-13
        /// <summary>
        /// 获取自己在某一群的身份
        /// </summary>
        /// <param name="chatRoom">群Jid</param>
        /// <param name="userJid">用户Jid</param>
        /// <returns></returns>
        public static ChatRoomAffiliation GetUserInTheWrokGroupAffiliation(com.vision.smack.muc.ChatRoom chatRoom, string userJid)
        {
            // Member is the fallback: a null room, a user missing from Occupants, or an
            // affiliation other than owner/admin/member (e.g. "none") all return member.
            ChatRoomAffiliation result = ChatRoomAffiliation.member;
            if (chatRoom != null)
            {
                // When the room's owner Jid matches the user, the user is owner; otherwise the
                // occupant list decides.
                if (!string.IsNullOrEmpty(chatRoom.OwnerJid) && chatRoom.OwnerJid == userJid) 
                {
                    result = ChatRoomAffiliation.owner;
                }
                else
                {
                    // Looks up the occupant by the user's Jid; a null entry leaves the member
                    // default.
                    com.vision.smack.muc.Occupant nowOccupant = (com.vision.smack.muc.Occupant)chatRoom.Occupants[userJid];
                    if (nowOccupant != null)
                    {
                        switch (nowOccupant.Affiliation)
                        {
                            case "owner":
                                result = ChatRoomAffiliation.owner;
                                break;
                            case "admin":
                                result = ChatRoomAffiliation.admin;
                                break;
                            case "member":
                                result = ChatRoomAffiliation.member;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 注册群同步事件
        /// </summary>
        public static void GroupSync()
        {
            // Each call adds another subscription, so calling it twice would make every sync run
            // AddNewGroup twice.
            IMPPManager.Instance.MucManager.SyncGroup += new MucManager.CreateGroupSyncHandler(MucManager_SyncGroup);
        }

        /// <summary>
        /// 上传群图片
        /// </summary>
        public static void UploadGroupImage(String jid, String fileName)
        {
            IMPP.Helper.Utils.UtilsEnum.ChatType chatType = IMPP.Helper.Utils.UtilsEnum.ChatType.GroupChat;
            // The open group chat for this Jid is kept in the static field for the completion
            // step.
            _chatRoom = (com.vision.smack.muc.ChatRoom)UtilsChat.GetOpenChat(jid, chatType);
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
            _uploadLocalPath = fileName;
            // The name is a GUID in "N" format plus the original extension, e.g. "a.PNG" becomes
            // 32 hex digits followed by ".PNG".
            _fileName = Guid.NewGuid().ToString("N") + fileInfo.Extension;
            string localDomain = FileTransferManager.GetDomain(_chatRoom, "localhost");
            string httpServerID = Config.ServerInfo.HTTPFileServer.IP;
            string httpServerPort = Config.ServerInfo.HTTPFileServer.Port;
            FileUploadPara fileUploadPara = new FileUploadPara(
                httpServerID,
                Convert.ToUInt16(httpServerPort), 
                Config.FileURLDomain(localDomain),
                fileName, 
                true);
            // The upload is synchronous; only a Completed status goes on to the completion step,
            // and any other status ends the method with no message.
            FileUploadResult fileUploadResult = IMPPManager.Instance.Service.FileTransfer.FileUpload(fileUploadPara);
            if (fileUploadResult.Status == FileTransferStatus.Completed)
            {
                trans_GroupUploadCompletedEvent(fileUploadResult.FileID);
            }
        }

        /// <summary>
        /// 老的上传图片完成函数
        /// </summary>
        /// <param name="fileid"></param>
        private static void trans_GroupUploadCompletedEvent(String fileid)
        {
            try
            {
                string _fid = fileid;
                // The server record is updated first, keyed by the room's bare Jid; if this call
                // throws, no local copy, database row or portrait change follows.
                IMPP.Common.ServiceManager.MUCWService.updateMUCImgInfo(_chatRoom.ChatRoomJid.getBareJid(), _fid);
                // File.Copy without overwrite throws if the target exists; the GUID name makes
                // such a clash unlikely.
                File.Copy(_uploadLocalPath, IMPP.Helper.Config.ConfigPath.CustomFacePath + _fileName);

                //添加群头像信息
                UserInfo userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_chatRoom);
                CustomEffigyManager.GetInstance().SaveGroupEffigyToDB(userInfo, _fileName, CustomEffigyType.Online_85);
                // The room's portrait is set last, so it only changes after the copy and the
                // database save have succeeded.
                _chatRoom.Extend.Portrait = _fid;
            }
            catch (Exception ex)
            {
                // On a ticket failure, the counter goes up and a new ticket is requested; the
                // warning appears once the count exceeds CASRequestCount, whether or not the
                // request itself threw.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount += 1;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }

                    }

                }
                // Every caught exception is logged, ticket-related or not.
                Utilities.Lib.Base.NLog.Loger.Error("trans_GroupUploadCompletedEvent", ex);
            }
        }

        /// <summary>
        /// 工作群入群门槛设置
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="groupAdding"></param>
        public static bool MsgJoinNumberSet(string jid, string groupAdding)
        {
            // "as" yields null for a chat that is not a ChatRoom; getChatRoomJid then throws
            // inside the try, and the method returns false.
            ChatRoom newChatRoom = IMPPManager.Instance.MucManager.GetChat(jid) as ChatRoom;            
            try
            {
                MucInforDTO mucInfo = IMPP.Common.ServiceManager.MUCWService.queryMucInforByJID(WorkGroupManage.getChatRoomJid(newChatRoom));
                MucInfoDTO myInfo = WorkGroupExtendManager.GetInstance().ConvertOldType(mucInfo);
                // Only the first slot is filled, so the second element stays null in what is sent.
                OfMucRoomExpansion[] markOfMucRoomExpansion = new OfMucRoomExpansion[2];
                OfMucRoomExpansion mucExpansion = new OfMucRoomExpansion();
                mucExpansion.type = "JOININFO";
                // Accepts only "0", "1" or "2" (an int plus string.Empty gives its digit string);
                // any other value, including null, returns false without updating, but only after
                // the query above has already run.
                if (groupAdding == 0 + string.Empty || groupAdding == 2 + string.Empty || groupAdding == 1 + string.Empty)
                {
                    mucExpansion.expansion = groupAdding;
                    markOfMucRoomExpansion[0] = mucExpansion;
                    myInfo.mucexpansion = markOfMucRoomExpansion;
                    // This replaces the room's whole mucexpansion array with the new one.
                    IMPP.Common.ServiceManager.MUCWService.updateMUCInfo(myInfo);
                    return true;
                }
                else
                {
                    return false;
                }               
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount += 1;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                // Logged under the "GetGroupInfo" tag, and every failure returns false.
                Loger.Error("GetGroupInfo", ex);
                return false;
            }
        }

        /// <summary>
        /// GetChatRoomJid
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <returns></returns>
        public static string getChatRoomJid(ChatRoom chatRoom)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(chatRoom.ChatRoomJid.Name);
            sb.Append("@");
            return sb.Append(chatRoom.ChatRoomJid.Domain).ToString();
        }

        #region 申请并加入新群
        /// <summary>
        /// 申请并加入新群
        /// </summary>
        /// <param name="jid"></param>
        public static bool AddNewGroup(string jid)
        {
            bool result = false;
            try
            {
                // A chat that is not a ChatRoom throws InvalidCastException here, which the
                // general catch turns into false.
                ChatRoom chatRoom = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(jid);
                if (chatRoom != null)
                {
                    // The group is saved locally before the join, so it is stored even if a later
                    // step throws.
                    IMPPDAL.Instance.SaveGroupInfomation(chatRoom.ChatRoomJid, chatRoom.Type, false);
                    WorkGroupExtendManager.GetInstance().ReadLocalConfig();
                    long lastactivityseconds = IMPPManager.Instance.LastActivitySenconds;
                    chatRoom.join(IMPPManager.Instance.Connection.Jid.getChatRoomNick(), lastactivityseconds);
                    chatRoom.Load();
                    // The login state is mapped to a presence type through the status table; a
                    // state missing from the Hashtable gives a null type.
                    Hashtable htStatus = com.vision.smack.packet.Presence.getStatusTable();
                    string state = IMPPManager.Instance.Connection.LoginState;
                    string presencetype = (string)htStatus[state];
                    chatRoom.sendPresence(presencetype, state);
                    chatRoom.IsMyOwnGroup = true;
                    WorkGroupExtendManager.GetInstance().LoadSingleWorkGroupExtendInfo(jid);
                    // Raises the group-name-changed event carrying the room's current name, so its
                    // subscribers receive that name after the join.
                    IMPPManager.Instance.MucManager.OnGroupNameChanged(chatRoom,  new com.vision.smack.packet.GroupNameChangedMessage(null, null, null, null, null, null) { GroupName = chatRoom.Name });
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (NullReferenceException)
            {
                result = false;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion
        #endregion
    }
}
