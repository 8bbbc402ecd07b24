/*
 * Models an XMPP stanza error as a code, a type, a condition name, optional text and extension
 * elements, and renders it with toXML and toString. Constructors that take a Condition look up its
 * default type and code in the nested ErrorSpecification table through init. Constructors that
 * take a code, or every field, set those values directly and leave the rest at their defaults. The
 * table is keyed by the shared Condition instances that callers also pass in. Extensions are read
 * and changed through four methods, each locking its own object.
 */
using System.Collections.Generic;
using System.Text;

namespace com.vision.smack.packet
{
    /// <summary>
    /// Errors that may occur during message delivery. Each error contains a textual error 
    /// code plus an optional, more detailed message. XMPP errors include an error code that 
    /// is a rough analog to HTTP error codes.
    /// </summary>
   
    public class XMPPError
    {
        /// <summary>
        /// Error conditions and default type/code values. These default values
        /// prevent the server from having to send error over the wire.
        /// </summary>
        public class Condition
        {
            /// <summary>
            /// value is the element name written inside the error, such as "forbidden".
            /// </summary>
            public string value;

            public Condition(string value)
            {
                this.value = value;
            }

            /// <summary>
            /// A separate lowercase method returning value; string conversion through ToString does
            /// not call it.
            /// </summary>
            public string toString()
            {
                return value;
            }

            /// <summary>
            /// These shared instances are the only keys ErrorSpecification knows. Condition
            /// overrides neither Equals nor GetHashCode, so a newly built Condition("forbidden") is
            /// a different key and gets no default type or code.
            /// </summary>
            public static Condition interna_server_error = new Condition("internal-server-error");
            public static Condition forbidden = new Condition("forbidden");
            public static Condition bad_request = new Condition("bad-request");
            public static Condition conflict = new Condition("conflict");
            public static Condition feature_not_implemented = new Condition("feature-not-implemented");
            public static Condition gone = new Condition("gone");
            public static Condition item_not_found = new Condition("item-not-found");
            public static Condition jid_malformed = new Condition("jid-malformed");
            public static Condition no_acceptable = new Condition("not-acceptable");
            public static Condition not_allowed = new Condition("not-allowed");
            public static Condition not_authorized = new Condition("not-authorized");
            public static Condition payment_required = new Condition("payment-required");
            public static Condition recipient_unavailable = new Condition("recipient-unavailable");
            public static Condition redirect = new Condition("redirect");
            public static Condition registration_required = new Condition("registration-required");
            public static Condition remote_server_error = new Condition("remote-server-error");
            public static Condition remote_server_not_found = new Condition("remote-server-not-found");
            public static Condition remote_server_timeout = new Condition("remote-server-timeout");
            public static Condition resource_staticraint = new Condition("resource-constraint");
            public static Condition service_unavailable = new Condition("service-unavailable");
            public static Condition subscription_required = new Condition("subscription-required");
            public static Condition undefined_condition = new Condition("undefined-condition");
            public static Condition unexpected_request = new Condition("unexpected-request");
            public static Condition request_timeout = new Condition("request-timeout");

        }
        /// <summary>
        /// 错误类型
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// toXML writes the member name in lower case, so the type attribute reads "wait", "cancel"
            /// and so on. WAIT is the default value, so any error whose type is never set reports wait.
            /// </summary>
            WAIT,
            CANCEL,
            MODIFY,
            AUTH,
            CONTINUE
        }

        /// <summary>
        /// An unset code stays 0 and an unset type stays WAIT; condition holds the element name as
        /// a string, not the Condition object.
        /// </summary>
        private int code;
        private Type type;
        private string condition;
        private string message;

     
        /// <summary>
        /// Null until addExtension or setExtension runs.
        /// </summary>
        private  List<PacketExtension> applicationExtensions;

       
        /// <summary>
        /// condition must be non-null. Type and code come from the table, so Condition.forbidden
        /// gives AUTH and 403.
        /// </summary>
        public XMPPError(Condition condition)
        {
            init(condition);
            this.message = null;
        }

       
        /// <summary>
        /// Same as the Condition-only constructor, but keeps messageText. toXML writes it in a text
        /// element and toString writes it after the code.
        /// </summary>
        public XMPPError(Condition condition, string messageText)
        {
            init(condition);
            this.message = messageText;
        }

        
        /// <summary>
        /// Code-only errors keep condition null and type WAIT. toXML then writes no condition
        /// element, and toString starts with the code, e.g. "(500)".
        /// </summary>
        public XMPPError(int code)
        {
            this.code = code;
            this.message = null;
        }

       
        public XMPPError(int code, string message)
        {
            this.code = code;
            this.message = message;
        }

       
        
