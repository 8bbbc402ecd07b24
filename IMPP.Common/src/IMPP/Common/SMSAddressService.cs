using System;
using IMPP.Common;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace IMPP.Common
{
    /// <summary>
    /// ISMSAddressWebService
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ISMSAddressWebServiceHttpBinding", Namespace = "http://velbelia.com/")]
    public class ISMSAddressWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// batchDelRecentSMSContactorOperationCompleted field
        /// </summary>
        private SendOrPostCallback batchDelRecentSMSContactorOperationCompleted;

        /// <summary>
        /// deleteSMSAddressOperationCompleted field
        /// </summary>
        private SendOrPostCallback deleteSMSAddressOperationCompleted;

        /// <summary>
        /// batchDelSMSAddressOperationCompleted field
        /// </summary>
        private SendOrPostCallback batchDelSMSAddressOperationCompleted;

        /// <summary>
        /// addRencentSMSContactorOperationCompleted field
        /// </summary>
        private SendOrPostCallback addRencentSMSContactorOperationCompleted;

        /// <summary>
        /// getMsgCountOperationCompleted field
        /// </summary>
        private SendOrPostCallback getMsgCountOperationCompleted;

        /// <summary>
        /// addSMSAddressOperationCompleted field
        /// </summary>
        private SendOrPostCallback addSMSAddressOperationCompleted;

        /// <summary>
        /// updateSMSAddressOperationCompleted field
        /// </summary>
        private SendOrPostCallback updateSMSAddressOperationCompleted;

        /// <summary>
        /// delRecentSMSContactorOperationCompleted field
        /// </summary>
        private SendOrPostCallback delRecentSMSContactorOperationCompleted;

        /// <summary>
        /// querySMSAddressByUserOperationCompleted field
        /// </summary>
        private SendOrPostCallback querySMSAddressByUserOperationCompleted;

        /// <summary>
        /// queryRecentSMSContactorByUserOperationCompleted field
        /// </summary>
        private SendOrPostCallback queryRecentSMSContactorByUserOperationCompleted;

        /// <summary>
        /// Initializes a new instance of the "ISMSAddressWebService" class.
        /// </summary>
        public ISMSAddressWebService()
        {
            try
            {
                this.Url = WinCommand.GetUrl(this.GetType().Name);   
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                return;
            }

            //if HTTPS
            if (this.Url.StartsWith("https", StringComparison.CurrentCultureIgnoreCase))
            {

                System.Net.ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;


                this.AllowAutoRedirect = true;
            }
        }

        public Soap.RequestSOAPHeader Authentication;
        public Soap.Auth Auth;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (this.Auth != null)
            {
                message.Headers.Add(this.Auth);
            }

            var x = base.GetWriterForMessage(message, bufferSize);

            return x;
        }

        internal Action<System.Net.WebResponse> HandTokenAction;


        protected override System.Net.WebResponse GetWebResponse(WebRequest request)
        {
            var ret = base.GetWebResponse(request);

            if (HandTokenAction != null)
            {
                HandTokenAction(ret);
            }

            return ret;
        }



        private bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        public event batchDelRecentSMSContactorCompletedEventHandler batchDelRecentSMSContactorCompleted;

        public event deleteSMSAddressCompletedEventHandler deleteSMSAddressCompleted;

        public event batchDelSMSAddressCompletedEventHandler batchDelSMSAddressCompleted;

        public event addRencentSMSContactorCompletedEventHandler addRencentSMSContactorCompleted;

        public event getMsgCountCompletedEventHandler getMsgCountCompleted;

        public event addSMSAddressCompletedEventHandler addSMSAddressCompleted;

        public event updateSMSAddressCompletedEventHandler updateSMSAddressCompleted;

        public event delRecentSMSContactorCompletedEventHandler delRecentSMSContactorCompleted;

        public event querySMSAddressByUserCompletedEventHandler querySMSAddressByUserCompleted;

        public event queryRecentSMSContactorByUserCompletedEventHandler queryRecentSMSContactorByUserCompleted;

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
       
        public bool batchDelRecentSMSContactor([XmlElement(IsNullable = true)] string rcIds, [XmlElement(IsNullable = true)] string masterJid)
        {
            object[] results = this.Invoke("batchDelRecentSMSContactor", new object[] {
                        rcIds,
                        masterJid});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginbatchDelRecentSMSContactor(string rcIds, string masterJid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("batchDelRecentSMSContactor", new object[] {
                        rcIds,
                        masterJid}, callback, asyncState);
        }

        public bool EndbatchDelRecentSMSContactor(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void batchDelRecentSMSContactorAsync(string rcIds, string masterJid)
        {
            this.batchDelRecentSMSContactorAsync(rcIds, masterJid, null);
        }

        public void batchDelRecentSMSContactorAsync(string rcIds, string masterJid, object userState)
        {
            if ((this.batchDelRecentSMSContactorOperationCompleted == null))
            {
                this.batchDelRecentSMSContactorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbatchDelRecentSMSContactorOperationCompleted);
            }
            this.InvokeAsync("batchDelRecentSMSContactor", new object[] {
                        rcIds,
                        masterJid}, this.batchDelRecentSMSContactorOperationCompleted, userState);
        }

        private void OnbatchDelRecentSMSContactorOperationCompleted(object arg)
        {
            if ((this.batchDelRecentSMSContactorCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.batchDelRecentSMSContactorCompleted(this, new batchDelRecentSMSContactorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool deleteSMSAddress([XmlElement(IsNullable = true)] string smsAddId) {
            object[] results = this.Invoke("deleteSMSAddress", new object[] {
                        smsAddId});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BegindeleteSMSAddress(string smsAddId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteSMSAddress", new object[] {
                        smsAddId}, callback, asyncState);
        }

        public bool EnddeleteSMSAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void deleteSMSAddressAsync(string smsAddId) {
            this.deleteSMSAddressAsync(smsAddId, null);
        }

        public void deleteSMSAddressAsync(string smsAddId, object userState) {
            if ((this.deleteSMSAddressOperationCompleted == null)) {
                this.deleteSMSAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSMSAddressOperationCompleted);
            }
            this.InvokeAsync("deleteSMSAddress", new object[] {
                        smsAddId}, this.deleteSMSAddressOperationCompleted, userState);
        }

        private void OndeleteSMSAddressOperationCompleted(object arg) {
            if ((this.deleteSMSAddressCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.deleteSMSAddressCompleted(this, new deleteSMSAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool batchDelSMSAddress([XmlElement(IsNullable = true)] string smsAddIds) {
            object[] results = this.Invoke("batchDelSMSAddress", new object[] {
                        smsAddIds});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginbatchDelSMSAddress(string smsAddIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("batchDelSMSAddress", new object[] {
                        smsAddIds}, callback, asyncState);
        }

        public bool EndbatchDelSMSAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void batchDelSMSAddressAsync(string smsAddIds) {
            this.batchDelSMSAddressAsync(smsAddIds, null);
        }

        public void batchDelSMSAddressAsync(string smsAddIds, object userState) {
            if ((this.batchDelSMSAddressOperationCompleted == null)) {
                this.batchDelSMSAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbatchDelSMSAddressOperationCompleted);
            }
            this.InvokeAsync("batchDelSMSAddress", new object[] {
                        smsAddIds}, this.batchDelSMSAddressOperationCompleted, userState);
        }

        private void OnbatchDelSMSAddressOperationCompleted(object arg) {
            if ((this.batchDelSMSAddressCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.batchDelSMSAddressCompleted(this, new batchDelSMSAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool addRencentSMSContactor([XmlArray(IsNullable = true), XmlArrayItem(Namespace = "http://entity.smsaddress.systemmanage.elverex.com")] Recensmstcontactor[] RecensmstcontactorList) {
            object[] results = this.Invoke("addRencentSMSContactor", new object[] {
                        RecensmstcontactorList});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginaddRencentSMSContactor(Recensmstcontactor[] RecensmstcontactorList, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addRencentSMSContactor", new object[] {
                        RecensmstcontactorList}, callback, asyncState);
        }

        public bool EndaddRencentSMSContactor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void addRencentSMSContactorAsync(Recensmstcontactor[] RecensmstcontactorList) {
            this.addRencentSMSContactorAsync(RecensmstcontactorList, null);
        }

        public void addRencentSMSContactorAsync(Recensmstcontactor[] RecensmstcontactorList, object userState) {
            if ((this.addRencentSMSContactorOperationCompleted == null)) {
                this.addRencentSMSContactorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddRencentSMSContactorOperationCompleted);
            }
            this.InvokeAsync("addRencentSMSContactor", new object[] {
                        RecensmstcontactorList}, this.addRencentSMSContactorOperationCompleted, userState);
        }

        private void OnaddRencentSMSContactorOperationCompleted(object arg) {
            if ((this.addRencentSMSContactorCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.addRencentSMSContactorCompleted(this, new addRencentSMSContactorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public int getMsgCount([XmlElement(IsNullable = true)] string jid) {
            object[] results = this.Invoke("getMsgCount", new object[] {
                        jid});
            return ((int)(results[0]));
        }

        public System.IAsyncResult BegingetMsgCount(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMsgCount", new object[] {
                        jid}, callback, asyncState);
        }

        public int EndgetMsgCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        public void getMsgCountAsync(string jid) {
            this.getMsgCountAsync(jid, null);
        }

        public void getMsgCountAsync(string jid, object userState) {
            if ((this.getMsgCountOperationCompleted == null)) {
                this.getMsgCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMsgCountOperationCompleted);
            }
            this.InvokeAsync("getMsgCount", new object[] {
                        jid}, this.getMsgCountOperationCompleted, userState);
        }

        private void OngetMsgCountOperationCompleted(object arg) {
            if ((this.getMsgCountCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.getMsgCountCompleted(this, new getMsgCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool addSMSAddress([XmlElement(IsNullable = true)] string masterId, [XmlElement(IsNullable = true)] string conName, [XmlElement(IsNullable = true)] string mobileNum) {
            object[] results = this.Invoke("addSMSAddress", new object[] {
                        masterId,
                        conName,
                        mobileNum});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginaddSMSAddress(string masterId, string conName, string mobileNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addSMSAddress", new object[] {
                        masterId,
                        conName,
                        mobileNum}, callback, asyncState);
        }

        public bool EndaddSMSAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void addSMSAddressAsync(string masterId, string conName, string mobileNum) {
            this.addSMSAddressAsync(masterId, conName, mobileNum, null);
        }

        public void addSMSAddressAsync(string masterId, string conName, string mobileNum, object userState) {
            if ((this.addSMSAddressOperationCompleted == null)) {
                this.addSMSAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSMSAddressOperationCompleted);
            }
            this.InvokeAsync("addSMSAddress", new object[] {
                        masterId,
                        conName,
                        mobileNum}, this.addSMSAddressOperationCompleted, userState);
        }

        private void OnaddSMSAddressOperationCompleted(object arg) {
            if ((this.addSMSAddressCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.addSMSAddressCompleted(this, new addSMSAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool updateSMSAddress([XmlElement(IsNullable = true)] string smsAddressId, [XmlElement(IsNullable = true)] string conName, [XmlElement(IsNullable = true)] string mobileNum, [XmlElement(IsNullable = true)] string masterJid) {
            object[] results = this.Invoke("updateSMSAddress", new object[] {
                        smsAddressId,
                        conName,
                        mobileNum,
                        masterJid});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginupdateSMSAddress(string smsAddressId, string conName, string mobileNum, string masterJid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateSMSAddress", new object[] {
                        smsAddressId,
                        conName,
                        mobileNum,
                        masterJid}, callback, asyncState);
        }

        public bool EndupdateSMSAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void updateSMSAddressAsync(string smsAddressId, string conName, string mobileNum, string masterJid) {
            this.updateSMSAddressAsync(smsAddressId, conName, mobileNum, masterJid, null);
        }

        public void updateSMSAddressAsync(string smsAddressId, string conName, string mobileNum, string masterJid, object userState) {
            if ((this.updateSMSAddressOperationCompleted == null)) {
                this.updateSMSAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateSMSAddressOperationCompleted);
            }
            this.InvokeAsync("updateSMSAddress", new object[] {
                        smsAddressId,
                        conName,
                        mobileNum,
                        masterJid}, this.updateSMSAddressOperationCompleted, userState);
        }

        private void OnupdateSMSAddressOperationCompleted(object arg) {
            if ((this.updateSMSAddressCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.updateSMSAddressCompleted(this, new updateSMSAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlElement("out")]
        public bool delRecentSMSContactor([XmlElement(IsNullable = true)] string rcId, [XmlElement(IsNullable = true)] string masterJid) {
            object[] results = this.Invoke("delRecentSMSContactor", new object[] {
                        rcId,
                        masterJid});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BegindelRecentSMSContactor(string rcId, string masterJid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("delRecentSMSContactor", new object[] {
                        rcId,
                        masterJid}, callback, asyncState);
        }

        public bool EnddelRecentSMSContactor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        public void delRecentSMSContactorAsync(string rcId, string masterJid) {
            this.delRecentSMSContactorAsync(rcId, masterJid, null);
        }

        public void delRecentSMSContactorAsync(string rcId, string masterJid, object userState) {
            if ((this.delRecentSMSContactorOperationCompleted == null)) {
                this.delRecentSMSContactorOperationCompleted = new System.Threading.SendOrPostCallback(this.OndelRecentSMSContactorOperationCompleted);
            }
            this.InvokeAsync("delRecentSMSContactor", new object[] {
                        rcId,
                        masterJid}, this.delRecentSMSContactorOperationCompleted, userState);
        }

        private void OndelRecentSMSContactorOperationCompleted(object arg) {
            if ((this.delRecentSMSContactorCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.delRecentSMSContactorCompleted(this, new delRecentSMSContactorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlArray("out", IsNullable = true), XmlArrayItem(Namespace = "http://entity.smsaddress.systemmanage.elverex.com")]
        public Smsaddress[] querySMSAddressByUser([XmlElement(IsNullable = true)] string jid) {
            object[] results = this.Invoke("querySMSAddressByUser", new object[] {
                        jid});
            return ((Smsaddress[])(results[0]));
        }

        public System.IAsyncResult BeginquerySMSAddressByUser(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("querySMSAddressByUser", new object[] {
                        jid}, callback, asyncState);
        }

        public Smsaddress[] EndquerySMSAddressByUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Smsaddress[])(results[0]));
        }

        public void querySMSAddressByUserAsync(string jid) {
            this.querySMSAddressByUserAsync(jid, null);
        }

        public void querySMSAddressByUserAsync(string jid, object userState) {
            if ((this.querySMSAddressByUserOperationCompleted == null)) {
                this.querySMSAddressByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnquerySMSAddressByUserOperationCompleted);
            }
            this.InvokeAsync("querySMSAddressByUser", new object[] {
                        jid}, this.querySMSAddressByUserOperationCompleted, userState);
        }

        private void OnquerySMSAddressByUserOperationCompleted(object arg) {
            if ((this.querySMSAddressByUserCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.querySMSAddressByUserCompleted(this, new querySMSAddressByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: XmlArray("out", IsNullable = true), XmlArrayItem(Namespace = "http://entity.smsaddress.systemmanage.elverex.com")]
        public Recensmstcontactor[] queryRecentSMSContactorByUser([XmlElement(IsNullable = true)] string jid) {
            object[] results = this.Invoke("queryRecentSMSContactorByUser", new object[] {
                        jid});
            return ((Recensmstcontactor[])(results[0]));
        }

        public System.IAsyncResult BeginqueryRecentSMSContactorByUser(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryRecentSMSContactorByUser", new object[] {
                        jid}, callback, asyncState);
        }

        public Recensmstcontactor[] EndqueryRecentSMSContactorByUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Recensmstcontactor[])(results[0]));
        }

        public void queryRecentSMSContactorByUserAsync(string jid) {
            this.queryRecentSMSContactorByUserAsync(jid, null);
        }

        public void queryRecentSMSContactorByUserAsync(string jid, object userState) {
            if ((this.queryRecentSMSContactorByUserOperationCompleted == null)) {
                this.queryRecentSMSContactorByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryRecentSMSContactorByUserOperationCompleted);
            }
            this.InvokeAsync("queryRecentSMSContactorByUser", new object[] {
                        jid}, this.queryRecentSMSContactorByUserOperationCompleted, userState);
        }

        private void OnqueryRecentSMSContactorByUserOperationCompleted(object arg) {
            if ((this.queryRecentSMSContactorByUserCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.queryRecentSMSContactorByUserCompleted(this, new queryRecentSMSContactorByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://entity.smsaddress.systemmanage.elverex.com")]
    public class Recensmstcontactor
    {

        private string masteridField;

        private System.DateTime rcdateField;

        private bool rcdateFieldSpecified;

        private string rcidField;

        private string rcjidField;

        private string rcmobilenumField;

        private string rcnameField;

        private string rctypeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string masterid
        {
            get
            {
                return this.masteridField;
            }
            set
            {
                this.masteridField = value;
            }
        }

        public System.DateTime rcdate
        {
            get
            {
                return this.rcdateField;
            }
            set
            {
                this.rcdateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rcdateSpecified
        {
            get
            {
                return this.rcdateFieldSpecified;
            }
            set
            {
                this.rcdateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string rcid
        {
            get
            {
                return this.rcidField;
            }
            set
            {
                this.rcidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string rcjid
        {
            get
            {
                return this.rcjidField;
            }
            set
            {
                this.rcjidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string rcmobilenum
        {
            get
            {
                return this.rcmobilenumField;
            }
            set
            {
                this.rcmobilenumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string rcname
        {
            get
            {
                return this.rcnameField;
            }
            set
            {
                this.rcnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string rctype
        {
            get
            {
                return this.rctypeField;
            }
            set
            {
                this.rctypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://entity.smsaddress.systemmanage.elverex.com")]
    public class Smsaddress
    {

        private System.DateTime creattimeField;

        private bool creattimeFieldSpecified;

        private string masterjidField;

        private System.DateTime modifytimeField;

        private bool modifytimeFieldSpecified;

        private string smsaddidField;

        private string smsconnameField;

        private string smsmobilenumField;

        public System.DateTime creattime
        {
            get
            {
                return this.creattimeField;
            }
            set
            {
                this.creattimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creattimeSpecified
        {
            get
            {
                return this.creattimeFieldSpecified;
            }
            set
            {
                this.creattimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string masterjid
        {
            get
            {
                return this.masterjidField;
            }
            set
            {
                this.masterjidField = value;
            }
        }

        public System.DateTime modifytime
        {
            get
            {
                return this.modifytimeField;
            }
            set
            {
                this.modifytimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modifytimeSpecified
        {
            get
            {
                return this.modifytimeFieldSpecified;
            }
            set
            {
                this.modifytimeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string smsaddid
        {
            get
            {
                return this.smsaddidField;
            }
            set
            {
                this.smsaddidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string smsconname
        {
            get
            {
                return this.smsconnameField;
            }
            set
            {
                this.smsconnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string smsmobilenum
        {
            get
            {
                return this.smsmobilenumField;
            }
            set
            {
                this.smsmobilenumField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class batchDelRecentSMSContactorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal batchDelRecentSMSContactorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class deleteSMSAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal deleteSMSAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
