namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// 用户认证服务
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IMUserServiceHttpBinding", Namespace="http://www.123.com/")]
    public class IMUserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;
        
        /// <remarks/>
        public IMPP.Common.Soap.Auth Auth;
        
        internal Action<System.Net.WebResponse> HandTokenAction;
        
        /// <remarks/>
        public IMUserService() {
            this.Url = WinCommand.WebServiceBaseUrl + "/IMUserServer/service/IMUserService";
        }
        
        protected override System.Xml.XmlWriter GetWriterForMessage(System.Web.Services.Protocols.SoapClientMessage message, int bufferSize) {
            if (Auth != null) {
                message.Headers.Add(Auth);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
        
        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
            System.Net.WebResponse response = base.GetWebResponse(request);
            if (HandTokenAction != null) {
                HandTokenAction(response);
            }
            return response;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public OrganizeDTO queryOrgId([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orgId) {
            object[] results = this.Invoke("queryOrgId", new object[] {
                        orgId});
            return ((OrganizeDTO)(results[0]));
        }
    }
}
