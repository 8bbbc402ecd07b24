/*
 * Copies chat data from an old database into a new one: recent-contact entries, one-to-one
 * messages and group messages. Every import reads rows through oldDBAccess, rewrites person
 * identifiers into bare JIDs with ConvertJid or ConvertJids, and writes parameter sets with
 * newDBAccess.BatchInsert. Message tables are read page by page over a single reader connection,
 * with one batch insert per page. Recent entries are loaded all at once and filtered against rows
 * the new database already holds. ConvertJid relies on the instance field _userInfoDomain for
 * identifiers that carry no domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using IMPP.Model;
using Utilities.Lib.DBModel.Model;
using Utilities.Lib.DBBase;
using Utilities.Lib.DBBase.Core;
using Utilities.Lib.DBModel;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    public partial class IMPPDAL
    {
        #region 数据迁移

        /// <summary>
        /// Imports recent-contact rows, skipping any row whose converted PersonId or whose Id
        /// already exists in the new table.
        /// </summary>
        private void Import_tblRecent(Utilities.Lib.DBBase.Interface.IDBAccess oldDBAccess, Utilities.Lib.DBBase.Interface.IDBAccess newDBAccess)
        {
            // Returns early on a null or empty result, so the new database is not queried when
            // there is nothing to import.
            List<tblRecent> allRecent = oldDBAccess.QueryData("select * from tblRecent order by ActionTime desc").ConvertData<tblRecent>();
            if (allRecent == null || allRecent.Count == 0)
                return;
            // Only PersonId and Id are loaded, which is all the duplicate check needs. The list is
            // read once, so the check sees only rows that were in the new table before this call.
            List<tblRecent> important_Recent = newDBAccess.QueryData("select PersonId,Id from tblRecent order by ActionTime desc").ConvertData<tblRecent>();
            string sql = @"insert into tblRecent(Id,PersonId,PersonName,ActionTime,FType) values (@Id,@PersonId,@PersonName,@ActionTime,@FType)";
            List<NDbParameterCollection> pcs = new List<NDbParameterCollection>();
            NDbParameterCollection pc;
            foreach (tblRecent item in allRecent)
            {
                // The identifier is converted before the comparison, so an old bare id and its
                // domain-qualified form in the new table count as the same person.
                string personId = ConvertJid(item.PersonId);
                if (important_Recent.Exists(p => { return (p.PersonId == personId || p.Id == item.Id); }))
                {
                    continue;
                }

                pc = new NDbParameterCollection();
                pc.Add("@id", item.Id);
                pc.Add("@PersonId", personId);
                pc.Add("@PersonName", item.PersonName);
                pc.Add("@ActionTime", item.ActionTime);
                pc.Add("@FType", item.FType);
                pcs.Add(pc);
            }

            // Skips the insert call entirely when every row was filtered out.
            if (pcs.Count > 0)
            {
                newDBAccess.BatchInsert(sql, pcs);
            }
        }

        /// <summary>
        /// Imports one-to-one messages in pages of 2000 rows. PageCount from the count query drives
        /// the loop, and pages are numbered from 1.
        /// </summary>
        private void Import_tblPersonMsg(Utilities.Lib.DBBase.Interface.IDBAccess oldDBAccess, Utilities.Lib.DBBase.Interface.IDBAccess newDBAccess)
        {
            int pageSize = 2000;
            DBPageInfo pageInfo = oldDBAccess.QueryPageInfo(pageSize, "select count(0) from tblPersonMsg");
            string sql = @"select * from tblPersonMsg";
            string newInstertSql = @"insert into tblPersonMsg(Id,SndPerson,SndPersonId,MsgType,MsgText,MsgFont,FStatus,ActionTime,RecvPerson,RecvPersonId,ObjPerson,ObjPersonId,SndPersonSex,RecvPersonSex,MsgReadState,MsgRecaptionState,IsReceipt,MsgReceiptState,MsgContent,MsgVersion,MsgReadStatus) 
                                     values (@id,@sndPerson,@sndPersonId,@msgType,@msgText,@msgFont,@fStatus,@actionTime,@recvPerson,@recvPersonId,@objPerson,@objPersonId,@sndPersonSex,@recvPersonSex,@msgReadState,@msgRecaptionState,@isReceipt,@msgReceiptState,@msgcontent,@MsgVersion,@MsgReadStatus)";
            Type ormType = typeof(tblPersonMsg);
            List<tblPersonMsg> plist;
            List<NDbParameterCollection> pcs = new List<NDbParameterCollection>();
            NDbParameterCollection pc;
            // One reader connection is opened on the old database and reused for every page, then
            // disposed when the loop ends.
            using (IDbConnection oldWLMConnection = oldDBAccess.GetDbConnection(DBVisitType.Reader))
            {
                for (int i = 1; i <= pageInfo.PageCount; i++)
                {
                    // Rows are paged in actionTime order, so each page is a stable slice of the
                    // table while nothing else writes to it.
                    plist = oldDBAccess.QueryPagingData(oldWLMConnection, sql, "actionTime", pageSize, i, false).ConvertData<tblPersonMsg>(ormType, oldDBAccess);
                    if (plist.Count > 0)
                    {
                        foreach (tblPersonMsg msg in plist)
                        {
                            pc = new NDbParameterCollection();
                            pc.Add("@id", msg.Id);
                            pc.Add("@sndPerson", msg.SndPerson);
                            // Sender, receiver and object person ids are all normalised with
                            // ConvertJid; an empty or whitespace id becomes string.Empty.
                            pc.Add("@sndPersonId", ConvertJid(msg.SndPersonId));
                            pc.Add("@msgType", msg.MsgType);
                            pc.Add("@msgText", msg.MsgText);
                            pc.Add("@msgFont", msg.MsgFont);
                            pc.Add("@fStatus", msg.FStatus);
                            pc.Add("@actionTime", msg.ActionTime);
                            pc.Add("@recvPerson", msg.RecvPerson);
                            pc.Add("@recvPersonId", ConvertJid(msg.RecvPersonId));
                            pc.Add("@objPerson", msg.ObjPerson);
                            pc.Add("@objPersonId", ConvertJid(msg.ObjPersonId));
                            pc.Add("@sndPersonSex", msg.SndPersonSex);
                            pc.Add("@recvPersonSex", msg.RecvPersonSex);
                            pc.Add("@msgReadState", msg.MsgReadState);
                            pc.Add("@msgRecaptionState", msg.MsgRecaptionState);
                            pc.Add("@isReceipt", msg.IsReceipt);
                            pc.Add("@msgReceiptState", msg.MsgReceiptState);
                            // MsgContent is derived from MsgText by getMessageContent. The two
                            // fields that follow are filled with empty strings rather than values
                            // from the old row.
                            string msgcontent = getMessageContent(msg.MsgText);
                            pc.Add("@msgcontent", msgcontent);
                            pc.Add("@MsgVersion", "");
                            pc.Add("@MsgReadStatus", "");
                            pcs.Add(pc);
                        }
                        // One batch insert per page keeps at most 2000 parameter sets in memory.
                        newDBAccess.BatchInsert(newInstertSql, pcs);
                        // Clearing after each insert keeps a page's rows from being inserted again
                        // with the next page.
                        pcs.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Imports group messages with the same paging pattern as one-to-one messages, ordered by
        /// MsgTime. MsgReceiptState is not part of this insert.
        /// </summary>
        private void Import_tblMsgGroupPersonMsg(Utilities.Lib.DBBase.Interface.IDBAccess oldDBAccess, Utilities.Lib.DBBase.Interface.IDBAccess newDBAccess)
        {
            int pageSize = 2000;
            DBPageInfo pageInfo = oldDBAccess.QueryPageInfo(pageSize, "select count(0) from tblMsgGroupPersonMsg");
            string sql = @"select * from tblMsgGroupPersonMsg";
            string newInstertSql = @"insert into tblMsgGroupPersonMsg(Id,SndPerson,SndPersonId,MsgType,MsgText,MsgFont,MsgTime,MsgGroupId,MsgGroupName,SessionTitle,SessionPersonId,SessionPersonName,GroupType,SndPersonSex,MsgReadState,MsgRecaptionState,IsReceipt,MsgContent,MsgReadStatus,MsgVersion) 
                                        values (@Id,@SndPerson,@SndPersonId,@MsgType,@MsgText,@MsgFont,@MsgTime,@MsgGroupId,@MsgGroupName,@SessionTitle,@SessionPersonId,@SessionPersonName,@GroupType,@SndPersonSex,@MsgReadState,@MsgRecaptionState,@IsReceipt,@MsgContent,@MsgReadStatus,@MsgVersion)";
            Type ormType = typeof(tblMsgGroupPersonMsg);
            List<tblMsgGroupPersonMsg> plist;
            List<NDbParameterCollection> pcs = new List<NDbParameterCollection>();
            NDbParameterCollection pc;
            using (IDbConnection oldWLMConnection = oldDBAccess.GetDbConnection(DBVisitType.Reader))
            {
                for (int i = 1; i <= pageInfo.PageCount; i++)
                {
                    plist = oldDBAccess.QueryPagingData(oldWLMConnection, sql, "MsgTime", pageSize, i, false).ConvertData<tblMsgGroupPersonMsg>(ormType, oldDBAccess);
                    if (plist.Count > 0)
                    {
                        foreach (tblMsgGroupPersonMsg msgGroupPersonMsg in plist)
                        {
                            pc = new NDbParameterCollection();
                            pc.Add("@id", msgGroupPersonMsg.Id);
                            pc.Add("@sndPerson", msgGroupPersonMsg.SndPerson);
                            pc.Add("@sndPersonId", ConvertJid(msgGroupPersonMsg.SndPersonId));
                            pc.Add("@msgType", msgGroupPersonMsg.MsgType);
                            pc.Add("@msgText", msgGroupPersonMsg.MsgText);
                            pc.Add("@msgFont", msgGroupPersonMsg.MsgFont);
                            pc.Add("@MsgTime", msgGroupPersonMsg.MsgTime);
                            pc.Add("@MsgGroupId", msgGroupPersonMsg.MsgGroupId);
                            pc.Add("@MsgGroupName", msgGroupPersonMsg.MsgGroupName);
                            pc.Add("@SessionTitle", msgGroupPersonMsg.SessionTitle);
                            // SessionPersonId holds a comma-separated list of ids, so each entry
                            // is converted through ConvertJids instead of ConvertJid.
                            pc.Add("@SessionPersonId", ConvertJids(msgGroupPersonMsg.SessionPersonId));
                            pc.Add("@SessionPersonName", msgGroupPersonMsg.SessionPersonName);
                            pc.Add("@GroupType", msgGroupPersonMsg.GroupType);
                            pc.Add("@sndPersonSex", msgGroupPersonMsg.SndPersonSex);
                            pc.Add("@msgReadState", msgGroupPersonMsg.MsgReadState);
                            pc.Add("@msgRecaptionState", msgGroupPersonMsg.MsgRecaptionState);
                            pc.Add("@isReceipt", msgGroupPersonMsg.IsReceipt);
                            string msgcontent = getMessageContent(msgGroupPersonMsg.MsgText);
                            pc.Add("@msgcontent", msgcontent);
                            pc.Add("@MsgVersion", "");
                            pc.Add("@MsgReadStatus", "");
                            pcs.Add(pc);
                        }
                        newDBAccess.BatchInsert(newInstertSql, pcs);
                        pcs.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 转换jid
        /// </summary>
        /// <param name="idOrJid"></param>
        /// <returns></returns>
        private string ConvertJid(string idOrJid)
        {
            // Null, empty or whitespace input skips the parsing and returns string.Empty.
            string bareJid = string.Empty;
            if (!string.IsNullOrWhiteSpace(idOrJid))
            {
                com.vision.smack.Jid myJid = null;
                // Input that already contains "@" is parsed as a full JID. Otherwise it is treated
                // as a bare id and combined with _userInfoDomain.
                if (idOrJid.Contains("@"))
                {
                    myJid = new com.vision.smack.Jid(idOrJid);
                }
                else
                {
                    myJid = new com.vision.smack.Jid(idOrJid, this._userInfoDomain);
                }
                // The bare form is returned, so any resource part of a full JID is dropped.
                bareJid = myJid.getBareJid();
            }
            return bareJid;
        }

        /// <summary>
        /// 转换jids
        /// </summary>
        /// <param name="idsOrJids"></param>
        /// <returns></returns>
        private string ConvertJids(string idsOrJids)
        {
            // Builds a comma-separated list by converting each entry with ConvertJid. Null or
            // whitespace input returns an empty string.
            StringBuilder sbJids = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(idsOrJids))
            {
                // Entries are not trimmed before conversion, so any spaces around an entry go into
                // ConvertJid unchanged.
                foreach (string item in idsOrJids.Split(','))
                {
                    // A separator is added only once the output is non-empty. For example " ,b"
                    // gives just the converted "b", because the blank first entry leaves the
                    // builder empty. For "a,,b", the empty middle entry still gets its comma,
                    // giving converted a, then ",,", then converted b.
                    if (!string.IsNullOrWhiteSpace(sbJids.ToString()))
                    {
                        sbJids.Append(",");
                    }
                    string bareJid = ConvertJid(item);
                    sbJids.Append(bareJid);
                }
            }
            return sbJids.ToString();
        }
        #endregion
    }
}
