/*
 * Pairs a list of person-to-person message records with a list of group message records; both stay
 * null until a caller assigns them.
 */
using System.Collections.Generic;
using IMPP.Model.ChatRecord;


namespace IMPP.Client.Business.UnreadMsgDisplay
{
    public class ResultWrapper
    {
        public ResultWrapper()
        {
            P2PList = null;
            GroupList = null;
        }

        public List<tblPersonMsg> P2PList { get; set; }

        public List<tblMsgGroupPersonMsg> GroupList { get; set; }
    }
}
