using IMPP.Common.Soap;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Utilities.Lib.Base.NLog;
namespace IMPP.Common
{
    [GeneratedCode("wsdl", "4.6.1055.0"), DesignerCategory("code"), DebuggerStepThrough, WebServiceBinding(Name="IFileWebServiceHttpBinding", Namespace="http://velbelia.com/")]
    public class IFileWebService : SoapHttpClientProtocol
    {
        private SendOrPostCallback deleteFileOperationCompleted;

        private SendOrPostCallback queryMucShareFileListOperationCompleted;

        private SendOrPostCallback fetchBackMucShareDirectoryOperationCompleted;

        private SendOrPostCallback queryMucShareFileQuotaOperationCompleted;

        private SendOrPostCallback searchMucShareFileListByNameOperationCompleted;

        private SendOrPostCallback fetchBackMucShareFileOperationCompleted;

        private SendOrPostCallback saveDownloadFileInfo1OperationCompleted;

        private SendOrPostCallback getRowCountByReceiverOperationCompleted;

        private SendOrPostCallback queryMucShareFileTotalAndQuotaOperationCompleted;

        private SendOrPostCallback deleteFile1OperationCompleted;

        private SendOrPostCallback fetchBackP2PFileOperationCompleted;

        private SendOrPostCallback saveDownloadFileInfoOperationCompleted;

        private SendOrPostCallback saveUploadFileInfoOperationCompleted;

        public RequestSOAPHeader Authentication;

        public Auth Auth;

        internal Action<WebResponse> HandTokenAction;
        public IFileWebService()
        {
            string name = GetType().Name;
            string url;
            try
            {
                url = WinCommand.GetUrl(name);
                Url = url;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return;
            }
            if (url.StartsWith("https", StringComparison.CurrentCultureIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(RemoteCertificateValidate)), new RemoteCertificateValidationCallback(RemoteCertificateValidate));
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                AllowAutoRedirect = true;
            }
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
            var ret = base.GetWebResponse(request);
            if (HandTokenAction != null)
            {
                HandTokenAction(ret);
            }
            return ret;
        }

        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
        public event deleteFileCompletedEventHandler deleteFileCompleted;

        public event queryMucShareFileListCompletedEventHandler queryMucShareFileListCompleted;

        public event fetchBackMucShareDirectoryCompletedEventHandler fetchBackMucShareDirectoryCompleted;

        public event queryMucShareFileQuotaCompletedEventHandler queryMucShareFileQuotaCompleted;

        public event searchMucShareFileListByNameCompletedEventHandler searchMucShareFileListByNameCompleted;

        public event fetchBackMucShareFileCompletedEventHandler fetchBackMucShareFileCompleted;

        public event saveDownloadFileInfo1CompletedEventHandler saveDownloadFileInfo1Completed;

        public event getRowCountByReceiverCompletedEventHandler getRowCountByReceiverCompleted;

        public event queryMucShareFileTotalAndQuotaCompletedEventHandler queryMucShareFileTotalAndQuotaCompleted;

        public event deleteFile1CompletedEventHandler deleteFile1Completed;

        public event fetchBackP2PFileCompletedEventHandler fetchBackP2PFileCompleted;

        public event saveDownloadFileInfoCompletedEventHandler saveDownloadFileInfoCompleted;

        public event saveUploadFileInfoCompletedEventHandler saveUploadFileInfoCompleted;

