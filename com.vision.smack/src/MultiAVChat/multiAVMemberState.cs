/*
 * Holds a multi-party session's member state codes and member JIDs as two lists, and fills them
 * from a received MebSt XML element. ParseMessage appends to the lists already held and returns
 * the same instance. Calling it twice on one object therefore adds the entries twice. It reads the
 * comma-joined St and Jid layout that MultiAVInviteMessage.getChildElementXML writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace com.vision.smack.multiAVChat
{
    public class MultiAVMemberState
    {
        /// <summary>
        /// Both lists start out non-null, so a new instance serializes as an empty MebSt.
        /// </summary>
        private List<int> _memberState = new List<int>();

        public List<int> MemberState
        {
            get { return _memberState; }
            set { _memberState = value; }
        }

        private List<String> _jid = new List<string>();

        public List<String> Jid
        {
            get { return _jid; }
            set { _jid = value; }
        }

        /// <summary>
        /// An element not named MebSt leaves the object unchanged, and the method returns it as is.
        /// </summary>
        public MultiAVMemberState ParseMessage(XmlElement element)
        {

            if ("MebSt".Equals(element.Name))
            {
                // Each child node is cast to XmlElement, so a text or comment node directly under
                // MebSt throws InvalidCastException.
                foreach (XmlElement e in element.ChildNodes)
                {
                    if ("St".Equals(e.Name))
                    {
                        // Only the exact tokens "1" to "4" are kept. For example, "1, 3,x" yields
                        // just [1], because " 3" has a leading space.
                        List<string> tempArr = e.InnerText.Split(',').ToList<string>();
                        foreach (string s in tempArr)
                        {
                            if (s == "1")
                            {
                                this.MemberState.Add(1);
                            }
                            else if (s == "2")
                            {
                                this.MemberState.Add(2);
                            }
                            else if (s == "3")
                            {
                                this.MemberState.Add(3);
                            }
                            else if (s == "4")
                            {
                                this.MemberState.Add(4);
                            }
                        }
                    }
                    if ("Jid".Equals(e.Name))
                    {
                        // Tokens are added unfiltered. For example, "a,,b" adds "a", "" and "b",
                        // and an empty Jid element adds one empty string.
                        List<string> tempArr = e.InnerText.Split(',').ToList<string>();
                        foreach (string s in tempArr)
                        {
                            this.Jid.Add(s);
                        }
                    }

                }
            }
            return this;
        }
    }
}
