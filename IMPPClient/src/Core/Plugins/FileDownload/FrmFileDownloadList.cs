/*
 * Shows a window of file download items and keeps their records saved through
 * ConfigPluginsDownload. On construction it loads the saved records and adds one UC_FileDownload
 * per record to the top of a flow panel. Later, a completed download, a deleted item or clearing
 * finished items updates the shared _fileDownloadList and saves it again. When the user closes the
 * form it is only hidden and IsShow is cleared, so the instance and its controls persist.
 * AddControl may be called from another thread and marshals panel changes to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Framework.Config;
using Xilium.CefGlue;
using Utilities.Lib.Base.NLog;
using IMPP.UI;
using IMPP.UI.SkinControl;



namespace IMPP.Client.Core.Plugins.FileDownload
{
    public partial class FrmFileDownloadList : CCSkinMain
    {
        /// <summary>
        /// 当前页面是否显示
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// Working copy of the saved records; every handler edits this list and saves it whole.
        /// </summary>
        private List<FileDownloadArgs> _fileDownloadList;



        #region ***onstructor

        public FrmFileDownloadList()
        {
            InitializeComponent();

            // 重写滚动条宽度
            downloadPanel.Width = Width + 5;

            // Runs after InitializeComponent because AddControl needs downloadPanel to exist.
            LoadHistoryData();
        }
        #endregion

        #region ==Event

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFileDownloadList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled; other close reasons let the form close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                IsShow = false;
                Hide();
            }
        }
        #endregion

        #region &&&Private

        /// <summary>
        /// 加载历史下载数据
        /// </summary>
        private void LoadHistoryData()
        {
            // Set before the try so the list is never null, even if loading throws.
            _fileDownloadList = new List<FileDownloadArgs>();
            try
            {
                List<FileDownloadArgs> list = ConfigPluginsDownload.GetFileDownloadList();
                if (list != null)
                {
                    // The loaded list becomes the working list, so loaded items are already in it
                    // and are not added again here.
                    _fileDownloadList = list;
                    foreach (var itm in list)
                    {
                        UC_FileDownload fileDownload = new UC_FileDownload(itm);
                        AddControl(fileDownload);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        #endregion

        #region ***Public
        /// <summary>
        /// 添加下载控件
        /// </summary>
        /// <param name="download"></param>
        /// <param name="callback"></param>
        public void AddControl(UC_FileDownload download, CefBeforeDownloadCallback callback = null)
        {
            // Handlers are attached on the calling thread, before the control is placed on the
            // panel.
            download.FileDownloadCompletedEvent += new UC_FileDownload.FileDownloadCompletedHandler(download_FileDownloadCompletedEvent);
            download.FileDeleteEvent += new UC_FileDownload.FileDeleteHandler(download_FileDeleteEvent);
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    downloadPanel.Controls.Add(download);
                    // Index 0 puts the newest item first in the flow panel.
                    this.downloadPanel.Controls.SetChildIndex(download, 0);
                }));
            }
            else
            {
                downloadPanel.Controls.Add(download);
                this.downloadPanel.Controls.SetChildIndex(download, 0);
            }
            if (callback != null)
            {
                // Tells CEF to save to the item's LocalPath; false means no save dialog is shown.
                callback.Continue(download.FileDownloadArgs.LocalPath, false);
            }
            if (InvokeRequired) Invoke(new Action(this.Activate)); else this.Activate();
        }
        #endregion

        #region ***Event

        private void download_FileDownloadCompletedEvent(FileDownloadArgs args)
        {
            if (_fileDownloadList != null)
            {
                // The completed download's args are appended, then the whole list is saved.
                _fileDownloadList.Add(args);
                ConfigPluginsDownload.SaveFileDownloadList(_fileDownloadList);
            }
        }

        private void download_FileDeleteEvent(UC_FileDownload fileDownload)
        {
            if (fileDownload != null)
            {
                downloadPanel.Controls.Remove(fileDownload);
                fileDownload.Dispose();
                // Every record with this FileGuid is removed, not just the first.
                _fileDownloadList.RemoveAll(p => p.FileGuid == fileDownload.FileDownloadArgs.FileGuid);
                ConfigPluginsDownload.SaveFileDownloadList(_fileDownloadList);
            }
        }

        private void btnClearList_Click(object sender, EventArgs e)
        {
            if (downloadPanel.Controls.Count > 0)
            {
                // Loops backwards so removing a control does not shift the indexes still to be
                // visited.
                for (int i = downloadPanel.Controls.Count - 1; i >= 0; i--)
                {
                    // The cast expects each panel child to be a UC_FileDownload, as added by
                    // AddControl.
                    UC_FileDownload fileDownload = (UC_FileDownload)downloadPanel.Controls[i];
                    // Items that are Uncompleted or Pause are kept; any other state is cleared.
                    if (fileDownload.FileDownloadArgs.FileDownloadState != DownloadState.Uncompleted &&
                        fileDownload.FileDownloadArgs.FileDownloadState != DownloadState.Pause)
                    {
                        _fileDownloadList.RemoveAll(p => p.FileGuid == fileDownload.FileDownloadArgs.FileGuid);

                        downloadPanel.Controls.Remove(fileDownload);
                        fileDownload.Dispose();
                    }
                }
                // Saved once after the loop, even when nothing was removed.
                ConfigPluginsDownload.SaveFileDownloadList(_fileDownloadList);
            }
        }

        private void btnNewDownload_Click(object sender, EventArgs e)
        {
            // Opens modally; the button that triggers this is hidden by the designer setup.
            FrmHtmlFileDownloadDemo frmHtmlFileDownload = new FrmHtmlFileDownloadDemo();
            frmHtmlFileDownload.ShowDialog();
        }
        #endregion
    }
}
