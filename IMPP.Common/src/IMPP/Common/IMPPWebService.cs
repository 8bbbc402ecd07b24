#pragma warning disable 1591

namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IMessageWServiceHttpBinding", Namespace="http://www.123.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class IMessageWService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;

        private System.Threading.SendOrPostCallback msgRoaming4P2POperationCompleted;

        private System.Threading.SendOrPostCallback countMsgRoaming4P2POperationCompleted;

        private System.Threading.SendOrPostCallback countMsgRoaming4GroupOperationCompleted;

        private System.Threading.SendOrPostCallback msgRoaming4GroupOperationCompleted;

        private System.Threading.SendOrPostCallback sendSMSMessageOperationCompleted;

        private System.Threading.SendOrPostCallback sendIMPPMessageOperationCompleted;

        private System.Threading.SendOrPostCallback sendGroupMessageOperationCompleted;

        public IMPP.Common.Soap.Auth Auth;

        internal Action<System.Net.WebResponse> HandTokenAction;

        /// <remarks/>
        public IMessageWService() {
            try {
                this.Url = global::IMPP.Common.WinCommand.GetUrl(this.GetType().Name);
            } catch (Exception ex) {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                return;
            }

            if (this.Url.StartsWith("https", StringComparison.CurrentCultureIgnoreCase)) {
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
                this.AllowAutoRedirect = true;
            }
        }

        protected override System.Xml.XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize) {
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

        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error) {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <remarks/>
        public event msgRoaming4P2PCompletedEventHandler msgRoaming4P2PCompleted;

        /// <remarks/>
        public event countMsgRoaming4P2PCompletedEventHandler countMsgRoaming4P2PCompleted;

        /// <remarks/>
        public event countMsgRoaming4GroupCompletedEventHandler countMsgRoaming4GroupCompleted;

        /// <remarks/>
        public event msgRoaming4GroupCompletedEventHandler msgRoaming4GroupCompleted;

        /// <remarks/>
        public event sendSMSMessageCompletedEventHandler sendSMSMessageCompleted;

        /// <remarks/>
        public event sendIMPPMessageCompletedEventHandler sendIMPPMessageCompleted;

        /// <remarks/>
        public event sendGroupMessageCompletedEventHandler sendGroupMessageCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.employee.systemmanage.elverex.com")]
        public Ofmessageaudit[] msgRoaming4P2P([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string request, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string response, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentDate, int isBefore) {
            object[] results = this.Invoke("msgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        isBefore});
            return ((Ofmessageaudit[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginmsgRoaming4P2P(string request, string response, string currentDate, int isBefore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("msgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        isBefore}, callback, asyncState);
        }

        /// <remarks/>
        public Ofmessageaudit[] EndmsgRoaming4P2P(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Ofmessageaudit[])(results[0]));
        }

        /// <remarks/>
        public void msgRoaming4P2PAsync(string request, string response, string currentDate, int isBefore) {
            this.msgRoaming4P2PAsync(request, response, currentDate, isBefore, null);
        }

        /// <remarks/>
        public void msgRoaming4P2PAsync(string request, string response, string currentDate, int isBefore, object userState) {
            if ((this.msgRoaming4P2POperationCompleted == null)) {
                this.msgRoaming4P2POperationCompleted = new System.Threading.SendOrPostCallback(this.OnmsgRoaming4P2POperationCompleted);
            }
            this.InvokeAsync("msgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        isBefore}, this.msgRoaming4P2POperationCompleted, userState);
        }

        private void OnmsgRoaming4P2POperationCompleted(object arg) {
            if ((this.msgRoaming4P2PCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.msgRoaming4P2PCompleted(this, new msgRoaming4P2PCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.w3.org/2001/XMLSchema")]
        public object[] countMsgRoaming4P2P([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string request, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string response, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentDate, int section) {
            object[] results = this.Invoke("countMsgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        section});
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegincountMsgRoaming4P2P(string request, string response, string currentDate, int section, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("countMsgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        section}, callback, asyncState);
        }

        /// <remarks/>
        public object[] EndcountMsgRoaming4P2P(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void countMsgRoaming4P2PAsync(string request, string response, string currentDate, int section) {
            this.countMsgRoaming4P2PAsync(request, response, currentDate, section, null);
        }

        /// <remarks/>
        public void countMsgRoaming4P2PAsync(string request, string response, string currentDate, int section, object userState) {
            if ((this.countMsgRoaming4P2POperationCompleted == null)) {
                this.countMsgRoaming4P2POperationCompleted = new System.Threading.SendOrPostCallback(this.OncountMsgRoaming4P2POperationCompleted);
            }
            this.InvokeAsync("countMsgRoaming4P2P", new object[] {
                        request,
                        response,
                        currentDate,
                        section}, this.countMsgRoaming4P2POperationCompleted, userState);
        }

        private void OncountMsgRoaming4P2POperationCompleted(object arg) {
            if ((this.countMsgRoaming4P2PCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.countMsgRoaming4P2PCompleted(this, new countMsgRoaming4P2PCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.w3.org/2001/XMLSchema")]
        public object[] countMsgRoaming4Group([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string response, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentDate, int section) {
            object[] results = this.Invoke("countMsgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        section});
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegincountMsgRoaming4Group(string response, string currentDate, int section, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("countMsgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        section}, callback, asyncState);
        }

        /// <remarks/>
        public object[] EndcountMsgRoaming4Group(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }

        /// <remarks/>
        public void countMsgRoaming4GroupAsync(string response, string currentDate, int section) {
            this.countMsgRoaming4GroupAsync(response, currentDate, section, null);
        }

        /// <remarks/>
        public void countMsgRoaming4GroupAsync(string response, string currentDate, int section, object userState) {
            if ((this.countMsgRoaming4GroupOperationCompleted == null)) {
                this.countMsgRoaming4GroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OncountMsgRoaming4GroupOperationCompleted);
            }
            this.InvokeAsync("countMsgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        section}, this.countMsgRoaming4GroupOperationCompleted, userState);
        }

        private void OncountMsgRoaming4GroupOperationCompleted(object arg) {
            if ((this.countMsgRoaming4GroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.countMsgRoaming4GroupCompleted(this, new countMsgRoaming4GroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.group.systemmanage.elverex.com")]
        public Ofmucconversationlog[] msgRoaming4Group([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string response, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentDate, int isBefore) {
            object[] results = this.Invoke("msgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        isBefore});
            return ((Ofmucconversationlog[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginmsgRoaming4Group(string response, string currentDate, int isBefore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("msgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        isBefore}, callback, asyncState);
        }

        /// <remarks/>
        public Ofmucconversationlog[] EndmsgRoaming4Group(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Ofmucconversationlog[])(results[0]));
        }

        /// <remarks/>
        public void msgRoaming4GroupAsync(string response, string currentDate, int isBefore) {
            this.msgRoaming4GroupAsync(response, currentDate, isBefore, null);
        }

        /// <remarks/>
        public void msgRoaming4GroupAsync(string response, string currentDate, int isBefore, object userState) {
            if ((this.msgRoaming4GroupOperationCompleted == null)) {
                this.msgRoaming4GroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmsgRoaming4GroupOperationCompleted);
            }
            this.InvokeAsync("msgRoaming4Group", new object[] {
                        response,
                        currentDate,
                        isBefore}, this.msgRoaming4GroupOperationCompleted, userState);
        }

        private void OnmsgRoaming4GroupOperationCompleted(object arg) {
            if ((this.msgRoaming4GroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.msgRoaming4GroupCompleted(this, new msgRoaming4GroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public MessageDTO[] sendSMSMessage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sender, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")] MessageDTO[] receivers, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageContent, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string passwd) {
            object[] results = this.Invoke("sendSMSMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd});
            return ((MessageDTO[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginsendSMSMessage(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendSMSMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd}, callback, asyncState);
        }

        /// <remarks/>
        public MessageDTO[] EndsendSMSMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageDTO[])(results[0]));
        }

        /// <remarks/>
        public void sendSMSMessageAsync(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd) {
            this.sendSMSMessageAsync(senderId, sender, receivers, messageContent, passwd, null);
        }

        /// <remarks/>
        public void sendSMSMessageAsync(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd, object userState) {
            if ((this.sendSMSMessageOperationCompleted == null)) {
                this.sendSMSMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendSMSMessageOperationCompleted);
            }
            this.InvokeAsync("sendSMSMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd}, this.sendSMSMessageOperationCompleted, userState);
        }

        private void OnsendSMSMessageOperationCompleted(object arg) {
            if ((this.sendSMSMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendSMSMessageCompleted(this, new sendSMSMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool sendIMPPMessage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pAppId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pwd, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pReceiverId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pCompanyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pTitle, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pBody, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> pIsPlugin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> nodify) {
            object[] results = this.Invoke("sendIMPPMessage", new object[] {
                        pAppId,
                        pwd,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginsendIMPPMessage(string pAppId, string pwd, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendIMPPMessage", new object[] {
                        pAppId,
                        pwd,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndsendIMPPMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void sendIMPPMessageAsync(string pAppId, string pwd, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify) {
            this.sendIMPPMessageAsync(pAppId, pwd, pReceiverId, pCompanyId, pTitle, pBody, pIsPlugin, nodify, null);
        }

        /// <remarks/>
        public void sendIMPPMessageAsync(string pAppId, string pwd, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, object userState) {
            if ((this.sendIMPPMessageOperationCompleted == null)) {
                this.sendIMPPMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendIMPPMessageOperationCompleted);
            }
            this.InvokeAsync("sendIMPPMessage", new object[] {
                        pAppId,
                        pwd,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, this.sendIMPPMessageOperationCompleted, userState);
        }

        private void OnsendIMPPMessageOperationCompleted(object arg) {
            if ((this.sendIMPPMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendIMPPMessageCompleted(this, new sendIMPPMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool sendGroupMessage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pAppId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sender, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pCompanyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pTitle, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pBody, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> pIsPlugin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> nodify) {
            object[] results = this.Invoke("sendGroupMessage", new object[] {
                        pAppId,
                        sender,
                        pCompanyId,
                        groupId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginsendGroupMessage(string pAppId, string sender, string pCompanyId, string groupId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendGroupMessage", new object[] {
                        pAppId,
                        sender,
                        pCompanyId,
                        groupId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, callback, asyncState);
        }

        /// <remarks/>
        public bool EndsendGroupMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void sendGroupMessageAsync(string pAppId, string sender, string pCompanyId, string groupId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify) {
            this.sendGroupMessageAsync(pAppId, sender, pCompanyId, groupId, pTitle, pBody, pIsPlugin, nodify, null);
        }

        /// <remarks/>
        public void sendGroupMessageAsync(string pAppId, string sender, string pCompanyId, string groupId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, object userState) {
            if ((this.sendGroupMessageOperationCompleted == null)) {
                this.sendGroupMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendGroupMessageOperationCompleted);
            }
            this.InvokeAsync("sendGroupMessage", new object[] {
                        pAppId,
                        sender,
                        pCompanyId,
                        groupId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, this.sendGroupMessageOperationCompleted, userState);
        }

        private void OnsendGroupMessageOperationCompleted(object arg) {
            if ((this.sendGroupMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendGroupMessageCompleted(this, new sendGroupMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://entity.employee.systemmanage.elverex.com")]
    public class Ofmessageaudit {
        
        private string bodyField;
        
        private string currMenuIdField;
        
        private string flagField;
        
        private string logtimeField;
        
        private string msgidField;
        
        private int pageField;
        
        private bool pageFieldSpecified;
        
        private string receiverField;
        
        private string receiverJIDField;
        
        private string receivernameField;
        
        private string senderField;
        
        private string senderJIDField;
        
        private string sender_Field;
        
        private string sendernameField;
        
        private string subjectField;
        
        private string timeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string currMenuId {
            get {
                return this.currMenuIdField;
            }
            set {
                this.currMenuIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logtime {
            get {
                return this.logtimeField;
            }
            set {
                this.logtimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string msgid {
            get {
                return this.msgidField;
            }
            set {
                this.msgidField = value;
            }
        }
        
        /// <remarks/>
        public int page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageSpecified {
            get {
                return this.pageFieldSpecified;
            }
            set {
                this.pageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiverJID {
            get {
                return this.receiverJIDField;
            }
            set {
                this.receiverJIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receivername {
            get {
                return this.receivernameField;
            }
            set {
                this.receivernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string senderJID {
            get {
                return this.senderJIDField;
            }
            set {
                this.senderJIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sender_ {
            get {
                return this.sender_Field;
            }
            set {
                this.sender_Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sendername {
            get {
                return this.sendernameField;
            }
            set {
                this.sendernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://entity.group.systemmanage.elverex.com")]
    public class Ofmucconversationlog {
        
        private string bodyField;
        
        private string currMenuIdField;
        
        private string imageSrcField;
        
        private string logtimeField;
        
        private string msgidField;
        
        private string msgtypeField;
        
        private string naturalnameField;
        
        private string nickNameIdField;
        
        private string nicknameField;
        
        private int pageField;
        
        private bool pageFieldSpecified;
        
        private System.Nullable<int> roomidField;
        
        private bool roomidFieldSpecified;
        
        private string senderField;
        
        private string subjectField;
        
        private string timeField;
        
        private string usernameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string currMenuId {
            get {
                return this.currMenuIdField;
            }
            set {
                this.currMenuIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string imageSrc {
            get {
                return this.imageSrcField;
            }
            set {
                this.imageSrcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logtime {
            get {
                return this.logtimeField;
            }
            set {
                this.logtimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string msgid {
            get {
                return this.msgidField;
            }
            set {
                this.msgidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string msgtype {
            get {
                return this.msgtypeField;
            }
            set {
                this.msgtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string naturalname {
            get {
                return this.naturalnameField;
            }
            set {
                this.naturalnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nickNameId {
            get {
                return this.nickNameIdField;
            }
            set {
                this.nickNameIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nickname {
            get {
                return this.nicknameField;
            }
            set {
                this.nicknameField = value;
            }
        }
        
        /// <remarks/>
        public int page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageSpecified {
            get {
                return this.pageFieldSpecified;
            }
            set {
                this.pageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> roomid {
            get {
                return this.roomidField;
            }
            set {
                this.roomidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roomidSpecified {
            get {
                return this.roomidFieldSpecified;
            }
            set {
                this.roomidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class msgRoaming4P2PCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal msgRoaming4P2PCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Ofmessageaudit[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ofmessageaudit[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class countMsgRoaming4P2PCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal countMsgRoaming4P2PCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
}
