/*
 * Plain data holders passed between roster views. RosterContactsArgs bundles one contact's user
 * record, jid, avatar, display name, chat type and file-send state. RosterList groups a company id
 * with user ids, roster entries and room occupants, plus an ordering value.
 */
using System.Collections.Generic;
using IMPP.Client.Core;
using IMPP.Helper.Utils;
using com.vision.smack;
using IMPP.Common;

namespace IMPP.Client.Business.RosterContacts
{
    public class RosterContactsArgs
    {
        public UserInfo RosterUserInfo { get; set; }

        public Jid RosterJid { get; set; }

        public System.Drawing.Image HeadImage { get; set; }

        public string DisplayName { get; set; }

        public UtilsEnum.ChatType ChatType { get; set; }

        public object Tag;

        public bool State;

        private Core.FileTransferEngine.FileSendState _sendState;

        /// <summary>
        /// Wraps the private field with no checks, so any FileSendState value is stored as given.
        /// </summary>
        public Core.FileTransferEngine.FileSendState SendState
        {
            get { return _sendState; }
            set { _sendState = value; }
        }
    }

    public class RosterList
    {
        public string companyId { get; set; }
        public List<string> userIDList { get; set; }
        public List<MyRoster> rosterList { get; set; }
        public List<com.vision.smack.muc.Occupant> occupantList { get; set; }
        public int Order { get; set; }
    }
}
