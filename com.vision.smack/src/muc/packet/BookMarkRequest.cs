/*
 * Builds a private-storage IQ that holds a list of group bookmarks. Conferences are added one by
 * one, or the whole list is replaced through the property. getChildElementXML then writes each one
 * as a conference element inside storage:bookmarks within a jabber:iq:private query. The list is
 * protected so that LeaveWorkGroupRequest can serialize the same entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class BookMarkRequest:IQ
    {
       protected IList<BookMarkConfenerce> _list = new List<BookMarkConfenerce>();
       public BookMarkRequest(String p_id, String p_from, String p_to)
            : base(p_id, p_from, p_to, "set")
        { }
         public BookMarkRequest(String p_id, String p_from, String p_to,String p_type)
            : base(p_id, p_from, p_to, p_type)
        { }
      
     
         public void addBookMarkConfenerce(BookMarkConfenerce p_b)
         {
             // Skips an entry the list already holds, using the list's equality test; assigning
             // through the property below bypasses this check.
             if (!_list.Contains(p_b))
             {
                 _list.Add(p_b);
             }
         }

         public IList<BookMarkConfenerce> bookMarkConfenerceList
         {
             get { return _list;}
             set { _list = value;}
         }
         



        /// <summary>
        /// Each jid and name is escaped into a single-quoted attribute, so a quote in a room name
        /// does not end the attribute early.
        /// </summary>
        public override String getChildElementXML()
        {
                StringBuilder buf = new StringBuilder();
                buf.Append("<query xmlns='jabber:iq:private'>");
                buf.Append("<storage xmlns='storage:bookmarks'>");
                foreach (BookMarkConfenerce b in _list)
                {
                    buf.Append("<conference jid='" + SecurityElement.Escape(b.Jid) + "' name='" + SecurityElement.Escape(b.Name) + "'/>");
                }
                buf.Append("</storage>");
                buf.Append("</query>");
            
            return buf.ToString();
        }
    }
}
