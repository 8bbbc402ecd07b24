/*
 * Pairs a source tag with an untyped result list for its consumer.
 */
namespace IMPP.Client.Business.MessageManage.Classes
{
    class QueryTalkObjCompleted
    {
        public string MsgSource { get; set; }
        public object ObjList { get; set; }
    }
}
