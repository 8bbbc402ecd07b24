/*
 * Request body for removing members. It holds a group id and a list of members, and each member
 * carries an id and a role.
 */
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 删除一个或多个成员的参数
    /// </summary>
    public class ParamDeleteMembers
    {
        public string id { get; set; }

        /// <summary>
        /// 成员列表
        /// </summary>
        public List<ParamDeleteMember> members { get; set; }
    }

    /// <summary>
    /// 踢人时的成员
    /// </summary>
    public class ParamDeleteMember
    {
        public string id { get; set; }
        /// <summary>
        /// Read-only and fixed at "none" for every member, so callers cannot choose a role per
        /// member.
        /// </summary>
        public string role
        {
            get
            {
                return "none";
            }
        }
    }
}
