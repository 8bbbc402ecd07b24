/*
 * Quick-mark login states; Logining is 0, so a default-initialized value reads as Logining.
 */
namespace IMPP.Client.Business.QuickMarkLogin
{
    public enum QuickMarkLoginStatusType
    {
        Logining,
        Loggedin,
        Overdue
    }
}
