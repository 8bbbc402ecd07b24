/*
 * Reads and rewrites the user's conference bookmarks kept in server private storage. Each edit
 * (add, remove, leave) first re-reads the full list with getBookMarks, changes that list locally,
 * raises the matching event and then sends the whole list back in a new request. getBookMarks
 * sends a private-storage get IQ and blocks on a collector keyed to that request's id. If the read
 * yields null, the edit is dropped: no event fires and nothing is sent. Entries are matched by
 * bare JID, so two bookmarks that differ only in name or autojoin count as the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.vision.smack.packet;
using com.vision.smack.muc.packet;
using com.vision.smack.filter;

namespace com.vision.smack.muc
{
    public class BookMarkConfenerce
    {		
        public BookMarkConfenerce(String p_name,String p_jid,String p_autojoin,String p_xmlns)
        {		
            this.Name = p_name;
            this.Jid = p_jid;
            this.Autojoin = p_autojoin;
            this.Xmlns = p_xmlns;
        }		
        /// <summary>
        /// Short form defaults Autojoin to the string "false" and Xmlns to "storage:bookmarks".
        /// </summary>
        public BookMarkConfenerce(String p_name,String p_jid) :
            this(p_name,p_jid,"false","storage:bookmarks")
        {
        }
        public String Name { get; set;}
        public String Jid { get; set;}
        public String Autojoin { get; set;}
        public String Xmlns { get; set;}
        /// <summary>
        /// Equality compares only the getBareJid() values of both Jid strings and ignores Name,
        /// Autojoin and Xmlns. List Contains and Remove in the manager rely on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is BookMarkConfenerce)
            {
                String jid1 = new Jid(((BookMarkConfenerce)obj).Jid).getBareJid();
                String jid2 = new Jid(this.Jid).getBareJid();
                if (jid2.Equals(jid1))
                {
                    return true;
                }
            }
            return false;
        }
    }
    public class BookMarkManager
    {
        private XMPPConnection _connection = null;
        public event BookMarkChangedHander BookMarkChanged;
        public event BookMarkAddedHander BookMarkAdded;
        public event BookMarkRemovedHander BookMarkRemoved;

        /// <summary>
        /// Holds the list last returned by getBookMarks. Callers get this same list object, so
        /// their edits to it also change this field.
        /// </summary>
        private System.Collections.Generic.IList<BookMarkConfenerce> _bookMarkConferences = new List<BookMarkConfenerce>();

        public BookMarkManager(XMPPConnection p_conn)
        {
            this._connection = p_conn;
        }
        /// <summary>
        /// 添加一个新的书签
        /// </summary>
        /// <param name="p_bc"></param>
        public void addNewBookMark(BookMarkConfenerce p_bc)
        {
            // Re-reads from the server so the list written back starts from what is stored now,
            // not from the cached field.
            var conferences = getBookMarks();
            if (conferences == null)
            {
                return;
            }
            // A bookmark whose bare JID is already present is ignored: no event fires and nothing
            // is sent.
            if (!conferences.Contains(p_bc))
            {
                conferences.Add(p_bc);

                // The event fires before the updated list is sent, so handlers run even if the
                // send later fails.
                if (BookMarkAdded != null)
                {
                    BookMarkAdded(p_bc);
                }
                changeBookMarks(conferences);
            }
        }
        /// <summary>
        /// 更新书签列表
        /// </summary>
        /// <param name="p_list"></param>
        public void changeBookMarks(System.Collections.Generic.IList<BookMarkConfenerce> p_list)
        {
            // Each update gets a fresh GUID id and is built from the connection's JID and its
            // domain.
            BookMarkRequest bmr = new BookMarkRequest(Guid.NewGuid().ToString(), _connection.Jid.ToString(), _connection.Jid.Domain);

            // The request carries the entire list, not just the changed entry.
            bmr.bookMarkConfenerceList = p_list;

            _connection.send(bmr.toXML());           
        }

        /// <summary>
        /// 获取书签列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<BookMarkConfenerce> getBookMarks()
        {
            StringBuilder sb = new StringBuilder();
            String id = Guid.NewGuid().ToString();
            // The query is a get in jabber:iq:private with an empty storage:bookmarks element,
            // which asks for the stored bookmark set.
            IQ iq = new IQ(id, null, null, "get");
            sb.Append("<query xmlns='jabber:iq:private'>");
            sb.Append("<storage xmlns='storage:bookmarks'>");
            sb.Append("</storage>");
            sb.Append("</query>");
            iq.childElementXML = sb.ToString();
            // The collector is created before the send so that a reply arriving quickly is not
            // missed.
            IPacketFilter filter = new PacketIDFilter(id);
            PacketCollector collector = new PacketCollector(_connection, filter, 5000);
            _connection.send(iq.toXML());
            // Blocks for the reply. A null result is treated as failure, and the method returns
            // null.
            Packet p = collector.nextResult();
            if (p == null)
            {
                return null;
            }
            collector.cancel();

            // A list is returned only for a "result" reply parsed as a BookMarkRequest. Error
            // replies and other packet types give null.
            if ("result".Equals(p.type))
            {
                if (p is BookMarkRequest)
                {
                    BookMarkRequest bmr = (BookMarkRequest)p;
                    this._bookMarkConferences = bmr.bookMarkConfenerceList;
                    return this._bookMarkConferences;
                }

            }
            return null;
        }
        /// <summary>
        /// 从书签中删除一个书签
        /// </summary>
        /// <param name="p_bc"></param>
        public void RemoveBookMark(BookMarkConfenerce p_bc)
        {
            var conferences = getBookMarks();
            if (conferences == null)
            {
                return;
            }
            // Removal matches by bare JID. If nothing matches, the event still fires and the
            // unchanged list is still sent.
            conferences.Remove(p_bc);
            if (BookMarkRemoved != null)
            {
                BookMarkRemoved(p_bc);
            }

            changeBookMarks(conferences);
        }

        /// <summary>
        /// 退出工作室
        /// </summary>
        /// <param name="p_bc"></param>
        /// <param name="member"></param>
        public void LeaveWorkGroup(BookMarkConfenerce p_bc, String member)
        {
            // Works like RemoveBookMark, but sends one LeaveWorkGroupRequest. It carries the
            // reduced list together with the group JID and the member string.
            var conferences = getBookMarks();
            if (conferences != null)
            {
                conferences.Remove(p_bc);
                if (BookMarkRemoved != null)
                {
                    BookMarkRemoved.Invoke(p_bc);
                }
                LeaveWorkGroupRequest Lwgr = new LeaveWorkGroupRequest(Guid.NewGuid().ToString(), _connection.Jid.ToString(), _connection.Jid.Domain);
                Lwgr.bookMarkConfenerceList = conferences;
                Lwgr.GroupJid = p_bc.Jid;
                Lwgr.MemberJid = member;
                _connection.send(Lwgr.toXML());
            }            
        }


    }
}
