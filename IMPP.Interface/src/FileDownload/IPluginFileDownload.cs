using Xilium.CefGlue;

namespace IMPP.Interface.FileDownload
{
    /// <summary>The client's handling of the downloads of a plug-in's browser page (AppContextManager.CreateFileDownload).</summary>
    public interface IPluginFileDownload
    {
        void DownloadStart(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback);

        void DownloadProgress(CefBrowser browser, CefDownloadItem downloadItem, CefDownloadItemCallback callback);
    }
}
