/*
 * Wraps the server's group endpoints: listing members, joining, creating, listing groups, quitting
 * and checking an owner's creation limit. Each call gets an authenticated HttpItem from
 * GetHttpItem, points it at Address plus an /ifim/group path, sends it with HttpHelper and parses
 * the body into one of the reply classes below. All calls except GetWorkGroupList treat a state of
 * "1" as success. Address is built once, from the gateway server settings or from the unified
 * authentication address when no gateway is set, and cached in a static field shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Lib.Base.NLog;
using IMPP.Common.Json;
using IMPP.Common;
using IMPP.Client.Business.WorkGroupManage.Classes;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate
{
    /// <summary>
    /// 工作组管理API入口Http方式
    /// </summary>
    public class WorkGroupManageHttp
    {
        /// <summary>
        /// Starts from ServiceManager's authenticated item, copies its "user_id" header into a
        /// "user" header, and sets form-encoded UTF-8 so every POST body here is sent as key=value
        /// pairs.
        /// </summary>
        public HttpItem GetHttpItem()
        {
            HttpItem item = ServiceManager.GetAuthHttpItem();

            item.Header.Add("user", item.Header.Get("user_id"));
            item.ContentType = "application/x-www-form-urlencoded";

            item.Encoding = Encoding.UTF8;

            return item;
        }

        /// <summary>
        /// Static, so one computed address serves every instance until it is overwritten.
        /// </summary>
        private static string _address = string.Empty;

        /// <summary>
        /// 地址
        /// </summary>
        public static string Address
        {
            get
            {
                // A cached non-blank value is returned unchanged; setting it to blank makes the
                // next get rebuild it.
                if (!string.IsNullOrWhiteSpace(_address))
                    return _address;

                if (Config.ServerInfo.GateWayServer != null)
                    _address = Config.ServerInfo.GateWayServer.GetProtocol() + "://" + Config.ServerInfo.GateWayServer.IP + ":" + Config.ServerInfo.GateWayServer.Port;
                else
                    _address = WinCommand.LinkType + "://" + Config.BaseConfig.UnifiedAuthenticationAddress();

                return _address;
            }
            set
            {
                _address = value;
            }
        }

        /// <summary>
        /// 获取工作组成员
        /// </summary>
        /// <param name="groupJid"></param>
        /// <returns></returns>
        public List<GroupMember> GetWorkGroupMembers(string groupJid)
        {
            HttpItem item = GetHttpItem();
            item.URL = Address + "/ifim/group/member?id=" + groupJid;
            HttpHelper hepler = new HttpHelper();
            GetGroupMember member = hepler.GetHtml(item).Html.ParseToObject<GetGroupMember>();
            // A null parse or a state other than "1" gives null, not an empty list.
            if (member == null || member.state != "1")
            {
                return null;
            }

            return member.data;
        }

        /// <summary>
        /// 加入工作组
        /// </summary>
        /// <param name="groupJid"></param>
        /// <returns></returns>
        public bool JoinWorkGroup(string groupJid = null)
        {
            HttpItem item = GetHttpItem();
            item.URL = Address + "/ifim/group/join";
            item.Method = "POST";
            // A null or blank id posts an empty body.
            item.Postdata = string.IsNullOrWhiteSpace(groupJid) ? string.Empty : "id=" + groupJid;

            HttpHelper hepler = new HttpHelper();
            DefaultReturnValue returnValue = hepler.GetHtml(item).Html.ParseToObject<DefaultReturnValue>();
            return returnValue != null && returnValue.state == "1";
        }

        /// <summary>
        /// 创建工作组
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="desc"></param>
        /// <param name="icon"></param>
        /// <param name="maxusers"></param>
        /// <returns></returns>
        public string CreateWorkGroup(string name, string type, string desc, string icon, int? maxusers)
        {
            HttpItem item = GetHttpItem();

            item.URL = Address + "/ifim/group";

            item.Method = "POST";

            StringBuilder sb = new StringBuilder();
            // The name is always sent (as "name=" when null) and escaped; for example "a b" with
            // maxusers 10 posts "name=a%20b&maxusers=10".
            sb.Append("name=" + Uri.EscapeDataString(name ?? string.Empty));

            if (!string.IsNullOrWhiteSpace(type))
                sb.Append("&type=" + Uri.EscapeDataString(type));

            if (!string.IsNullOrWhiteSpace(desc))
                sb.Append("&desc=" + Uri.EscapeDataString(desc));

            if (!string.IsNullOrWhiteSpace(icon))
                sb.Append("&icon=" + Uri.EscapeDataString(icon));

            // Only positive values are sent; null or 0 leaves the field out.
            if (maxusers != null && maxusers > 0)
                sb.Append("&maxusers=" + maxusers);

            item.Postdata = sb.ToString();

            HttpHelper hepler = new HttpHelper();
            DefaultReturnValue returnValue = hepler.GetHtml(item).Html.ParseToObject<DefaultReturnValue>();

            // Failure returns string.Empty; on success the reply's data string is returned.
            if (returnValue == null || returnValue.state != "1")
                return string.Empty;

            return returnValue.data;
        }

        /// <summary>
        /// 获取工作组（讨论组）
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public List<GroupInfomation> GetWorkGroupList(string groupid = null)
        {
            HttpItem item = GetHttpItem();
            // Without an id the full list is requested; with one, the id is added as the ?id=
            // query.
            item.URL = Address + "/ifim/group" + (string.IsNullOrWhiteSpace(groupid) ? string.Empty : "?id=" + groupid);

            HttpHelper hepler = new HttpHelper();
            GetGroupInfomation info = hepler.GetHtml(item).Html.ParseToObject<GetGroupInfomation>();
            // The state field is not checked here, only whether parsing produced an object.
            return info == null ? null : info.data;
        }

        /// <summary>
        /// 退出工作组（讨论组）
        /// </summary>
        /// <param name="groupid"></param>
        /// <param name="newowner"></param>
        /// <returns></returns>
        public bool QuitWorkGroup(string groupid, string newowner = null)
        {
            HttpItem item = GetHttpItem();

            item.Method = "POST";
            item.URL = Address + "/ifim/group/quit";
            StringBuilder sb = new StringBuilder();
            sb.Append("id=" + groupid);
            // newOwner is added only when non-blank.
            if (!string.IsNullOrWhiteSpace(newowner))
                sb.Append("&newOwner=" + newowner);

            item.Postdata = sb.ToString();

            HttpHelper hepler = new HttpHelper();
            DefaultReturnValue returnValue = hepler.GetHtml(item).Html.ParseToObject<DefaultReturnValue>();

            return returnValue != null && returnValue.state == "1";
        }

        /// <summary>
        /// 检查当前用户创建工作组人数上限
        /// </summary>
        /// <returns>状态获取失败、未到上限或已到上限</returns>
        public CheckLimit CheckOwnWorkGroupLimit(string userId)
        {
            // Only the part before the first '@' is sent, so "u1@srv" becomes "u1".
            if (userId.Contains("@"))
            {
                userId = userId.Substring(0, userId.IndexOf("@", StringComparison.Ordinal));
            }

            HttpItem item = GetHttpItem();
            item.URL = Address + "/ifim/group/checknum/" + userId;
            HttpHelper helper = new HttpHelper();
            DefaultReturnValue value = helper.GetHtml(item).Html.ParseToObject<DefaultReturnValue>();
            if (value == null || value.state != "1")
                return CheckLimit.状态获取失败;

            // Only the exact string "true" counts as under the limit; any other data on a
            // successful reply means the limit is reached.
            if (value.data == "true")
                return CheckLimit.未到上限;

            return CheckLimit.已到上限;
        }
    }

    /// <summary>
    /// Generic reply shape: state "1" marks success, and data carries a string payload such as a
    /// new group id or "true".
    /// </summary>
    public class DefaultReturnValue
    {
        public string state { get; set; }
        public string data { get; set; }
    }

    #region 获取工作组成员

    /// <summary>
    /// Reply for the member request; data is read only when state is "1".
    /// </summary>
    public class GetGroupMember
    {
        public string state { get; set; }

        public List<GroupMember> data { get; set; }
    }

    public class GroupMember
    {
        public string id { get; set; }

        public ChatRoomAffiliation role { get; set; }
    }

    #endregion

    #region 获取工作组

    /// <summary>
    /// Reply for the group list; GetWorkGroupList returns data without looking at state.
    /// </summary>
    public class GetGroupInfomation
    {
        public string state { get; set; }

        public List<GroupInfomation> data { get; set; }
    }

    /// <summary>
    /// One group as listed by the server; the search panel reads id, name and type to build its
    /// rows.
    /// </summary>
    public class GroupInfomation
    {
        public string id { get; set; }

        public string name { get; set; }

        public string type { get; set; }

        public string desc { get; set; }

        public string icon { get; set; }

        public string owner { get; set; }

        public string creatationDate { get; set; }

        public int maxusers { get; set; }
    }
    #endregion
}