        /// <summary>
        /// Takes every value as given, with no table lookup; condition is the raw element name, and
        /// the list reference passed in is stored as is.
        /// </summary>
        public XMPPError(int code, Type type, string condition, string message, List<PacketExtension> extension)
        {
            this.code = code;
            this.type = type;
            this.condition = condition;
            this.message = message;
            this.applicationExtensions = extension;
        }



        /// <summary>
        /// Initializes/defaults XMPPError Type and Code 
        /// </summary>
        /// <param name="condition"></param>
        private void init(Condition condition)
        {
            // A Condition that is not in the table leaves type and code at their current values.
            // From these constructors those values are WAIT and 0.
            ErrorSpecification spec = ErrorSpecification.specFor(condition);
            this.condition = condition.value;
            if (spec != null)
            {
                this.type = spec.getType();
                this.code = spec.getCode();
            }
        }

        /// <summary>
        /// error condition
        /// </summary>
        /// <returns></returns>
        public string getCondition()
        {
            return condition;
        }

        public Type getType()
        {
            return type;
        }

        public int getCode()
        {
            return code;
        }

      
        public string getMessage()
        {
            return message;
        }

        /// <summary>
        /// Example: Condition.forbidden with no text yields &lt;error code="403"
        /// type="auth"&gt;&lt;forbidden
        /// xmlns="urn:ietf:params:xml:ns:xmpp-stanzas"/&gt;&lt;/error&gt;. Children always come in
        /// the order condition, text, extensions.
        /// </summary>
        public string toXML()
        {
            StringBuilder txt = new StringBuilder();
            // The code attribute is always written, so an error built from a Condition with no
            // table entry shows code 0.
            txt.Append("<error code=\"").Append(code).Append("\"");
            txt.Append(" type=\"");
            txt.Append(type.ToString().ToLowerInvariant());
            txt.Append("\"");
            txt.Append(">");
            // The condition element is self-closing in the stanza namespace; the message goes in a
            // separate text element marked as English.
            if (condition != null)
            {
                txt.Append("<").Append(condition);
                txt.Append(" xmlns=\"urn:ietf:params:xml:ns:xmpp-stanzas\"/>");
            }
            if (message != null)
            {
                txt.Append("<text xml:lang=\"en\" xmlns=\"urn:ietf:params:xml:ns:xmpp-stanzas\">");
                txt.Append(this.message);
                txt.Append("</text>");
            }
            // Append the error extension payload. 
            foreach (PacketExtension element in getExtensions())
            {
                txt.Append(element.toXML());
            }
            txt.Append("</error>");
            return txt.ToString();
        }


      
        /// <summary>
        /// Short form condition(code) text, e.g. "forbidden(403) Access denied"; a missing
        /// condition or message is simply left out.
        /// </summary>
        public string toString()
        {
            StringBuilder txt = new StringBuilder();
            if (condition != null)
            {
                txt.Append(condition);
            }
            txt.Append("(").Append(code).Append(")");
            if (message != null)
            {
                txt.Append(" ").Append(message);
            }
            return txt.ToString();
        }

        
        /// <summary>
        /// When no list is stored, a new empty list is returned and not kept, so adding to it
        /// changes nothing. Otherwise the stored list itself is returned.
        /// </summary>
        public List<PacketExtension> getExtensions()
        {
           lock(getExtensionsMetux){
                if (applicationExtensions == null)
                {
                    return new List<PacketExtension>();
                }
                return applicationExtensions;
            }
           
        }

      
        /// <summary>
        /// Returns the first extension whose element name and namespace both equal the arguments; a
        /// null argument or no stored list gives null.
        /// </summary>
        public PacketExtension getExtension(string elementName, string p_namespace)
        {
            lock (getExtensionMetux)
            {
                if (applicationExtensions == null || elementName == null || p_namespace == null)
                {
                    return null;
                }
                foreach (PacketExtension extension in applicationExtensions)
                {
                    if (elementName.Equals(extension.getElementName()) &&
                            p_namespace.Equals(extension.getNamespace()))
                    {
                        return extension;
                    }
                }
            }
            return null;
        }

      
        /// <summary>
        /// Creates the list on first use, then appends; duplicates are kept.
        /// </summary>
        public void addExtension(PacketExtension extension)
        {
            lock (addExtensionMetux)
            {
                if (applicationExtensions == null)
                {
                    applicationExtensions = new List<PacketExtension>();
                }
                applicationExtensions.Add(extension);
            }
        }


        /// <summary>
        /// Replaces the whole list with the given reference; passing null returns the error to
        /// having no extensions.
        /// </summary>
        public void setExtension(List<PacketExtension> extension)
        {
            lock (setExtensionMetux)
            {
                this.applicationExtensions = extension;
            }
            
        }
        /// <summary>
        /// Default type and code for each error condition
        /// </summary>
        class ErrorSpecification
        {
            /// <summary>
            /// Built once, when ErrorSpecification is first used. Each Condition instance maps to a
            /// default type and code, for example not_authorized to AUTH and 401, or
            /// remote_server_timeout to WAIT and 504.
            /// </summary>
            private static IDictionary<Condition, ErrorSpecification> instances = errorSpecifications();

