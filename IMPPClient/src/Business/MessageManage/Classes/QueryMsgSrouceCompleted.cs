/*
 * Result holder for a completed message-source query: the source tag, an untyped ObjList whose
 * element type the consumer must know, and the send and receive file lists with separate counts.
 */
using IMPP.Model.ChatRecord;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IMPP.Client.Business.MessageManage.Classes
{
    class QueryMsgSrouceCompleted
    {
        public string MsgSource { get; set; }
        public object ObjList { get; set; }

        public List<SendFileRecord> SendFileList { get; set; }

        public List<ReceiveFileRecord> ReceiveFileList { get; set; }

        public int SendFilesCount { get; set; }
        public int ReceiveFilesCount { get; set; }
    }
}
