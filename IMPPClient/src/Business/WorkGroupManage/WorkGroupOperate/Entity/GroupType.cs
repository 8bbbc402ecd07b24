/*
 * Same members as WorkGroupManage.ChatGroupType, but a separate type that needs a cast to convert
 * between them.
 */
namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    public enum GroupType
    {
        work,
        discussion
    }
}
