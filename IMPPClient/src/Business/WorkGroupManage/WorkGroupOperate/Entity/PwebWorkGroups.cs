/*
 * Shapes the JSON reply of the group list request. The envelope holds category, code and message
 * strings around a data list. Each group entry describes creator, name and pinyin forms, type,
 * member limit, membership, permission type and images, and every field is a string except the
 * admin list.
 */
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 整理群组列表返回的结果
    /// </summary>
    public class PwebWorkGroups
    {
        public string category { get; set; }
        public string code { get; set; }
        public List<PwebWorkGroup> data { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// 整理群组列表的详细信息
    /// </summary>
    public class PwebWorkGroup
    {
        /// <summary>
        /// Array of admin jids, so one group can list several admins; it is null if the reply omits
        /// it.
        /// </summary>
        public string[] adminJids { get; set; }
        public string creationdate { get; set; }
        public string creatorJID { get; set; }
        public string desc { get; set; }
        public string groupHeadImageUrl { get; set; }
        public string groupType { get; set; }
        public string jid { get; set; }
        public string memberLimit { get; set; }
        public string membership { get; set; }
        public string msgInfo { get; set; }
        public string muccreatorname { get; set; }
        public string myEnterId { get; set; }
        public string naturalname { get; set; }
        public string permissionType { get; set; }
        public string pyfullName { get; set; }
        public string pyname { get; set; }
        public string roomid { get; set; }
        public string twoDimenPic { get; set; }

    }
}
