/*
 * Keeps a list of MessageFlagType values and moves it to and from XML as a sequence of item
 * elements, each with a flagType attribute. ToXml writes each flag by its enum name. Parse reads
 * the item children of an element, matches each name ignoring case and adds the flag. Duplicates
 * are kept, so Count counts additions rather than distinct flags.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.packet
{
    public class MessageFlags
    {
        List<MessageFlagType> flags = new List<MessageFlagType>();
        public void SetFlag(MessageFlagType flag)
        {
            this.flags.Add(flag);
        }

        public bool GetFlag(MessageFlagType flag)
        {
            foreach (MessageFlagType item in this.flags)
            {
                if (item == flag) { return true; }
            }
            return false;
        }

        public int Count()
        {
            return this.flags.Count;
        }
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            foreach (MessageFlagType item in this.flags)
            {
                sb.Append("<item flagType='");
                sb.Append(Enum.GetName(typeof(MessageFlagType), item));
                sb.Append("'/>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// An unknown name makes Enum.Parse throw; the error is logged and that item skipped, so
        /// one bad item does not stop the rest. Items whose flagType is missing or empty are
        /// skipped, since GetAttribute returns an empty string for a missing attribute.
        /// </summary>
        public void Parse(XmlElement ele)
        {
            foreach (XmlElement node in ele.ChildNodes)
            {
                if ("item".Equals(node.Name))
                {
                    string flagType = node.GetAttribute("flagType");
                    if (!string.IsNullOrEmpty(flagType))
                    {
                        try
                        {
                            MessageFlagType flagTypeT = (MessageFlagType)Enum.Parse(typeof(MessageFlagType), flagType, true);
                            this.SetFlag(flagTypeT);
                        }
                        catch (NullReferenceException ex)
                        {
                            Loger.Error(ex);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }
                }
            }
        }
    }
}
