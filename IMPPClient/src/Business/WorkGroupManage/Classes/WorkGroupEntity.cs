/*
 * Holds an empty WorkGroupEntity class with no members.
 */
namespace IMPP.Client.Business.WorkGroupManage.Classes
{
    class WorkGroupEntity
    {
    }
}
