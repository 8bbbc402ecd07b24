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
        
        private System.Threading.SendOrPostCallback queryOrgIdOperationCompleted;
        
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
        public event queryOrgIdCompletedEventHandler queryOrgIdCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public OrganizeDTO queryOrgId([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orgId) {
            object[] results = this.Invoke("queryOrgId", new object[] {
                        orgId});
            return ((OrganizeDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryOrgId(string orgId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryOrgId", new object[] {
                        orgId}, callback, asyncState);
        }
        
        /// <remarks/>
        public OrganizeDTO EndqueryOrgId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrganizeDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryOrgIdAsync(string orgId) {
            this.queryOrgIdAsync(orgId, null);
        }
        
        /// <remarks/>
        public void queryOrgIdAsync(string orgId, object userState) {
            if ((this.queryOrgIdOperationCompleted == null)) {
                this.queryOrgIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryOrgIdOperationCompleted);
            }
            this.InvokeAsync("queryOrgId", new object[] {
                        orgId}, this.queryOrgIdOperationCompleted, userState);
        }
        
        private void OnqueryOrgIdOperationCompleted(object arg) {
            if ((this.queryOrgIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryOrgIdCompleted(this, new queryOrgIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    public delegate void queryOrgIdCompletedEventHandler(object sender, queryOrgIdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class queryOrgIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryOrgIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrganizeDTO Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrganizeDTO)(this.results[0]));
            }
        }
    }
}
