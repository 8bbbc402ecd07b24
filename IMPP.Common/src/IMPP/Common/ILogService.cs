namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// 日志服务
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ILogServiceHttpBinding", Namespace="http://www.123.com/")]
    public class ILogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback sysErrorLogOperationCompleted;
        
        /// <remarks/>
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;
        
        /// <remarks/>
        public IMPP.Common.Soap.Auth Auth;
        
        internal Action<System.Net.WebResponse> HandTokenAction;
        
        /// <remarks/>
        public ILogService() {
            this.Url = WinCommand.GetUrl(this.GetType().Name);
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
        public event sysErrorLogCompletedEventHandler sysErrorLogCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        public void sysErrorLog([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string source, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string version, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string ip, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string encoding, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string message) {
            this.Invoke("sysErrorLog", new object[] {
                        source,
                        version,
                        cn,
                        ip,
                        encoding,
                        message});
        }
        
        /// <remarks/>
        public void sysErrorLogAsync(string source, string version, string cn, string ip, string encoding, string message) {
            this.sysErrorLogAsync(source, version, cn, ip, encoding, message, null);
        }
        
        /// <remarks/>
        public void sysErrorLogAsync(string source, string version, string cn, string ip, string encoding, string message, object userState) {
            if ((this.sysErrorLogOperationCompleted == null)) {
                this.sysErrorLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsysErrorLogOperationCompleted);
            }
            this.InvokeAsync("sysErrorLog", new object[] {
                        source,
                        version,
                        cn,
                        ip,
                        encoding,
                        message}, this.sysErrorLogOperationCompleted, userState);
        }
        
        private void OnsysErrorLogOperationCompleted(object arg) {
            if ((this.sysErrorLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sysErrorLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    public delegate void sysErrorLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
