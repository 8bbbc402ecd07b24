/*
 * Shows a work group's file search results as a vertical list of file controls, paged 20 at a
 * time. The embedded query control raises QueryFileCompletedEvent with each batch, and this form
 * appends or replaces rows and resizes the list panel. When more files remain, it adds a load-more
 * control at the bottom, and that control's request advances _startRows. The parent chat room's
 * upload, fetch-back, delete and download events keep rows and the file-count label in step. These
 * subscriptions are made in the constructor and removed only in FrmDispose, so FrmDispose must be
 * called when the form is done.
 */
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Helper.Utils;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Common;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 工作组中的文件查询窗口
    /// </summary>
    public partial class frmWorkGroupFileQuery : CCSkinMain
    {
        /// <summary>
        /// 列子项component高度
        /// </summary>
        private const int _subItemHeight = 78;

        /// <summary>
        /// 组底部高度
        /// </summary>
        private const int _groupBottomHeight = 25;

        /// <summary>
        /// 保持原聊天窗口
        /// </summary>
        private frmReserveChatRoom _parentChatRoom;

        /// <summary>
        /// 是否管理员角色
        /// </summary>
        private bool _isManagerRole;

        /// <summary>
        /// 共享文件总数
        /// </summary>
        private int _serverFilesCount;

        /// <summary>
        /// 当前共享文件数
        /// </summary>
        private int _filesCount;

        /// <summary>
        /// 请求起始页
        /// </summary>
        private int _startRows;

        /// <summary>
        /// 每次请求页数
        /// </summary>
        private const int _queryCount = 20;

        /// <summary>
        /// 滚动加载数据组件
        /// </summary>
        private UC_WorkGroupFileListMore _fileListMore = new UC_WorkGroupFileListMore();

        /// <summary>
        /// 删除文件请求完成
        /// </summary>
        public event FileDeleteCompletedHandler FileDeleteCompleted;

        /// <summary>
        /// InitializeComponent must run first, because it creates the panel and the query control
        /// used below. InitFuzzyQuery must run before its frmFileQuery events are subscribed,
        /// because the designer leaves frmFileQuery null. _serverFilesCount is set here from the
        /// server once, and later compared with the listed count by LoadMoreDataPanel.
        /// </summary>
        public frmWorkGroupFileQuery(frmReserveChatRoom parentChatRoom, bool isManagerRole)
        {
            InitializeComponent();
            this._parentChatRoom = parentChatRoom;
            this._parentChatRoom.FileUploadCompleted += new frmChatRoom.FileUploadCompletedHandler(_parentChatRoom_FileUploadCompleted);
            this._parentChatRoom.FileFetchBackCompleted += new frmChatRoom.FileFetchBackCompletedHandler(_parentChatRoom_FileFetchBackCompleted);
            { this._parentChatRoom.SyncDeleteFileCompletedEvent += new SyncDeleteFileHandler(_parentChatRoom_SyncDeleteFileCompletedEvent); this._parentChatRoom.SyncDownLoadFileCompletedEvnet += new SyncDownLoadFileHandler(_parentChatRoom_SyncDownLoadFileCompletedEvnet); this._isManagerRole = isManagerRole; this.flowLayoutPnl.FlowDirection = FlowDirection.TopDown; this.flowLayoutPnl.AutoScroll = true; this.flowLayoutPnl.WrapContents = false; this.flowLayoutPnl.HorizontalScroll.Visible = false; this.ucFileQuery1.InitFuzzyQuery(parentChatRoom, isManagerRole); this.ucFileQuery1.frmFileQuery.QueryFileCompletedEvent += new QueryFileCompletedHandler(FrmFileQuery_QueryFileCompletedEvent); this.ucFileQuery1.frmFileQuery.CearFileEvent += new CearFileHandler(FrmFileQuery_CearFileEvent); this._fileListMore.SearchMoreData += new UC_WorkGroupFileListMore.SearchMoreDataHandler(_fileListMore_SearchMoreData); this._serverFilesCount = GetFileCount(); }
        }

        #region 对子控件事件的处理
    ///<summary>
    ///文件查询完成
    ///
    ///</summary>
    ///<param name="fileList">
    ///查询到的文件列表
    ///</param>
    ///<param name="isClearFileList">
    ///是否清空原文件列表
    ///</param>
        private void FrmFileQuery_QueryFileCompletedEvent(List<FileInfoDTO> fileList, bool isClearFileList)
        {
            // counter is 1-based, so it equals fileList.Count on the last item of the batch, and
            // that row hides its bottom line.
            int counter = 1; if (isClearFileList)
            {
                ClearFile();
            }
            // A null batch is treated as empty: no height change and no rows, though a clear
            // request has already emptied the list.
            if (fileList == null)
            {
                fileList = new List<FileInfoDTO>();
            }
            if (fileList.Count > 0)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action(() =>
                    {
                        if (isClearFileList)
                        {
                            // A fresh result sets the height from this batch alone. For example,
                            // 20 files give 20 * 78 + 25 = 1585.
                            this.flowLayoutPnl.Height = fileList.Count * _subItemHeight + _groupBottomHeight;
                            ;
                        }
                        else
                        {
                            // A further page adds to the current height, so a second batch of 20
                            // brings 1585 to 3170.
                            this.flowLayoutPnl.Height += fileList.Count * _subItemHeight + _groupBottomHeight;
                            ;
                        }
                    }));
                }
                else
                {
                    if (isClearFileList)
                    {
                        this.flowLayoutPnl.Height = fileList.Count * _subItemHeight + _groupBottomHeight;
                    }
                    else
                    {
                        this.flowLayoutPnl.Height += fileList.Count * _subItemHeight + _groupBottomHeight;
                    }
                }
            }

            foreach (FileInfoDTO fileInfoDTO in fileList)
            {
                try
                {
                    // Each row gets the form's width and a fixed height of 78, and reports deletes
                    // and mouse-enter back to this form.
                    UC_WorkGroupFileDownload fileDownload = new UC_WorkGroupFileDownload(_parentChatRoom._chatRoom, _parentChatRoom, fileInfoDTO, this._isManagerRole); fileDownload.Size = new Size(this.Width, _subItemHeight); fileDownload.FileDeleteCompleted += new UC_WorkGroupFileDownload.FileDeleteCompletedHandler(FileDownload_FileDeleteCompleted); fileDownload.MouseEnter += new EventHandler(FileDownload_MouseEnter); if (fileList.Count == counter)
                    {
                        fileDownload.lineBottom.Visible = false;
                    }

                    if (this.InvokeRequired)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            this.flowLayoutPnl.Controls.Add(fileDownload); ;
                        }));
                    }
                    else
                    {
                        this.flowLayoutPnl.Controls.Add(fileDownload);
                    }

                    counter++;
                    // _filesCount counts rows actually added, and LoadMoreDataPanel compares it
                    // with the server total.
                    _filesCount++;

                }
                catch (NullReferenceException NullEx)
                {
                    Utilities.Lib.Base.NLog.Loger.Error("frmWorkGroupFileQuery:FrmFileQuery_QueryFileCompletedEvent", NullEx);
                }
                catch (Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error("frmWorkGroupFileQuery:FrmFileQuery_QueryFileCompletedEvent", ex);
                }
            }

            // The load-more panel is added only when this batch holds at least _queryCount items,
            // e.g. a full page of 20. A smaller batch does not add it.
            if (fileList.Count >= _queryCount)
            {
                LoadMoreDataPanel();
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        private void FrmFileQuery_CearFileEvent()
        {
            ClearFile();
        }
        #endregion

        #region UC_WorkGroupFileDownload

    ///<summary>
    ///删除文件
    ///</summary>
        private void FileDownload_FileDeleteCompleted(UC_WorkGroupFileDownload fileDownload)
        {
            // Returning early on a disposed form skips the event, the count refresh and the
            // publish as well.
            if (fileDownload == null) return;
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    if (this.flowLayoutPnl.Controls.Contains(fileDownload))
                    {
                        this.flowLayoutPnl.Controls.Remove(fileDownload);
                    }
                }));
            }
            else
            {
                if (this.flowLayoutPnl.Controls.Contains(fileDownload))
                {
                    this.flowLayoutPnl.Controls.Remove(fileDownload);
                }
            }

            //删除文件成功后, 原聊天窗口重新加载剩余空间
            if (FileDeleteCompleted != null)
            {
                FileDeleteCompleted();
            }
            // This sets _filesCount to the server's total returned by GetFileCount, and also
            // refreshes the label.
            _filesCount = GetFileCount();
            // The deleted file's id is passed to the parent chat room after the local row is gone.
            _parentChatRoom.PublishDeleteFileCompletedEvent(fileDownload.ServerFileInfo.fileid);
        }

    ///<summary>
    ///设置控件focus, 处理滚动条会滚动范围会随filelist滚动问题
    ///</summary>
    private void FileDownload_MouseEnter(object sender, EventArgs e)
        {
            if(!this.flowLayoutPnl.Focused)
            {
                this.flowLayoutPnl.Focus();
            }
        }
        #endregion

        #region _parentChatRoom

    ///<summary>
    ///工作组文件回收通知
    ///</summary>
        private void _parentChatRoom_FileFetchBackCompleted(string fileId)
        {
            UC_WorkGroupFileDownload fileDownload = null;
            // Matching is by fileid, and only the first matching row is taken.
            foreach (UC_WorkGroupFileDownload item in this.flowLayoutPnl.Controls.OfType<UC_WorkGroupFileDownload>())
            {
                if (item.ServerFileInfo.fileid == fileId)
                {
                    fileDownload = item;
                    break;
                }
            }

            if (fileDownload != null)
            {
                this.flowLayoutPnl.Controls.Remove(fileDownload);
                // The return value is discarded; the call refreshes only the count label.
                GetFileCount();
            }
        }

    ///<summary>
    ///工作组文件上传完成通知
    ///</summary>
        private void _parentChatRoom_FileUploadCompleted(FileInfoDTO fileInfo, bool isDeleteRole)
        {
            // Only the count label is refreshed; no row is added for the uploaded file.
            GetFileCount();
        }

    ///<summary>
    ///工作组文件删除通知
    ///</summary>
        private void _parentChatRoom_SyncDeleteFileCompletedEvent(string fileID)
        {
            UC_WorkGroupFileDownload fileDownload = null;
            foreach (UC_WorkGroupFileDownload item in this.flowLayoutPnl.Controls.OfType<UC_WorkGroupFileDownload>())
            {
                if (item.ServerFileInfo.fileid == fileID)
                {
                    fileDownload = item;
                    break;
                }
            }

            if (fileDownload != null)
            {
                this.flowLayoutPnl.Controls.Remove(fileDownload);
                // The count refresh runs only when a matching row was found and removed.
                this._filesCount = GetFileCount();
            }
        }

    ///<summary>
    ///工作组文件下载通知
    ///</summary>
        private void _parentChatRoom_SyncDownLoadFileCompletedEvnet(string fileID, string downloadFilePath)
        {
            UC_WorkGroupFileDownload fileDownload = null;
            foreach (UC_WorkGroupFileDownload item in this.flowLayoutPnl.Controls.OfType<UC_WorkGroupFileDownload>())
            {
                if (item.ServerFileInfo.fileid == fileID)
                {
                    fileDownload = item;
                    break;
                }
            }

            if (fileDownload != null)
            {
                // The matching row receives the local path of the finished download. Nothing
                // happens when the file is not in the list.
                fileDownload.SyncFileDownLoadCompleted(downloadFilePath);
            }
        }
    #endregion

    #region UC_WorkGroupFileListMore
    ///<summary>
    ///加载更多文件信息
    ///</summary>
        void _fileListMore_SearchMoreData()
        {
            // Each request moves the offset one page forward: 0, then 20, then 40.
            _startRows += _queryCount;
            this.ucFileQuery1.frmFileQuery.StartSearch(_startRows);
        }
    #endregion

    #region  private
        /// <summary>
        /// 重置查询起始位置
        /// </summary>
        public void ResetStartRows()
        {
            // The next load-more request starts from row 0 again.
            _startRows = 0;
        }
        /// <summary>
        /// 获取工作组共享文件总数, 及剩余空间容量
        /// </summary>
        /// <returns></returns>
        private int GetFileCount()
        {
            try
            {
                string jid = this._parentChatRoom._chatRoom.ChatRoomJid.getBareJid();
                // The result carries the file count and the quota. A null result leaves the label
                // unchanged and returns 0, and so does any exception.
                ShareFileTotalAndQuotaDTO shareFileResult = WorkGroupFileShareManager.GetInstance().GetWorkShareFileInfo(jid);
                int fileCounts = 0;
                if (shareFileResult != null)
                {
                    FileQuota mFileQuota = shareFileResult.fileQuota;
                    String allSpace = "";
                    String availableSpace = "";
                    if (mFileQuota != null)
                    {
                        allSpace = UtilsFile.GetFileSize(mFileQuota.totalquota);
                        availableSpace = UtilsFile.GetFileSize(mFileQuota.used);
                    }

                    fileCounts = shareFileResult.quota;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            // The label shows the count, then the used size, then the total size,
                            // both sizes formatted by UtilsFile.GetFileSize.
                            this.labHint.Text = string.Format("共{0}个文件(已使用{1}/{2})", fileCounts, availableSpace, allSpace);
                            ;
                        }));
                    }
                    else
                    {
                        this.labHint.Text = string.Format("共{0}个文件(已使用{1}/{2})", fileCounts, availableSpace, allSpace);
                    }
                }
                return fileCounts;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// 清除所有文件搜索列表
        /// </summary>
        private void ClearFile()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action(() =>
                    {
                        // Disposing a control removes it from the panel, so the count drops each
                        // time and the loop ends. The load-more control is disposed along with the
                        // rows.
                        while (this.flowLayoutPnl.Controls.Count != 0)
                        {
                            this.flowLayoutPnl.Controls[0].Dispose();
                        }
                    }));
                }
                else
                {
                    while (this.flowLayoutPnl.Controls.Count != 0)
                    {
                        this.flowLayoutPnl.Controls[0].Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // The count resets even if disposal threw, since that exception is swallowed.
            _filesCount = 0;
        }
        /// <summary>
        /// 加载更多数据面板
        /// </summary>
        private void LoadMoreDataPanel()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() =>
                {
                    // The method re-enters itself on the UI thread, so everything below always
                    // runs there.
                    LoadMoreDataPanel();
                }));
                return;
            }
            // Removing first and adding back at the end keeps the load-more control below the
            // newest rows.
            this.flowLayoutPnl.Controls.Remove(_fileListMore);

            // For example, with 45 files on the server and 40 listed, the control is shown again.
            // With 45 listed, it stays removed.
            if (this._serverFilesCount > this._filesCount)
            {
                if (_fileListMore.IsDisposed)
                {
                    // ClearFile may have disposed the old control, so a new one is made and its
                    // SearchMoreData handler is attached again.
                    _fileListMore = new UC_WorkGroupFileListMore();
                    _fileListMore.SearchMoreData += new UC_WorkGroupFileListMore.SearchMoreDataHandler(_fileListMore_SearchMoreData);
                }
                _fileListMore.SetLoadingState(LoadingStateType.LoadingEnd);
                this.flowLayoutPnl.Controls.Add(_fileListMore);
            }
        }

        #endregion

    #region 窗口被关闭时, 取消事件订阅
    ///<summary>
    ///窗口被释放时, 与释放此窗口引用的对象
    ///</summary>
        public void FrmDispose()
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            this._parentChatRoom.FileUploadCompleted -= new frmChatRoom.FileUploadCompletedHandler(_parentChatRoom_FileUploadCompleted);
            this._parentChatRoom.FileFetchBackCompleted -= new frmChatRoom.FileFetchBackCompletedHandler(_parentChatRoom_FileFetchBackCompleted);
            { this._parentChatRoom.SyncDeleteFileCompletedEvent -= new SyncDeleteFileHandler(_parentChatRoom_SyncDeleteFileCompletedEvent); this._parentChatRoom.SyncDownLoadFileCompletedEvnet -= new SyncDownLoadFileHandler(_parentChatRoom_SyncDownLoadFileCompletedEvnet); this.ucFileQuery1.frmFileQuery.QueryFileCompletedEvent -= new QueryFileCompletedHandler(FrmFileQuery_QueryFileCompletedEvent); this.ucFileQuery1.frmFileQuery.CearFileEvent -= new CearFileHandler(FrmFileQuery_CearFileEvent); this._fileListMore.SearchMoreData -= new UC_WorkGroupFileListMore.SearchMoreDataHandler(_fileListMore_SearchMoreData); ClearFile(); }
        }
        #endregion
    }
}
