/*
 * Wraps a list of Occupant objects in an IQ. Occupants are appended one at a time with add and
 * read back with getMemberList, which returns the live list in the order they were added.
 */
using System;
using System.Collections.Generic;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    public class MemberResponse : IQ
    {
        private IList<Occupant> _list = new List<Occupant>();
        public MemberResponse(String p_id, String p_from, String p_to, String p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        public void add(Occupant p_o)
        {
            _list.Add(p_o);
        }

        public IList<Occupant> getMemberList()
        {
            return _list;
        }

    }
}
