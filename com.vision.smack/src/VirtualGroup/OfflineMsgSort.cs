/*
 * Implements a string comparer in which both inputs are parsed as XML on every call. The first
 * ralderia child gives a numeric sort key and a flag that records whether it holds a parentgroup
 * element, and the root id attribute ties together copies of the same packet. The checks run in a
 * fixed order: nulls first, then same-id pairs whose flags differ, then the numeric key. Any
 * failure along the way makes the pair compare as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace com.vision.smack.VirtualGroup
{
    /// <summary>
    /// Orders raw offline-message XML strings by the numeric version of their ralderia element,
    /// falling back to sendtime when version is empty.
    /// </summary>
    public class OfflineMsgSort : IComparer<string>
    {
        #region IComparer<string> 成员

        public int Compare(string x, string y)
        {
            // Any exception makes the pair equal, for example a string that is not well-formed
            // XML, or a root child that is not an element, since the foreach casts each child node
            // to XmlElement.
            try
            {
                
                // A null sorts before any string, and two nulls are equal.
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;
                XmlDocument xdocx = new XmlDocument();
                xdocx.LoadXml(x);

                string xversion = "";
                bool xflag = false;

                string xpackid = "";
                // When the root has no id attribute, the id stays empty, which keeps the pair out
                // of the same-id rule below.
                if (xdocx.DocumentElement.Attributes["id"] != null)
                    xpackid = xdocx.DocumentElement.Attributes["id"].Value;

                foreach (XmlElement xnode in xdocx.DocumentElement.ChildNodes)
                {
                    // Only the first ralderia child is read. A packet without one keeps an empty
                    // key, which later parses as 0.
                    if ("ralderia".Equals(xnode.Name))
                    {
                        xversion = xnode.GetAttribute("version");
                        xversion = (!string.IsNullOrEmpty(xversion) ? xversion : xnode.GetAttribute("sendtime"));
                        // This flag is set when the ralderia element has a parentgroup child
                        // element.
                        xflag = xnode.ChildNodes.Cast<XmlElement>().FirstOrDefault(p => p.Name == "parentgroup") != null;
                        break;
                    }
                }



                XmlDocument xdocy = new XmlDocument();
                xdocy.LoadXml(y);

                string yversion = "";
                bool yflag = false;
                string ypackid = "";
                if (xdocy.DocumentElement.Attributes["id"] != null)
                    ypackid = xdocy.DocumentElement.Attributes["id"].Value;
                foreach (XmlElement ynode in xdocy.DocumentElement.ChildNodes)
                {
                    if ("ralderia".Equals(ynode.Name))
                    {
                        yversion = ynode.GetAttribute("version");
                        yversion = (!string.IsNullOrEmpty(yversion) ? yversion : ynode.GetAttribute("sendtime"));
                        yflag = ynode.ChildNodes.Cast<XmlElement>().FirstOrDefault(p => p.Name == "parentgroup") != null;
                        break;
                    }
                }

                // Two copies with the same non-empty id, where exactly one has the parentgroup
                // flag, put the flagged copy first whatever their versions. Example: both ids are
                // "a" and only x has parentgroup, so the result is -1.
                if (!string.IsNullOrEmpty(xpackid) && !string.IsNullOrEmpty(ypackid) && xpackid.Equals(ypackid) && (xflag != yflag))
                    return xflag ? -1 : 1;

                ///对结果排序
                long xvs = 0;
                long yvs = 0;
                // A value that does not parse counts as 0. For example, "5" against "abc"
                // returns 1.
                long.TryParse(xversion, out xvs);
                long.TryParse(yversion, out yvs);
                // The order is ascending by key. Example: "100" against "250" gives a negative
                // result, so the lower version sorts first.
                return xvs.CompareTo(yvs);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion
    }
}
