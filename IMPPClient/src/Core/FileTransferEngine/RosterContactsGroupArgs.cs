/*
 * Holds the domain, JID, chat type and contact list for one group of recipients of a forwarded
 * file; FileTransferArgs carries it in FileSendGroupArgs.
 */
using System.Collections.Generic;
using com.vision.smack;
using IMPP.Client.Business.RosterContacts;
using IMPP.Helper.Utils;

namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 包含一组客户端的参数，用于文件多播（文件转发）
    /// </summary>
    public class RosterContactsGroupArgs
    {
        /// <summary>
        /// 用户的域
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 用户的jid
        /// </summary>
        public Jid RosterJid { get; set; }

        /// <summary>
        /// The recipients of the forward, each described by a RosterContactsArgs.
        /// </summary>
        public List<RosterContactsArgs> RosterContactsArgsList { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public UtilsEnum.ChatType ChatType { get; set; }
    }
}
