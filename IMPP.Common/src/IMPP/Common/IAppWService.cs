namespace IMPP.Common
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Net;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="IAppWServiceHttpBinding", Namespace="http://velbelia.example/")]
    public class IAppWService : SoapHttpClientProtocol {
        
        private SendOrPostCallback getAppParametersOperationCompleted;
        
        private SendOrPostCallback unSubscribedAppOperationCompleted;
        
        private SendOrPostCallback getAppPatchList2OperationCompleted;
        
        private SendOrPostCallback getAppSequenceListOperationCompleted;
        
        private SendOrPostCallback mobileSubscribeAppOperationCompleted;
        
        private SendOrPostCallback getMobileAppStoreInforOperationCompleted;
        
        private SendOrPostCallback updateAppSequenceOperationCompleted;
        
        private SendOrPostCallback getAppStoreListOperationCompleted;
        
        private SendOrPostCallback getAppStoreListByResOperationCompleted;
        
        private SendOrPostCallback getNeedInStallAppsOperationCompleted;
        
        private SendOrPostCallback queryAppBrowserInforOperationCompleted;
        
        private SendOrPostCallback getNeedInStallApps2OperationCompleted;
        
        private SendOrPostCallback getAppPatchListOperationCompleted;
        
        private SendOrPostCallback getMobileAppStoreListOperationCompleted;
        
        private SendOrPostCallback getMobileAppStoreListByResOperationCompleted;
        
        private SendOrPostCallback getAppStoreList2OperationCompleted;
        
        private SendOrPostCallback mobileUnSubscribedAppOperationCompleted;
        
        private SendOrPostCallback subscribeAppOperationCompleted;
        
        private SendOrPostCallback getAppTypeOperationCompleted;

        public IMPP.Common.Soap.RequestSOAPHeader Authentication;

        public IMPP.Common.Soap.Auth Auth;

        internal Action<WebResponse> HandTokenAction;

        public IAppWService() {
            this.Url = IMPP.Common.WinCommand.GetUrl(this.GetType().Name);
        }

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (Auth != null)
            {
                message.Headers.Add(Auth);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            var response = base.GetWebResponse(request);
            if (HandTokenAction != null)
            {
                HandTokenAction(response);
            }
            return response;
        }
        
        public event getAppParametersCompletedEventHandler getAppParametersCompleted;
        
        public event unSubscribedAppCompletedEventHandler unSubscribedAppCompleted;
        
        public event getAppPatchList2CompletedEventHandler getAppPatchList2Completed;
        
        public event getAppSequenceListCompletedEventHandler getAppSequenceListCompleted;
        
        public event mobileSubscribeAppCompletedEventHandler mobileSubscribeAppCompleted;
        
        public event getMobileAppStoreInforCompletedEventHandler getMobileAppStoreInforCompleted;
        
        public event updateAppSequenceCompletedEventHandler updateAppSequenceCompleted;
        
        public event getAppStoreListCompletedEventHandler getAppStoreListCompleted;
        
        public event getAppStoreListByResCompletedEventHandler getAppStoreListByResCompleted;
        
        public event getNeedInStallAppsCompletedEventHandler getNeedInStallAppsCompleted;
        
        public event queryAppBrowserInforCompletedEventHandler queryAppBrowserInforCompleted;
        
        public event getNeedInStallApps2CompletedEventHandler getNeedInStallApps2Completed;
        
        public event getAppPatchListCompletedEventHandler getAppPatchListCompleted;
        
        public event getMobileAppStoreListCompletedEventHandler getMobileAppStoreListCompleted;
        
        public event getMobileAppStoreListByResCompletedEventHandler getMobileAppStoreListByResCompleted;
        
        public event getAppStoreList2CompletedEventHandler getAppStoreList2Completed;
        
        public event mobileUnSubscribedAppCompletedEventHandler mobileUnSubscribedAppCompleted;
        
        public event subscribeAppCompletedEventHandler subscribeAppCompleted;
        
        public event getAppTypeCompletedEventHandler getAppTypeCompleted;
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppParameterDTO[] getAppParameters([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getAppParameters", new object[] {
                        appMark,
                        cn});
            return ((AppParameterDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppParameters(string appMark, string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppParameters", new object[] {
                        appMark,
                        cn}, callback, asyncState);
        }
        
        public AppParameterDTO[] EndgetAppParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppParameterDTO[])(results[0]));
        }
        
        public void getAppParametersAsync(string appMark, string cn) {
            this.getAppParametersAsync(appMark, cn, null);
        }
        
        public void getAppParametersAsync(string appMark, string cn, object userState) {
            if ((this.getAppParametersOperationCompleted == null)) {
                this.getAppParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppParametersOperationCompleted);
            }
            this.InvokeAsync("getAppParameters", new object[] {
                        appMark,
                        cn}, this.getAppParametersOperationCompleted, userState);
        }
        
        private void OngetAppParametersOperationCompleted(object arg) {
            if ((this.getAppParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppParametersCompleted(this, new getAppParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string unSubscribedApp([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("unSubscribedApp", new object[] {
                        cn,
                        appMark});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginunSubscribedApp(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("unSubscribedApp", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public string EndunSubscribedApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void unSubscribedAppAsync(string cn, string appMark) {
            this.unSubscribedAppAsync(cn, appMark, null);
        }
        
        public void unSubscribedAppAsync(string cn, string appMark, object userState) {
            if ((this.unSubscribedAppOperationCompleted == null)) {
                this.unSubscribedAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunSubscribedAppOperationCompleted);
            }
            this.InvokeAsync("unSubscribedApp", new object[] {
                        cn,
                        appMark}, this.unSubscribedAppOperationCompleted, userState);
        }
        
        private void OnunSubscribedAppOperationCompleted(object arg) {
            if ((this.unSubscribedAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unSubscribedAppCompleted(this, new unSubscribedAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppPatchVersionDTO[] getAppPatchList2([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string version, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string patch) {
            object[] results = this.Invoke("getAppPatchList2", new object[] {
                        cn,
                        appMark,
                        version,
                        patch});
            return ((AppPatchVersionDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppPatchList2(string cn, string appMark, string version, string patch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppPatchList2", new object[] {
                        cn,
                        appMark,
                        version,
                        patch}, callback, asyncState);
        }
        
        public AppPatchVersionDTO[] EndgetAppPatchList2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppPatchVersionDTO[])(results[0]));
        }
        
        public void getAppPatchList2Async(string cn, string appMark, string version, string patch) {
            this.getAppPatchList2Async(cn, appMark, version, patch, null);
        }
        
        public void getAppPatchList2Async(string cn, string appMark, string version, string patch, object userState) {
            if ((this.getAppPatchList2OperationCompleted == null)) {
                this.getAppPatchList2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppPatchList2OperationCompleted);
            }
            this.InvokeAsync("getAppPatchList2", new object[] {
                        cn,
                        appMark,
                        version,
                        patch}, this.getAppPatchList2OperationCompleted, userState);
        }
        
        private void OngetAppPatchList2OperationCompleted(object arg) {
            if ((this.getAppPatchList2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppPatchList2Completed(this, new getAppPatchList2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppSequenceDTO[] getAppSequenceList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getAppSequenceList", new object[] {
                        cn});
            return ((AppSequenceDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppSequenceList(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppSequenceList", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppSequenceDTO[] EndgetAppSequenceList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppSequenceDTO[])(results[0]));
        }
        
        public void getAppSequenceListAsync(string cn) {
            this.getAppSequenceListAsync(cn, null);
        }
        
        public void getAppSequenceListAsync(string cn, object userState) {
            if ((this.getAppSequenceListOperationCompleted == null)) {
                this.getAppSequenceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppSequenceListOperationCompleted);
            }
            this.InvokeAsync("getAppSequenceList", new object[] {
                        cn}, this.getAppSequenceListOperationCompleted, userState);
        }
        
        private void OngetAppSequenceListOperationCompleted(object arg) {
            if ((this.getAppSequenceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppSequenceListCompleted(this, new getAppSequenceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string mobileSubscribeApp([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("mobileSubscribeApp", new object[] {
                        cn,
                        appMark});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginmobileSubscribeApp(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("mobileSubscribeApp", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public string EndmobileSubscribeApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void mobileSubscribeAppAsync(string cn, string appMark) {
            this.mobileSubscribeAppAsync(cn, appMark, null);
        }
        
        public void mobileSubscribeAppAsync(string cn, string appMark, object userState) {
            if ((this.mobileSubscribeAppOperationCompleted == null)) {
                this.mobileSubscribeAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmobileSubscribeAppOperationCompleted);
            }
            this.InvokeAsync("mobileSubscribeApp", new object[] {
                        cn,
                        appMark}, this.mobileSubscribeAppOperationCompleted, userState);
        }
        
        private void OnmobileSubscribeAppOperationCompleted(object arg) {
            if ((this.mobileSubscribeAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mobileSubscribeAppCompleted(this, new mobileSubscribeAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public AppInfoDTO getMobileAppStoreInfor([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("getMobileAppStoreInfor", new object[] {
                        cn,
                        appMark});
            return ((AppInfoDTO)(results[0]));
        }
        
        public System.IAsyncResult BegingetMobileAppStoreInfor(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMobileAppStoreInfor", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public AppInfoDTO EndgetMobileAppStoreInfor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO)(results[0]));
        }
        
        public void getMobileAppStoreInforAsync(string cn, string appMark) {
            this.getMobileAppStoreInforAsync(cn, appMark, null);
        }
        
        public void getMobileAppStoreInforAsync(string cn, string appMark, object userState) {
            if ((this.getMobileAppStoreInforOperationCompleted == null)) {
                this.getMobileAppStoreInforOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileAppStoreInforOperationCompleted);
            }
            this.InvokeAsync("getMobileAppStoreInfor", new object[] {
                        cn,
                        appMark}, this.getMobileAppStoreInforOperationCompleted, userState);
        }
        
        private void OngetMobileAppStoreInforOperationCompleted(object arg) {
            if ((this.getMobileAppStoreInforCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileAppStoreInforCompleted(this, new getMobileAppStoreInforCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateAppSequence([System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")] [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] AppSequenceDTO[] in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1) {
            object[] results = this.Invoke("updateAppSequence", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginupdateAppSequence(AppSequenceDTO[] in0, string in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateAppSequence", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        public string EndupdateAppSequence(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void updateAppSequenceAsync(AppSequenceDTO[] in0, string in1) {
            this.updateAppSequenceAsync(in0, in1, null);
        }
        
        public void updateAppSequenceAsync(AppSequenceDTO[] in0, string in1, object userState) {
            if ((this.updateAppSequenceOperationCompleted == null)) {
                this.updateAppSequenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateAppSequenceOperationCompleted);
            }
            this.InvokeAsync("updateAppSequence", new object[] {
                        in0,
                        in1}, this.updateAppSequenceOperationCompleted, userState);
        }
        
        private void OnupdateAppSequenceOperationCompleted(object arg) {
            if ((this.updateAppSequenceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateAppSequenceCompleted(this, new updateAppSequenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getAppStoreList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getAppStoreList", new object[] {
                        cn});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppStoreList(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppStoreList", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetAppStoreList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getAppStoreListAsync(string cn) {
            this.getAppStoreListAsync(cn, null);
        }
        
        public void getAppStoreListAsync(string cn, object userState) {
            if ((this.getAppStoreListOperationCompleted == null)) {
                this.getAppStoreListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppStoreListOperationCompleted);
            }
            this.InvokeAsync("getAppStoreList", new object[] {
                        cn}, this.getAppStoreListOperationCompleted, userState);
        }
        
        private void OngetAppStoreListOperationCompleted(object arg) {
            if ((this.getAppStoreListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppStoreListCompleted(this, new getAppStoreListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getAppStoreListByRes([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string res) {
            object[] results = this.Invoke("getAppStoreListByRes", new object[] {
                        cn,
                        res});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppStoreListByRes(string cn, string res, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppStoreListByRes", new object[] {
                        cn,
                        res}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetAppStoreListByRes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getAppStoreListByResAsync(string cn, string res) {
            this.getAppStoreListByResAsync(cn, res, null);
        }
        
        public void getAppStoreListByResAsync(string cn, string res, object userState) {
            if ((this.getAppStoreListByResOperationCompleted == null)) {
                this.getAppStoreListByResOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppStoreListByResOperationCompleted);
            }
            this.InvokeAsync("getAppStoreListByRes", new object[] {
                        cn,
                        res}, this.getAppStoreListByResOperationCompleted, userState);
        }
        
        private void OngetAppStoreListByResOperationCompleted(object arg) {
            if ((this.getAppStoreListByResCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppStoreListByResCompleted(this, new getAppStoreListByResCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getNeedInStallApps([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getNeedInStallApps", new object[] {
                        cn});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetNeedInStallApps(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNeedInStallApps", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetNeedInStallApps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getNeedInStallAppsAsync(string cn) {
            this.getNeedInStallAppsAsync(cn, null);
        }
        
        public void getNeedInStallAppsAsync(string cn, object userState) {
            if ((this.getNeedInStallAppsOperationCompleted == null)) {
                this.getNeedInStallAppsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNeedInStallAppsOperationCompleted);
            }
            this.InvokeAsync("getNeedInStallApps", new object[] {
                        cn}, this.getNeedInStallAppsOperationCompleted, userState);
        }
        
        private void OngetNeedInStallAppsOperationCompleted(object arg) {
            if ((this.getNeedInStallAppsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNeedInStallAppsCompleted(this, new getNeedInStallAppsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public TbAppBrowserManager[] queryAppBrowserInfor([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("queryAppBrowserInfor", new object[] {
                        cn,
                        appMark});
            return ((TbAppBrowserManager[])(results[0]));
        }
        
        public System.IAsyncResult BeginqueryAppBrowserInfor(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryAppBrowserInfor", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public TbAppBrowserManager[] EndqueryAppBrowserInfor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TbAppBrowserManager[])(results[0]));
        }
        
        public void queryAppBrowserInforAsync(string cn, string appMark) {
            this.queryAppBrowserInforAsync(cn, appMark, null);
        }
        
        public void queryAppBrowserInforAsync(string cn, string appMark, object userState) {
            if ((this.queryAppBrowserInforOperationCompleted == null)) {
                this.queryAppBrowserInforOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryAppBrowserInforOperationCompleted);
            }
            this.InvokeAsync("queryAppBrowserInfor", new object[] {
                        cn,
                        appMark}, this.queryAppBrowserInforOperationCompleted, userState);
        }
        
        private void OnqueryAppBrowserInforOperationCompleted(object arg) {
            if ((this.queryAppBrowserInforCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryAppBrowserInforCompleted(this, new queryAppBrowserInforCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getNeedInStallApps2([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getNeedInStallApps2", new object[] {
                        cn});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetNeedInStallApps2(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNeedInStallApps2", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetNeedInStallApps2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getNeedInStallApps2Async(string cn) {
            this.getNeedInStallApps2Async(cn, null);
        }
        
        public void getNeedInStallApps2Async(string cn, object userState) {
            if ((this.getNeedInStallApps2OperationCompleted == null)) {
                this.getNeedInStallApps2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNeedInStallApps2OperationCompleted);
            }
            this.InvokeAsync("getNeedInStallApps2", new object[] {
                        cn}, this.getNeedInStallApps2OperationCompleted, userState);
        }
        
        private void OngetNeedInStallApps2OperationCompleted(object arg) {
            if ((this.getNeedInStallApps2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNeedInStallApps2Completed(this, new getNeedInStallApps2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppPatchVersionDTO[] getAppPatchList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string version, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string patch) {
            object[] results = this.Invoke("getAppPatchList", new object[] {
                        cn,
                        appMark,
                        version,
                        patch});
            return ((AppPatchVersionDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppPatchList(string cn, string appMark, string version, string patch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppPatchList", new object[] {
                        cn,
                        appMark,
                        version,
                        patch}, callback, asyncState);
        }
        
        public AppPatchVersionDTO[] EndgetAppPatchList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppPatchVersionDTO[])(results[0]));
        }
        
        public void getAppPatchListAsync(string cn, string appMark, string version, string patch) {
            this.getAppPatchListAsync(cn, appMark, version, patch, null);
        }
        
        public void getAppPatchListAsync(string cn, string appMark, string version, string patch, object userState) {
            if ((this.getAppPatchListOperationCompleted == null)) {
                this.getAppPatchListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppPatchListOperationCompleted);
            }
            this.InvokeAsync("getAppPatchList", new object[] {
                        cn,
                        appMark,
                        version,
                        patch}, this.getAppPatchListOperationCompleted, userState);
        }
        
        private void OngetAppPatchListOperationCompleted(object arg) {
            if ((this.getAppPatchListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppPatchListCompleted(this, new getAppPatchListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getMobileAppStoreList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getMobileAppStoreList", new object[] {
                        cn});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetMobileAppStoreList(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMobileAppStoreList", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetMobileAppStoreList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getMobileAppStoreListAsync(string cn) {
            this.getMobileAppStoreListAsync(cn, null);
        }
        
        public void getMobileAppStoreListAsync(string cn, object userState) {
            if ((this.getMobileAppStoreListOperationCompleted == null)) {
                this.getMobileAppStoreListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileAppStoreListOperationCompleted);
            }
            this.InvokeAsync("getMobileAppStoreList", new object[] {
                        cn}, this.getMobileAppStoreListOperationCompleted, userState);
        }
        
        private void OngetMobileAppStoreListOperationCompleted(object arg) {
            if ((this.getMobileAppStoreListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileAppStoreListCompleted(this, new getMobileAppStoreListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getMobileAppStoreListByRes([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appRes) {
            object[] results = this.Invoke("getMobileAppStoreListByRes", new object[] {
                        cn,
                        appRes});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetMobileAppStoreListByRes(string cn, string appRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMobileAppStoreListByRes", new object[] {
                        cn,
                        appRes}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetMobileAppStoreListByRes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getMobileAppStoreListByResAsync(string cn, string appRes) {
            this.getMobileAppStoreListByResAsync(cn, appRes, null);
        }
        
        public void getMobileAppStoreListByResAsync(string cn, string appRes, object userState) {
            if ((this.getMobileAppStoreListByResOperationCompleted == null)) {
                this.getMobileAppStoreListByResOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileAppStoreListByResOperationCompleted);
            }
            this.InvokeAsync("getMobileAppStoreListByRes", new object[] {
                        cn,
                        appRes}, this.getMobileAppStoreListByResOperationCompleted, userState);
        }
        
        private void OngetMobileAppStoreListByResOperationCompleted(object arg) {
            if ((this.getMobileAppStoreListByResCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileAppStoreListByResCompleted(this, new getMobileAppStoreListByResCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.appStore.module.impp.velbelia.example")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public AppInfoDTO[] getAppStoreList2([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getAppStoreList2", new object[] {
                        cn});
            return ((AppInfoDTO[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppStoreList2(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppStoreList2", new object[] {
                        cn}, callback, asyncState);
        }
        
        public AppInfoDTO[] EndgetAppStoreList2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppInfoDTO[])(results[0]));
        }
        
        public void getAppStoreList2Async(string cn) {
            this.getAppStoreList2Async(cn, null);
        }
        
        public void getAppStoreList2Async(string cn, object userState) {
            if ((this.getAppStoreList2OperationCompleted == null)) {
                this.getAppStoreList2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppStoreList2OperationCompleted);
            }
            this.InvokeAsync("getAppStoreList2", new object[] {
                        cn}, this.getAppStoreList2OperationCompleted, userState);
        }
        
        private void OngetAppStoreList2OperationCompleted(object arg) {
            if ((this.getAppStoreList2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppStoreList2Completed(this, new getAppStoreList2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string mobileUnSubscribedApp([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("mobileUnSubscribedApp", new object[] {
                        cn,
                        appMark});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginmobileUnSubscribedApp(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("mobileUnSubscribedApp", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public string EndmobileUnSubscribedApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void mobileUnSubscribedAppAsync(string cn, string appMark) {
            this.mobileUnSubscribedAppAsync(cn, appMark, null);
        }
        
        public void mobileUnSubscribedAppAsync(string cn, string appMark, object userState) {
            if ((this.mobileUnSubscribedAppOperationCompleted == null)) {
                this.mobileUnSubscribedAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmobileUnSubscribedAppOperationCompleted);
            }
            this.InvokeAsync("mobileUnSubscribedApp", new object[] {
                        cn,
                        appMark}, this.mobileUnSubscribedAppOperationCompleted, userState);
        }
        
        private void OnmobileUnSubscribedAppOperationCompleted(object arg) {
            if ((this.mobileUnSubscribedAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mobileUnSubscribedAppCompleted(this, new mobileUnSubscribedAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string subscribeApp([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appMark) {
            object[] results = this.Invoke("subscribeApp", new object[] {
                        cn,
                        appMark});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsubscribeApp(string cn, string appMark, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("subscribeApp", new object[] {
                        cn,
                        appMark}, callback, asyncState);
        }
        
        public string EndsubscribeApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void subscribeAppAsync(string cn, string appMark) {
            this.subscribeAppAsync(cn, appMark, null);
        }
        
        public void subscribeAppAsync(string cn, string appMark, object userState) {
            if ((this.subscribeAppOperationCompleted == null)) {
                this.subscribeAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsubscribeAppOperationCompleted);
            }
            this.InvokeAsync("subscribeApp", new object[] {
                        cn,
                        appMark}, this.subscribeAppOperationCompleted, userState);
        }
        
        private void OnsubscribeAppOperationCompleted(object arg) {
            if ((this.subscribeAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.subscribeAppCompleted(this, new subscribeAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethod("", RequestNamespace="http://velbelia.example/", ResponseNamespace="http://velbelia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("Authentication")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        public string[] getAppType([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("getAppType", new object[] {
                        cn});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAppType(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAppType", new object[] {
                        cn}, callback, asyncState);
        }
        
        public string[] EndgetAppType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void getAppTypeAsync(string cn) {
            this.getAppTypeAsync(cn, null);
        }
        
        public void getAppTypeAsync(string cn, object userState) {
            if ((this.getAppTypeOperationCompleted == null)) {
                this.getAppTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAppTypeOperationCompleted);
            }
            this.InvokeAsync("getAppType", new object[] {
                        cn}, this.getAppTypeOperationCompleted, userState);
        }
        
        private void OngetAppTypeOperationCompleted(object arg) {
            if ((this.getAppTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAppTypeCompleted(this, new getAppTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
