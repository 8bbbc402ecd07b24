/*
 * Explicit values from 0 to 6 fix the number of each category, so reordering the members changes
 * none of them.
 */
namespace IMPP.Model.DistMessage
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MsgType:int
    {
        MsgType_TalkMsg = 0,
        MsgType_WorkMsg = 1, 
        MsgType_DiscussMsg=2,
        MsgType_FileRecv=3,
        MsgType_ToDoList = 4,
        MsgType_SMSInfo = 5,
        MsgType_System = 6,
    }
}
