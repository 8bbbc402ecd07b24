/*
 * Shows a chat history window with two tabs, all messages and super messages, each handed to its
 * own ChatRecordLoader along with that tab's text box, panel and toolbar buttons.
 */
using RalreRio;
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.Helper;
using IMPP.Model;
using IMPP.UI;
using System.Windows.Forms;

namespace IMPP.Client.Forms
{
    public partial class frmChatRecord : CCSkinMain
    {
        ChatRecordLoader normalMessage;

        ChatRecordLoader superMessage;

        /// <summary>
        /// Builds only the controls; no loaders are created here, so both loader fields stay null.
        /// </summary>
        public frmChatRecord()
        {
            InitializeComponent();
        }

        public frmChatRecord(string _personId,
                            IMPP.Model.ChatRecord.MsgType _msgType, string _objId,
                            com.vision.smack.XMPPConnection _conn)
            : this()
        {
            // Both loaders share the same person, message type, object and connection, differing
            // only in their controls and MessageRecordType.
            normalMessage = new ChatRecordLoader(this, _personId, _msgType, _objId, _conn,
                rch_AllMessage, pnl_AllMessage,
                toolMessage, toolUpHeadN, toolUpN, toolDownHeadN, toolDownN, toolPageCountN, toolSettings, MessageRecordType.All);
            superMessage = new ChatRecordLoader(this, _personId, _msgType, _objId, _conn,
                rch_SuperMessgae, pnl_SuperMessage,
                toolMessage1, toolUpHeadS, toolUpS, toolDownHeadS, toolDownS, toolPageCountS, toolSettings1, MessageRecordType.SuperMessage);
        }
    }
}
