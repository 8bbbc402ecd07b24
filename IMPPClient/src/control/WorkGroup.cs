/*
 * Plain data classes shaped like a JSON work-group payload. PwebWorkGroups is the envelope holding
 * category, code, message and a list of PwebWorkGroup entries, and each entry may carry a nested
 * PwebWorkGroupExt. Every scalar value, including dates, limits and flags, is stored as a string,
 * so callers parse what they need. JavaScriptSerializer from the imported namespace fills public
 * settable properties by name, so renaming a property detaches it from the JSON key it used to
 * bind to.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace IMPP.Client.control
{
    /// <summary>
    /// The response envelope. When the payload omits data, the list stays null rather than empty,
    /// so callers should check it before iterating.
    /// </summary>
    public class PwebWorkGroups
    {
        public string category
        {
            get;
            set;
        }
        public string code
        {
            get;
            set;
        }
        public List<PwebWorkGroup> data
        {
            get;
            set;
        }
        public string message
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 获取工作组元素信息
    /// </summary>
    public class PwebWorkGroup
    {
        /// <summary>
        /// 管理员列表
        /// </summary>
        public string[] adminJids
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string creationdate
        {
            // The date arrives as raw text and no format is enforced here, so any parsing happens
            // in the caller.
            get;
            set;
        }

        /// <summary>
        /// 群主
        /// </summary>
        public string creatorJID
        {
            get;
            set;
        }

        /// <summary>
        /// 群介绍
        /// </summary>
        public string desc
        {
            get;
            set;
        }

        /// <summary>
        /// 群头像
        /// </summary>
        public string groupHeadImageUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 群类别
        /// </summary>
        public string groupType
        {
            get;
            set;
        }

        /// <summary>
        /// 群jid
        /// </summary>
        public string jid
        {
            get;
            set;

        }

        /// <summary>
        /// 群成员上限
        /// </summary>
        public string memberLimit
        {
            // The limit is held as text, so a value such as "200" must be converted to a number
            // before it is compared with a member count.
            get;
            set;

        }

        /// <summary>
        /// 群内成员角色
        /// </summary>
        public string membership
        {
            get;
            set;
        }

        /// <summary>
        /// 消息列表
        /// </summary>
        public string msgInfo
        {
            get;
            set;
        }

        public string muccreatorname
        {
            get;
            set;
        }

        /// <summary>
        /// 我的jid
        /// </summary>
        public string myEnterId
        {
            get;
            set;
        }

        /// <summary>
        /// 摘要，名称
        /// </summary>
        public string naturalname
        {
            get;
            set;
        }

        /// <summary>
        /// 权限，进服的人是否可见
        /// </summary>
        public string permissionType
        {
            get;
            set;
        }

        /// <summary>
        /// 拼音全称
        /// </summary>
        public string pyfullName
        {
            get;
            set;
        }

        /// <summary>
        /// 拼音的别称
        /// </summary>
        public string pyname
        {
            get;
            set;
        }

        /// <summary>
        /// 房间编号
        /// </summary>
        public string roomid
        {
            get;
            set;
        }

        /// <summary>
        /// 二维码
        /// </summary>
        public string twoDimenPic
        {
            get;
            set;
        }

        /// <summary>
        /// 扩展信息
        /// </summary>
        public PwebWorkGroupExt roomExt
        {
            // This stays null when the payload has no roomExt object, so check it before reading
            // INTERCONN or JOININFO.
            get;
            set;
        }
    }

    /// <summary>
    /// 群聊额外信息
    /// </summary>
    public class PwebWorkGroupExt
    {
        /// <summary>
        /// 是否有联通功能
        /// </summary>
        public string INTERCONN
        {
            // The flag is kept as a string rather than a bool, and its accepted values are not
            // checked in this class.
            get;
            set;
        }

        /// <summary>
        /// 是否是会议用
        /// </summary>
        public string JOININFO
        {
            get;
            set;
        }
    }
}
