/*
 * Request body that GroupHandle serializes to JSON when it adds members or upgrades a discussion:
 * a group id plus a list of member id wrappers.
 */
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 添加成员的参数
    /// </summary>
    public class ParamAddMembers
    {
        public string id { get; set; }
        /// <summary>
        /// 成员列表，不包含自己
        /// </summary>
        public List<ParamAddMember> members { get; set; }
    }

    /// <summary>
    /// 添加群时的群成员
    /// </summary>
    public class ParamAddMember
    {
        public string id { get; set; }
    }
}
