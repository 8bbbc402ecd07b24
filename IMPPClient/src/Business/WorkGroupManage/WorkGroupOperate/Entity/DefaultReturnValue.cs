/*
 * Holds the state string parsed from the group service's replies to the add, delete, exit and
 * upgrade calls.
 */
namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 创建群和添加成员后返回的默认值
    /// </summary>
    public class DefaultReturnValue
    {
        public string state
        {
            get;
            set;
        }
    }
}
