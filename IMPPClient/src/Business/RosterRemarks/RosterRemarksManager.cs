/*
 * Builds the display name shown for a contact and a shortened form of it. GetRosterRemarksByJid
 * looks up the contact's user info and returns the plain name for the signed-in user. For anyone
 * else it fetches the roster entry through GetRosterByJid, which also records that entry's first
 * group in the static Group. RosterRemarks then turns the roster nick and user name into
 * "remark(name)", writing it into the shared static _rosterRemarksText that the caller returns.
 * The string overload of GetSubStringRosterRemarks shortens the part before "(" to ten characters,
 * and the lock serializes all writes to that shared text.
 */
namespace IMPP.Client.Business.RosterRemarks
{
    using com.vision.smack;
    using IMPP.Common;
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// 获得当前备注名工具类
    /// </summary>
    public class RosterRemarksManager
    {
        /// <summary>
        /// Guards _rosterRemarksText so that the write in RosterRemarks and the read that follows
        /// it happen as one step.
        /// </summary>
        private static object thisLock = new object();

        //联系人的组名
        private static string _group;
        /// <summary>
        /// Holds the first group name of the last roster entry accepted by GetRosterByJid; it is
        /// static and shared by every caller, and it is not cleared when a lookup finds no entry.
        /// </summary>
        public static string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Shared result slot for all callers. RosterRemarks writes it and GetRosterRemarksByJid
        /// returns it, so it is only consistent inside the lock.
        /// </summary>
        private static string _rosterRemarksText = null;//联系人备注名
        /// <summary>
        /// Without user info, a non-blank userName is returned, otherwise the raw jid; nothing is
        /// written to the shared text in that case.
        /// </summary>
        public static string GetRosterRemarksByJid(string jid, string userName = "")//获得联系人备注
        {
            UserInfo _rosterUserInfo = UserInfoManager.getUserInfo(jid, true);
            if (_rosterUserInfo == null)
            {
                if (!string.IsNullOrWhiteSpace(userName))
                {
                    return userName;
                }
                else
                {
                    return jid;
                }
            }
            try
            {
                lock (thisLock)
                {
                    // The signed-in user always gets the plain name, with no remark appended.
                    if (_rosterUserInfo != null && _rosterUserInfo.Jid == IMPPManager.Instance.UserInfo.Jid)
                    {
                        _rosterRemarksText = _rosterUserInfo.Name;
                        return _rosterRemarksText;
                    }

                    //联系人的备注
                    MyRoster _myRosters = RosterRemarksManager.GetRosterByJid(jid);
                    // RosterRemarks returns nothing and sets _rosterRemarksText instead, which is
                    // why the value is read back before the lock is released.
                    RosterRemarks(_myRosters, _rosterUserInfo, jid);//备注名
                    return _rosterRemarksText;
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the contact's user name becomes the
                // result.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                if (_rosterUserInfo != null)
                {
                    return _rosterRemarksText = _rosterUserInfo.Name;
                }
                else
                {
                    return _rosterRemarksText = new Jid(jid).Name;
                }
            }
            return _rosterRemarksText;
        }
        /// <summary>
        /// 获取联系人的好友对象
        /// 获取联系人的组名
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static MyRoster GetRosterByJid(string jid)
        {
            // A missing entry, an entry with no groups, or one whose first group is
            // "pc_stranger_group" all count as no roster entry. Only an accepted entry updates
            // Group.
            MyRoster _myRosters = IMPPManager.Instance.RosterManager.GetRosterByJid(jid);
            if (_myRosters == null || _myRosters.Groups.Count <= 0 || _myRosters.Groups[0] == "pc_stranger_group")
            {
                _myRosters = null;
            }
            else
            {
                _group = _myRosters.Groups[0];
            }
            return _myRosters;
        }

        /// <summary>
        /// 获取NICK中#anmerkung#后面的字符串截取
        /// </summary>
        /// <param name="roster"></param>
        public static String GetSubStringRosterRemarks(MyRoster roster)
        {
            string remarks = string.Empty;
            if (roster != null)
            {
                // Only nicks that contain the marker yield a remark. The nick is XML-escaped and
                // every occurrence of the marker is removed; any other nick gives an empty string.
                if (roster.Nick.Contains("#anmerkung#"))
                {
                    remarks = com.vision.smack.util.StringUtils.escapeToXML(roster.Nick);
                    remarks = remarks.Replace("#anmerkung#", "");
                }
            }
            return remarks;
        }
        /// <summary>
        /// When jid is non-blank, the rosterRemarks argument is replaced by a fresh lookup.
        /// Example: "abcdefghijklm(Tom)" has 13 characters before "(", so the result is
        /// "abcdefghij...(Tom)".
        /// </summary>
        public static string GetSubStringRosterRemarks(string jid, string rosterRemarks = "")
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Collects a trace of the chosen branch, which is written only when the result
            // contains "imp_pc".
            stringBuilder.AppendLine("---------------------------------------------------------------------------------------------------------------------");
            string subRosterRemarks = string.Empty;
            if (!string.IsNullOrWhiteSpace(jid))
            {
                rosterRemarks = RosterRemarksManager.GetRosterRemarksByJid(jid);
                stringBuilder.Append("rosterRemarks = GetRosterRemarksByJid(jid):");
                stringBuilder.AppendLine(rosterRemarks);
            }
            int intAfter = 0;
            string frontString = string.Empty;
            string BackString = string.Empty;
            // IndexOf must be greater than zero, so text with no "(" or with "(" as its first
            // character is returned unchanged.
            if (!string.IsNullOrWhiteSpace(rosterRemarks) && rosterRemarks.IndexOf("(") > 0)
            {
                intAfter = rosterRemarks.IndexOf("(");
                frontString = rosterRemarks.Substring(0, intAfter);
                if (frontString.Length > 10)
                {
                    // Replace removes every occurrence of the front part, which leaves the "(...)"
                    // tail to append after the ellipsis.
                    BackString = rosterRemarks.Replace(frontString, "");
                    subRosterRemarks = frontString.Substring(0, 10) + "...".ToString() + BackString;
                    stringBuilder.AppendLine("if (frontString.Length > 10):");
                }
                else
                {
                    subRosterRemarks = rosterRemarks;
                    stringBuilder.AppendLine("else== (frontString.Length > 10):");
                }
            }
            else
            {
                subRosterRemarks = rosterRemarks;
                stringBuilder.AppendLine("else== (!string.IsNullOrWhiteSpace(rosterRemarks) && rosterRemarks.IndexOf(\"(\") > 0):");
            }
            // Appends the trace, jid and remarks to a log file, resolved against the process's
            // current directory.
            if (subRosterRemarks.Contains("imp_pc"))
            {
                stringBuilder.Append("jid:");
                stringBuilder.AppendLine(jid);
                stringBuilder.Append("rosterRemarks:");
                stringBuilder.AppendLine(rosterRemarks);
                File.AppendAllText("imp_pc_GetSubStringRosterRemarks.log", stringBuilder.ToString());

            }
            return subRosterRemarks;
        }


