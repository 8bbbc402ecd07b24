/*
 * Shapes the group creation reply: a state string plus a data object that holds the new group's id
 * and name.
 */
namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{   
    /// <summary>
    /// 创建群后会获得群的id，和群名称
    /// </summary>
    public class ResultCreateGroup
    {
        public string state { get; set; }
        public ResultCreateGroupDetail data { get; set; }
    }

    public class ResultCreateGroupDetail
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
