namespace IMPP.Common.Soap {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// 调用者SOAP头：cn为当前用户的帐号(bare jid)，ElveRexService.IsAttachHeader为false时不发送
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.123.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.123.com/", IsNullable=false)]
    public partial class Ralderia : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string cn;
    }
}
