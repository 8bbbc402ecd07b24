namespace IMPP.Common.Soap {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// 统一认证SOAP头：app_key、user_id、token、time、client_secret、org_id，由ServiceManager.UnifiedAuthentication填写
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.123.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.123.com/", IsNullable=false)]
    public partial class Auth : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string app_key;
        
        /// <remarks/>
        public string user_id;
        
        /// <remarks/>
        public string token;
        
        /// <remarks/>
        public string time;
        
        /// <remarks/>
        public string client_secret;
        
        /// <remarks/>
        public string org_id;
    }
}