        /// <summary>
        /// 处理备注名逻辑
        /// </summary>
        /// <param name="_myRosters"></param>
        /// <param name="_rosterUserInfo"></param>
        /// <param name="jid"></param>
        private static void RosterRemarks(MyRoster _myRosters, UserInfo _rosterUserInfo, string jid)
        {
            string strNick = string.Empty;
            // A remark is used only when the nick carries the marker and is longer than 11
            // characters, the marker's length. Example: nick "#anmerkung#Boss" with name "Tom"
            // gives "Boss(Tom)". Substring(11) drops the first 11 characters of the escaped nick,
            // so the remark reads correctly when the marker begins the nick. In every other case
            // the user name is used, or the jid if there is no user info.
            if (_myRosters != null && !string.IsNullOrWhiteSpace(_myRosters.Nick) && _rosterUserInfo != null)
            {
                strNick = com.vision.smack.util.StringUtils.escapeToXML(_myRosters.Nick);
                if (!string.IsNullOrWhiteSpace(strNick) && _myRosters.Nick.Contains("#anmerkung#") && strNick.Length > 11)
                {
                    _rosterRemarksText = strNick.Substring(11) + "(" + _rosterUserInfo.Name + ")";
                }
                else
                {
                    _rosterRemarksText = _rosterUserInfo.Name;
                }
            }
            else
            {
                if (_rosterUserInfo != null)
                {
                    _rosterRemarksText = _rosterUserInfo.Name;
                }
                else
                {
                    _rosterRemarksText = jid;
                }
            }
        }
    }
}
