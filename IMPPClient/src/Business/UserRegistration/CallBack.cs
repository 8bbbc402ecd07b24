/*
 * Parameterless callback; it shares the name CallBack with a TCPFileManage delegate of a different
 * signature.
 */
namespace IMPP.Client.Business.UserRegistration
{
    public delegate void CallBack();
}