        [SoapHeader("Authentication"), SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteFile([XmlElement(IsNullable=true)] string fileId)
        {
            Invoke("deleteFile", new object[]
			{
				fileId
			});
        }

        public IAsyncResult BegindeleteFile(string fileId, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("deleteFile", new object[]
			{
				fileId
			}, callback, asyncState);
        }

        public void EnddeleteFile(IAsyncResult asyncResult)
        {
            EndInvoke(asyncResult);
        }

        public void deleteFileAsync(string fileId)
        {
            this.deleteFileAsync(fileId, null);
        }

        public void deleteFileAsync(string fileId, object userState)
        {
            if (this.deleteFileOperationCompleted == null)
            {
                this.deleteFileOperationCompleted = new SendOrPostCallback(this.OndeleteFileOperationCompleted);
            }
            this.InvokeAsync("deleteFile", new object[]
			{
				fileId
			}, this.deleteFileOperationCompleted, userState);
        }

        private void OndeleteFileOperationCompleted(object arg)
        {
            if (this.deleteFileCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.deleteFileCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        [return: XmlArray("out", IsNullable = true), XmlArrayItem(Namespace = "http://DTO.service.file.webservice.impp.velbelia.com")]
        public FileInfoDTO[] queryMucShareFileList([XmlElement(IsNullable=true)] string mucJid, [XmlElement(IsNullable=true)] string by, [XmlElement(IsNullable=true)] string order, int firstResult, int maxResults)
        {
            object[] array = this.Invoke("queryMucShareFileList", new object[]
			{
				mucJid,
				by,
				order,
				firstResult,
				maxResults
			});
            return (FileInfoDTO[])array[0];
        }

        public IAsyncResult BeginqueryMucShareFileList(string mucJid, string by, string order, int firstResult, int maxResults, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("queryMucShareFileList", new object[]
			{
				mucJid,
				by,
				order,
				firstResult,
				maxResults
			}, callback, asyncState);
        }

        public FileInfoDTO[] EndqueryMucShareFileList(IAsyncResult asyncResult)
        {
            object[] array = this.EndInvoke(asyncResult);
            return (FileInfoDTO[])array[0];
        }

        public void queryMucShareFileListAsync(string mucJid, string by, string order, int firstResult, int maxResults)
        {
            this.queryMucShareFileListAsync(mucJid, by, order, firstResult, maxResults, null);
        }

        public void queryMucShareFileListAsync(string mucJid, string by, string order, int firstResult, int maxResults, object userState)
        {
            if (this.queryMucShareFileListOperationCompleted == null)
            {
                this.queryMucShareFileListOperationCompleted = new SendOrPostCallback(this.OnqueryMucShareFileListOperationCompleted);
            }
            this.InvokeAsync("queryMucShareFileList", new object[]
			{
				mucJid,
				by,
				order,
				firstResult,
				maxResults
			}, this.queryMucShareFileListOperationCompleted, userState);
        }

        private void OnqueryMucShareFileListOperationCompleted(object arg)
        {
            if (this.queryMucShareFileListCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.queryMucShareFileListCompleted(this, new queryMucShareFileListCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapHeader("Authentication"), SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void fetchBackMucShareDirectory([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string mucJid)
        {
            this.Invoke("fetchBackMucShareDirectory", new object[]
			{
				fileId,
				mucJid
			});
        }

        public IAsyncResult BeginfetchBackMucShareDirectory(string fileId, string mucJid, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("fetchBackMucShareDirectory", new object[]
			{
				fileId,
				mucJid
			}, callback, asyncState);
        }

        public void EndfetchBackMucShareDirectory(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void fetchBackMucShareDirectoryAsync(string fileId, string mucJid)
        {
            this.fetchBackMucShareDirectoryAsync(fileId, mucJid, null);
        }

        public void fetchBackMucShareDirectoryAsync(string fileId, string mucJid, object userState)
        {
            if (this.fetchBackMucShareDirectoryOperationCompleted == null)
            {
                this.fetchBackMucShareDirectoryOperationCompleted = new SendOrPostCallback(this.OnfetchBackMucShareDirectoryOperationCompleted);
            }
            this.InvokeAsync("fetchBackMucShareDirectory", new object[]
			{
				fileId,
				mucJid
			}, this.fetchBackMucShareDirectoryOperationCompleted, userState);
        }

        private void OnfetchBackMucShareDirectoryOperationCompleted(object arg)
        {
            if (this.fetchBackMucShareDirectoryCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.fetchBackMucShareDirectoryCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        [return: XmlElement("out", IsNullable = true)]
        public FileQuota queryMucShareFileQuota([XmlElement(IsNullable=true)] string mucJid)
        {
            object[] array = this.Invoke("queryMucShareFileQuota", new object[]
			{
				mucJid
			});
            return (FileQuota)array[0];
        }

        public IAsyncResult BeginqueryMucShareFileQuota(string mucJid, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("queryMucShareFileQuota", new object[]
			{
				mucJid
			}, callback, asyncState);
        }

        public FileQuota EndqueryMucShareFileQuota(IAsyncResult asyncResult)
        {
            object[] array = this.EndInvoke(asyncResult);
            return (FileQuota)array[0];
        }

        public void queryMucShareFileQuotaAsync(string mucJid)
        {
            this.queryMucShareFileQuotaAsync(mucJid, null);
        }

        public void queryMucShareFileQuotaAsync(string mucJid, object userState)
        {
            if (this.queryMucShareFileQuotaOperationCompleted == null)
            {
                this.queryMucShareFileQuotaOperationCompleted = new SendOrPostCallback(this.OnqueryMucShareFileQuotaOperationCompleted);
            }
            this.InvokeAsync("queryMucShareFileQuota", new object[]
			{
				mucJid
			}, this.queryMucShareFileQuotaOperationCompleted, userState);
        }

        private void OnqueryMucShareFileQuotaOperationCompleted(object arg)
        {
            if (this.queryMucShareFileQuotaCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.queryMucShareFileQuotaCompleted(this, new queryMucShareFileQuotaCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        [return: XmlArray("out", IsNullable = true), XmlArrayItem(Namespace = "http://DTO.service.file.webservice.impp.velbelia.com")]
        public FileInfoDTO[] searchMucShareFileListByName([XmlElement(IsNullable=true)] string mucJid, [XmlElement(IsNullable=true)] string name, [XmlElement(IsNullable=true)] string order, int firstResult, int maxResults)
        {
            object[] array = this.Invoke("searchMucShareFileListByName", new object[]
			{
				mucJid,
				name,
				order,
				firstResult,
				maxResults
			});
            return (FileInfoDTO[])array[0];
        }

        public IAsyncResult BeginsearchMucShareFileListByName(string mucJid, string name, string order, int firstResult, int maxResults, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("searchMucShareFileListByName", new object[]
			{
				mucJid,
				name,
				order,
				firstResult,
				maxResults
			}, callback, asyncState);
        }

        public FileInfoDTO[] EndsearchMucShareFileListByName(IAsyncResult asyncResult)
        {
            object[] array = this.EndInvoke(asyncResult);
            return (FileInfoDTO[])array[0];
        }

        public void searchMucShareFileListByNameAsync(string mucJid, string name, string order, int firstResult, int maxResults)
        {
            this.searchMucShareFileListByNameAsync(mucJid, name, order, firstResult, maxResults, null);
        }

        public void searchMucShareFileListByNameAsync(string mucJid, string name, string order, int firstResult, int maxResults, object userState)
        {
            if (this.searchMucShareFileListByNameOperationCompleted == null)
            {
                this.searchMucShareFileListByNameOperationCompleted = new SendOrPostCallback(this.OnsearchMucShareFileListByNameOperationCompleted);
            }
            this.InvokeAsync("searchMucShareFileListByName", new object[]
			{
				mucJid,
				name,
				order,
				firstResult,
				maxResults
			}, this.searchMucShareFileListByNameOperationCompleted, userState);
        }

        private void OnsearchMucShareFileListByNameOperationCompleted(object arg)
        {
            if (this.searchMucShareFileListByNameCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.searchMucShareFileListByNameCompleted(this, new searchMucShareFileListByNameCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void fetchBackMucShareFile([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string mucJid)
        {
            this.Invoke("fetchBackMucShareFile", new object[]
			{
				fileId,
				mucJid
			});
        }

        public IAsyncResult BeginfetchBackMucShareFile(string fileId, string mucJid, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("fetchBackMucShareFile", new object[]
			{
				fileId,
				mucJid
			}, callback, asyncState);
        }

        public void EndfetchBackMucShareFile(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void fetchBackMucShareFileAsync(string fileId, string mucJid)
        {
            this.fetchBackMucShareFileAsync(fileId, mucJid, null);
        }

        public void fetchBackMucShareFileAsync(string fileId, string mucJid, object userState)
        {
            if (this.fetchBackMucShareFileOperationCompleted == null)
            {
                this.fetchBackMucShareFileOperationCompleted = new SendOrPostCallback(this.OnfetchBackMucShareFileOperationCompleted);
            }
            this.InvokeAsync("fetchBackMucShareFile", new object[]
			{
				fileId,
				mucJid
			}, this.fetchBackMucShareFileOperationCompleted, userState);
        }

        private void OnfetchBackMucShareFileOperationCompleted(object arg)
        {
            if (this.fetchBackMucShareFileCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.fetchBackMucShareFileCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void saveDownloadFileInfo1([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string receiver, [XmlElement(IsNullable=true)] string in2)
        {
            this.Invoke("saveDownloadFileInfo1", new object[]
			{
				fileId,
				receiver,
				in2
			});
        }

        public IAsyncResult BeginsaveDownloadFileInfo1(string fileId, string receiver, string in2, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("saveDownloadFileInfo1", new object[]
			{
				fileId,
				receiver,
				in2
			}, callback, asyncState);
        }

        public void EndsaveDownloadFileInfo1(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void saveDownloadFileInfo1Async(string fileId, string receiver, string in2)
        {
            this.saveDownloadFileInfo1Async(fileId, receiver, in2, null);
        }

        public void saveDownloadFileInfo1Async(string fileId, string receiver, string in2, object userState)
        {
            if (this.saveDownloadFileInfo1OperationCompleted == null)
            {
                this.saveDownloadFileInfo1OperationCompleted = new SendOrPostCallback(this.OnsaveDownloadFileInfo1OperationCompleted);
            }
            this.InvokeAsync("saveDownloadFileInfo1", new object[]
			{
				fileId,
				receiver,
				in2
			}, this.saveDownloadFileInfo1OperationCompleted, userState);
        }

        private void OnsaveDownloadFileInfo1OperationCompleted(object arg)
        {
            if (this.saveDownloadFileInfo1Completed != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.saveDownloadFileInfo1Completed(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapHeader("Authentication"), SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("out")]
        public int getRowCountByReceiver([XmlElement(IsNullable=true)] string receiver)
        {
            object[] array = this.Invoke("getRowCountByReceiver", new object[]
			{
				receiver
			});
            return (int)array[0];
        }

        public IAsyncResult BegingetRowCountByReceiver(string receiver, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getRowCountByReceiver", new object[]
			{
				receiver
			}, callback, asyncState);
        }

        public int EndgetRowCountByReceiver(IAsyncResult asyncResult)
        {
            object[] array = this.EndInvoke(asyncResult);
            return (int)array[0];
        }

        public void getRowCountByReceiverAsync(string receiver)
        {
            this.getRowCountByReceiverAsync(receiver, null);
        }

        public void getRowCountByReceiverAsync(string receiver, object userState)
        {
            if (this.getRowCountByReceiverOperationCompleted == null)
            {
                this.getRowCountByReceiverOperationCompleted = new SendOrPostCallback(this.OngetRowCountByReceiverOperationCompleted);
            }
            this.InvokeAsync("getRowCountByReceiver", new object[]
			{
				receiver
			}, this.getRowCountByReceiverOperationCompleted, userState);
        }

        private void OngetRowCountByReceiverOperationCompleted(object arg)
        {
            if (this.getRowCountByReceiverCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.getRowCountByReceiverCompleted(this, new getRowCountByReceiverCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        [return: XmlElement("out", IsNullable = true)]
        public ShareFileTotalAndQuotaDTO queryMucShareFileTotalAndQuota([XmlElement(IsNullable=true)] string mucJid)
        {
            object[] array = this.Invoke("queryMucShareFileTotalAndQuota", new object[]
			{
				mucJid
			});
            return (ShareFileTotalAndQuotaDTO)array[0];
        }

        public IAsyncResult BeginqueryMucShareFileTotalAndQuota(string mucJid, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("queryMucShareFileTotalAndQuota", new object[]
			{
				mucJid
			}, callback, asyncState);
        }

        public ShareFileTotalAndQuotaDTO EndqueryMucShareFileTotalAndQuota(IAsyncResult asyncResult)
        {
            object[] array = this.EndInvoke(asyncResult);
            return (ShareFileTotalAndQuotaDTO)array[0];
        }

        public void queryMucShareFileTotalAndQuotaAsync(string mucJid)
        {
            this.queryMucShareFileTotalAndQuotaAsync(mucJid, null);
        }

        public void queryMucShareFileTotalAndQuotaAsync(string mucJid, object userState)
        {
            if (this.queryMucShareFileTotalAndQuotaOperationCompleted == null)
            {
                this.queryMucShareFileTotalAndQuotaOperationCompleted = new SendOrPostCallback(this.OnqueryMucShareFileTotalAndQuotaOperationCompleted);
            }
            this.InvokeAsync("queryMucShareFileTotalAndQuota", new object[]
			{
				mucJid
			}, this.queryMucShareFileTotalAndQuotaOperationCompleted, userState);
        }

        private void OnqueryMucShareFileTotalAndQuotaOperationCompleted(object arg)
        {
            if (this.queryMucShareFileTotalAndQuotaCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.queryMucShareFileTotalAndQuotaCompleted(this, new queryMucShareFileTotalAndQuotaCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void deleteFile1([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string domain)
        {
            this.Invoke("deleteFile1", new object[]
			{
				fileId,
				domain
			});
        }

        public IAsyncResult BegindeleteFile1(string fileId, string domain, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("deleteFile1", new object[]
			{
				fileId,
				domain
			}, callback, asyncState);
        }

        public void EnddeleteFile1(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void deleteFile1Async(string fileId, string domain)
        {
            this.deleteFile1Async(fileId, domain, null);
        }

        public void deleteFile1Async(string fileId, string domain, object userState)
        {
            if (this.deleteFile1OperationCompleted == null)
            {
                this.deleteFile1OperationCompleted = new SendOrPostCallback(this.OndeleteFile1OperationCompleted);
            }
            this.InvokeAsync("deleteFile1", new object[]
			{
				fileId,
				domain
			}, this.deleteFile1OperationCompleted, userState);
        }

        private void OndeleteFile1OperationCompleted(object arg)
        {
            if (this.deleteFile1Completed != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.deleteFile1Completed(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void fetchBackP2PFile([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string sender, [XmlElement(IsNullable=true)] string receiver)
        {
            this.Invoke("fetchBackP2PFile", new object[]
			{
				fileId,
				sender,
				receiver
			});
        }

        public IAsyncResult BeginfetchBackP2PFile(string fileId, string sender, string receiver, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("fetchBackP2PFile", new object[]
			{
				fileId,
				sender,
				receiver
			}, callback, asyncState);
        }

        public void EndfetchBackP2PFile(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void fetchBackP2PFileAsync(string fileId, string sender, string receiver)
        {
            this.fetchBackP2PFileAsync(fileId, sender, receiver, null);
        }

        public void fetchBackP2PFileAsync(string fileId, string sender, string receiver, object userState)
        {
            if (this.fetchBackP2PFileOperationCompleted == null)
            {
                this.fetchBackP2PFileOperationCompleted = new SendOrPostCallback(this.OnfetchBackP2PFileOperationCompleted);
            }
            this.InvokeAsync("fetchBackP2PFile", new object[]
			{
				fileId,
				sender,
				receiver
			}, this.fetchBackP2PFileOperationCompleted, userState);
        }

        private void OnfetchBackP2PFileOperationCompleted(object arg)
        {
            if (this.fetchBackP2PFileCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.fetchBackP2PFileCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void saveDownloadFileInfo([XmlElement(IsNullable=true)] string fileId, [XmlElement(IsNullable=true)] string receiver)
        {
            this.Invoke("saveDownloadFileInfo", new object[]
			{
				fileId,
				receiver
			});
        }

        public IAsyncResult BeginsaveDownloadFileInfo(string fileId, string receiver, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("saveDownloadFileInfo", new object[]
			{
				fileId,
				receiver
			}, callback, asyncState);
        }

        public void EndsaveDownloadFileInfo(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void saveDownloadFileInfoAsync(string fileId, string receiver)
        {
            this.saveDownloadFileInfoAsync(fileId, receiver, null);
        }

        public void saveDownloadFileInfoAsync(string fileId, string receiver, object userState)
        {
            if (this.saveDownloadFileInfoOperationCompleted == null)
            {
                this.saveDownloadFileInfoOperationCompleted = new SendOrPostCallback(this.OnsaveDownloadFileInfoOperationCompleted);
            }
            this.InvokeAsync("saveDownloadFileInfo", new object[]
			{
				fileId,
				receiver
			}, this.saveDownloadFileInfoOperationCompleted, userState);
        }

        private void OnsaveDownloadFileInfoOperationCompleted(object arg)
        {
            if (this.saveDownloadFileInfoCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.saveDownloadFileInfoCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        [SoapDocumentMethod("", RequestNamespace = "http://velbelia.com/", ResponseNamespace = "http://velbelia.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped), SoapHeader("Authentication")]
        public void saveUploadFileInfo([XmlElement(IsNullable = true)] FileInfoDTO fileInfo)
        {
            this.Invoke("saveUploadFileInfo", new object[]
			{
				fileInfo
			});
        }

        public IAsyncResult BeginsaveUploadFileInfo(FileInfoDTO fileInfo, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("saveUploadFileInfo", new object[]
			{
				fileInfo
			}, callback, asyncState);
        }

        public void EndsaveUploadFileInfo(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        public void saveUploadFileInfoAsync(FileInfoDTO fileInfo)
        {
            this.saveUploadFileInfoAsync(fileInfo, null);
        }

        public void saveUploadFileInfoAsync(FileInfoDTO fileInfo, object userState)
        {
            if (this.saveUploadFileInfoOperationCompleted == null)
            {
                this.saveUploadFileInfoOperationCompleted = new SendOrPostCallback(this.OnsaveUploadFileInfoOperationCompleted);
            }
            this.InvokeAsync("saveUploadFileInfo", new object[]
			{
				fileInfo
			}, this.saveUploadFileInfoOperationCompleted, userState);
        }

        private void OnsaveUploadFileInfoOperationCompleted(object arg)
        {
            if (this.saveUploadFileInfoCompleted != null)
            {
                InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.saveUploadFileInfoCompleted(this, new AsyncCompletedEventArgs(invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
    }
}
