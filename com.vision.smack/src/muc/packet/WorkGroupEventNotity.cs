/*
 * Builds the workgroup system-event payload carried by an XMPP message. The constructors pass the
 * id, from, to and type to the XmppMessage base and can also set the event kind. Callers then set
 * whichever string properties apply, and getChildElementXML turns those values into a system
 * element in the jabber:message:workgroup namespace. The properties only store values, and all
 * formatting happens when the XML is requested, so the output reflects whatever was assigned last.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using com.vision.smack.packet;

namespace com.vision.smack.muc.packet
{
    /// <summary>
    /// 群事件消息
    /// </summary>
    public class WorkGroupEventNotity : XmppMessage
    {
        /// <summary>
        /// Every string field starts as empty rather than null, so an element whose value is never
        /// set is left out of the output.
        /// </summary>
        private SystemMessageType _groupEvent = SystemMessageType.None;
        private String _memberJid = String.Empty;
        private String _memberName = String.Empty;
        private String _memberSex = String.Empty;
        private String _params = String.Empty;
        private String _target = String.Empty;
        private String _sessionid = String.Empty;
        private String _sendTime = String.Empty;
        private bool _showReceived = false;
        private String _groupName = String.Empty;
        private String _groupJid = String.Empty;

        private String _applicant = String.Empty;
        private String _applicantjid = String.Empty;
        /// <summary>
        /// Defaults to None unless the second constructor supplies a value. Assigning it later
        /// replaces the constructor's value, and getChildElementXML reads it again on every call.
        /// </summary>
        public SystemMessageType GroupEvent
        {
            get { return _groupEvent; }
            set { _groupEvent = value; }
        }
        /// <summary>
        /// Written as the member element, the first optional child after event. Assigning null has
        /// the same effect as empty, because the writer tests with IsNullOrEmpty.
        /// </summary>
        public String MemberJid
        {
            get { return _memberJid; }
            set { _memberJid = value; }
        }
        public String MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }
        public String MemberSex
        {
            get { return _memberSex; }
            set { _memberSex = value; }
        }
        /// <summary>
        /// Params and Target are passed through as opaque text, and the only processing applied to
        /// them is XML escaping when the payload is built.
        /// </summary>
        public String Params
        {
            get { return _params; }
            set { _params = value; }
        }
        public String Target
        {
            get { return _target; }
            set { _target = value; }
        }
        public String Sessionid
        {
            get { return _sessionid; }
            set { _sessionid = value; }
        }
        /// <summary>
        /// Copied as given, with no date parsing or formatting here, so the caller decides the text
        /// form of the time.
        /// </summary>
        public String SendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }
        public bool ShowReceived
        {
            get { return _showReceived; }
            set { _showReceived = value; }
        }
        public String GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        public String GroupJid
        {
            get { return _groupJid; }
            set { _groupJid = value; }
        }
       
        public String Applicant
        {
            get { return _applicant; }
            set { _applicant = value; }
        }

        public String ApplicantJid
        {
            get { return _applicantjid; }
            set { _applicantjid = value; }
        }
       
        /// <summary>
        /// Only the base message fields are set here and every payload field keeps its default, so
        /// with nothing else assigned the payload holds just the system element with
        /// &lt;event&gt;None&lt;/event&gt; inside.
        /// </summary>
        public WorkGroupEventNotity(String p_id, String p_from, String p_to, String p_type)
            : base(p_id, p_from, p_to, p_type)
        { }
        /// <summary>
        /// Use this overload when the event kind is known at construction; the other overload
        /// leaves it as SystemMessageType.None.
        /// </summary>
        public WorkGroupEventNotity(String p_id, String p_from, String p_to, String p_type,
             SystemMessageType groupEvent)
            : base(p_id, p_from, p_to, p_type)
        {
            _groupEvent = groupEvent;
        }
        /// <summary>
        /// Rebuilds the whole fragment from the current field values on each call without caching
        /// anything, so repeated calls with unchanged fields return identical strings.
        /// </summary>
        public override String getChildElementXML()
        {

            StringBuilder sb = new StringBuilder();
            // The opening tag declares the namespace, and every child written below nests inside
            // it, so they all share that namespace.
            sb.Append("<system ");
            sb.Append(" xmlns='jabber:message:workgroup'>");

            //事件类别:枚举SystemMessageType中的type
            sb.Append("<event>");
            // The event is written by its enum member name, not its number, so renaming a
            // SystemMessageType member changes what goes on the wire. A value that matches no
            // member gives null, and the event element is then empty.
            sb.Append(Enum.GetName(typeof(SystemMessageType), _groupEvent));
            sb.Append("</event>");
            // Each optional child below is written only when it is non-empty, and always in this
            // fixed order; its text is escaped because it is element content.
            if (!String.IsNullOrEmpty(_memberJid))
            {
                sb.Append("<member>");
                // Escape replaces the five XML special characters with entities, so a JID of
                // a&b@host is written as a&amp;b@host and the value cannot break the element
                // structure.
                sb.Append(SecurityElement.Escape(_memberJid));
                sb.Append("</member>");
            }
            if (!String.IsNullOrEmpty(_memberName))
            {
                sb.Append("<membername>");
                sb.Append(SecurityElement.Escape(_memberName));
                sb.Append("</membername>");
            }
            if (!String.IsNullOrEmpty(_memberSex))
            {
                sb.Append("<membersex>");
                sb.Append(SecurityElement.Escape(_memberSex));
                sb.Append("</membersex>");
            }
            if (!String.IsNullOrEmpty(_params))
            {
                sb.Append("<params>");
                sb.Append(SecurityElement.Escape(_params));
                sb.Append("</params>");
            }
            if (!String.IsNullOrEmpty(_target))
            {
                sb.Append("<target>");
                sb.Append(SecurityElement.Escape(_target));
                sb.Append("</target>");
            }
            if (!String.IsNullOrEmpty(_sessionid))
            {
                sb.Append("<sessionid>");
                sb.Append(SecurityElement.Escape(_sessionid));
                sb.Append("</sessionid>");
            }
            if (!String.IsNullOrEmpty(_sendTime))
            {
                sb.Append("<sendtime>");
                sb.Append(SecurityElement.Escape(_sendTime));
                sb.Append("</sendtime>");
            }
            if (!String.IsNullOrEmpty(_groupName))
            {
                sb.Append("<groupname>");
                sb.Append(SecurityElement.Escape(_groupName));
                sb.Append("</groupname>");
            }
            // GroupJid is written under the childgroupjid element name, not groupjid.
            if (!String.IsNullOrEmpty(_groupJid))
            {
                // A value containing markup, such as x<y, is written as x&lt;y, the same escaping
                // applied to every other child.
                sb.Append("<childgroupjid>");
                sb.Append(SecurityElement.Escape(_groupJid));
                sb.Append("</childgroupjid>");
            }
            if (!String.IsNullOrEmpty(_applicant))
            {
                sb.Append("<applicant>");
                sb.Append(SecurityElement.Escape(_applicant));
                sb.Append("</applicant>");
            }
            // Written last among the optional children. It reads the _applicantjid field behind
            // the ApplicantJid property.
            if (!String.IsNullOrEmpty(_applicantjid))
            {
                sb.Append("<applicantjid>");
                sb.Append(SecurityElement.Escape(_applicantjid));
                sb.Append("</applicantjid>");
            }

            // The closing tag must follow every optional child so that all of them stay nested
            // inside system.
            sb.Append("</system>");
            return sb.ToString();
        }
    }
}
