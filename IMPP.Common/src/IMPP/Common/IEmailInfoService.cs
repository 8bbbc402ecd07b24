namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// 邮件服务
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IEmailInfoServiceHttpBinding", Namespace="http://www.123.com/")]
    public class IEmailInfoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback sendClientDisByCnOperationCompleted;
        
        /// <remarks/>
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;
        
        /// <remarks/>
        public IMPP.Common.Soap.Auth Auth;
        
        internal Action<System.Net.WebResponse> HandTokenAction;
        
        /// <remarks/>
        public IEmailInfoService() {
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
        public event sendClientDisByCnCompletedEventHandler sendClientDisByCnCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string sendClientDisByCn([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute("string", Namespace="http://www.123.com/")] string[] cns) {
            object[] results = this.Invoke("sendClientDisByCn", new object[] {
                        cn,
                        cns});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void sendClientDisByCnAsync(string cn, string[] cns) {
            this.sendClientDisByCnAsync(cn, cns, null);
        }
        
        /// <remarks/>
        public void sendClientDisByCnAsync(string cn, string[] cns, object userState) {
            if ((this.sendClientDisByCnOperationCompleted == null)) {
                this.sendClientDisByCnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendClientDisByCnOperationCompleted);
            }
            this.InvokeAsync("sendClientDisByCn", new object[] {
                        cn,
                        cns}, this.sendClientDisByCnOperationCompleted, userState);
        }
        
        private void OnsendClientDisByCnOperationCompleted(object arg) {
            if ((this.sendClientDisByCnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendClientDisByCnCompleted(this, new sendClientDisByCnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    public delegate void sendClientDisByCnCompletedEventHandler(object sender, sendClientDisByCnCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class sendClientDisByCnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal sendClientDisByCnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
