/*
 * Builds the name shown for a group member, looked up by the member's bare JID. GetDisplayName
 * prefers the roster remark; when the member has none, GetDisplayNameWithOutRemark builds the name
 * from user info according to the chosen GroupDisplayType. Each private helper does its own
 * user-info lookup, and a missing user gives an empty string. One shared instance is handed out
 * through GetInstance.
 */
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack.muc;
using System.Windows.Forms;

namespace IMPP.Client.Business.RosterManager
{
    /// <summary>
    /// 群成员显示名称类
    /// </summary>
    public class GroupMemberDisplayHander
    {
        private static GroupMemberDisplayHander _instance;
        public const string RoleKey = "ROLE_INFO";
        #region Public
        /// <summary>
        /// The instance is created on the first call and returned on every later call.
        /// </summary>
        public static GroupMemberDisplayHander GetInstance()
        {
            return _instance ?? (_instance = new GroupMemberDisplayHander());
        }

        /// <summary>
        /// 获取用户权限信息
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public string GetUserRoleName(com.vision.smack.Jid jid)
        {
            // The role is read from the user's expansion data under RoleKey; the lookup passes
            // true, as the other helpers do.
            var userInfo = IMPP.Common.UserInfoManager.getUserInfo(jid.getBareJid(), true);
            return userInfo == null ? string.Empty : userInfo.GetExpansion(RoleKey);
        }

        /// <summary>
        /// 获取用户职务信息
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        private string GetUserDutyName(com.vision.smack.Jid jid)
        {
            var userInfo = IMPP.Common.UserInfoManager.getUserInfo(jid.getBareJid(), true);
            return userInfo == null ? string.Empty : userInfo.Duty;
        }

        /// <summary>
        /// 获取用户姓名
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        private string GetUserName(com.vision.smack.Jid jid)
        {
            string userName = string.Empty;
            var userInfo = IMPP.Common.UserInfoManager.getUserInfo(jid.getBareJid(), true);
            if (userInfo != null)
            {
                userName = userInfo.Name;
            }
            return userName;
        }

        /// <summary>
        /// 获取用户备注名称
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        private string GetUserRemarkName(com.vision.smack.Jid jid)
        {
            // Returns the full remark text, with an empty string as the default when no remark
            // exists.
            return RosterRemarksManager.GetRosterRemarksByJid(jid.getBareJid(), "");
        }

        /// <summary>
        /// 获取用户备注名称
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        private string GetUserRemark(com.vision.smack.Jid jid)
        {
            // This shortened remark is used only to test whether a remark exists.
            return RosterRemarksManager.GetSubStringRosterRemarks(RosterRemarksManager.GetRosterByJid(jid.getBareJid()));
        }

        /// <summary>
        /// 获取群成员列表显示名称
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetDisplayName(com.vision.smack.Jid jid, GroupDisplayType type)
        {
            // A remark that is blank or only whitespace counts as none, so the name falls back to
            // the user-info rules.
            var remarkName = GetUserRemark(jid);
            if (!string.IsNullOrWhiteSpace(remarkName))
            {
                return GetUserRemarkName(jid);
            }
            return GetDisplayNameWithOutRemark(jid, type);
        }

        /// <summary>
        /// 获取群成员列表显示名称
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetDisplayNameWithOutRemark(com.vision.smack.Jid jid, GroupDisplayType type)
        {
            // NamePosition and NameRole each do two separate user-info lookups. Any unlisted type
            // behaves like OnlyName.
            switch (type)
            {
                case GroupDisplayType.OnlyName:
                    return GetUserName(jid);
                case GroupDisplayType.NamePosition:
                    var userName = GetUserName(jid);
                    var dutyName = GetUserDutyName(jid);
                    // For example, name "Li" and duty "Manager" give "Li(Manager)", while a blank
                    // duty gives just "Li".
                    if (!string.IsNullOrWhiteSpace(dutyName))
                    {
                        return string.Format("{0}({1})", userName, dutyName);
                    }
                    return userName;
                case GroupDisplayType.NameRole:
                    var userName1 = GetUserName(jid);
                    var roleName = GetUserRoleName(jid);
                    if (!string.IsNullOrWhiteSpace(roleName))
                    {
                        return string.Format("{0}({1})", userName1, roleName);
                    }
                    return userName1;
                default:
                    return GetUserName(jid);
            }

        }
        #endregion
    }
}