            private int code;
            private Type type;
            private Condition condition;

            private ErrorSpecification(Condition condition, Type type, int code)
            {

                this.code = code;
                this.type = type;
                this.condition = condition;
            }

           
            private static IDictionary<Condition, ErrorSpecification> errorSpecifications()
            {
                // Dictionary.Add throws on a repeated key, so each Condition can be listed only
                // once here.
                IDictionary<Condition, ErrorSpecification> specs = new Dictionary<Condition, ErrorSpecification>(22);
                // Several conditions share a code: bad_request, jid_malformed and
                // unexpected_request all give 400, and registration_required and
                // subscription_required both give 407.
                specs.Add(Condition.interna_server_error, new ErrorSpecification(Condition.interna_server_error, Type.WAIT, 500));
                specs.Add(Condition.forbidden, new ErrorSpecification(Condition.forbidden, Type.AUTH, 403));
                specs.Add(Condition.bad_request, new ErrorSpecification(Condition.bad_request, Type.MODIFY, 400));
                specs.Add(Condition.item_not_found, new ErrorSpecification(Condition.item_not_found, Type.CANCEL, 404));
                specs.Add(Condition.conflict, new ErrorSpecification(Condition.conflict, Type.CANCEL, 409));
                specs.Add(Condition.feature_not_implemented, new ErrorSpecification(Condition.feature_not_implemented, Type.CANCEL, 501));
                specs.Add(Condition.gone, new ErrorSpecification(Condition.gone, Type.MODIFY, 302));
                specs.Add(Condition.jid_malformed, new ErrorSpecification(Condition.jid_malformed, Type.MODIFY, 400));
                specs.Add(Condition.no_acceptable, new ErrorSpecification(Condition.no_acceptable, Type.MODIFY, 406));
                specs.Add(Condition.not_allowed, new ErrorSpecification(Condition.not_allowed, Type.CANCEL, 405));
                specs.Add(Condition.not_authorized, new ErrorSpecification(Condition.not_authorized, Type.AUTH, 401));
                specs.Add(Condition.payment_required, new ErrorSpecification(Condition.payment_required, Type.AUTH, 402));
                specs.Add(Condition.recipient_unavailable, new ErrorSpecification(Condition.recipient_unavailable, Type.WAIT, 404));
                specs.Add(Condition.redirect, new ErrorSpecification(Condition.redirect, Type.MODIFY, 302));
                specs.Add(Condition.registration_required, new ErrorSpecification(Condition.registration_required, Type.AUTH, 407));
                specs.Add(Condition.remote_server_not_found, new ErrorSpecification(Condition.remote_server_not_found, Type.CANCEL, 404));
                specs.Add(Condition.remote_server_timeout, new ErrorSpecification(Condition.remote_server_timeout, Type.WAIT, 504));
                specs.Add(Condition.remote_server_error, new ErrorSpecification(Condition.remote_server_error, Type.CANCEL, 502));
                specs.Add(Condition.resource_staticraint, new ErrorSpecification(Condition.resource_staticraint, Type.WAIT, 500));
                specs.Add(Condition.service_unavailable, new ErrorSpecification(Condition.service_unavailable, Type.CANCEL, 503));
                specs.Add(Condition.subscription_required, new ErrorSpecification(Condition.subscription_required, Type.AUTH, 407));
                specs.Add(Condition.undefined_condition, new ErrorSpecification(Condition.undefined_condition, Type.WAIT, 500));
                specs.Add(Condition.unexpected_request, new ErrorSpecification(Condition.unexpected_request, Type.WAIT, 400));
                specs.Add(Condition.request_timeout, new ErrorSpecification(Condition.request_timeout, Type.CANCEL, 408));
                return specs;
            }


            /// <summary>
            /// A null condition, or an instance not in the table, gives null, which init treats as
            /// having no defaults.
            /// </summary>
            public static ErrorSpecification specFor(Condition condition)
            {
                ErrorSpecification spec;
                if (condition == null || !instances.TryGetValue(condition, out spec))
                {
                    return null;
                }
                return spec;
            }

            public Condition getCondition()
            {
                return condition;
            }

            public Type getType()
            {
                return type;
            }

            public int getCode()
            {
                return code;
            }
        }
        /// <summary>
        /// Lock objects for the extension methods, one per method.
        /// </summary>
        private object addExtensionMetux = new object();
        private object getExtensionMetux = new object();
        private object getExtensionsMetux = new object();
        private object setExtensionMetux = new object();
    }
}
