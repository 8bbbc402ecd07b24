namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ElveRexServiceHttpBinding", Namespace="http://www.123.com/")]
    public class ElveRexService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private System.Threading.SendOrPostCallback queryConfigVersionOperationCompleted;

        private System.Threading.SendOrPostCallback validateAuthorityLicenseOperationCompleted;

        private System.Threading.SendOrPostCallback signEmployeeOperationCompleted;

        private System.Threading.SendOrPostCallback queryRootDeptsOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserByDeptIdOperationCompleted;

        private System.Threading.SendOrPostCallback updateSexOperationCompleted;

        private System.Threading.SendOrPostCallback queryDailyStatisticOperationCompleted;

        private System.Threading.SendOrPostCallback queryCompanyNameByParamOperationCompleted;

        private System.Threading.SendOrPostCallback queryBbsInfo_mobileOperationCompleted;

        private System.Threading.SendOrPostCallback queryGroupNoticeOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserNumOperationCompleted;

        private System.Threading.SendOrPostCallback sendScheduleRemindByScheduleOperationCompleted;

        private System.Threading.SendOrPostCallback updateUserInfoMoreOperationCompleted;

        private System.Threading.SendOrPostCallback userComplexSearchByPageOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserByVoipOperationCompleted;

        private System.Threading.SendOrPostCallback queryLastBbsInfoOperationCompleted;

        private System.Threading.SendOrPostCallback retrievePssdOperationCompleted;

        private System.Threading.SendOrPostCallback userFuzzySearchByPageOperationCompleted;

        private System.Threading.SendOrPostCallback addOrUpdateBbsInfoOperationCompleted;

        private System.Threading.SendOrPostCallback queryByVersionTypeOperationCompleted;

        private System.Threading.SendOrPostCallback updateGroupNoticeOperationCompleted;

        private System.Threading.SendOrPostCallback queryRootDeptsByCompanyIDOperationCompleted;

        private System.Threading.SendOrPostCallback querySubUserByDeptIdOperationCompleted;

        private System.Threading.SendOrPostCallback updateEmailAuthOperationCompleted;

        private System.Threading.SendOrPostCallback updateUserCountOperationCompleted;

        private System.Threading.SendOrPostCallback sendScheduleRemindByScheduleRemindStateIs0OperationCompleted;

        private System.Threading.SendOrPostCallback recentContactsOperationCompleted;

        private System.Threading.SendOrPostCallback queryBbsInfoList_mobileOperationCompleted;

        private System.Threading.SendOrPostCallback SendMessage2ClientOperationCompleted;

        private System.Threading.SendOrPostCallback fullDeptOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserLockOperationCompleted;

        private System.Threading.SendOrPostCallback userComplexSearchOperationCompleted;

        private System.Threading.SendOrPostCallback queryGroupFileOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserInfoOperationCompleted;

        private System.Threading.SendOrPostCallback senFilterListOperationCompleted;

        private System.Threading.SendOrPostCallback queryOrgSeverInfoOperationCompleted;

        private System.Threading.SendOrPostCallback queryFunListByUserOperationCompleted;

        private System.Threading.SendOrPostCallback deleteGroupNoticeOperationCompleted;

        private System.Threading.SendOrPostCallback queryBbsInfoOperationCompleted;

        private System.Threading.SendOrPostCallback queryEmployeeExpansionOperationCompleted;

        private System.Threading.SendOrPostCallback AllSysPropertyOperationCompleted;

        private System.Threading.SendOrPostCallback updateExpansionAttrOperationCompleted;

        private System.Threading.SendOrPostCallback InsertErrorLogOperationCompleted;

        private System.Threading.SendOrPostCallback get4AURLOperationCompleted;

        private System.Threading.SendOrPostCallback queryAllUserByUserInfoOperationCompleted;

        private System.Threading.SendOrPostCallback createPerson2DimenImagOperationCompleted;

        private System.Threading.SendOrPostCallback deleteScheduleTaskOperationCompleted;

        private System.Threading.SendOrPostCallback getScheduleTaskDetailsOperationCompleted;

        private System.Threading.SendOrPostCallback SysPropertyOperationCompleted;

        private System.Threading.SendOrPostCallback checkVersionByAuthorizeOperationCompleted;

        private System.Threading.SendOrPostCallback updatePasswordOperationCompleted;

        private System.Threading.SendOrPostCallback uploadGroupFileOperationCompleted;

        private System.Threading.SendOrPostCallback checkVersionOperationCompleted;

        private System.Threading.SendOrPostCallback userFuzzySearchByPageSizeOperationCompleted;

        private System.Threading.SendOrPostCallback queryBbsInfoListOperationCompleted;

        private System.Threading.SendOrPostCallback queryOrgIdMultiOrgOperationCompleted;

        private System.Threading.SendOrPostCallback sendMessageOperationCompleted;

        private System.Threading.SendOrPostCallback userFuzzySearchOperationCompleted;

        private System.Threading.SendOrPostCallback allUserByIdsOperationCompleted;

        private System.Threading.SendOrPostCallback queryIDByMobileOrEmailOperationCompleted;

        private System.Threading.SendOrPostCallback queryUserInfoMultiOrgOperationCompleted;

        private System.Threading.SendOrPostCallback updateUserInfoOperationCompleted;

        private System.Threading.SendOrPostCallback deleteBbsInfoOperationCompleted;

        private System.Threading.SendOrPostCallback addScheduleTaskOperationCompleted;

        private System.Threading.SendOrPostCallback updateScheduleTaskOperationCompleted;

        private System.Threading.SendOrPostCallback updateGroupNoticeAndSendMSGOperationCompleted;

        private System.Threading.SendOrPostCallback getAllSysPropertyForOrgOperationCompleted;

        private System.Threading.SendOrPostCallback getScheduleListOperationCompleted;

        private System.Threading.SendOrPostCallback querySubDepartmentOperationCompleted;

        /// <remarks/>
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;
        
        /// <remarks/>
        public IMPP.Common.Soap.Auth Auth;
        
        /// <remarks/>
        public IMPP.Common.Soap.Ralderia RalderiaHeader = new IMPP.Common.Soap.Ralderia();

        /// <remarks/>
        public ElveRexService() {
            this.Url = WinCommand.GetUrl(this.GetType().Name);
            if (this.Url.StartsWith("https", StringComparison.CurrentCultureIgnoreCase))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += 
                           new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);//用于https
                System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
                this.AllowAutoRedirect = true;
            }
        }

        /// <remarks/>

        public static bool IsAttachHeader
        {
            get;
            set;
        }

        protected override System.Xml.XmlWriter GetWriterForMessage(System.Web.Services.Protocols.SoapClientMessage message, int bufferSize)
        {
            if (Auth != null)
            {
                message.Headers.Add(Auth);
            }
            if (!IsAttachHeader && message.Headers != null && message.Headers.Count>0)
            {
                foreach (System.Web.Services.Protocols.SoapHeader item in message.Headers)
                {
                    if (item.GetType() == typeof(IMPP.Common.Soap.Ralderia))
                    {
                        message.Headers.Remove(item);
                        break;
                    }
                }
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
        internal Action<System.Net.WebResponse> HandTokenAction;
        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request)
        {
            System.Net.WebResponse response = base.GetWebResponse(request);
            if (HandTokenAction != null)
            {
                HandTokenAction(response);
            }
            return response;
        }
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        
        /// <remarks/>
        public event queryConfigVersionCompletedEventHandler queryConfigVersionCompleted;
        
        /// <remarks/>
        public event validateAuthorityLicenseCompletedEventHandler validateAuthorityLicenseCompleted;
        
        /// <remarks/>
        public event signEmployeeCompletedEventHandler signEmployeeCompleted;
        
        /// <remarks/>
        public event queryRootDeptsCompletedEventHandler queryRootDeptsCompleted;
        
        /// <remarks/>
        public event queryUserByDeptIdCompletedEventHandler queryUserByDeptIdCompleted;
        
        /// <remarks/>
        public event updateSexCompletedEventHandler updateSexCompleted;
        
        /// <remarks/>
        public event queryDailyStatisticCompletedEventHandler queryDailyStatisticCompleted;
        
        /// <remarks/>
        public event queryCompanyNameByParamCompletedEventHandler queryCompanyNameByParamCompleted;
        
        /// <remarks/>
        public event queryBbsInfo_mobileCompletedEventHandler queryBbsInfo_mobileCompleted;
        
        /// <remarks/>
        public event queryGroupNoticeCompletedEventHandler queryGroupNoticeCompleted;
        
        /// <remarks/>
        public event queryUserNumCompletedEventHandler queryUserNumCompleted;
        
        /// <remarks/>
        public event sendScheduleRemindByScheduleCompletedEventHandler sendScheduleRemindByScheduleCompleted;
        
        /// <remarks/>
        public event updateUserInfoMoreCompletedEventHandler updateUserInfoMoreCompleted;
        
        /// <remarks/>
        public event userComplexSearchByPageCompletedEventHandler userComplexSearchByPageCompleted;
        
        /// <remarks/>
        public event queryUserByVoipCompletedEventHandler queryUserByVoipCompleted;
        
        /// <remarks/>
        public event queryLastBbsInfoCompletedEventHandler queryLastBbsInfoCompleted;
        
        /// <remarks/>
        public event retrievePssdCompletedEventHandler retrievePssdCompleted;
        
        /// <remarks/>
        public event userFuzzySearchByPageCompletedEventHandler userFuzzySearchByPageCompleted;
        
        /// <remarks/>
        public event addOrUpdateBbsInfoCompletedEventHandler addOrUpdateBbsInfoCompleted;
        
        /// <remarks/>
        public event queryByVersionTypeCompletedEventHandler queryByVersionTypeCompleted;
        
        /// <remarks/>
        public event updateGroupNoticeCompletedEventHandler updateGroupNoticeCompleted;
        
        /// <remarks/>
        public event queryRootDeptsByCompanyIDCompletedEventHandler queryRootDeptsByCompanyIDCompleted;
        
        /// <remarks/>
        public event querySubUserByDeptIdCompletedEventHandler querySubUserByDeptIdCompleted;
        
        /// <remarks/>
        public event updateEmailAuthCompletedEventHandler updateEmailAuthCompleted;
        
        /// <remarks/>
        public event updateUserCountCompletedEventHandler updateUserCountCompleted;
        
        /// <remarks/>
        public event sendScheduleRemindByScheduleRemindStateIs0CompletedEventHandler sendScheduleRemindByScheduleRemindStateIs0Completed;
        
        /// <remarks/>
        public event recentContactsCompletedEventHandler recentContactsCompleted;
        
        /// <remarks/>
        public event queryBbsInfoList_mobileCompletedEventHandler queryBbsInfoList_mobileCompleted;
        
        /// <remarks/>
        public event SendMessage2ClientCompletedEventHandler SendMessage2ClientCompleted;
        
        /// <remarks/>
        public event fullDeptCompletedEventHandler fullDeptCompleted;
        
        /// <remarks/>
        public event queryUserLockCompletedEventHandler queryUserLockCompleted;
        
        /// <remarks/>
        public event userComplexSearchCompletedEventHandler userComplexSearchCompleted;
        
        /// <remarks/>
        public event queryGroupFileCompletedEventHandler queryGroupFileCompleted;
        
        /// <remarks/>
        public event queryUserInfoCompletedEventHandler queryUserInfoCompleted;
        
        /// <remarks/>
        public event senFilterListCompletedEventHandler senFilterListCompleted;
        
        /// <remarks/>
        public event queryOrgSeverInfoCompletedEventHandler queryOrgSeverInfoCompleted;
        
        /// <remarks/>
        public event queryFunListByUserCompletedEventHandler queryFunListByUserCompleted;
        
        /// <remarks/>
        public event deleteGroupNoticeCompletedEventHandler deleteGroupNoticeCompleted;
        
        /// <remarks/>
        public event queryBbsInfoCompletedEventHandler queryBbsInfoCompleted;
        
        /// <remarks/>
        public event queryEmployeeExpansionCompletedEventHandler queryEmployeeExpansionCompleted;
        
        /// <remarks/>
        public event AllSysPropertyCompletedEventHandler AllSysPropertyCompleted;
        
        /// <remarks/>
        public event updateExpansionAttrCompletedEventHandler updateExpansionAttrCompleted;
        
        /// <remarks/>
        public event InsertErrorLogCompletedEventHandler InsertErrorLogCompleted;
        
        /// <remarks/>
        public event get4AURLCompletedEventHandler get4AURLCompleted;
        
        /// <remarks/>
        public event queryAllUserByUserInfoCompletedEventHandler queryAllUserByUserInfoCompleted;
        
        /// <remarks/>
        public event createPerson2DimenImagCompletedEventHandler createPerson2DimenImagCompleted;
        
        /// <remarks/>
        public event deleteScheduleTaskCompletedEventHandler deleteScheduleTaskCompleted;
        
        /// <remarks/>
        public event getScheduleTaskDetailsCompletedEventHandler getScheduleTaskDetailsCompleted;
        
        /// <remarks/>
        public event SysPropertyCompletedEventHandler SysPropertyCompleted;
        
        /// <remarks/>
        public event checkVersionByAuthorizeCompletedEventHandler checkVersionByAuthorizeCompleted;
        
        /// <remarks/>
        public event updatePasswordCompletedEventHandler updatePasswordCompleted;
        
        /// <remarks/>
        public event uploadGroupFileCompletedEventHandler uploadGroupFileCompleted;
        
        /// <remarks/>
        public event checkVersionCompletedEventHandler checkVersionCompleted;
        
        /// <remarks/>
        public event userFuzzySearchByPageSizeCompletedEventHandler userFuzzySearchByPageSizeCompleted;
        
        /// <remarks/>
        public event queryBbsInfoListCompletedEventHandler queryBbsInfoListCompleted;
        
        /// <remarks/>
        public event queryOrgIdMultiOrgCompletedEventHandler queryOrgIdMultiOrgCompleted;
        
        /// <remarks/>
        public event sendMessageCompletedEventHandler sendMessageCompleted;
        
        /// <remarks/>
        public event userFuzzySearchCompletedEventHandler userFuzzySearchCompleted;
        
        /// <remarks/>
        public event allUserByIdsCompletedEventHandler allUserByIdsCompleted;
        
        /// <remarks/>
        public event queryIDByMobileOrEmailCompletedEventHandler queryIDByMobileOrEmailCompleted;
        
        /// <remarks/>
        public event queryUserInfoMultiOrgCompletedEventHandler queryUserInfoMultiOrgCompleted;
        
        /// <remarks/>
        public event updateUserInfoCompletedEventHandler updateUserInfoCompleted;
        
        /// <remarks/>
        public event deleteBbsInfoCompletedEventHandler deleteBbsInfoCompleted;
        
        /// <remarks/>
        public event addScheduleTaskCompletedEventHandler addScheduleTaskCompleted;
        
        /// <remarks/>
        public event updateScheduleTaskCompletedEventHandler updateScheduleTaskCompleted;
        
        /// <remarks/>
        public event updateGroupNoticeAndSendMSGCompletedEventHandler updateGroupNoticeAndSendMSGCompleted;
        
        /// <remarks/>
        public event getAllSysPropertyForOrgCompletedEventHandler getAllSysPropertyForOrgCompleted;
        
        /// <remarks/>
        public event getScheduleListCompletedEventHandler getScheduleListCompleted;
        
        /// <remarks/>
        public event querySubDepartmentCompletedEventHandler querySubDepartmentCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public ConfigVersionDTO[] queryConfigVersion([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string configType) {
            object[] results = this.Invoke("queryConfigVersion", new object[] {
                        configType});
            return ((ConfigVersionDTO[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginqueryConfigVersion(string configType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryConfigVersion", new object[] {
                        configType}, callback, asyncState);
        }

        /// <remarks/>
        public ConfigVersionDTO[] EndqueryConfigVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConfigVersionDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryConfigVersionAsync(string configType) {
            this.queryConfigVersionAsync(configType, null);
        }
        
        /// <remarks/>
        public void queryConfigVersionAsync(string configType, object userState) {
            if ((this.queryConfigVersionOperationCompleted == null)) {
                this.queryConfigVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryConfigVersionOperationCompleted);
            }
            this.InvokeAsync("queryConfigVersion", new object[] {
                        configType}, this.queryConfigVersionOperationCompleted, userState);
        }
        
        private void OnqueryConfigVersionOperationCompleted(object arg) {
            if ((this.queryConfigVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryConfigVersionCompleted(this, new queryConfigVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string validateAuthorityLicense([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password) {
            object[] results = this.Invoke("validateAuthorityLicense", new object[] {
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginvalidateAuthorityLicense(string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("validateAuthorityLicense", new object[] {
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndvalidateAuthorityLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void validateAuthorityLicenseAsync(string password) {
            this.validateAuthorityLicenseAsync(password, null);
        }
        
        /// <remarks/>
        public void validateAuthorityLicenseAsync(string password, object userState) {
            if ((this.validateAuthorityLicenseOperationCompleted == null)) {
                this.validateAuthorityLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidateAuthorityLicenseOperationCompleted);
            }
            this.InvokeAsync("validateAuthorityLicense", new object[] {
                        password}, this.validateAuthorityLicenseOperationCompleted, userState);
        }
        
        private void OnvalidateAuthorityLicenseOperationCompleted(object arg) {
            if ((this.validateAuthorityLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validateAuthorityLicenseCompleted(this, new validateAuthorityLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string signEmployee([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sex, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string password) {
            object[] results = this.Invoke("signEmployee", new object[] {
                        cn,
                        name,
                        sex,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsignEmployee(string cn, string name, string sex, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("signEmployee", new object[] {
                        cn,
                        name,
                        sex,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndsignEmployee(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void signEmployeeAsync(string cn, string name, string sex, string password) {
            this.signEmployeeAsync(cn, name, sex, password, null);
        }
        
        /// <remarks/>
        public void signEmployeeAsync(string cn, string name, string sex, string password, object userState) {
            if ((this.signEmployeeOperationCompleted == null)) {
                this.signEmployeeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsignEmployeeOperationCompleted);
            }
            this.InvokeAsync("signEmployee", new object[] {
                        cn,
                        name,
                        sex,
                        password}, this.signEmployeeOperationCompleted, userState);
        }
        
        private void OnsignEmployeeOperationCompleted(object arg) {
            if ((this.signEmployeeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.signEmployeeCompleted(this, new signEmployeeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public RootDeptDTO[] queryRootDepts() {
            object[] results = this.Invoke("queryRootDepts", new object[0]);
            return ((RootDeptDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryRootDepts(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryRootDepts", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public RootDeptDTO[] EndqueryRootDepts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RootDeptDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryRootDeptsAsync() {
            this.queryRootDeptsAsync(null);
        }
        
        /// <remarks/>
        public void queryRootDeptsAsync(object userState) {
            if ((this.queryRootDeptsOperationCompleted == null)) {
                this.queryRootDeptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryRootDeptsOperationCompleted);
            }
            this.InvokeAsync("queryRootDepts", new object[0], this.queryRootDeptsOperationCompleted, userState);
        }
        
        private void OnqueryRootDeptsOperationCompleted(object arg) {
            if ((this.queryRootDeptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryRootDeptsCompleted(this, new queryRootDeptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO[] queryUserByDeptId([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deptId) {
            object[] results = this.Invoke("queryUserByDeptId", new object[] {
                        companyId,
                        deptId});
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserByDeptId(string companyId, string deptId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserByDeptId", new object[] {
                        companyId,
                        deptId}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO[] EndqueryUserByDeptId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryUserByDeptIdAsync(string companyId, string deptId) {
            this.queryUserByDeptIdAsync(companyId, deptId, null);
        }
        
        /// <remarks/>
        public void queryUserByDeptIdAsync(string companyId, string deptId, object userState) {
            if ((this.queryUserByDeptIdOperationCompleted == null)) {
                this.queryUserByDeptIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserByDeptIdOperationCompleted);
            }
            this.InvokeAsync("queryUserByDeptId", new object[] {
                        companyId,
                        deptId}, this.queryUserByDeptIdOperationCompleted, userState);
        }
        
        private void OnqueryUserByDeptIdOperationCompleted(object arg) {
            if ((this.queryUserByDeptIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserByDeptIdCompleted(this, new queryUserByDeptIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateSex([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sex) {
            object[] results = this.Invoke("updateSex", new object[] {
                        companyId,
                        userId,
                        sex});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateSex(string companyId, string userId, string sex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateSex", new object[] {
                        companyId,
                        userId,
                        sex}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateSex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateSexAsync(string companyId, string userId, string sex) {
            this.updateSexAsync(companyId, userId, sex, null);
        }
        
        /// <remarks/>
        public void updateSexAsync(string companyId, string userId, string sex, object userState) {
            if ((this.updateSexOperationCompleted == null)) {
                this.updateSexOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateSexOperationCompleted);
            }
            this.InvokeAsync("updateSex", new object[] {
                        companyId,
                        userId,
                        sex}, this.updateSexOperationCompleted, userState);
        }
        
        private void OnupdateSexOperationCompleted(object arg) {
            if ((this.updateSexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateSexCompleted(this, new updateSexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.statistic.systemmanage.elverex.com")]
        public OperationIndexStatByDay[] queryDailyStatistic([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string beginDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate) {
            object[] results = this.Invoke("queryDailyStatistic", new object[] {
                        beginDate,
                        endDate});
            return ((OperationIndexStatByDay[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryDailyStatistic(string beginDate, string endDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryDailyStatistic", new object[] {
                        beginDate,
                        endDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public OperationIndexStatByDay[] EndqueryDailyStatistic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OperationIndexStatByDay[])(results[0]));
        }
        
        /// <remarks/>
        public void queryDailyStatisticAsync(string beginDate, string endDate) {
            this.queryDailyStatisticAsync(beginDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryDailyStatisticAsync(string beginDate, string endDate, object userState) {
            if ((this.queryDailyStatisticOperationCompleted == null)) {
                this.queryDailyStatisticOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryDailyStatisticOperationCompleted);
            }
            this.InvokeAsync("queryDailyStatistic", new object[] {
                        beginDate,
                        endDate}, this.queryDailyStatisticOperationCompleted, userState);
        }
        
        private void OnqueryDailyStatisticOperationCompleted(object arg) {
            if ((this.queryDailyStatisticCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryDailyStatisticCompleted(this, new queryDailyStatisticCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public OrganizeDTO[] queryCompanyNameByParam([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyName) {
            object[] results = this.Invoke("queryCompanyNameByParam", new object[] {
                        companyName});
            return ((OrganizeDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryCompanyNameByParam(string companyName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryCompanyNameByParam", new object[] {
                        companyName}, callback, asyncState);
        }
        
        /// <remarks/>
        public OrganizeDTO[] EndqueryCompanyNameByParam(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrganizeDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryCompanyNameByParamAsync(string companyName) {
            this.queryCompanyNameByParamAsync(companyName, null);
        }
        
        /// <remarks/>
        public void queryCompanyNameByParamAsync(string companyName, object userState) {
            if ((this.queryCompanyNameByParamOperationCompleted == null)) {
                this.queryCompanyNameByParamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryCompanyNameByParamOperationCompleted);
            }
            this.InvokeAsync("queryCompanyNameByParam", new object[] {
                        companyName}, this.queryCompanyNameByParamOperationCompleted, userState);
        }
        
        private void OnqueryCompanyNameByParamOperationCompleted(object arg) {
            if ((this.queryCompanyNameByParamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryCompanyNameByParamCompleted(this, new queryCompanyNameByParamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public BbsInfoMobileDTO queryBbsInfo_mobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("queryBbsInfo_mobile", new object[] {
                        queryBuilder});
            return ((BbsInfoMobileDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryBbsInfo_mobile(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryBbsInfo_mobile", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public BbsInfoMobileDTO EndqueryBbsInfo_mobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BbsInfoMobileDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryBbsInfo_mobileAsync(BbsQueryBuilderDTO queryBuilder) {
            this.queryBbsInfo_mobileAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void queryBbsInfo_mobileAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.queryBbsInfo_mobileOperationCompleted == null)) {
                this.queryBbsInfo_mobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryBbsInfo_mobileOperationCompleted);
            }
            this.InvokeAsync("queryBbsInfo_mobile", new object[] {
                        queryBuilder}, this.queryBbsInfo_mobileOperationCompleted, userState);
        }
        
        private void OnqueryBbsInfo_mobileOperationCompleted(object arg) {
            if ((this.queryBbsInfo_mobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryBbsInfo_mobileCompleted(this, new queryBbsInfo_mobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public GroupNoticeDTO[] queryGroupNotice([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupID) {
            object[] results = this.Invoke("queryGroupNotice", new object[] {
                        groupID});
            return ((GroupNoticeDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryGroupNotice(string groupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryGroupNotice", new object[] {
                        groupID}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupNoticeDTO[] EndqueryGroupNotice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupNoticeDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryGroupNoticeAsync(string groupID) {
            this.queryGroupNoticeAsync(groupID, null);
        }
        
        /// <remarks/>
        public void queryGroupNoticeAsync(string groupID, object userState) {
            if ((this.queryGroupNoticeOperationCompleted == null)) {
                this.queryGroupNoticeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryGroupNoticeOperationCompleted);
            }
            this.InvokeAsync("queryGroupNotice", new object[] {
                        groupID}, this.queryGroupNoticeOperationCompleted, userState);
        }
        
        private void OnqueryGroupNoticeOperationCompleted(object arg) {
            if ((this.queryGroupNoticeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryGroupNoticeCompleted(this, new queryGroupNoticeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string queryUserNum([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string param) {
            object[] results = this.Invoke("queryUserNum", new object[] {
                        param});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserNum(string param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserNum", new object[] {
                        param}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndqueryUserNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void queryUserNumAsync(string param) {
            this.queryUserNumAsync(param, null);
        }
        
        /// <remarks/>
        public void queryUserNumAsync(string param, object userState) {
            if ((this.queryUserNumOperationCompleted == null)) {
                this.queryUserNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserNumOperationCompleted);
            }
            this.InvokeAsync("queryUserNum", new object[] {
                        param}, this.queryUserNumOperationCompleted, userState);
        }
        
        private void OnqueryUserNumOperationCompleted(object arg) {
            if ((this.queryUserNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserNumCompleted(this, new queryUserNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool sendScheduleRemindBySchedule([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Schedule schedule, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] notSendJids) {
            object[] results = this.Invoke("sendScheduleRemindBySchedule", new object[] {
                        schedule,
                        notSendJids});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsendScheduleRemindBySchedule(Schedule schedule, string[] notSendJids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendScheduleRemindBySchedule", new object[] {
                        schedule,
                        notSendJids}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndsendScheduleRemindBySchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void sendScheduleRemindByScheduleAsync(Schedule schedule, string[] notSendJids) {
            this.sendScheduleRemindByScheduleAsync(schedule, notSendJids, null);
        }
        
        /// <remarks/>
        public void sendScheduleRemindByScheduleAsync(Schedule schedule, string[] notSendJids, object userState) {
            if ((this.sendScheduleRemindByScheduleOperationCompleted == null)) {
                this.sendScheduleRemindByScheduleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendScheduleRemindByScheduleOperationCompleted);
            }
            this.InvokeAsync("sendScheduleRemindBySchedule", new object[] {
                        schedule,
                        notSendJids}, this.sendScheduleRemindByScheduleOperationCompleted, userState);
        }
        
        private void OnsendScheduleRemindByScheduleOperationCompleted(object arg) {
            if ((this.sendScheduleRemindByScheduleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendScheduleRemindByScheduleCompleted(this, new sendScheduleRemindByScheduleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateUserInfoMore([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tel, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tel2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fax, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mobile, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mobile2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string email, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string email2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string email3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sex) {
            object[] results = this.Invoke("updateUserInfoMore", new object[] {
                        userId,
                        tel,
                        tel2,
                        fax,
                        mobile,
                        mobile2,
                        email,
                        email2,
                        email3,
                        sex});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateUserInfoMore(string userId, string tel, string tel2, string fax, string mobile, string mobile2, string email, string email2, string email3, string sex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateUserInfoMore", new object[] {
                        userId,
                        tel,
                        tel2,
                        fax,
                        mobile,
                        mobile2,
                        email,
                        email2,
                        email3,
                        sex}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateUserInfoMore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateUserInfoMoreAsync(string userId, string tel, string tel2, string fax, string mobile, string mobile2, string email, string email2, string email3, string sex) {
            this.updateUserInfoMoreAsync(userId, tel, tel2, fax, mobile, mobile2, email, email2, email3, sex, null);
        }
        
        /// <remarks/>
        public void updateUserInfoMoreAsync(string userId, string tel, string tel2, string fax, string mobile, string mobile2, string email, string email2, string email3, string sex, object userState) {
            if ((this.updateUserInfoMoreOperationCompleted == null)) {
                this.updateUserInfoMoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateUserInfoMoreOperationCompleted);
            }
            this.InvokeAsync("updateUserInfoMore", new object[] {
                        userId,
                        tel,
                        tel2,
                        fax,
                        mobile,
                        mobile2,
                        email,
                        email2,
                        email3,
                        sex}, this.updateUserInfoMoreOperationCompleted, userState);
        }
        
        private void OnupdateUserInfoMoreOperationCompleted(object arg) {
            if ((this.updateUserInfoMoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateUserInfoMoreCompleted(this, new updateUserInfoMoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO_[] userComplexSearchByPage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string condition, int currentPage) {
            object[] results = this.Invoke("userComplexSearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage});
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuserComplexSearchByPage(string companyId, string condition, int currentPage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("userComplexSearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO_[] EnduserComplexSearchByPage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public void userComplexSearchByPageAsync(string companyId, string condition, int currentPage) {
            this.userComplexSearchByPageAsync(companyId, condition, currentPage, null);
        }
        
        /// <remarks/>
        public void userComplexSearchByPageAsync(string companyId, string condition, int currentPage, object userState) {
            if ((this.userComplexSearchByPageOperationCompleted == null)) {
                this.userComplexSearchByPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserComplexSearchByPageOperationCompleted);
            }
            this.InvokeAsync("userComplexSearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage}, this.userComplexSearchByPageOperationCompleted, userState);
        }
        
        private void OnuserComplexSearchByPageOperationCompleted(object arg) {
            if ((this.userComplexSearchByPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userComplexSearchByPageCompleted(this, new userComplexSearchByPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserInfoDTO queryUserByVoip([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string voip) {
            object[] results = this.Invoke("queryUserByVoip", new object[] {
                        voip});
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserByVoip(string voip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserByVoip", new object[] {
                        voip}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO EndqueryUserByVoip(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryUserByVoipAsync(string voip) {
            this.queryUserByVoipAsync(voip, null);
        }
        
        /// <remarks/>
        public void queryUserByVoipAsync(string voip, object userState) {
            if ((this.queryUserByVoipOperationCompleted == null)) {
                this.queryUserByVoipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserByVoipOperationCompleted);
            }
            this.InvokeAsync("queryUserByVoip", new object[] {
                        voip}, this.queryUserByVoipOperationCompleted, userState);
        }
        
        private void OnqueryUserByVoipOperationCompleted(object arg) {
            if ((this.queryUserByVoipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserByVoipCompleted(this, new queryUserByVoipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public BbsInfoMobileDTO queryLastBbsInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("queryLastBbsInfo", new object[] {
                        queryBuilder});
            return ((BbsInfoMobileDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryLastBbsInfo(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryLastBbsInfo", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public BbsInfoMobileDTO EndqueryLastBbsInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BbsInfoMobileDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryLastBbsInfoAsync(BbsQueryBuilderDTO queryBuilder) {
            this.queryLastBbsInfoAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void queryLastBbsInfoAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.queryLastBbsInfoOperationCompleted == null)) {
                this.queryLastBbsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryLastBbsInfoOperationCompleted);
            }
            this.InvokeAsync("queryLastBbsInfo", new object[] {
                        queryBuilder}, this.queryLastBbsInfoOperationCompleted, userState);
        }
        
        private void OnqueryLastBbsInfoOperationCompleted(object arg) {
            if ((this.queryLastBbsInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryLastBbsInfoCompleted(this, new queryLastBbsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string retrievePssd([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string newPssd) {
            object[] results = this.Invoke("retrievePssd", new object[] {
                        cn,
                        newPssd});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginretrievePssd(string cn, string newPssd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("retrievePssd", new object[] {
                        cn,
                        newPssd}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndretrievePssd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void retrievePssdAsync(string cn, string newPssd) {
            this.retrievePssdAsync(cn, newPssd, null);
        }
        
        /// <remarks/>
        public void retrievePssdAsync(string cn, string newPssd, object userState) {
            if ((this.retrievePssdOperationCompleted == null)) {
                this.retrievePssdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretrievePssdOperationCompleted);
            }
            this.InvokeAsync("retrievePssd", new object[] {
                        cn,
                        newPssd}, this.retrievePssdOperationCompleted, userState);
        }
        
        private void OnretrievePssdOperationCompleted(object arg) {
            if ((this.retrievePssdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retrievePssdCompleted(this, new retrievePssdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO_[] userFuzzySearchByPage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string condition, int currentPage) {
            object[] results = this.Invoke("userFuzzySearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage});
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuserFuzzySearchByPage(string companyId, string condition, int currentPage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("userFuzzySearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO_[] EnduserFuzzySearchByPage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public void userFuzzySearchByPageAsync(string companyId, string condition, int currentPage) {
            this.userFuzzySearchByPageAsync(companyId, condition, currentPage, null);
        }
        
        /// <remarks/>
        public void userFuzzySearchByPageAsync(string companyId, string condition, int currentPage, object userState) {
            if ((this.userFuzzySearchByPageOperationCompleted == null)) {
                this.userFuzzySearchByPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserFuzzySearchByPageOperationCompleted);
            }
            this.InvokeAsync("userFuzzySearchByPage", new object[] {
                        companyId,
                        condition,
                        currentPage}, this.userFuzzySearchByPageOperationCompleted, userState);
        }
        
        private void OnuserFuzzySearchByPageOperationCompleted(object arg) {
            if ((this.userFuzzySearchByPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userFuzzySearchByPageCompleted(this, new userFuzzySearchByPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public anyType2anyTypeMapEntry[] addOrUpdateBbsInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsInfoDTO bbsInfo) {
            object[] results = this.Invoke("addOrUpdateBbsInfo", new object[] {
                        bbsInfo});
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddOrUpdateBbsInfo(BbsInfoDTO bbsInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addOrUpdateBbsInfo", new object[] {
                        bbsInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public anyType2anyTypeMapEntry[] EndaddOrUpdateBbsInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void addOrUpdateBbsInfoAsync(BbsInfoDTO bbsInfo) {
            this.addOrUpdateBbsInfoAsync(bbsInfo, null);
        }
        
        /// <remarks/>
        public void addOrUpdateBbsInfoAsync(BbsInfoDTO bbsInfo, object userState) {
            if ((this.addOrUpdateBbsInfoOperationCompleted == null)) {
                this.addOrUpdateBbsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddOrUpdateBbsInfoOperationCompleted);
            }
            this.InvokeAsync("addOrUpdateBbsInfo", new object[] {
                        bbsInfo}, this.addOrUpdateBbsInfoOperationCompleted, userState);
        }
        
        private void OnaddOrUpdateBbsInfoOperationCompleted(object arg) {
            if ((this.addOrUpdateBbsInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addOrUpdateBbsInfoCompleted(this, new addOrUpdateBbsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.syspro.systemmanage.elverex.com")]
        public SysProperty[] queryByVersionType([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string configType) {
            object[] results = this.Invoke("queryByVersionType", new object[] {
                        configType});
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryByVersionType(string configType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryByVersionType", new object[] {
                        configType}, callback, asyncState);
        }
        
        /// <remarks/>
        public SysProperty[] EndqueryByVersionType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public void queryByVersionTypeAsync(string configType) {
            this.queryByVersionTypeAsync(configType, null);
        }
        
        /// <remarks/>
        public void queryByVersionTypeAsync(string configType, object userState) {
            if ((this.queryByVersionTypeOperationCompleted == null)) {
                this.queryByVersionTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryByVersionTypeOperationCompleted);
            }
            this.InvokeAsync("queryByVersionType", new object[] {
                        configType}, this.queryByVersionTypeOperationCompleted, userState);
        }
        
        private void OnqueryByVersionTypeOperationCompleted(object arg) {
            if ((this.queryByVersionTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryByVersionTypeCompleted(this, new queryByVersionTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateGroupNotice([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string noticeGuid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string content, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string addPerson) {
            object[] results = this.Invoke("updateGroupNotice", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateGroupNotice(string noticeGuid, string groupID, string groupName, string content, string addPerson, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateGroupNotice", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateGroupNotice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateGroupNoticeAsync(string noticeGuid, string groupID, string groupName, string content, string addPerson) {
            this.updateGroupNoticeAsync(noticeGuid, groupID, groupName, content, addPerson, null);
        }
        
        /// <remarks/>
        public void updateGroupNoticeAsync(string noticeGuid, string groupID, string groupName, string content, string addPerson, object userState) {
            if ((this.updateGroupNoticeOperationCompleted == null)) {
                this.updateGroupNoticeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateGroupNoticeOperationCompleted);
            }
            this.InvokeAsync("updateGroupNotice", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson}, this.updateGroupNoticeOperationCompleted, userState);
        }
        
        private void OnupdateGroupNoticeOperationCompleted(object arg) {
            if ((this.updateGroupNoticeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateGroupNoticeCompleted(this, new updateGroupNoticeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public RootDeptDTO[] queryRootDeptsByCompanyID([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0) {
            object[] results = this.Invoke("queryRootDeptsByCompanyID", new object[] {
                        in0});
            return ((RootDeptDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryRootDeptsByCompanyID(string in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryRootDeptsByCompanyID", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public RootDeptDTO[] EndqueryRootDeptsByCompanyID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RootDeptDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryRootDeptsByCompanyIDAsync(string in0) {
            this.queryRootDeptsByCompanyIDAsync(in0, null);
        }
        
        /// <remarks/>
        public void queryRootDeptsByCompanyIDAsync(string in0, object userState) {
            if ((this.queryRootDeptsByCompanyIDOperationCompleted == null)) {
                this.queryRootDeptsByCompanyIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryRootDeptsByCompanyIDOperationCompleted);
            }
            this.InvokeAsync("queryRootDeptsByCompanyID", new object[] {
                        in0}, this.queryRootDeptsByCompanyIDOperationCompleted, userState);
        }
        
        private void OnqueryRootDeptsByCompanyIDOperationCompleted(object arg) {
            if ((this.queryRootDeptsByCompanyIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryRootDeptsByCompanyIDCompleted(this, new queryRootDeptsByCompanyIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO[] querySubUserByDeptId([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deptId) {
            object[] results = this.Invoke("querySubUserByDeptId", new object[] {
                        companyId,
                        deptId});
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginquerySubUserByDeptId(string companyId, string deptId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("querySubUserByDeptId", new object[] {
                        companyId,
                        deptId}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO[] EndquerySubUserByDeptId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void querySubUserByDeptIdAsync(string companyId, string deptId) {
            this.querySubUserByDeptIdAsync(companyId, deptId, null);
        }
        
        /// <remarks/>
        public void querySubUserByDeptIdAsync(string companyId, string deptId, object userState) {
            if ((this.querySubUserByDeptIdOperationCompleted == null)) {
                this.querySubUserByDeptIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnquerySubUserByDeptIdOperationCompleted);
            }
            this.InvokeAsync("querySubUserByDeptId", new object[] {
                        companyId,
                        deptId}, this.querySubUserByDeptIdOperationCompleted, userState);
        }
        
        private void OnquerySubUserByDeptIdOperationCompleted(object arg) {
            if ((this.querySubUserByDeptIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.querySubUserByDeptIdCompleted(this, new querySubUserByDeptIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public System.Nullable<bool> updateEmailAuth([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string expansionAttr, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string property, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string random) {
            object[] results = this.Invoke("updateEmailAuth", new object[] {
                        cn,
                        expansionAttr,
                        property,
                        random});
            return ((System.Nullable<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateEmailAuth(string cn, string expansionAttr, string property, string random, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateEmailAuth", new object[] {
                        cn,
                        expansionAttr,
                        property,
                        random}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Nullable<bool> EndupdateEmailAuth(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Nullable<bool>)(results[0]));
        }

        /// <remarks/>
        public void updateEmailAuthAsync(string cn, string expansionAttr, string property, string random) {
            this.updateEmailAuthAsync(cn, expansionAttr, property, random, null);
        }
        
        /// <remarks/>
        public void updateEmailAuthAsync(string cn, string expansionAttr, string property, string random, object userState) {
            if ((this.updateEmailAuthOperationCompleted == null)) {
                this.updateEmailAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateEmailAuthOperationCompleted);
            }
            this.InvokeAsync("updateEmailAuth", new object[] {
                        cn,
                        expansionAttr,
                        property,
                        random}, this.updateEmailAuthOperationCompleted, userState);
        }
        
        private void OnupdateEmailAuthOperationCompleted(object arg) {
            if ((this.updateEmailAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateEmailAuthCompleted(this, new updateEmailAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateUserCount() {
            object[] results = this.Invoke("updateUserCount", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateUserCount(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateUserCount", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateUserCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateUserCountAsync() {
            this.updateUserCountAsync(null);
        }
        
        /// <remarks/>
        public void updateUserCountAsync(object userState) {
            if ((this.updateUserCountOperationCompleted == null)) {
                this.updateUserCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateUserCountOperationCompleted);
            }
            this.InvokeAsync("updateUserCount", new object[0], this.updateUserCountOperationCompleted, userState);
        }
        
        private void OnupdateUserCountOperationCompleted(object arg) {
            if ((this.updateUserCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateUserCountCompleted(this, new updateUserCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool sendScheduleRemindByScheduleRemindStateIs0([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Schedule schedule, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] string[] notSendJids) {
            object[] results = this.Invoke("sendScheduleRemindByScheduleRemindStateIs0", new object[] {
                        schedule,
                        notSendJids});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsendScheduleRemindByScheduleRemindStateIs0(Schedule schedule, string[] notSendJids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendScheduleRemindByScheduleRemindStateIs0", new object[] {
                        schedule,
                        notSendJids}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndsendScheduleRemindByScheduleRemindStateIs0(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void sendScheduleRemindByScheduleRemindStateIs0Async(Schedule schedule, string[] notSendJids) {
            this.sendScheduleRemindByScheduleRemindStateIs0Async(schedule, notSendJids, null);
        }
        
        /// <remarks/>
        public void sendScheduleRemindByScheduleRemindStateIs0Async(Schedule schedule, string[] notSendJids, object userState) {
            if ((this.sendScheduleRemindByScheduleRemindStateIs0OperationCompleted == null)) {
                this.sendScheduleRemindByScheduleRemindStateIs0OperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendScheduleRemindByScheduleRemindStateIs0OperationCompleted);
            }
            this.InvokeAsync("sendScheduleRemindByScheduleRemindStateIs0", new object[] {
                        schedule,
                        notSendJids}, this.sendScheduleRemindByScheduleRemindStateIs0OperationCompleted, userState);
        }
        
        private void OnsendScheduleRemindByScheduleRemindStateIs0OperationCompleted(object arg) {
            if ((this.sendScheduleRemindByScheduleRemindStateIs0Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendScheduleRemindByScheduleRemindStateIs0Completed(this, new sendScheduleRemindByScheduleRemindStateIs0CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public MessageDTO[] recentContacts([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string jid) {
            object[] results = this.Invoke("recentContacts", new object[] {
                        jid});
            return ((MessageDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrecentContacts(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("recentContacts", new object[] {
                        jid}, callback, asyncState);
        }
        
        /// <remarks/>
        public MessageDTO[] EndrecentContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void recentContactsAsync(string jid) {
            this.recentContactsAsync(jid, null);
        }
        
        /// <remarks/>
        public void recentContactsAsync(string jid, object userState) {
            if ((this.recentContactsOperationCompleted == null)) {
                this.recentContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrecentContactsOperationCompleted);
            }
            this.InvokeAsync("recentContacts", new object[] {
                        jid}, this.recentContactsOperationCompleted, userState);
        }
        
        private void OnrecentContactsOperationCompleted(object arg) {
            if ((this.recentContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.recentContactsCompleted(this, new recentContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public BbsPageBeanDTO queryBbsInfoList_mobile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("queryBbsInfoList_mobile", new object[] {
                        queryBuilder});
            return ((BbsPageBeanDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryBbsInfoList_mobile(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryBbsInfoList_mobile", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public BbsPageBeanDTO EndqueryBbsInfoList_mobile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BbsPageBeanDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryBbsInfoList_mobileAsync(BbsQueryBuilderDTO queryBuilder) {
            this.queryBbsInfoList_mobileAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void queryBbsInfoList_mobileAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.queryBbsInfoList_mobileOperationCompleted == null)) {
                this.queryBbsInfoList_mobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryBbsInfoList_mobileOperationCompleted);
            }
            this.InvokeAsync("queryBbsInfoList_mobile", new object[] {
                        queryBuilder}, this.queryBbsInfoList_mobileOperationCompleted, userState);
        }
        
        private void OnqueryBbsInfoList_mobileOperationCompleted(object arg) {
            if ((this.queryBbsInfoList_mobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryBbsInfoList_mobileCompleted(this, new queryBbsInfoList_mobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool SendMessage2Client([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pAppId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pReceiverId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pCompanyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pTitle, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string pBody, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> pIsPlugin, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<bool> nodify) {
            object[] results = this.Invoke("SendMessage2Client", new object[] {
                        pAppId,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendMessage2Client(string pAppId, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage2Client", new object[] {
                        pAppId,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSendMessage2Client(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SendMessage2ClientAsync(string pAppId, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify) {
            this.SendMessage2ClientAsync(pAppId, pReceiverId, pCompanyId, pTitle, pBody, pIsPlugin, nodify, null);
        }
        
        /// <remarks/>
        public void SendMessage2ClientAsync(string pAppId, string pReceiverId, string pCompanyId, string pTitle, string pBody, System.Nullable<bool> pIsPlugin, System.Nullable<bool> nodify, object userState) {
            if ((this.SendMessage2ClientOperationCompleted == null)) {
                this.SendMessage2ClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMessage2ClientOperationCompleted);
            }
            this.InvokeAsync("SendMessage2Client", new object[] {
                        pAppId,
                        pReceiverId,
                        pCompanyId,
                        pTitle,
                        pBody,
                        pIsPlugin,
                        nodify}, this.SendMessage2ClientOperationCompleted, userState);
        }
        
        private void OnSendMessage2ClientOperationCompleted(object arg) {
            if ((this.SendMessage2ClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendMessage2ClientCompleted(this, new SendMessage2ClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string fullDept() {
            object[] results = this.Invoke("fullDept", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginfullDept(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fullDept", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndfullDept(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void fullDeptAsync() {
            this.fullDeptAsync(null);
        }
        
        /// <remarks/>
        public void fullDeptAsync(object userState) {
            if ((this.fullDeptOperationCompleted == null)) {
                this.fullDeptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfullDeptOperationCompleted);
            }
            this.InvokeAsync("fullDept", new object[0], this.fullDeptOperationCompleted, userState);
        }
        
        private void OnfullDeptOperationCompleted(object arg) {
            if ((this.fullDeptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.fullDeptCompleted(this, new fullDeptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserLock queryUserLock([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string type) {
            object[] results = this.Invoke("queryUserLock", new object[] {
                        cn,
                        type});
            return ((UserLock)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserLock(string cn, string type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserLock", new object[] {
                        cn,
                        type}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserLock EndqueryUserLock(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserLock)(results[0]));
        }
        
        /// <remarks/>
        public void queryUserLockAsync(string cn, string type) {
            this.queryUserLockAsync(cn, type, null);
        }
        
        /// <remarks/>
        public void queryUserLockAsync(string cn, string type, object userState) {
            if ((this.queryUserLockOperationCompleted == null)) {
                this.queryUserLockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserLockOperationCompleted);
            }
            this.InvokeAsync("queryUserLock", new object[] {
                        cn,
                        type}, this.queryUserLockOperationCompleted, userState);
        }
        
        private void OnqueryUserLockOperationCompleted(object arg) {
            if ((this.queryUserLockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserLockCompleted(this, new queryUserLockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO_[] userComplexSearch([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string condition) {
            object[] results = this.Invoke("userComplexSearch", new object[] {
                        companyId,
                        condition});
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuserComplexSearch(string companyId, string condition, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("userComplexSearch", new object[] {
                        companyId,
                        condition}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO_[] EnduserComplexSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public void userComplexSearchAsync(string companyId, string condition) {
            this.userComplexSearchAsync(companyId, condition, null);
        }
        
        /// <remarks/>
        public void userComplexSearchAsync(string companyId, string condition, object userState) {
            if ((this.userComplexSearchOperationCompleted == null)) {
                this.userComplexSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserComplexSearchOperationCompleted);
            }
            this.InvokeAsync("userComplexSearch", new object[] {
                        companyId,
                        condition}, this.userComplexSearchOperationCompleted, userState);
        }
        
        private void OnuserComplexSearchOperationCompleted(object arg) {
            if ((this.userComplexSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userComplexSearchCompleted(this, new userComplexSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.groupFile.systemmanage.elverex.com")]
        public GroupFile[] queryGroupFile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate) {
            object[] results = this.Invoke("queryGroupFile", new object[] {
                        groupId,
                        startDate,
                        endDate});
            return ((GroupFile[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryGroupFile(string groupId, string startDate, string endDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryGroupFile", new object[] {
                        groupId,
                        startDate,
                        endDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupFile[] EndqueryGroupFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupFile[])(results[0]));
        }
        
        /// <remarks/>
        public void queryGroupFileAsync(string groupId, string startDate, string endDate) {
            this.queryGroupFileAsync(groupId, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryGroupFileAsync(string groupId, string startDate, string endDate, object userState) {
            if ((this.queryGroupFileOperationCompleted == null)) {
                this.queryGroupFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryGroupFileOperationCompleted);
            }
            this.InvokeAsync("queryGroupFile", new object[] {
                        groupId,
                        startDate,
                        endDate}, this.queryGroupFileOperationCompleted, userState);
        }
        
        private void OnqueryGroupFileOperationCompleted(object arg) {
            if ((this.queryGroupFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryGroupFileCompleted(this, new queryGroupFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserInfoDTO queryUserInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId) {
            object[] results = this.Invoke("queryUserInfo", new object[] {
                        userId});
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserInfo(string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserInfo", new object[] {
                        userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO EndqueryUserInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryUserInfoAsync(string userId) {
            this.queryUserInfoAsync(userId, null);
        }
        
        /// <remarks/>
        public void queryUserInfoAsync(string userId, object userState) {
            if ((this.queryUserInfoOperationCompleted == null)) {
                this.queryUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserInfoOperationCompleted);
            }
            this.InvokeAsync("queryUserInfo", new object[] {
                        userId}, this.queryUserInfoOperationCompleted, userState);
        }
        
        private void OnqueryUserInfoOperationCompleted(object arg) {
            if ((this.queryUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserInfoCompleted(this, new queryUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.senFilter.systemmanage.elverex.com")]
        public SenFilter[] senFilterList() {
            object[] results = this.Invoke("senFilterList", new object[0]);
            return ((SenFilter[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsenFilterList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("senFilterList", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public SenFilter[] EndsenFilterList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SenFilter[])(results[0]));
        }
        
        /// <remarks/>
        public void senFilterListAsync() {
            this.senFilterListAsync(null);
        }
        
        /// <remarks/>
        public void senFilterListAsync(object userState) {
            if ((this.senFilterListOperationCompleted == null)) {
                this.senFilterListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsenFilterListOperationCompleted);
            }
            this.InvokeAsync("senFilterList", new object[0], this.senFilterListOperationCompleted, userState);
        }
        
        private void OnsenFilterListOperationCompleted(object arg) {
            if ((this.senFilterListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.senFilterListCompleted(this, new senFilterListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public ServerInfoDTO[] queryOrgSeverInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orgId) {
            object[] results = this.Invoke("queryOrgSeverInfo", new object[] {
                        orgId});
            return ((ServerInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryOrgSeverInfo(string orgId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryOrgSeverInfo", new object[] {
                        orgId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServerInfoDTO[] EndqueryOrgSeverInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServerInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryOrgSeverInfoAsync(string orgId) {
            this.queryOrgSeverInfoAsync(orgId, null);
        }
        
        /// <remarks/>
        public void queryOrgSeverInfoAsync(string orgId, object userState) {
            if ((this.queryOrgSeverInfoOperationCompleted == null)) {
                this.queryOrgSeverInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryOrgSeverInfoOperationCompleted);
            }
            this.InvokeAsync("queryOrgSeverInfo", new object[] {
                        orgId}, this.queryOrgSeverInfoOperationCompleted, userState);
        }
        
        private void OnqueryOrgSeverInfoOperationCompleted(object arg) {
            if ((this.queryOrgSeverInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryOrgSeverInfoCompleted(this, new queryOrgSeverInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webserviceForMUC.systemmanage.elverex.com")]
        public TbPclientfunDTO[] queryFunListByUser([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string clientType) {
            object[] results = this.Invoke("queryFunListByUser", new object[] {
                        cn,
                        clientType});
            return ((TbPclientfunDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryFunListByUser(string cn, string clientType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryFunListByUser", new object[] {
                        cn,
                        clientType}, callback, asyncState);
        }
        
        /// <remarks/>
        public TbPclientfunDTO[] EndqueryFunListByUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TbPclientfunDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryFunListByUserAsync(string cn, string clientType) {
            this.queryFunListByUserAsync(cn, clientType, null);
        }
        
        /// <remarks/>
        public void queryFunListByUserAsync(string cn, string clientType, object userState) {
            if ((this.queryFunListByUserOperationCompleted == null)) {
                this.queryFunListByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryFunListByUserOperationCompleted);
            }
            this.InvokeAsync("queryFunListByUser", new object[] {
                        cn,
                        clientType}, this.queryFunListByUserOperationCompleted, userState);
        }
        
        private void OnqueryFunListByUserOperationCompleted(object arg) {
            if ((this.queryFunListByUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryFunListByUserCompleted(this, new queryFunListByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string deleteGroupNotice([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string noticeGuid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupJID) {
            object[] results = this.Invoke("deleteGroupNotice", new object[] {
                        noticeGuid,
                        groupJID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegindeleteGroupNotice(string noticeGuid, string groupJID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteGroupNotice", new object[] {
                        noticeGuid,
                        groupJID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EnddeleteGroupNotice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void deleteGroupNoticeAsync(string noticeGuid, string groupJID) {
            this.deleteGroupNoticeAsync(noticeGuid, groupJID, null);
        }
        
        /// <remarks/>
        public void deleteGroupNoticeAsync(string noticeGuid, string groupJID, object userState) {
            if ((this.deleteGroupNoticeOperationCompleted == null)) {
                this.deleteGroupNoticeOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteGroupNoticeOperationCompleted);
            }
            this.InvokeAsync("deleteGroupNotice", new object[] {
                        noticeGuid,
                        groupJID}, this.deleteGroupNoticeOperationCompleted, userState);
        }
        
        private void OndeleteGroupNoticeOperationCompleted(object arg) {
            if ((this.deleteGroupNoticeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteGroupNoticeCompleted(this, new deleteGroupNoticeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public anyType2anyTypeMapEntry[] queryBbsInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("queryBbsInfo", new object[] {
                        queryBuilder});
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryBbsInfo(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryBbsInfo", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public anyType2anyTypeMapEntry[] EndqueryBbsInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void queryBbsInfoAsync(BbsQueryBuilderDTO queryBuilder) {
            this.queryBbsInfoAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void queryBbsInfoAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.queryBbsInfoOperationCompleted == null)) {
                this.queryBbsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryBbsInfoOperationCompleted);
            }
            this.InvokeAsync("queryBbsInfo", new object[] {
                        queryBuilder}, this.queryBbsInfoOperationCompleted, userState);
        }
        
        private void OnqueryBbsInfoOperationCompleted(object arg) {
            if ((this.queryBbsInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryBbsInfoCompleted(this, new queryBbsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public EmployeeExpansionDTO queryEmployeeExpansion([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string jid) {
            object[] results = this.Invoke("queryEmployeeExpansion", new object[] {
                        jid});
            return ((EmployeeExpansionDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryEmployeeExpansion(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryEmployeeExpansion", new object[] {
                        jid}, callback, asyncState);
        }
        
        /// <remarks/>
        public EmployeeExpansionDTO EndqueryEmployeeExpansion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EmployeeExpansionDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryEmployeeExpansionAsync(string jid) {
            this.queryEmployeeExpansionAsync(jid, null);
        }
        
        /// <remarks/>
        public void queryEmployeeExpansionAsync(string jid, object userState) {
            if ((this.queryEmployeeExpansionOperationCompleted == null)) {
                this.queryEmployeeExpansionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryEmployeeExpansionOperationCompleted);
            }
            this.InvokeAsync("queryEmployeeExpansion", new object[] {
                        jid}, this.queryEmployeeExpansionOperationCompleted, userState);
        }
        
        private void OnqueryEmployeeExpansionOperationCompleted(object arg) {
            if ((this.queryEmployeeExpansionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryEmployeeExpansionCompleted(this, new queryEmployeeExpansionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.syspro.systemmanage.elverex.com")]
        public SysProperty[] AllSysProperty() {
            object[] results = this.Invoke("AllSysProperty", new object[0]);
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAllSysProperty(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllSysProperty", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public SysProperty[] EndAllSysProperty(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public void AllSysPropertyAsync() {
            this.AllSysPropertyAsync(null);
        }
        
        /// <remarks/>
        public void AllSysPropertyAsync(object userState) {
            if ((this.AllSysPropertyOperationCompleted == null)) {
                this.AllSysPropertyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllSysPropertyOperationCompleted);
            }
            this.InvokeAsync("AllSysProperty", new object[0], this.AllSysPropertyOperationCompleted, userState);
        }
        
        private void OnAllSysPropertyOperationCompleted(object arg) {
            if ((this.AllSysPropertyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllSysPropertyCompleted(this, new AllSysPropertyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public System.Nullable<bool> updateExpansionAttr([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string expansionAttr, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string property) {
            object[] results = this.Invoke("updateExpansionAttr", new object[] {
                        cn,
                        expansionAttr,
                        property});
            return ((System.Nullable<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateExpansionAttr(string cn, string expansionAttr, string property, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateExpansionAttr", new object[] {
                        cn,
                        expansionAttr,
                        property}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Nullable<bool> EndupdateExpansionAttr(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Nullable<bool>)(results[0]));
        }
        
        /// <remarks/>
        public void updateExpansionAttrAsync(string cn, string expansionAttr, string property) {
            this.updateExpansionAttrAsync(cn, expansionAttr, property, null);
        }
        
        /// <remarks/>
        public void updateExpansionAttrAsync(string cn, string expansionAttr, string property, object userState) {
            if ((this.updateExpansionAttrOperationCompleted == null)) {
                this.updateExpansionAttrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateExpansionAttrOperationCompleted);
            }
            this.InvokeAsync("updateExpansionAttr", new object[] {
                        cn,
                        expansionAttr,
                        property}, this.updateExpansionAttrOperationCompleted, userState);
        }
        
        private void OnupdateExpansionAttrOperationCompleted(object arg) {
            if ((this.updateExpansionAttrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateExpansionAttrCompleted(this, new updateExpansionAttrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InsertErrorLog([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string ip, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string errorlog) {
            this.Invoke("InsertErrorLog", new object[] {
                        cn,
                        ip,
                        errorlog});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertErrorLog(string cn, string ip, string errorlog, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertErrorLog", new object[] {
                        cn,
                        ip,
                        errorlog}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInsertErrorLog(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InsertErrorLogAsync(string cn, string ip, string errorlog) {
            this.InsertErrorLogAsync(cn, ip, errorlog, null);
        }
        
        /// <remarks/>
        public void InsertErrorLogAsync(string cn, string ip, string errorlog, object userState) {
            if ((this.InsertErrorLogOperationCompleted == null)) {
                this.InsertErrorLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertErrorLogOperationCompleted);
            }
            this.InvokeAsync("InsertErrorLog", new object[] {
                        cn,
                        ip,
                        errorlog}, this.InsertErrorLogOperationCompleted, userState);
        }
        
        private void OnInsertErrorLogOperationCompleted(object arg) {
            if ((this.InsertErrorLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertErrorLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string get4AURL([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn) {
            object[] results = this.Invoke("get4AURL", new object[] {
                        cn});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult Beginget4AURL(string cn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("get4AURL", new object[] {
                        cn}, callback, asyncState);
        }
        
        /// <remarks/>
        public string Endget4AURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void get4AURLAsync(string cn) {
            this.get4AURLAsync(cn, null);
        }
        
        /// <remarks/>
        public void get4AURLAsync(string cn, object userState) {
            if ((this.get4AURLOperationCompleted == null)) {
                this.get4AURLOperationCompleted = new System.Threading.SendOrPostCallback(this.Onget4AURLOperationCompleted);
            }
            this.InvokeAsync("get4AURL", new object[] {
                        cn}, this.get4AURLOperationCompleted, userState);
        }
        
        private void Onget4AURLOperationCompleted(object arg) {
            if ((this.get4AURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.get4AURLCompleted(this, new get4AURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO[] queryAllUserByUserInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string spell, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string allSpell) {
            object[] results = this.Invoke("queryAllUserByUserInfo", new object[] {
                        companyId,
                        cn,
                        name,
                        spell,
                        allSpell});
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryAllUserByUserInfo(string companyId, string cn, string name, string spell, string allSpell, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryAllUserByUserInfo", new object[] {
                        companyId,
                        cn,
                        name,
                        spell,
                        allSpell}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO[] EndqueryAllUserByUserInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void queryAllUserByUserInfoAsync(string companyId, string cn, string name, string spell, string allSpell) {
            this.queryAllUserByUserInfoAsync(companyId, cn, name, spell, allSpell, null);
        }
        
        /// <remarks/>
        public void queryAllUserByUserInfoAsync(string companyId, string cn, string name, string spell, string allSpell, object userState) {
            if ((this.queryAllUserByUserInfoOperationCompleted == null)) {
                this.queryAllUserByUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryAllUserByUserInfoOperationCompleted);
            }
            this.InvokeAsync("queryAllUserByUserInfo", new object[] {
                        companyId,
                        cn,
                        name,
                        spell,
                        allSpell}, this.queryAllUserByUserInfoOperationCompleted, userState);
        }
        
        private void OnqueryAllUserByUserInfoOperationCompleted(object arg) {
            if ((this.queryAllUserByUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryAllUserByUserInfoCompleted(this, new queryAllUserByUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string createPerson2DimenImag([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string jid) {
            object[] results = this.Invoke("createPerson2DimenImag", new object[] {
                        jid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincreatePerson2DimenImag(string jid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createPerson2DimenImag", new object[] {
                        jid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndcreatePerson2DimenImag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createPerson2DimenImagAsync(string jid) {
            this.createPerson2DimenImagAsync(jid, null);
        }
        
        /// <remarks/>
        public void createPerson2DimenImagAsync(string jid, object userState) {
            if ((this.createPerson2DimenImagOperationCompleted == null)) {
                this.createPerson2DimenImagOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreatePerson2DimenImagOperationCompleted);
            }
            this.InvokeAsync("createPerson2DimenImag", new object[] {
                        jid}, this.createPerson2DimenImagOperationCompleted, userState);
        }
        
        private void OncreatePerson2DimenImagOperationCompleted(object arg) {
            if ((this.createPerson2DimenImagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createPerson2DimenImagCompleted(this, new createPerson2DimenImagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out")]
        public bool deleteScheduleTask([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string scheduleId) {
            object[] results = this.Invoke("deleteScheduleTask", new object[] {
                        scheduleId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegindeleteScheduleTask(string scheduleId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteScheduleTask", new object[] {
                        scheduleId}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EnddeleteScheduleTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void deleteScheduleTaskAsync(string scheduleId) {
            this.deleteScheduleTaskAsync(scheduleId, null);
        }
        
        /// <remarks/>
        public void deleteScheduleTaskAsync(string scheduleId, object userState) {
            if ((this.deleteScheduleTaskOperationCompleted == null)) {
                this.deleteScheduleTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteScheduleTaskOperationCompleted);
            }
            this.InvokeAsync("deleteScheduleTask", new object[] {
                        scheduleId}, this.deleteScheduleTaskOperationCompleted, userState);
        }
        
        private void OndeleteScheduleTaskOperationCompleted(object arg) {
            if ((this.deleteScheduleTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteScheduleTaskCompleted(this, new deleteScheduleTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ScheduleTaskDetailsDTO getScheduleTaskDetails([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string scheduleId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId) {
            object[] results = this.Invoke("getScheduleTaskDetails", new object[] {
                        scheduleId,
                        userId});
            return ((ScheduleTaskDetailsDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetScheduleTaskDetails(string scheduleId, string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getScheduleTaskDetails", new object[] {
                        scheduleId,
                        userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ScheduleTaskDetailsDTO EndgetScheduleTaskDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ScheduleTaskDetailsDTO)(results[0]));
        }
        
        /// <remarks/>
        public void getScheduleTaskDetailsAsync(string scheduleId, string userId) {
            this.getScheduleTaskDetailsAsync(scheduleId, userId, null);
        }
        
        /// <remarks/>
        public void getScheduleTaskDetailsAsync(string scheduleId, string userId, object userState) {
            if ((this.getScheduleTaskDetailsOperationCompleted == null)) {
                this.getScheduleTaskDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetScheduleTaskDetailsOperationCompleted);
            }
            this.InvokeAsync("getScheduleTaskDetails", new object[] {
                        scheduleId,
                        userId}, this.getScheduleTaskDetailsOperationCompleted, userState);
        }
        
        private void OngetScheduleTaskDetailsOperationCompleted(object arg) {
            if ((this.getScheduleTaskDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScheduleTaskDetailsCompleted(this, new getScheduleTaskDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string SysProperty([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string propertyName) {
            object[] results = this.Invoke("SysProperty", new object[] {
                        propertyName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSysProperty(string propertyName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SysProperty", new object[] {
                        propertyName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSysProperty(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SysPropertyAsync(string propertyName) {
            this.SysPropertyAsync(propertyName, null);
        }
        
        /// <remarks/>
        public void SysPropertyAsync(string propertyName, object userState) {
            if ((this.SysPropertyOperationCompleted == null)) {
                this.SysPropertyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSysPropertyOperationCompleted);
            }
            this.InvokeAsync("SysProperty", new object[] {
                        propertyName}, this.SysPropertyOperationCompleted, userState);
        }
        
        private void OnSysPropertyOperationCompleted(object arg) {
            if ((this.SysPropertyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SysPropertyCompleted(this, new SysPropertyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.programManage.systemmanage.elverex.com")]
        public UpgradeProgram[] checkVersionByAuthorize([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentVersion, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string cn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string dept) {
            object[] results = this.Invoke("checkVersionByAuthorize", new object[] {
                        appID,
                        currentVersion,
                        cn,
                        dept});
            return ((UpgradeProgram[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincheckVersionByAuthorize(string appID, string currentVersion, string cn, string dept, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkVersionByAuthorize", new object[] {
                        appID,
                        currentVersion,
                        cn,
                        dept}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpgradeProgram[] EndcheckVersionByAuthorize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpgradeProgram[])(results[0]));
        }
        
        /// <remarks/>
        public void checkVersionByAuthorizeAsync(string appID, string currentVersion, string cn, string dept) {
            this.checkVersionByAuthorizeAsync(appID, currentVersion, cn, dept, null);
        }
        
        /// <remarks/>
        public void checkVersionByAuthorizeAsync(string appID, string currentVersion, string cn, string dept, object userState) {
            if ((this.checkVersionByAuthorizeOperationCompleted == null)) {
                this.checkVersionByAuthorizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckVersionByAuthorizeOperationCompleted);
            }
            this.InvokeAsync("checkVersionByAuthorize", new object[] {
                        appID,
                        currentVersion,
                        cn,
                        dept}, this.checkVersionByAuthorizeOperationCompleted, userState);
        }
        
        private void OncheckVersionByAuthorizeOperationCompleted(object arg) {
            if ((this.checkVersionByAuthorizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkVersionByAuthorizeCompleted(this, new checkVersionByAuthorizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updatePassword([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string oldPassword, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string newPassword) {
            object[] results = this.Invoke("updatePassword", new object[] {
                        userid,
                        oldPassword,
                        newPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdatePassword(string userid, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updatePassword", new object[] {
                        userid,
                        oldPassword,
                        newPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdatePassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updatePasswordAsync(string userid, string oldPassword, string newPassword) {
            this.updatePasswordAsync(userid, oldPassword, newPassword, null);
        }
        
        /// <remarks/>
        public void updatePasswordAsync(string userid, string oldPassword, string newPassword, object userState) {
            if ((this.updatePasswordOperationCompleted == null)) {
                this.updatePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdatePasswordOperationCompleted);
            }
            this.InvokeAsync("updatePassword", new object[] {
                        userid,
                        oldPassword,
                        newPassword}, this.updatePasswordOperationCompleted, userState);
        }
        
        private void OnupdatePasswordOperationCompleted(object arg) {
            if ((this.updatePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updatePasswordCompleted(this, new updatePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string uploadGroupFile([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fileName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string ftpPath, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fileSize, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uploaderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uploadTime) {
            object[] results = this.Invoke("uploadGroupFile", new object[] {
                        groupId,
                        fileName,
                        ftpPath,
                        fileSize,
                        uploaderId,
                        uploadTime});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuploadGroupFile(string groupId, string fileName, string ftpPath, string fileSize, string uploaderId, string uploadTime, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadGroupFile", new object[] {
                        groupId,
                        fileName,
                        ftpPath,
                        fileSize,
                        uploaderId,
                        uploadTime}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EnduploadGroupFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void uploadGroupFileAsync(string groupId, string fileName, string ftpPath, string fileSize, string uploaderId, string uploadTime) {
            this.uploadGroupFileAsync(groupId, fileName, ftpPath, fileSize, uploaderId, uploadTime, null);
        }
        
        /// <remarks/>
        public void uploadGroupFileAsync(string groupId, string fileName, string ftpPath, string fileSize, string uploaderId, string uploadTime, object userState) {
            if ((this.uploadGroupFileOperationCompleted == null)) {
                this.uploadGroupFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadGroupFileOperationCompleted);
            }
            this.InvokeAsync("uploadGroupFile", new object[] {
                        groupId,
                        fileName,
                        ftpPath,
                        fileSize,
                        uploaderId,
                        uploadTime}, this.uploadGroupFileOperationCompleted, userState);
        }
        
        private void OnuploadGroupFileOperationCompleted(object arg) {
            if ((this.uploadGroupFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadGroupFileCompleted(this, new uploadGroupFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.programManage.systemmanage.elverex.com")]
        public UpgradeProgram[] checkVersion([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string currentVersion) {
            object[] results = this.Invoke("checkVersion", new object[] {
                        appID,
                        currentVersion});
            return ((UpgradeProgram[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincheckVersion(string appID, string currentVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkVersion", new object[] {
                        appID,
                        currentVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpgradeProgram[] EndcheckVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpgradeProgram[])(results[0]));
        }
        
        /// <remarks/>
        public void checkVersionAsync(string appID, string currentVersion) {
            this.checkVersionAsync(appID, currentVersion, null);
        }
        
        /// <remarks/>
        public void checkVersionAsync(string appID, string currentVersion, object userState) {
            if ((this.checkVersionOperationCompleted == null)) {
                this.checkVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckVersionOperationCompleted);
            }
            this.InvokeAsync("checkVersion", new object[] {
                        appID,
                        currentVersion}, this.checkVersionOperationCompleted, userState);
        }
        
        private void OncheckVersionOperationCompleted(object arg) {
            if ((this.checkVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkVersionCompleted(this, new checkVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO_[] userFuzzySearchByPageSize([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string condition, int currentPage, int pageSize) {
            object[] results = this.Invoke("userFuzzySearchByPageSize", new object[] {
                        companyId,
                        condition,
                        currentPage,
                        pageSize});
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuserFuzzySearchByPageSize(string companyId, string condition, int currentPage, int pageSize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("userFuzzySearchByPageSize", new object[] {
                        companyId,
                        condition,
                        currentPage,
                        pageSize}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO_[] EnduserFuzzySearchByPageSize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public void userFuzzySearchByPageSizeAsync(string companyId, string condition, int currentPage, int pageSize) {
            this.userFuzzySearchByPageSizeAsync(companyId, condition, currentPage, pageSize, null);
        }
        
        /// <remarks/>
        public void userFuzzySearchByPageSizeAsync(string companyId, string condition, int currentPage, int pageSize, object userState) {
            if ((this.userFuzzySearchByPageSizeOperationCompleted == null)) {
                this.userFuzzySearchByPageSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserFuzzySearchByPageSizeOperationCompleted);
            }
            this.InvokeAsync("userFuzzySearchByPageSize", new object[] {
                        companyId,
                        condition,
                        currentPage,
                        pageSize}, this.userFuzzySearchByPageSizeOperationCompleted, userState);
        }
        
        private void OnuserFuzzySearchByPageSizeOperationCompleted(object arg) {
            if ((this.userFuzzySearchByPageSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userFuzzySearchByPageSizeCompleted(this, new userFuzzySearchByPageSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public PageBean queryBbsInfoList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("queryBbsInfoList", new object[] {
                        queryBuilder});
            return ((PageBean)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryBbsInfoList(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryBbsInfoList", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public PageBean EndqueryBbsInfoList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PageBean)(results[0]));
        }
        
        /// <remarks/>
        public void queryBbsInfoListAsync(BbsQueryBuilderDTO queryBuilder) {
            this.queryBbsInfoListAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void queryBbsInfoListAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.queryBbsInfoListOperationCompleted == null)) {
                this.queryBbsInfoListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryBbsInfoListOperationCompleted);
            }
            this.InvokeAsync("queryBbsInfoList", new object[] {
                        queryBuilder}, this.queryBbsInfoListOperationCompleted, userState);
        }
        
        private void OnqueryBbsInfoListOperationCompleted(object arg) {
            if ((this.queryBbsInfoListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryBbsInfoListCompleted(this, new queryBbsInfoListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string queryOrgIdMultiOrg() {
            object[] results = this.Invoke("queryOrgIdMultiOrg", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryOrgIdMultiOrg(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryOrgIdMultiOrg", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndqueryOrgIdMultiOrg(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void queryOrgIdMultiOrgAsync() {
            this.queryOrgIdMultiOrgAsync(null);
        }
        
        /// <remarks/>
        public void queryOrgIdMultiOrgAsync(object userState) {
            if ((this.queryOrgIdMultiOrgOperationCompleted == null)) {
                this.queryOrgIdMultiOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryOrgIdMultiOrgOperationCompleted);
            }
            this.InvokeAsync("queryOrgIdMultiOrg", new object[0], this.queryOrgIdMultiOrgOperationCompleted, userState);
        }
        
        private void OnqueryOrgIdMultiOrgOperationCompleted(object arg) {
            if ((this.queryOrgIdMultiOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryOrgIdMultiOrgCompleted(this, new queryOrgIdMultiOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public MessageDTO[] sendMessage([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string senderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sender, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")] MessageDTO[] receivers, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string messageContent, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string passwd) {
            object[] results = this.Invoke("sendMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd});
            return ((MessageDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsendMessage(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sendMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd}, callback, asyncState);
        }
        
        /// <remarks/>
        public MessageDTO[] EndsendMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MessageDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void sendMessageAsync(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd) {
            this.sendMessageAsync(senderId, sender, receivers, messageContent, passwd, null);
        }
        
        /// <remarks/>
        public void sendMessageAsync(string senderId, string sender, MessageDTO[] receivers, string messageContent, string passwd, object userState) {
            if ((this.sendMessageOperationCompleted == null)) {
                this.sendMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendMessageOperationCompleted);
            }
            this.InvokeAsync("sendMessage", new object[] {
                        senderId,
                        sender,
                        receivers,
                        messageContent,
                        passwd}, this.sendMessageOperationCompleted, userState);
        }
        
        private void OnsendMessageOperationCompleted(object arg) {
            if ((this.sendMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendMessageCompleted(this, new sendMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO_[] userFuzzySearch([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string condition) {
            object[] results = this.Invoke("userFuzzySearch", new object[] {
                        companyId,
                        condition});
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuserFuzzySearch(string companyId, string condition, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("userFuzzySearch", new object[] {
                        companyId,
                        condition}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO_[] EnduserFuzzySearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO_[])(results[0]));
        }
        
        /// <remarks/>
        public void userFuzzySearchAsync(string companyId, string condition) {
            this.userFuzzySearchAsync(companyId, condition, null);
        }
        
        /// <remarks/>
        public void userFuzzySearchAsync(string companyId, string condition, object userState) {
            if ((this.userFuzzySearchOperationCompleted == null)) {
                this.userFuzzySearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserFuzzySearchOperationCompleted);
            }
            this.InvokeAsync("userFuzzySearch", new object[] {
                        companyId,
                        condition}, this.userFuzzySearchOperationCompleted, userState);
        }
        
        private void OnuserFuzzySearchOperationCompleted(object arg) {
            if ((this.userFuzzySearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userFuzzySearchCompleted(this, new userFuzzySearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public UserInfoDTO[] allUserByIds([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userIds) {
            object[] results = this.Invoke("allUserByIds", new object[] {
                        companyId,
                        userIds});
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginallUserByIds(string companyId, string userIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("allUserByIds", new object[] {
                        companyId,
                        userIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO[] EndallUserByIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void allUserByIdsAsync(string companyId, string userIds) {
            this.allUserByIdsAsync(companyId, userIds, null);
        }
        
        /// <remarks/>
        public void allUserByIdsAsync(string companyId, string userIds, object userState) {
            if ((this.allUserByIdsOperationCompleted == null)) {
                this.allUserByIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnallUserByIdsOperationCompleted);
            }
            this.InvokeAsync("allUserByIds", new object[] {
                        companyId,
                        userIds}, this.allUserByIdsOperationCompleted, userState);
        }
        
        private void OnallUserByIdsOperationCompleted(object arg) {
            if ((this.allUserByIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.allUserByIdsCompleted(this, new allUserByIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string queryIDByMobileOrEmail([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string attr) {
            object[] results = this.Invoke("queryIDByMobileOrEmail", new object[] {
                        attr});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryIDByMobileOrEmail(string attr, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryIDByMobileOrEmail", new object[] {
                        attr}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndqueryIDByMobileOrEmail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void queryIDByMobileOrEmailAsync(string attr) {
            this.queryIDByMobileOrEmailAsync(attr, null);
        }
        
        /// <remarks/>
        public void queryIDByMobileOrEmailAsync(string attr, object userState) {
            if ((this.queryIDByMobileOrEmailOperationCompleted == null)) {
                this.queryIDByMobileOrEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryIDByMobileOrEmailOperationCompleted);
            }
            this.InvokeAsync("queryIDByMobileOrEmail", new object[] {
                        attr}, this.queryIDByMobileOrEmailOperationCompleted, userState);
        }
        
        private void OnqueryIDByMobileOrEmailOperationCompleted(object arg) {
            if ((this.queryIDByMobileOrEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryIDByMobileOrEmailCompleted(this, new queryIDByMobileOrEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserInfoDTO queryUserInfoMultiOrg([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orgId) {
            object[] results = this.Invoke("queryUserInfoMultiOrg", new object[] {
                        userId,
                        orgId});
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginqueryUserInfoMultiOrg(string userId, string orgId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryUserInfoMultiOrg", new object[] {
                        userId,
                        orgId}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserInfoDTO EndqueryUserInfoMultiOrg(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserInfoDTO)(results[0]));
        }
        
        /// <remarks/>
        public void queryUserInfoMultiOrgAsync(string userId, string orgId) {
            this.queryUserInfoMultiOrgAsync(userId, orgId, null);
        }
        
        /// <remarks/>
        public void queryUserInfoMultiOrgAsync(string userId, string orgId, object userState) {
            if ((this.queryUserInfoMultiOrgOperationCompleted == null)) {
                this.queryUserInfoMultiOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryUserInfoMultiOrgOperationCompleted);
            }
            this.InvokeAsync("queryUserInfoMultiOrg", new object[] {
                        userId,
                        orgId}, this.queryUserInfoMultiOrgOperationCompleted, userState);
        }
        
        private void OnqueryUserInfoMultiOrgOperationCompleted(object arg) {
            if ((this.queryUserInfoMultiOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryUserInfoMultiOrgCompleted(this, new queryUserInfoMultiOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateUserInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string tel, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string mobile, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string email, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string sex) {
            object[] results = this.Invoke("updateUserInfo", new object[] {
                        userId,
                        tel,
                        mobile,
                        email,
                        sex});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateUserInfo(string userId, string tel, string mobile, string email, string sex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateUserInfo", new object[] {
                        userId,
                        tel,
                        mobile,
                        email,
                        sex}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateUserInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateUserInfoAsync(string userId, string tel, string mobile, string email, string sex) {
            this.updateUserInfoAsync(userId, tel, mobile, email, sex, null);
        }
        
        /// <remarks/>
        public void updateUserInfoAsync(string userId, string tel, string mobile, string email, string sex, object userState) {
            if ((this.updateUserInfoOperationCompleted == null)) {
                this.updateUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateUserInfoOperationCompleted);
            }
            this.InvokeAsync("updateUserInfo", new object[] {
                        userId,
                        tel,
                        mobile,
                        email,
                        sex}, this.updateUserInfoOperationCompleted, userState);
        }
        
        private void OnupdateUserInfoOperationCompleted(object arg) {
            if ((this.updateUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateUserInfoCompleted(this, new updateUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public anyType2anyTypeMapEntry[] deleteBbsInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] BbsQueryBuilderDTO queryBuilder) {
            object[] results = this.Invoke("deleteBbsInfo", new object[] {
                        queryBuilder});
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegindeleteBbsInfo(BbsQueryBuilderDTO queryBuilder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteBbsInfo", new object[] {
                        queryBuilder}, callback, asyncState);
        }
        
        /// <remarks/>
        public anyType2anyTypeMapEntry[] EnddeleteBbsInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((anyType2anyTypeMapEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void deleteBbsInfoAsync(BbsQueryBuilderDTO queryBuilder) {
            this.deleteBbsInfoAsync(queryBuilder, null);
        }
        
        /// <remarks/>
        public void deleteBbsInfoAsync(BbsQueryBuilderDTO queryBuilder, object userState) {
            if ((this.deleteBbsInfoOperationCompleted == null)) {
                this.deleteBbsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteBbsInfoOperationCompleted);
            }
            this.InvokeAsync("deleteBbsInfo", new object[] {
                        queryBuilder}, this.deleteBbsInfoOperationCompleted, userState);
        }
        
        private void OndeleteBbsInfoOperationCompleted(object arg) {
            if ((this.deleteBbsInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteBbsInfoCompleted(this, new deleteBbsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Schedule addScheduleTask([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Schedule schedule, bool remindNow) {
            object[] results = this.Invoke("addScheduleTask", new object[] {
                        schedule,
                        remindNow});
            return ((Schedule)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddScheduleTask(Schedule schedule, bool remindNow, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addScheduleTask", new object[] {
                        schedule,
                        remindNow}, callback, asyncState);
        }
        
        /// <remarks/>
        public Schedule EndaddScheduleTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Schedule)(results[0]));
        }
        
        /// <remarks/>
        public void addScheduleTaskAsync(Schedule schedule, bool remindNow) {
            this.addScheduleTaskAsync(schedule, remindNow, null);
        }
        
        /// <remarks/>
        public void addScheduleTaskAsync(Schedule schedule, bool remindNow, object userState) {
            if ((this.addScheduleTaskOperationCompleted == null)) {
                this.addScheduleTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddScheduleTaskOperationCompleted);
            }
            this.InvokeAsync("addScheduleTask", new object[] {
                        schedule,
                        remindNow}, this.addScheduleTaskOperationCompleted, userState);
        }
        
        private void OnaddScheduleTaskOperationCompleted(object arg) {
            if ((this.addScheduleTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addScheduleTaskCompleted(this, new addScheduleTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Schedule updateScheduleTask([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] Schedule schedule, bool in1) {
            object[] results = this.Invoke("updateScheduleTask", new object[] {
                        schedule,
                        in1});
            return ((Schedule)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateScheduleTask(Schedule schedule, bool in1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateScheduleTask", new object[] {
                        schedule,
                        in1}, callback, asyncState);
        }
        
        /// <remarks/>
        public Schedule EndupdateScheduleTask(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Schedule)(results[0]));
        }
        
        /// <remarks/>
        public void updateScheduleTaskAsync(Schedule schedule, bool in1) {
            this.updateScheduleTaskAsync(schedule, in1, null);
        }
        
        /// <remarks/>
        public void updateScheduleTaskAsync(Schedule schedule, bool in1, object userState) {
            if ((this.updateScheduleTaskOperationCompleted == null)) {
                this.updateScheduleTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateScheduleTaskOperationCompleted);
            }
            this.InvokeAsync("updateScheduleTask", new object[] {
                        schedule,
                        in1}, this.updateScheduleTaskOperationCompleted, userState);
        }
        
        private void OnupdateScheduleTaskOperationCompleted(object arg) {
            if ((this.updateScheduleTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateScheduleTaskCompleted(this, new updateScheduleTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string updateGroupNoticeAndSendMSG([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string noticeGuid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupID, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string groupName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string content, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string addPerson, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string title, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string appID) {
            object[] results = this.Invoke("updateGroupNoticeAndSendMSG", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson,
                        name,
                        title,
                        appID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateGroupNoticeAndSendMSG(string noticeGuid, string groupID, string groupName, string content, string addPerson, string name, string title, string appID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateGroupNoticeAndSendMSG", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson,
                        name,
                        title,
                        appID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndupdateGroupNoticeAndSendMSG(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updateGroupNoticeAndSendMSGAsync(string noticeGuid, string groupID, string groupName, string content, string addPerson, string name, string title, string appID) {
            this.updateGroupNoticeAndSendMSGAsync(noticeGuid, groupID, groupName, content, addPerson, name, title, appID, null);
        }
        
        /// <remarks/>
        public void updateGroupNoticeAndSendMSGAsync(string noticeGuid, string groupID, string groupName, string content, string addPerson, string name, string title, string appID, object userState) {
            if ((this.updateGroupNoticeAndSendMSGOperationCompleted == null)) {
                this.updateGroupNoticeAndSendMSGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateGroupNoticeAndSendMSGOperationCompleted);
            }
            this.InvokeAsync("updateGroupNoticeAndSendMSG", new object[] {
                        noticeGuid,
                        groupID,
                        groupName,
                        content,
                        addPerson,
                        name,
                        title,
                        appID}, this.updateGroupNoticeAndSendMSGOperationCompleted, userState);
        }
        
        private void OnupdateGroupNoticeAndSendMSGOperationCompleted(object arg) {
            if ((this.updateGroupNoticeAndSendMSGCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateGroupNoticeAndSendMSGCompleted(this, new updateGroupNoticeAndSendMSGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.syspro.systemmanage.elverex.com")]
        public SysProperty[] getAllSysPropertyForOrg([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string orgId) {
            object[] results = this.Invoke("getAllSysPropertyForOrg", new object[] {
                        orgId});
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllSysPropertyForOrg(string orgId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllSysPropertyForOrg", new object[] {
                        orgId}, callback, asyncState);
        }
        
        /// <remarks/>
        public SysProperty[] EndgetAllSysPropertyForOrg(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SysProperty[])(results[0]));
        }
        
        /// <remarks/>
        public void getAllSysPropertyForOrgAsync(string orgId) {
            this.getAllSysPropertyForOrgAsync(orgId, null);
        }
        
        /// <remarks/>
        public void getAllSysPropertyForOrgAsync(string orgId, object userState) {
            if ((this.getAllSysPropertyForOrgOperationCompleted == null)) {
                this.getAllSysPropertyForOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllSysPropertyForOrgOperationCompleted);
            }
            this.InvokeAsync("getAllSysPropertyForOrg", new object[] {
                        orgId}, this.getAllSysPropertyForOrgOperationCompleted, userState);
        }
        
        private void OngetAllSysPropertyForOrgOperationCompleted(object arg) {
            if ((this.getAllSysPropertyForOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllSysPropertyForOrgCompleted(this, new getAllSysPropertyForOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public ScheduleInfoDTO[] getScheduleList(System.DateTime beginDate, System.DateTime endDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userId) {
            object[] results = this.Invoke("getScheduleList", new object[] {
                        beginDate,
                        endDate,
                        userId});
            return ((ScheduleInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetScheduleList(System.DateTime beginDate, System.DateTime endDate, string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getScheduleList", new object[] {
                        beginDate,
                        endDate,
                        userId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ScheduleInfoDTO[] EndgetScheduleList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ScheduleInfoDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void getScheduleListAsync(System.DateTime beginDate, System.DateTime endDate, string userId) {
            this.getScheduleListAsync(beginDate, endDate, userId, null);
        }
        
        /// <remarks/>
        public void getScheduleListAsync(System.DateTime beginDate, System.DateTime endDate, string userId, object userState) {
            if ((this.getScheduleListOperationCompleted == null)) {
                this.getScheduleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetScheduleListOperationCompleted);
            }
            this.InvokeAsync("getScheduleList", new object[] {
                        beginDate,
                        endDate,
                        userId}, this.getScheduleListOperationCompleted, userState);
        }
        
        private void OngetScheduleListOperationCompleted(object arg) {
            if ((this.getScheduleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScheduleListCompleted(this, new getScheduleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("RalderiaHeader")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://model.webservice.systemmanage.elverex.com")]
        public DepartmentDTO[] querySubDepartment([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string companyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string deptId) {
            object[] results = this.Invoke("querySubDepartment", new object[] {
                        companyId,
                        deptId});
            return ((DepartmentDTO[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginquerySubDepartment(string companyId, string deptId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("querySubDepartment", new object[] {
                        companyId,
                        deptId}, callback, asyncState);
        }
        
        /// <remarks/>
        public DepartmentDTO[] EndquerySubDepartment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DepartmentDTO[])(results[0]));
        }
        
        /// <remarks/>
        public void querySubDepartmentAsync(string companyId, string deptId) {
            this.querySubDepartmentAsync(companyId, deptId, null);
        }
        
        /// <remarks/>
        public void querySubDepartmentAsync(string companyId, string deptId, object userState) {
            if ((this.querySubDepartmentOperationCompleted == null)) {
                this.querySubDepartmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnquerySubDepartmentOperationCompleted);
            }
            this.InvokeAsync("querySubDepartment", new object[] {
                        companyId,
                        deptId}, this.querySubDepartmentOperationCompleted, userState);
        }
        
        private void OnquerySubDepartmentOperationCompleted(object arg) {
            if ((this.querySubDepartmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.querySubDepartmentCompleted(this, new querySubDepartmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
