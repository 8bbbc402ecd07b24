using IMPP.Common.Soap;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Utilities.Lib.Base.NLog;

namespace IMPP.Common
{
    // 此源代码是由 Microsoft.VSDesigner 4.0.30319.33440 版自动生成。
#pragma warning disable 1591

    /// <remarks/>
    // CODEGEN: 命名空间 http://www.123.com/ 的 XmlRoot 命名中有警告(“out”)。请将 XmlRoot.ElementName 设置为唯一名称。设置 XmlType.TypeName 也是一个选项，但产生的类型名中没有警告。
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IMUCWServiceHttpBinding", Namespace="http://www.123.com/")]
    public class IMUCWService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private System.Threading.SendOrPostCallback queryMucInfoByRoomIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryMemberOptByMUCJIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkMucMemberIsLimitOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateMUCImgInfoOperationCompleted;

        private System.Threading.SendOrPostCallback createGroup2DimenImagOperationCompleted;

        private System.Threading.SendOrPostCallback updateMUCInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryMucMemberByJidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryMucInforByJIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateMemberOptByMUCJIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryMucInfoByJIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryMucInfoByParamOperationCompleted;
        
        /// <remarks/>
        public RequestSOAPHeader Authentication;
        public Auth Auth;

        internal Action<WebResponse> HandTokenAction;
        /// <remarks/>
        public IMUCWService()
        {
            try
            {
                this.Url = WinCommand.GetUrl(this.GetType().Name);
            }
            catch (Exception e)
            {
                e.Error();
                return;
            }
            if (this.Url.StartsWith("https", StringComparison.CurrentCultureIgnoreCase))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                this.AllowAutoRedirect = true;
            }
        }

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (Auth != null)
                message.Headers.Add(Auth);
            return base.GetWriterForMessage(message, bufferSize);
        }
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response = base.GetWebResponse(request);
            if (HandTokenAction != null)
                HandTokenAction(response);
            return response;
        }

        private bool RemoteCertificateValidate(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        /// <remarks/>
        public event queryMucInfoByRoomIdCompletedEventHandler queryMucInfoByRoomIdCompleted;
        
        /// <remarks/>
        public event queryMemberOptByMUCJIDCompletedEventHandler queryMemberOptByMUCJIDCompleted;
        
        /// <remarks/>
        public event updateMUCImgInfoCompletedEventHandler updateMUCImgInfoCompleted;

        /// <remarks/>
        public event createGroup2DimenImagCompletedEventHandler createGroup2DimenImagCompleted;

        /// <remarks/>
        public event updateMUCInfoCompletedEventHandler updateMUCInfoCompleted;
        
        /// <remarks/>
        public event checkMucMemberIsLimitCompletedEventHandler checkMucMemberIsLimitCompleted;
        
        /// <remarks/>
        public event queryMucMemberByJidCompletedEventHandler queryMucMemberByJidCompleted;
        
        /// <remarks/>
        public event queryMucInforByJIDCompletedEventHandler queryMucInforByJIDCompleted;
        
        /// <remarks/>
        public event updateMemberOptByMUCJIDCompletedEventHandler updateMemberOptByMUCJIDCompleted;
        
        /// <remarks/>
        public event queryMucInfoByJIDCompletedEventHandler queryMucInfoByJIDCompleted;
        
        /// <remarks/>
        public event queryMucInfoByParamCompletedEventHandler queryMucInfoByParamCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MucInfoDTO queryMucInfoByRoomId([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string roomId) {
            object[] results = this.Invoke("queryMucInfoByRoomId", new object[] {
                        roomId});
            return ((MucInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMucInfoByRoomId(string roomId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMucInfoByRoomId", new object[] {
                        roomId}, callback, asyncState);
        }
        
        /// <remarks/>
        public MucInfoDTO EndqueryMucInfoByRoomId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MucInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryMucInfoByRoomIdAsync(string roomId) {
            this.queryMucInfoByRoomIdAsync(roomId, null);
        }
        
        /// <remarks/>
        public void queryMucInfoByRoomIdAsync(string roomId, object userState) {
            if ((this.queryMucInfoByRoomIdOperationCompleted == null)) {
                this.queryMucInfoByRoomIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMucInfoByRoomIdOperationCompleted);
            }
            this.InvokeAsync("queryMucInfoByRoomId", new object[] {
                        roomId}, this.queryMucInfoByRoomIdOperationCompleted, userState);
        }
        
        private void OnqueryMucInfoByRoomIdOperationCompleted(object arg) {
            if ((this.queryMucInfoByRoomIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMucInfoByRoomIdCompleted(this, new queryMucInfoByRoomIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool checkMucMemberIsLimit([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mucJid) {
            object[] results = this.Invoke("checkMucMemberIsLimit", new object[] {
                        mucJid});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincheckMucMemberIsLimit(string mucJid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkMucMemberIsLimit", new object[] {
                        mucJid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndcheckMucMemberIsLimit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void checkMucMemberIsLimitAsync(string mucJid) {
            this.checkMucMemberIsLimitAsync(mucJid, null);
        }
        
        /// <remarks/>
        public void checkMucMemberIsLimitAsync(string mucJid, object userState) {
            if ((this.checkMucMemberIsLimitOperationCompleted == null)) {
                this.checkMucMemberIsLimitOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckMucMemberIsLimitOperationCompleted);
            }
            this.InvokeAsync("checkMucMemberIsLimit", new object[] {
                        mucJid}, this.checkMucMemberIsLimitOperationCompleted, userState);
        }
        
        private void OncheckMucMemberIsLimitOperationCompleted(object arg) {
            if ((this.checkMucMemberIsLimitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkMucMemberIsLimitCompleted(this, new checkMucMemberIsLimitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.group.systemmanage.elverex.com")]
        public OfMemberExpansion[] queryMemberOptByMUCJID([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mucJID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string memberJID) {
            object[] results = this.Invoke("queryMemberOptByMUCJID", new object[] {
                        mucJID,
                        memberJID});
            return ((OfMemberExpansion[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMemberOptByMUCJID(string mucJID, string memberJID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMemberOptByMUCJID", new object[] {
                        mucJID,
                        memberJID}, callback, asyncState);
        }
        
        /// <remarks/>
        public OfMemberExpansion[] EndqueryMemberOptByMUCJID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OfMemberExpansion[])(results[0]));
        }
        
        /// <remarks/>
        public void queryMemberOptByMUCJIDAsync(string mucJID, string memberJID) {
            this.queryMemberOptByMUCJIDAsync(mucJID, memberJID, null);
        }
        
        /// <remarks/>
        public void queryMemberOptByMUCJIDAsync(string mucJID, string memberJID, object userState) {
            if ((this.queryMemberOptByMUCJIDOperationCompleted == null)) {
                this.queryMemberOptByMUCJIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMemberOptByMUCJIDOperationCompleted);
            }
            this.InvokeAsync("queryMemberOptByMUCJID", new object[] {
                        mucJID,
                        memberJID}, this.queryMemberOptByMUCJIDOperationCompleted, userState);
        }
        
        private void OnqueryMemberOptByMUCJIDOperationCompleted(object arg) {
            if ((this.queryMemberOptByMUCJIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMemberOptByMUCJIDCompleted(this, new queryMemberOptByMUCJIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool updateMUCImgInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string expansion) {
            object[] results = this.Invoke("updateMUCImgInfo", new object[] {
                        name,
                        expansion});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateMUCImgInfo(string name, string expansion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateMUCImgInfo", new object[] {
                        name,
                        expansion}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndupdateMUCImgInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void updateMUCImgInfoAsync(string name, string expansion) {
            this.updateMUCImgInfoAsync(name, expansion, null);
        }
        
        /// <remarks/>
        public void updateMUCImgInfoAsync(string name, string expansion, object userState) {
            if ((this.updateMUCImgInfoOperationCompleted == null)) {
                this.updateMUCImgInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateMUCImgInfoOperationCompleted);
            }
            this.InvokeAsync("updateMUCImgInfo", new object[] {
                        name,
                        expansion}, this.updateMUCImgInfoOperationCompleted, userState);
        }
        
        private void OnupdateMUCImgInfoOperationCompleted(object arg) {
            if ((this.updateMUCImgInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateMUCImgInfoCompleted(this, new updateMUCImgInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string createGroup2DimenImag([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mucId) {
            object[] results = this.Invoke("createGroup2DimenImag", new object[] {
                        mucId});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegincreateGroup2DimenImag(string mucId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createGroup2DimenImag", new object[] {
                        mucId}, callback, asyncState);
        }

        /// <remarks/>
        public string EndcreateGroup2DimenImag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void createGroup2DimenImagAsync(string mucId) {
            this.createGroup2DimenImagAsync(mucId, null);
        }

        /// <remarks/>
        public void createGroup2DimenImagAsync(string mucId, object userState) {
            if ((this.createGroup2DimenImagOperationCompleted == null)) {
                this.createGroup2DimenImagOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateGroup2DimenImagOperationCompleted);
            }
            this.InvokeAsync("createGroup2DimenImag", new object[] {
                        mucId}, this.createGroup2DimenImagOperationCompleted, userState);
        }

        private void OncreateGroup2DimenImagOperationCompleted(object arg) {
            if ((this.createGroup2DimenImagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createGroup2DimenImagCompleted(this, new createGroup2DimenImagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool updateMUCInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] MucInfoDTO muc) {
            object[] results = this.Invoke("updateMUCInfo", new object[] {
                        muc});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateMUCInfo(MucInfoDTO muc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateMUCInfo", new object[] {
                        muc}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndupdateMUCInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void updateMUCInfoAsync(MucInfoDTO muc) {
            this.updateMUCInfoAsync(muc, null);
        }
        
        /// <remarks/>
        public void updateMUCInfoAsync(MucInfoDTO muc, object userState) {
            if ((this.updateMUCInfoOperationCompleted == null)) {
                this.updateMUCInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateMUCInfoOperationCompleted);
            }
            this.InvokeAsync("updateMUCInfo", new object[] {
                        muc}, this.updateMUCInfoOperationCompleted, userState);
        }
        
        private void OnupdateMUCInfoOperationCompleted(object arg) {
            if ((this.updateMUCInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateMUCInfoCompleted(this, new updateMUCInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MemberInfoDTO queryMucMemberByJid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] QueryMemberDTO queryMemberInfo) {
            object[] results = this.Invoke("queryMucMemberByJid", new object[] {
                        queryMemberInfo});
            return ((MemberInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMucMemberByJid(QueryMemberDTO queryMemberInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMucMemberByJid", new object[] {
                        queryMemberInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public MemberInfoDTO EndqueryMucMemberByJid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MemberInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryMucMemberByJidAsync(QueryMemberDTO queryMemberInfo) {
            this.queryMucMemberByJidAsync(queryMemberInfo, null);
        }
        
        /// <remarks/>
        public void queryMucMemberByJidAsync(QueryMemberDTO queryMemberInfo, object userState) {
            if ((this.queryMucMemberByJidOperationCompleted == null)) {
                this.queryMucMemberByJidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMucMemberByJidOperationCompleted);
            }
            this.InvokeAsync("queryMucMemberByJid", new object[] {
                        queryMemberInfo}, this.queryMucMemberByJidOperationCompleted, userState);
        }
        
        private void OnqueryMucMemberByJidOperationCompleted(object arg) {
            if ((this.queryMucMemberByJidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMucMemberByJidCompleted(this, new queryMucMemberByJidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MucInforDTO queryMucInforByJID([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mucJID) {
            object[] results = this.Invoke("queryMucInforByJID", new object[] {
                        mucJID});
            return ((MucInforDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMucInforByJID(string mucJID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMucInforByJID", new object[] {
                        mucJID}, callback, asyncState);
        }
        
        /// <remarks/>
        public MucInforDTO EndqueryMucInforByJID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MucInforDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryMucInforByJIDAsync(string mucJID) {
            this.queryMucInforByJIDAsync(mucJID, null);
        }
        
        /// <remarks/>
        public void queryMucInforByJIDAsync(string mucJID, object userState) {
            if ((this.queryMucInforByJIDOperationCompleted == null)) {
                this.queryMucInforByJIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMucInforByJIDOperationCompleted);
            }
            this.InvokeAsync("queryMucInforByJID", new object[] {
                        mucJID}, this.queryMucInforByJIDOperationCompleted, userState);
        }
        
        private void OnqueryMucInforByJIDOperationCompleted(object arg) {
            if ((this.queryMucInforByJIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMucInforByJIDCompleted(this, new queryMucInforByJIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool updateMemberOptByMUCJID([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] MemberExpansionDTO med) {
            object[] results = this.Invoke("updateMemberOptByMUCJID", new object[] {
                        med});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateMemberOptByMUCJID(MemberExpansionDTO med, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateMemberOptByMUCJID", new object[] {
                        med}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndupdateMemberOptByMUCJID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void updateMemberOptByMUCJIDAsync(MemberExpansionDTO med) {
            this.updateMemberOptByMUCJIDAsync(med, null);
        }
        
        /// <remarks/>
        public void updateMemberOptByMUCJIDAsync(MemberExpansionDTO med, object userState) {
            if ((this.updateMemberOptByMUCJIDOperationCompleted == null)) {
                this.updateMemberOptByMUCJIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateMemberOptByMUCJIDOperationCompleted);
            }
            this.InvokeAsync("updateMemberOptByMUCJID", new object[] {
                        med}, this.updateMemberOptByMUCJIDOperationCompleted, userState);
        }
        
        private void OnupdateMemberOptByMUCJIDOperationCompleted(object arg) {
            if ((this.updateMemberOptByMUCJIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateMemberOptByMUCJIDCompleted(this, new updateMemberOptByMUCJIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MucInfoDTO queryMucInfoByJID([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mucJID) {
            object[] results = this.Invoke("queryMucInfoByJID", new object[] {
                        mucJID});
            return ((MucInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMucInfoByJID(string mucJID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMucInfoByJID", new object[] {
                        mucJID}, callback, asyncState);
        }
        
        /// <remarks/>
        public MucInfoDTO EndqueryMucInfoByJID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MucInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryMucInfoByJIDAsync(string mucJID) {
            this.queryMucInfoByJIDAsync(mucJID, null);
        }
        
        /// <remarks/>
        public void queryMucInfoByJIDAsync(string mucJID, object userState) {
            if ((this.queryMucInfoByJIDOperationCompleted == null)) {
                this.queryMucInfoByJIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMucInfoByJIDOperationCompleted);
            }
            this.InvokeAsync("queryMucInfoByJID", new object[] {
                        mucJID}, this.queryMucInfoByJIDOperationCompleted, userState);
        }
        
        private void OnqueryMucInfoByJIDOperationCompleted(object arg) {
            if ((this.queryMucInfoByJIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMucInfoByJIDCompleted(this, new queryMucInfoByJIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public MucRoomDTO queryMucInfoByParam([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string param, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyID, int currentPage, bool isTotalPage) {
            object[] results = this.Invoke("queryMucInfoByParam", new object[] {
                        param,
                        companyID,
                        currentPage,
                        isTotalPage});
            return ((MucRoomDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryMucInfoByParam(string param, string companyID, int currentPage, bool isTotalPage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryMucInfoByParam", new object[] {
                        param,
                        companyID,
                        currentPage,
                        isTotalPage}, callback, asyncState);
        }
        
        /// <remarks/>
        public MucRoomDTO EndqueryMucInfoByParam(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MucRoomDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryMucInfoByParamAsync(string param, string companyID, int currentPage, bool isTotalPage) {
            this.queryMucInfoByParamAsync(param, companyID, currentPage, isTotalPage, null);
        }
        
        /// <remarks/>
        public void queryMucInfoByParamAsync(string param, string companyID, int currentPage, bool isTotalPage, object userState) {
            if ((this.queryMucInfoByParamOperationCompleted == null)) {
                this.queryMucInfoByParamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryMucInfoByParamOperationCompleted);
            }
            this.InvokeAsync("queryMucInfoByParam", new object[] {
                        param,
                        companyID,
                        currentPage,
                        isTotalPage}, this.queryMucInfoByParamOperationCompleted, userState);
        }
        
        private void OnqueryMucInfoByParamOperationCompleted(object arg) {
            if ((this.queryMucInfoByParamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryMucInfoByParamCompleted(this, new queryMucInfoByParamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    #pragma warning restore 1591
}
