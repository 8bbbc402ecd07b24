/*
 * Enum holding the single value WORK, which is also its default (0).
 */
namespace IMPP.Client.Business.MessageManage.Enums
{
    public enum SysType
    {
        WORK
    }
}
