/*
 * Holds contact helpers used across the client. GetRoomMemberList groups chat-room occupants by
 * company domain and resolves each group through UserInfoManager into an occupant-to-user map.
 * AddRosterContacts and ChangeRosterGroup change the roster through the connection's
 * RosterManager. CheckResourceIsClientDevice decides whether a sender JID is one of the user's own
 * non-PC devices, and GetContactsArgs builds display arguments for a selected contact or chat
 * room. The device display setting is read from configuration once and cached in a static field
 * shared by all of these.
 */
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.status;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.RosterContacts
{
    /// <summary>
    /// 联系人管理
    /// </summary>
    public class RosterContactsManager
    {
        /// <summary>
        /// Null until IsClientDevices is first read; after that it holds the cached configuration
        /// value.
        /// </summary>
        private static bool? isClientDevices = null;
        /// <summary>
        /// 名称
        /// </summary>
        public static string MyDeviceName
        {
            get
            {
                return "我的手机";
            }
        }

        /// <summary>
        /// 是否显示设备
        /// </summary>
        public static bool IsClientDevices
        {
            get
            {
                // Reads the configuration only on first access; later changes to the configuration
                // are not seen unless the private setter is used.
                if (isClientDevices == null)
                {
                    isClientDevices = GetClientDevices();
                }
                return isClientDevices.Value;
            }
            private set
            {
                isClientDevices = value;
            }
        }
        /// <summary>
        /// 根据企业分组人员，远程联系人自动获取信息
        /// </summary>
        /// <param name="occupantList"></param>
        /// <returns></returns>
        public static Dictionary<Occupant, UserInfo> GetRoomMemberList(List<Occupant> occupantList)
        {
            List<RosterList> rosterList = new List<RosterList>();
            Dictionary<Occupant, UserInfo> dicOccupantUser = new Dictionary<Occupant, UserInfo>();
            #region 按公司分组人员
            // Occupants are grouped so each company's users can be fetched with one
            // UserInfoManager call. The local company gets order 0 and remote companies order 1,
            // so local members are resolved first.
            if (occupantList.Count > 0)
            {
                // The local company is the configured company whose ID equals Config.OrganizeID;
                // its MessageDNS decides which occupants count as local.
                Company orgCompany = Config.Companys.Find(m => m.ID == Config.OrganizeID);
                string messageDNS = orgCompany.MessageDNS;
                string companyId = orgCompany.ID;

                foreach (var occupant in occupantList)
                {
                    Jid jid = new Jid(occupant.Jid);
                    // Occupants whose domain matches neither the local company nor any configured
                    // company are left out, so they never appear in the result.
                    if (jid.Domain == messageDNS)
                    {
                        StructureOccupantList("@" + messageDNS, rosterList, occupant, 0);
                    }
                    else
                    {
                        //远程联系人
                        if (Config.Companys != null)
                        {
                            Company company = Config.Companys.Find(m => m.MessageDNS == jid.Domain);
                            if (company != null)
                            {
                                StructureOccupantList("@" + jid.Domain, rosterList, occupant, 1);
                            }
                        }
                    }
                }
                if (rosterList.Count > 0)
                {
                    // OrderBy keeps equal keys in their original order, so remote companies stay
                    // in the order they first appeared.
                    rosterList = rosterList.OrderBy(p => p.Order).ToList();
                }
            }
            #endregion
            #region 匹配分组数据
            foreach (var roster in rosterList)
            {
                // The "@domain" key is passed as the company id. A null list for a group is
                // skipped, so those occupants have no entry in the result.
                List<UserInfo> userInfoList = UserInfoManager.GetUserInfoList(roster.companyId, roster.userIDList);
                if (userInfoList != null)
                {
                    foreach (var userinfo in userInfoList)
                    {
                        // Matches by bare JID. If several occupants share a bare JID with
                        // different resources, only the first one found is mapped.
                        var occupant = roster.occupantList.Find(p => new Jid(p.Jid).getBareJid() == userinfo.Jid);
                        if (occupant != null)
                        {
                            // Prevents a duplicate key when the same occupant is matched more than
                            // once.
                            if (!dicOccupantUser.Keys.Contains(occupant))
                            {
                                dicOccupantUser.Add(occupant, userinfo);
                            }
                        }
                    }
                }
            }
            #endregion
            return dicOccupantUser;
        }

        public static void StructureOccupantList(string companyId, List<RosterList> occupantList, Occupant occupant, int order)
        {
            // Finds or creates the group for companyId. The order is set only when the group is
            // created, so later calls with a different order do not change it.
            RosterList rosterList = occupantList.Find(p => p.companyId == companyId);
            Jid jid = new Jid(occupant.Jid);
            if (rosterList == null)
            {
                rosterList = new RosterList();
                rosterList.userIDList = new List<string>();
                rosterList.occupantList = new List<Occupant>();
                rosterList.companyId = companyId;
                rosterList.userIDList.Add(jid.getBareJid());
                rosterList.occupantList.Add(occupant);
                rosterList.Order = order;
                occupantList.Add(rosterList);
            }
            else
            {
                // Bare JIDs are appended without a duplicate check, so an occupant passed twice
                // appears twice in the id list.
                rosterList.userIDList.Add(jid.getBareJid());
                rosterList.occupantList.Add(occupant);
            }
        }

        /// <summary>
        /// Same grouping as StructureOccupantList, but for roster entries; the new group's
        /// rosterList is filled and its occupantList is left unset.
        /// </summary>
        public static void StructureRosterList(string companyId, List<RosterList> rosterList, MyRoster roster, int order)
        {
            RosterList team = rosterList.Find(p => p.companyId == companyId);
            if (team == null)
            {
                team = new RosterList();
                team.userIDList = new List<string>();
                team.rosterList = new List<MyRoster>();
                team.companyId = companyId;
                team.userIDList.Add(roster.Jid.getBareJid());
                team.rosterList.Add(roster);
                team.Order = order;
                rosterList.Add(team);
            }
            else
            {
                team.userIDList.Add(roster.Jid.getBareJid());
                team.rosterList.Add(roster);
            }
        }

        /// <summary>
        /// 标记联系人
        /// </summary>
        /// <param name="objectUserInfo"></param>
        /// <param name="groupName"></param>
        public static void AddRosterContacts(UserInfo objectUserInfo, string groupName)
        {
            try
            {
                // Calls a web service first; an exception here is used to detect an expired
                // service ticket before the roster is changed.
                IMPP.Common.ServiceManager.webService.queryConfigVersion("ORGANIZE_PROPERTY");
            }
            catch (Exception ex)
            {
                // On the ticket-validation failure message, the ticket count is increased and a
                // new service ticket is requested. A message box appears once the count exceeds
                // CASRequestCount, whether or not the request succeeded. The roster change below
                // runs in every case.
                if (ex.Message.Contains("票据验证失败"))
                {
                    IMPP.Common.Soap.Tickets.StCount++;
                    try
                    {
                        IMPP.Common.Soap.GetTicket.GetSt(IMPP.Common.Soap.Tickets.TokenUrl);
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }

                    }

                }
            }

            var rosterManger = IMPPManager.Instance.RosterManager;
            Jid jidx = new Jid(objectUserInfo.Jid);
            Contact contactAdd = new Contact(objectUserInfo.Jid, objectUserInfo.Id, groupName);
            // An existing entry is regrouped only when StatusCachePool treats it as a stranger; an
            // existing non-stranger contact is left unchanged.
            if (rosterManger.IsContain(jidx))
            {
                MyRoster roster = rosterManger.GetRosterByJid(objectUserInfo.Jid);
                if (StatusCachePool.GetInstance().IsStranger(roster))
                {
                    rosterManger.ChangeRoster2Group(contactAdd, groupName);
                    // Updates the cached entry directly after the server call so the local group
                    // and nick match; this assumes Groups has at least one element.
                    roster.Groups[0] = groupName;
                    roster.Nick = objectUserInfo.Id;
                }
            }
            else
            {
                // Not in the roster yet: the contact is added with groupName as its group.
                rosterManger.addContact(contactAdd, true);
            }
        }

        /// <summary>
        /// 切换分组
        /// </summary>
        /// <param name="userJid"></param>
        /// <param name="userName"></param>
        /// <param name="newGroup"></param>
        public static void ChangeRosterGroup(string userJid, string userName, string newGroup)
        {
            var rosterManger = IMPPManager.Instance.RosterManager;
            // Does nothing when the JID is not in the roster.
            if (rosterManger.GetRosterByJid(userJid) != null)
            {
                Contact contantAdd = new Contact(userJid, userName, newGroup);
                rosterManger.ChangeRoster2Group(contantAdd, newGroup);
            }
        }

        /// <summary>
        /// 为自己的设备 计算设备名及背景色 true为自己的设备
        /// </summary>
        public static bool CheckResourceIsClientDevice(Jid fromJid)
        {
            bool isClientDevice = false;
            try
            {
                // Returns true only when all of these hold: the sender has the same bare JID as
                // the connection, device display is enabled, and the resource is split by '_' with
                // a second part other than "pc".
                if (fromJid.getBareJid() == IMPPManager.Instance.Connection.Jid.getBareJid())//所有设备是对话人时都执行
                {
                    if (IMPPManager.Instance.Connection.Jid.getBareJid() == fromJid.getBareJid()
                        && IsClientDevices)//自己的设备
                    {
                        string resource = fromJid.Resource;
                        if (!string.IsNullOrWhiteSpace(resource))
                        {
                            var rs = resource.Split('_');
                            // Example: resource "abc_android" splits into ["abc","android"] and
                            // returns true; "abc_pc" returns false; "abc" has one part and returns
                            // false.
                            if (rs.Length > 1 && rs[1] != "pc")
                            {
                                isClientDevice = true;
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                ex.Source += "\r\n错误消息：" + ex.Message;
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                ex.Source += "\r\n错误消息：" + ex.Message;
                Loger.Error(ex);
            }
            return isClientDevice;
        }


        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="selectItem"></param>
        /// <param name="myUserInfo"></param>
        /// <param name="isShowMyDevice"></param>
        /// <param name="isShowGroupBtn"></param>
        /// <returns></returns>
        public static RosterContactsArgs GetContactsArgs(object selectItem, UserInfo myUserInfo, bool isShowMyDevice = false, bool isShowGroupBtn = false)
        {
            RosterContactsArgs args = null;
            #region 如果选择是联系人
            // For contacts, a UserInfo selection prefers the record from UserInfoManager and falls
            // back to the passed object; a MyRoster selection uses its attached UserInfo or looks
            // one up.
            if (selectItem is UserInfo || selectItem is MyRoster)
            {
                UserInfo userInfo = null;
                if (selectItem is UserInfo)
                {
                    userInfo = UserInfoManager.getUserInfo((selectItem as UserInfo).Jid, true);
                    if (userInfo == null)//本地库里没有
                    {
                        userInfo = (UserInfo)selectItem;
                    }
                }
                else
                {
                    MyRoster roster = (MyRoster)selectItem;
                    if (roster.UserInfo == null)
                    {
                        userInfo = UserInfoManager.getUserInfo(roster.Jid.getBareJid(), true);
                        if (userInfo == null)
                        {
                            Exception ex = new Exception("获取联系人信息为空！");
                            ex.Source += "\r\nJid：" + roster.Jid.getBareJid();
                            Loger.Error(ex);
                            // A roster entry with no attached or stored user info is logged and
                            // ends the method with null.
                            return args;//为空则退出
                        }
                    }
                    else
                    {
                        userInfo = (UserInfo)roster.UserInfo;
                    }
                }
                if (userInfo == null)
                {
                    return args;
                }
                args = new RosterContactsArgs();
                args.RosterUserInfo = userInfo;
                args.RosterJid = new Jid(userInfo.Jid);
                args.DisplayName = userInfo.Name;
                args.ChatType = UtilsEnum.ChatType.chat;
                // Your own entry is shown as the device entry, with the fixed device name and
                // icon, only when device display is enabled and the caller passes isShowMyDevice;
                // otherwise the online 16-pixel avatar is used. myUserInfo must not be null on
                // this path.
                if ((userInfo.Jid == myUserInfo.Jid && IsClientDevices) //如果显示
                     && isShowMyDevice)//暂时只对自己显示
                {
                    args.HeadImage = ResourceManage.ResManager<Image>.Resource("head_Info_device_online_circle_16");
                    args.DisplayName = MyDeviceName;
                }
                else
                {
                    Image imge = CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_16);
                    args.HeadImage = imge;
                }
            }
            #endregion
            #region 如果选择是群组
            // Chat rooms get the chatroom chat type and an avatar built from a UserInfo that
            // WorkGroupExtendManager makes for the room, 56 pixels when isShowGroupBtn is set and
            // 16 otherwise.
            if (selectItem is ChatRoom)
            {
                args = new RosterContactsArgs();
                ChatRoom room = selectItem as ChatRoom;
                args.RosterJid = room.ChatRoomJid;

                args.DisplayName = room.Name;
                args.ChatType = UtilsEnum.ChatType.chatroom;
                UserInfo roomInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(room);
                Image image = null;
                if (isShowGroupBtn)
                {
                    image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(roomInfo, CustomEffigyType.Online_56);
                }
                else
                {
                    image = CustomEffigyManager.GetInstance().GetCustomEffigyImage(roomInfo, CustomEffigyType.Online_16);
                }
                args.HeadImage = image;
            }
            #endregion
            // Null for any selection that is not a UserInfo, MyRoster or ChatRoom.
            return args;
        }

        /// <summary>
        /// 是否显示工号部门职务
        /// </summary>
        /// <param name="showAccNum"></param>
        /// <param name="showDepartment"></param>
        public static void GetServerConfigInfo(out bool showAccNum, out bool showDepartment)
        {
            // The first values are overwritten right away, so both outputs come entirely from the
            // configuration.
            showAccNum = false;
            showAccNum = Config.BaseConfig.IsShowUserTrait();
            showDepartment = true;
            showDepartment = Config.BaseConfig.IsShowUserDepartment();
        }

        /// <summary>
        /// 是否显示终端
        /// </summary>
        /// <returns></returns>
        static bool GetClientDevices()
        {
            // Read once by IsClientDevices and cached from then on.
            return Config.BaseConfig.IsShowMyDevices();
        }
    }
}
