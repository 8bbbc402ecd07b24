/*
 * Settable properties for one query's criteria; StartTime and EndTime are nullable, so either time
 * bound can be left unset.
 */
using System;

namespace IMPP.Client.Business.MessageManage.Classes
{
    class QueryBuilder
    {
        public string MsgSource { get; set; }
        public string LinkManName { get; set; }
        public string CaptionText { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string JID { get; set; }
        public int PageIndex { get; set; }
    }
}
