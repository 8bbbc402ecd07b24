/*
 * Handles browser-initiated file downloads from CEF. DownloadStart extracts a bracketed file ID
 * from the URL and drops repeated requests for the same ID. It then shows a confirmation dialog
 * and, on OK, adds a progress control to one shared download-list window, registering it under
 * CEF's download ID. DownloadProgress finds that registration by the same ID, records the latest
 * browser, item and callback, and forwards them to the control. It also marks completion times
 * that DownloadStart uses to filter repeats.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Interface;
using IMPP.Interface.FileDownload;
using System.Diagnostics;
using Xilium.CefGlue;
using IMPP.Client.control;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// Status values for FileDownloadArgs.FileDownloadState.
        /// </summary>
        None,//无
        Downloading,//下载中
        Downloaded,//已下载
        Failure,//下载失败
        Removed,//取消下载
        Completed,//下载完成
        DownloadError,//下载出错
        Pause,//暂停
        Uncompleted//未完成
    }

    /// <summary>
    /// Plain data record describing one download's identity, paths, timing, progress and state.
    /// </summary>
    [Serializable]
    public class FileDownloadArgs
    {
        /// <summary>
        /// 下载文件唯一ID
        /// </summary>
        public Guid FileGuid { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 远程文件地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 本地文件地址
        /// </summary>
        public string LocalPath { get; set; }
        /// <summary>
        /// 已下载百分比
        /// </summary>
        public int PercentComplete { get; set; }
        /// <summary>
        /// 已下载大小
        /// </summary>
        public long ReceivedBytes { get; set; }
        /// <summary>
        /// 文件总大小
        /// </summary>
        public long TotalBytes { get; set; }
        /// <summary>
        /// 当前速度
        /// </summary>
        public long CurrentSpeed { get; set; }
        /// <summary>
        /// 当前下载状态
        /// </summary>
        public DownloadState FileDownloadState { get; set; }
    }

    /// <summary>
    /// Holds a single download-list window created once when the type is first used, shared by
    /// every PluginFileDownload instance.
    /// </summary>
    public class PluginFileDownloadManager
    {
        private static readonly FrmFileDownloadList _fileDownloadListForm = new FrmFileDownloadList();
        public static FrmFileDownloadList FileDownloadListForm
        {
            get { return _fileDownloadListForm; }
        }
    }

    public class PluginFileDownload:IPluginFileDownload
    {
        /// <summary>
        /// Links a CEF download ID to its progress control and the most recent CEF objects reported
        /// for it.
        /// </summary>
        private class CefDownloadAgrs
        {
            public uint DownloadId { get; set; }
            public UC_FileDownload DownloadCtrl { get; set; }
            public CefBrowser Browser { get; set; }
            public CefDownloadItem DownloadItem { get; set; }
            public CefDownloadItemCallback Callback { get; set; }
        }

        /// <summary>
        /// Entries are added on each accepted download and not removed in this class.
        /// </summary>
        private readonly List<CefDownloadAgrs> _downloadCtrlList = new List<CefDownloadAgrs>();
        /// <summary>
        /// Bracketed ID of the last download request that passed the repeat checks, whether or not
        /// its dialog was confirmed.
        /// </summary>
        private string _fileID = string.Empty;
        private DateTime _startTime;
        /// <summary>
        /// Single flag for the last ID only, not per download; DownloadProgress sets it when any
        /// tracked item completes.
        /// </summary>
        private bool _isCompeleted;
        private DateTime _compeletedTime;


    

        public void DownloadStart(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback)
        {
            var frm = new FrmFileDownloadNew(suggestedName);
            try
            {
                // fileId runs from the first "[" to the last "]" inclusive. For example,
                // "x/f[ab12]y" gives "[ab12]". If a bracket is missing, Substring typically
                // throws; the empty catch swallows that, skips the repeat checks and still shows
                // the dialog.
                var index = downloadItem.Url.IndexOf("[");
                var lastIndex = downloadItem.Url.LastIndexOf("]");
                var fileId = downloadItem.Url.Substring(index, lastIndex - index + 1);
                // The same ID within one second of the last dialog result is dropped.
                if (Math.Abs((_startTime - DateTime.Now).TotalSeconds) < 1 && _fileID == fileId)
                {
                    return;
                }

                // For the same ID, the request is ignored while the previous one has not
                // completed, or within one second of its completion.
                if (_fileID == fileId)
                {
                    var time = DateTime.Now;
                    if (!_isCompeleted)
                    {
                        return;
                    }
                         
                    if (Math.Abs((_compeletedTime - time).TotalSeconds) < 1)
                    {
                        return;
                    }
                }

                // Recorded before the dialog, so a cancelled request still counts for later repeat
                // checks.
                _fileID = fileId;
                _isCompeleted = false;
            }
            catch (Exception)
            {
                
            }

            // ShowDialog blocks until the user answers. On OK the callback goes to the list window
            // with the new control, and the control is registered under CEF's download ID so
            // DownloadProgress can find it.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _startTime = DateTime.Now;
                var frmList = PluginFileDownloadManager.FileDownloadListForm;
                frmList.Show();
                frmList.IsShow = true;
                var downloadCtrl = new UC_FileDownload(frm.DownloadArgs);
                frmList.AddControl(downloadCtrl, callback);
                var cefDownloadArgs = new CefDownloadAgrs
                {
                    DownloadId = downloadItem.Id,
                    DownloadCtrl = downloadCtrl
                };
                _downloadCtrlList.Add(cefDownloadArgs);
            }
            else
            {
                // Updated on cancel too, so a repeat within one second is dropped as well.
                _startTime = DateTime.Now;
            }
        
            
    }

    public void DownloadProgress(CefBrowser browser, CefDownloadItem downloadItem, CefDownloadItemCallback callback)
    {
        // Downloads that were never confirmed have no entry and are ignored.
        var cefDownloadArgs = _downloadCtrlList.Find((p) => p.DownloadId == downloadItem.Id);
        if (cefDownloadArgs != null)
        {
            // The latest objects are stored on every update, replacing the previous ones.
            cefDownloadArgs.Browser = browser;
            cefDownloadArgs.DownloadItem = downloadItem;
            cefDownloadArgs.Callback = callback;
            var frm = PluginFileDownloadManager.FileDownloadListForm;
            if (cefDownloadArgs.DownloadCtrl != null)
            {
                // Sets the shared completion flag and time that DownloadStart checks for repeats
                // of the last ID.
                if (downloadItem != null && downloadItem.IsComplete)//已下载完成
                {
                    _isCompeleted = true;
                    _compeletedTime = DateTime.Now;
                }
                cefDownloadArgs.DownloadCtrl.Process(cefDownloadArgs.Browser, cefDownloadArgs.DownloadItem, cefDownloadArgs.Callback);
            }
            else
            {
                // With no control to report to, the download is cancelled and the CEF objects are
                // disposed.
                if (cefDownloadArgs.Callback != null)
                {
                    cefDownloadArgs.Callback.Cancel();
                    cefDownloadArgs.Callback.Dispose();
                }
                if (cefDownloadArgs.DownloadItem != null)
                {
                    cefDownloadArgs.DownloadItem.Dispose();
                }
            }
        }
    }
    }
}
