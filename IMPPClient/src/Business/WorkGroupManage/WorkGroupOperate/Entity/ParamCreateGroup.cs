/*
 * JSON request body for creating a group. It holds the GroupType name as a string and the members
 * wrapped as id objects; a null member list stays null.
 */
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 创建群的参数。创建后会返回群的id和群的名称
    /// </summary>
    public class ParamCreateGroup
    {
        /// <summary>
        /// 群的类型
        /// </summary>
        public string type { get; set; }
       
        /// <summary>
        /// 用户列表，不包含自己
        /// </summary>
        public List<ParamCreateGroupMember> members { get; set; }
    }

    /// <summary>
    /// Wraps one user id so that each member serializes as an object with an id field.
    /// </summary>
    public class ParamCreateGroupMember
    {
        public string id { get; set; }
    }
}
