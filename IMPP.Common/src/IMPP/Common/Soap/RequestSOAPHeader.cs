namespace IMPP.Common.Soap {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// 票据SOAP头：Token为当前的服务票据(Tickets.Ticket)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.123.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.123.com/", IsNullable=false)]
    public partial class RequestSOAPHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string Token;
    }
}
