using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Interface;
using IMPP.Interface.FileDownload;
using System.Diagnostics;
using Xilium.CefGlue;
using IMPP.Client.control;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadState
    {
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

    public class PluginFileDownloadManager
    {
        /// <summary>
        /// One list window is created when the class is first used and shared by every download.
        /// </summary>
        private static readonly FrmFileDownloadList _fileDownloadListForm = new FrmFileDownloadList();
        public static FrmFileDownloadList FileDownloadListForm
        {
            get { return _fileDownloadListForm; }
        }
    }

    public class PluginFileDownload:IPluginFileDownload
    {
        private class CefDownloadAgrs
        {
            public uint DownloadId { get; set; }
            public UC_FileDownload DownloadCtrl { get; set; }
            public CefBrowser Browser { get; set; }
            public CefDownloadItem DownloadItem { get; set; }
            public CefDownloadItemCallback Callback { get; set; }
        }

        /// <summary>
        /// Entries are added on start and never removed.
        /// </summary>
        private readonly List<CefDownloadAgrs> _downloadCtrlList = new List<CefDownloadAgrs>();
        private string _fileID = string.Empty;
        private DateTime _startTime;
        private bool _isCompeleted;
        private DateTime _compeletedTime;


    

        public void DownloadStart(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback)
        {
            var frm = new FrmFileDownloadNew(suggestedName);
            try
            {
                // Throws when the URL has no "[...]" part, and the catch then skips the duplicate
                // checks.
                var index = downloadItem.Url.IndexOf("[");
                var lastIndex = downloadItem.Url.LastIndexOf("]");
                var fileId = downloadItem.Url.Substring(index, lastIndex - index + 1);
                // A repeat start for the same id within one second of the last start is ignored.
                if (Math.Abs((_startTime - DateTime.Now).TotalSeconds) < 1 && _fileID == fileId)
                {
                    return;
                }

                if (_fileID == fileId)
                {
                    var time = DateTime.Now;
                    // The same file is blocked while its earlier download is not complete, and for
                    // one second after it completes.
                    if (!_isCompeleted)
                    {
                        return;
                    }
                         
                    if (Math.Abs((_compeletedTime - time).TotalSeconds) < 1)
                    {
                        return;
                    }
                }

                _fileID = fileId;
                _isCompeleted = false;
            }
            catch (Exception)
            {
                
            }

            // ShowDialog blocks the calling thread until the user closes the dialog.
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
                // A cancel also resets the start time, so a quick repeat is still ignored.
                _startTime = DateTime.Now;
            }
        
            
    }

    public void DownloadProgress(CefBrowser browser, CefDownloadItem downloadItem, CefDownloadItemCallback callback)
    {
        // Progress for downloads the user declined matches no entry and is ignored.
        var cefDownloadArgs = _downloadCtrlList.Find((p) => p.DownloadId == downloadItem.Id);
        if (cefDownloadArgs != null)
        {
            cefDownloadArgs.Browser = browser;
            cefDownloadArgs.DownloadItem = downloadItem;
            cefDownloadArgs.Callback = callback;
            var frm = PluginFileDownloadManager.FileDownloadListForm;
            if (cefDownloadArgs.DownloadCtrl != null)
            {
                if (downloadItem != null && downloadItem.IsComplete)//已下载完成
                {
                    // Shared flag: any completed download marks the last started file as complete.
                    _isCompeleted = true;
                    _compeletedTime = DateTime.Now;
                }
                cefDownloadArgs.DownloadCtrl.Process(cefDownloadArgs.Browser, cefDownloadArgs.DownloadItem, cefDownloadArgs.Callback);
            }
            else
            {
                // An entry without a control has its download cancelled and its CEF objects
                // released.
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

    /// <summary>
    /// 新建下载对话框：显示网页建议的文件名，由用户选定保存位置；确定后 DownloadArgs 为这次下载的参数。
    /// </summary>
    public class FrmFileDownloadNew : CCSkinMain
    {
        private readonly TextBox _txtFileName = new TextBox();
        private readonly TextBox _txtFolder = new TextBox();

        public FileDownloadArgs DownloadArgs { get; private set; }

        public FrmFileDownloadNew(string suggestedName)
        {
            Text = "新建下载任务";
            Size = new Size(420, 190);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            CanResize = false;

            var lblName = new Label { Text = "文件名：", Location = new Point(15, 45), AutoSize = true };
            _txtFileName.Text = suggestedName;
            _txtFileName.SetBounds(80, 42, 315, 21);
            var lblFolder = new Label { Text = "下载到：", Location = new Point(15, 80), AutoSize = true };
            _txtFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            _txtFolder.SetBounds(80, 77, 250, 21);
            var btnBrowse = new Button { Text = "浏览", Bounds = new Rectangle(335, 76, 60, 23) };
            btnBrowse.Click += btnBrowse_Click;
            var btnOK = new Button { Text = "下载", Bounds = new Rectangle(245, 120, 70, 26) };
            btnOK.Click += btnOK_Click;
            var btnCancel = new Button { Text = "取消", Bounds = new Rectangle(325, 120, 70, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblName, _txtFileName, lblFolder, _txtFolder, btnBrowse, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = _txtFolder.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _txtFolder.Text = dlg.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string fileName = _txtFileName.Text.Trim();
            if (fileName.Length == 0 || !System.IO.Directory.Exists(_txtFolder.Text))
            {
                MessageBoxEx.Show("请填写文件名并选择已存在的下载位置。", "提示");
                return;
            }
            DownloadArgs = new FileDownloadArgs
            {
                FileGuid = Guid.NewGuid(),
                FileName = fileName,
                LocalPath = System.IO.Path.Combine(_txtFolder.Text, fileName),
                FileDownloadState = DownloadState.None
            };
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 删除下载任务的确认框：未完成的任务提示将取消下载（断网时提示下载已出错），完成的任务可勾选同时删除
    /// 本地文件（IsDeleteFile）。
    /// </summary>
    public class FrmFileMessagexBox : CCSkinMain
    {
        private readonly CheckBox _chkDeleteFile = new CheckBox();

        public bool IsDeleteFile
        {
            get { return _chkDeleteFile.Checked; }
        }

        public FrmFileMessagexBox(DownloadState state)
        {
            Text = "提示";
            Size = new Size(340, 170);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            CanResize = false;

            string message;
            switch (state)
            {
                case DownloadState.Completed:
                    message = "确定要删除该下载任务吗？";
                    break;
                case DownloadState.DownloadError:
                    message = "下载已出错，确定要删除该下载任务吗？";
                    break;
                default:
                    message = "文件正在下载，删除将取消下载，确定要删除吗？";
                    break;
            }
            var lblMessage = new Label { Text = message, Bounds = new Rectangle(20, 45, 300, 20) };
            _chkDeleteFile.Text = "同时删除本地文件";
            _chkDeleteFile.Bounds = new Rectangle(20, 72, 200, 20);
            _chkDeleteFile.Checked = state != DownloadState.Completed;
            var btnOK = new Button { Text = "确定", Bounds = new Rectangle(165, 100, 70, 26), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Bounds = new Rectangle(245, 100, 70, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblMessage, _chkDeleteFile, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
