/*
 * Three automatic-operation message kinds, numbered 0 to 2 in declaration order.
 */
namespace IMPP.Client.Business.ChatManager.AutoOpration.Classes
{
    public enum AutoOperatMsgType
    {
        getcmd,
        warning,
        result
    }
}
