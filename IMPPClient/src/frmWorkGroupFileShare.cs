/*
 * Shows the shared files of one work-group chat room, with sorting, paging, per-file updates and a
 * footer holding the file count and quota. The constructor subscribes to events from the parent
 * chat room and the embedded list control, then starts the first paged query. Every list query
 * runs on threadSearch and holds _lockList. An upload completion inserts its single file on a
 * second thread under the same lock, so the two never write to the list control at once. The sort
 * labels change _byParam and _orderType and reload from row 0. Scrolling to the bottom moves
 * _startRows forward by one page. Closing unsubscribes from the parent's events and aborts any
 * thread still running.
 */
using IMPP.Helper.Utils;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.UI;
using com.vision.smack.muc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IMPP.Common;

namespace IMPP.Client
{
    public partial class FrmWorkGroupFileShare : CCSkinMain
    {
        /// <summary>
        /// 查询起始行数
        /// </summary>
        private int _startRows;
        /// <summary>
        /// Sort field passed to GetShareFileList: "time" (the initial value), "sender", or the
        /// _fileType constant "type". Only the three sort label handlers change it.
        /// </summary>
        private string _byParam = "time";
        /// <summary>
        /// Either "desc" or "asc", toggled by the sort labels. SetDataSource receives it only as
        /// the flag _orderType.Equals("asc").
        /// </summary>
        private string _orderType = "desc";
        /// <summary>
        /// Page size. A paged query asks for this many rows starting at _startRows, and each
        /// scroll-to-bottom adds it to _startRows, so successive pages start at 0, 20, 40 and so
        /// on.
        /// </summary>
        private int _queryCount = 20;
        /// <summary>
        /// Single slot for the current list query thread. SearchWorkGroupFileData replaces it, the
        /// upload handler reads its state, and FormClosing aborts it.
        /// </summary>
        private Thread threadSearch;
        /// <summary>
        /// Kept only so FormClosing can abort an upload refresh that is still running.
        /// </summary>
        private Thread threadSearchFileUpload;
        /// <summary>
        /// Passed to SetDataSource for queried lists. The upload path passes the event's
        /// isDeleteRole in the same position instead.
        /// </summary>
        private bool _isManagerRole;
        /// <summary>
        /// 用一个对象锁锁起来，让每一次查询列表（decrease或increase查询都是一个线程内执行的同一个方法，decrease查询完成后才接着后续代码执行increase查询），
        /// 虽然自己也根据加载状态判断，但是计算状态时间间隔期间，任何不同线程执行的列表查询都无效
        /// </summary>
        private object _lockList = new object();
        /// <summary>
        /// 文件上传完成时判断列表查询线程状态用的锁
        /// </summary>
        private object _lockSearchData = new object();
        /// <summary>
        /// Bare JID of the room, used as the key for every file-list and quota request.
        /// </summary>
        private string _groupJid;        
        /// <summary>
        /// 父级聊天室
        /// </summary>
        private frmReserveChatRoom _parentChatRoom;
        /// <summary>
        /// MUC会话对象
        /// </summary>
        private ChatRoom _chatRoom;
        /// <summary>
        /// 是否第一次加载数据
        /// </summary>
        private bool _isOneLoading;
        /// <summary>
        /// 记录按文件类型排序第一次点击
        /// </summary>
        private bool _isFirstQueryFileByType = true;
        /// <summary>
        /// 文件类型字段
        /// </summary>
        private const string _fileType = "type";
        /// <summary>
        /// Parent chat room's WindowState as of the end of the last Resize. Its default is
        /// FormWindowState.Normal, so the first maximize counts as a Normal-to-Maximized
        /// transition.
        /// </summary>
        private FormWindowState _lastFormState;
        /// <summary>
        /// 记录拉伸后的宽高
        /// </summary>
        private Size _lastSize;
        /// <summary>
        /// 记录需要抑制显示的窗体改变宽高的次数
        /// 拉伸顶边添加文件后，里面会先缩放一次，然后再拉伸放大，所以这里需要进行抑制
        /// 基本上稳定的只有拉伸顶边添加文件后，里面会先缩放才会出现这种情况
        /// 所以这里可以进行写死抑制，就算不是缩放后再拉伸放大，可能会进行抑制掉一两次，但是影响不大
        /// </summary>
        private int _frmSizeChangeNum;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="parentChatRoom"></param>
        /// <param name="chatRoom"></param>
        /// <param name="isManagerRole"></param>
        public FrmWorkGroupFileShare(frmReserveChatRoom parentChatRoom, ChatRoom chatRoom, bool isManagerRole)
        {
            // Must run first, because every following line and event subscription uses
            // designer-created controls.
            InitializeComponent();
            this.BackColor = IMPPManager.SessionColor;
            // Baseline for the _lastSize == Size tests in the Resize handler.
            this._lastSize = this.Size;//默认大小
            this._groupJid = chatRoom.ChatRoomJid.getBareJid();
            this._isManagerRole = isManagerRole;
            this._parentChatRoom = parentChatRoom;
            this._chatRoom = chatRoom;
            //上传文件完成事件
            this._parentChatRoom.FileUploadCompleted += new frmChatRoom.FileUploadCompletedHandler(_parentChatRoom_FileUploadCompleted);
            //拉取文件完成事件
            this._parentChatRoom.FileFetchBackCompleted += new frmChatRoom.FileFetchBackCompletedHandler(_parentChatRoom_FileFetchBackCompleted);
            //删除文件成功事件
            this.uC_WorkGroupFileList1.FileDeleteCompleted += new UC_WorkGroupFileList.FileDeleteCompletedHandler(uC_WorkGroupFileList1_FileDeleteCompleted);
            //加载完成事件
            this.uC_WorkGroupFileList1.FileListLoadCompleted += new UC_WorkGroupFileList.FileListLoadCompletedHandler(uC_WorkGroupFileList1_FileListLoadCompleted);
            //加载失败事件
            this.uC_WorkGroupFileList1.FileListLoadError += new UC_WorkGroupFileList.FileListLoadErrorHandler(uC_WorkGroupFileList1_FileListLoadError);
            //滚动条到底事件
            this.uC_WorkGroupFileList1.SearchMoreData += new UC_WorkGroupFileList.SearchMoreDataHandler(uC_WorkGroupFileList1_SearchMoreData);
            // Set before the first query so the completion handler and the empty-result path take
            // their first-load branches; the completion handler clears it again.
            this._isOneLoading = true;
            // The first load is a paged query with _startRows still 0, so it requests rows 0 to 19
            // on a background thread, and the constructor returns before the data arrives.
            this.SearchWorkGroupFileData(true, LoadingStateType.OneLoadingStart);
            //让uC_WorkGroupFileList1的宽与父容器panelHideScroll一致
            uC_WorkGroupFileList1.Width = panelHideScroll.Width;
            panelTop.BackColor = IMPPManager.SessionColor;
            this.uC_WorkGroupFileList1.BackColor = IMPPManager.SessionColor;
            // Runs synchronously on the UI thread here, filling the footer before the search
            // thread queries the count again.
            GetFileCount();
        }

        /// <summary>
        /// 文件拉取完成事件
        /// </summary>
        /// <param name="fileId"></param>
        private void _parentChatRoom_FileFetchBackCompleted(string fileId)
        {
            // The list control handles the fetched file first, then the footer is refreshed
            // because usage may have changed.
            this.uC_WorkGroupFileList1.FileFetchBackCompleted(fileId);            
            this.GetFileCount();
        }

        /// <summary>
        /// Loading效果
        /// </summary>
        private void LoadingEffect(LoadingStateType loadingState)
        {
        }

        /// <summary>
        /// 根据状态显示不同界面
        /// </summary>
        /// <param name="loadingState"></param>
        private void LoadState(LoadingStateType loadingState)
        {
            switch (loadingState)
            {
                case LoadingStateType.OneLoadingStart:
                    this.panelTop.Visible = false;
                    this.panelDown.Visible = false;
                    this.panelLoadingError.Visible = false;
                    this.panelLoadingEmpty.Visible = false;
                    this.panelOneLoadingStart.Visible = true;
                    this.panelHideScroll.Visible = true;
                    break;
                case LoadingStateType.OneLoadingEnd:
                    this.panelOneLoadingStart.Visible = false;
                    this.panelLoadingError.Visible = false;
                    this.panelLoadingEmpty.Visible = false;
                    this.panelTop.Visible = true;
                    this.panelDown.Visible = true;
                    this.panelHideScroll.Visible = true;
                    break;
                case LoadingStateType.OneLoadingEmpty:
                    this.panelTop.Visible = false;
                    this.panelDown.Visible = false;
                    this.panelOneLoadingStart.Visible = false;
                    this.panelLoadingError.Visible = false;
                    this.panelHideScroll.Visible = false;
                    this.panelLoadingEmpty.Visible = true;
                    break;
                case LoadingStateType.OneLoadingError:
                    this.panelTop.Visible = false;
                    this.panelDown.Visible = false;
                    this.panelOneLoadingStart.Visible = false;
                    this.panelLoadingEmpty.Visible = false;
                    this.panelHideScroll.Visible = false;
                    this.panelLoadingError.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 文件列表加载完成事件
        /// </summary>
        private void uC_WorkGroupFileList1_FileListLoadCompleted()
        {                         
            //加载完成后启用查询按钮
            if (this._isOneLoading)
            {
                this.LoadingEffect(LoadingStateType.OneLoadingEnd);
                // After the first successful load, later completions take the else branch and only
                // end the list control's loading state.
                this._isOneLoading = false;
            }
            else
            {
                this.uC_WorkGroupFileList1.SetLoadingState(LoadingStateType.LoadingEnd);
            }
            // Re-enables the sort labels that SearchWorkGroupFileData disabled before starting the
            // query.
            this.SetSearchButtonState(true);
        }

        /// <summary>
        /// 列表加载失败事件
        /// </summary>
        private void uC_WorkGroupFileList1_FileListLoadError()
        {
            LoadingEffect(LoadingStateType.OneLoadingError);
            // The error path also re-enables the sort labels, so the user can still change sort
            // after a failure.
            this.SetSearchButtonState(true);
        }

        /// <summary>
        /// 文件删除完成
        /// </summary>
        private void uC_WorkGroupFileList1_FileDeleteCompleted()
        {
            // A deletion changes the totals, so the count and quota are fetched again.
            this.GetFileCount();
            SetSearchButtonState(true);
        }

        /// <summary>
        /// 滚动条到底事件
        /// </summary>
        private void uC_WorkGroupFileList1_SearchMoreData()
        {
            // Example: after the first page, _startRows goes from 0 to 20 and the next query asks
            // for rows 20 to 39. Only non-paged queries reset it to 0.
            this._startRows += this._queryCount;
            this.SearchWorkGroupFileData(true, LoadingStateType.LoadingStart);
        }

        /// <summary>
        /// 文件上传完成事件
        /// </summary>
        private void _parentChatRoom_FileUploadCompleted(FileInfoDTO fileInfo, bool isDeleteRole)
        {
            //避免和后面的查询列表冲突，加上threadSearch.ThreadState判断
            lock (_lockSearchData)
            {
                // A refresh thread starts only when no list query is in progress (no thread yet,
                // or the thread is Stopped or Unstarted); in any other state this event adds
                // nothing here.
                if (threadSearch == null || 
                    //当前查询列表线程状态已经执行，可能获取不到数据，开启一个线程防止卡顿
                    threadSearch.ThreadState == System.Threading.ThreadState.Stopped || 
                    threadSearch.ThreadState == System.Threading.ThreadState.Unstarted)
                {
                    // The lambda captures fileInfo and isDeleteRole, and the thread is stored so
                    // FormClosing can abort it.
                    threadSearchFileUpload = new Thread(() => { FileUploadCompletedSetDataSource(fileInfo, isDeleteRole); });
                    threadSearchFileUpload.Start();
                }
            }
        }
        
        /// <summary>
        /// 文件上传完成设置数据源
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="isDeleteRole"></param>
        private void FileUploadCompletedSetDataSource(FileInfoDTO fileInfo, bool isDeleteRole)
        {
            // Shares _lockList with SearchShareFileData, so inserting an uploaded file and a full
            // query never run at the same time.
            lock (_lockList)
            {
                // SetDataSource takes a list, so the one uploaded file is wrapped in a one-element
                // list. Unlike a query, the fifth argument is true and the last is always true,
                // whatever the current _orderType.
                List<FileInfoDTO> fileList = new List<FileInfoDTO>();
                fileList.Add(fileInfo);
                //设置某个子集加载中
                this.uC_WorkGroupFileList1.SetLoadingState(LoadingStateType.LoadingStart);
                //刷新文件数量，并返回文件数量，用于setDataSource方法判断显示加载中还是加载更多操作
                int fileCount = this.GetFileCount();
                //重新加载文件列表
                this.uC_WorkGroupFileList1.SetDataSource(this._chatRoom, this._parentChatRoom, fileList,
                    true, true, fileCount, this._byParam, isDeleteRole, true);
                //设置某个子集加载完成
                this.uC_WorkGroupFileList1.SetLoadingState(LoadingStateType.LoadingEnd);
            }
        }

        /// <summary>
        /// 查询工作组文件列表
        /// </summary>
        /// <param name="isPagingQuery">是否分页查询</param>
        /// <param name="loadingState">用加载状态决定加载的显示方式，如果是递增查询，需要小loading效果，非第一次加载不需要大loading效果</param>
        private void SearchWorkGroupFileData(bool isPagingQuery, LoadingStateType loadingState)
        {
            this.LoadingEffect(loadingState);
            //非分页查询情况下，重置查询起始数
            if (!isPagingQuery)
            {
                // Non-paged queries (sort clicks, retry) start again from row 0.
                // SearchShareFileData then asks for count rows, which is every file.
                this._startRows = 0;
            }
            // Sort labels stay disabled until a completion, error or empty result re-enables them.
            this.SetSearchButtonState(false);
            // A Thread can be started only once, so the first call creates one.
            if (this.threadSearch == null)
            {
                this.threadSearch = new Thread(() => { SearchShareFileData(isPagingQuery); });
            }
            // On later calls the old thread, whether running or finished, is aborted and replaced
            // by a fresh thread carrying the new isPagingQuery value.
            if (this.threadSearch.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                this.threadSearch.Abort();
                this.threadSearch = new Thread(() => { SearchShareFileData(isPagingQuery); });
            }
            if (this.threadSearch != null)
            {
                this.threadSearch.Start();
            }
        }

        /// <summary>
        /// 查询共享文件数据
        /// </summary>
        /// <param name="isPagingQuery"></param>
        private void SearchShareFileData(bool isPagingQuery)
        {
            // Serializes this query with other queries and with the upload refresh, which also
            // takes _lockList.
            lock (_lockList)
            {
                bool queryIsError = false;
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                //查询文件总数，重新加载数据，需要重新加载下文件总数
                int count = GetFileCount();
                stopWatch.Stop();
                stopWatch.Start();
                // Example: a paged query with _startRows 40 requests rows 40 to 59. A non-paged
                // query with 35 files requests 35 rows from row 0.
                List<FileInfoDTO> fileList = WorkGroupFileShareManager.GetInstance().GetShareFileList(this._groupJid, this._byParam, 
                    this._orderType, this._startRows, isPagingQuery ? this._queryCount : count, out queryIsError);
                stopWatch.Stop();
                // The Stopwatch is stopped and restarted but never reset, so each logged Elapsed
                // is cumulative across the phases measured so far.
                System.Console.WriteLine("--------------------------------------------------工作组文件共享，查询文件列表时间为：【" + DateTime.Now.ToString() + "】 时长为：【" + stopWatch.Elapsed + "】");
                // queryIsError comes from the out parameter. On error the labels are re-enabled
                // and the list is left untouched.
                if (queryIsError)
                {
                    this.LoadingEffect(LoadingStateType.OneLoadingError);
                    this.SetSearchButtonState(true);
                    return;
                }
                //为null的时候是第一次进入使用的方法
                if (fileList == null)
                {
                    //第一次进入，显示无记录
                    if (this._isOneLoading)
                    {
                        // Nothing came back on the first load.
                        this.LoadingEffect(LoadingStateType.OneLoadingEmpty);
                    }
                    //不是第一次进入，设置LoadingEmpty，以便于用户还可以点击加载更多
                    else
                    {
                        // Nothing came back for a later page. The list control is put in its empty
                        // state, so the user can try loading more again.
                        this.uC_WorkGroupFileList1.SetLoadingState(LoadingStateType.LoadingEmpty);
                    }
                    this.SetSearchButtonState(true);
                    return;
                }
                this.LoadingEffect(LoadingStateType.OneLoadingEnd);
                System.Console.WriteLine("--------------------------------------------------工作组文件共享，查询文件数量时间为：【" + DateTime.Now.ToString() + "】 时长为：【" + stopWatch.Elapsed + "】");

                stopWatch.Start();
                // Passes the paging flag, the total count, the sort field and the role flag. The
                // last argument is true only when the current order is "asc".
                this.uC_WorkGroupFileList1.SetDataSource(this._chatRoom, this._parentChatRoom, fileList,
                    isPagingQuery, false, count, this._byParam, this._isManagerRole, this._orderType.Equals("asc"));
                stopWatch.Stop();
                System.Console.WriteLine("--------------------------------------------------工作组文件共享，设置数据源时间为：【" + DateTime.Now.ToString() + "】 时长为：【" + stopWatch.Elapsed + "】");
            }
        }

        /// <summary>
        /// 刷新文件数量
        /// </summary>
        private int GetFileCount()
        {
            // When the manager returns null, the footer keeps its old text and the method returns
            // 0.
            ShareFileTotalAndQuotaDTO shareFileTotalAndQuota = WorkGroupFileShareManager.GetInstance().GetWorkShareFileInfo(_groupJid);
            int filesCount = 0;
            if (shareFileTotalAndQuota != null)
            {
                FileQuota quotaDto = shareFileTotalAndQuota.fileQuota;
                string allSpace = "";
                string availableSpace = "";
                if (quotaDto != null)
                {
                    // Both byte values are formatted by UtilsFile.GetFileSize. The footer shows
                    // used space over total quota.
                    allSpace = UtilsFile.GetFileSize(quotaDto.totalquota);
                    availableSpace = UtilsFile.GetFileSize(quotaDto.used);
                }
                // The file count comes from the DTO's quota field, not from fileQuota.
                filesCount = shareFileTotalAndQuota.quota;
                // Called from the constructor on the UI thread and from worker threads. Invoke
                // blocks the worker, which may be holding _lockList, until the UI thread has
                // applied the text.
                if (base.InvokeRequired)
                {
                    base.Invoke(new Action(() => { this.lblFileCount.Text = string.Format("共{0}个文件(已使用{1}/{2})", filesCount, availableSpace, allSpace); }));
                }
                else
                {
                    this.lblFileCount.Text = string.Format("共{0}个文件(已使用{1}/{2})", filesCount, availableSpace, allSpace);
                }
            }
            return filesCount;
        }
        
        /// <summary>
        /// 点击按上传时间排序
        /// </summary>
        private void lbltime_Click(object sender, EventArgs e)
        {
            //等于上传者时，即为切换排序的时候，等于上传者表示点击了上传者查询
            if (this._byParam != "time")
            {
                // Switching the field does not reset the order; the toggle below always flips it.
                // Example: time desc, click time gives time asc, then clicking sender gives sender
                // desc.
                this._byParam = "time";
            }
            //第一次加载或切换根据上传者查询时，为desc
            if (this._orderType == "desc")
            {
                this._orderType = "asc";
            }
            else
            {
                this._orderType = "desc";
            }
            this.SearchWorkGroupFileData(false,LoadingStateType.LoadingStart);
        }

        /// <summary>
        /// 点击按上传者排序
        /// </summary>
        private void lblSender_Click(object sender, EventArgs e)
        {
            //等于时间时，即为切换排序的时候，等于时间表示点击了时间查询
            if (this._byParam != "sender")
            {
                // Same toggle as the time label: the order flips on every click, whether or not
                // the field changed.
                this._byParam ="sender";
            }
            //第一次加载或切换根据时间查询时，为desc
            if (this._orderType == "desc")
            {
                this._orderType = "asc";
            }
            else
            {
                this._orderType = "desc";
            }         
            this.SearchWorkGroupFileData(false, LoadingStateType.LoadingStart);
        }

        /// <summary>
        /// 重试
        /// </summary>
        private void lblRetry_Click(object sender, EventArgs e)
        {
            // Retry is treated as a new first load, so the results use the full-form states, and
            // it is a non-paged reload from row 0.
            this._isOneLoading = true;
            SearchWorkGroupFileData(false, LoadingStateType.OneLoadingStart);
        }

        /// <summary>
        /// 设置查询按钮状态
        /// </summary>
        /// <param name="enable"></param>
        private void SetSearchButtonState(bool enable)
        {
            // Worker threads may finish after the form is disposed. Returning here keeps them from
            // touching controls that no longer exist.
            if (base.IsDisposed)
            {
                return;
            }
            if (base.InvokeRequired)
            {
                // Invoke is synchronous, so the calling worker waits until the labels are updated.
                base.Invoke(new Action(() =>
                {
                    this.lbltime.Enabled = enable;
                    this.lblSender.Enabled = enable;
                    this.lblFileType.Enabled = enable;
                }));
            }
            else
            {
                this.lbltime.Enabled = enable;
                this.lblSender.Enabled = enable;
                this.lblFileType.Enabled = enable;
            }
        }

        /// <summary>
        /// 点击按文件类型排序
        /// </summary>
        private void lblFileType_Click(object sender, EventArgs e)
        {
            if (this._byParam != _fileType)
            {
                this._byParam = _fileType;                
            }
            //第一次点击时为asc，之后每次点击切换排序
            if (this._isFirstQueryFileByType)
            {
                // The first type sort is always ascending. The flag is never reset, so returning
                // to type later just flips whatever order is current.
                this._orderType = "asc";
                this._isFirstQueryFileByType = false;
            }
            else if (this._orderType == "desc")
            {
                this._orderType = "asc";
            }
            else
            {
                this._orderType = "desc";
            }         
            this.SearchWorkGroupFileData(false, LoadingStateType.LoadingStart);
        }

        /// <summary>
        /// 根据父级聊天室的窗体状态调整文件列表的高度
        /// </summary>
        private void FrmWorkGroupFileShare_Resize(object sender, EventArgs e)
        {
            if (this._parentChatRoom != null)
            {
                // The branch depends on the parent chat room's WindowState, not on this form's own
                // state.
                switch (_parentChatRoom.WindowState)
                {
                    case FormWindowState.Maximized:
                        // Just maximized from Normal: the list takes the full height of
                        // panelHideScroll.
                        if (this._lastFormState == FormWindowState.Normal)
                        {
                            this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height;
                        }
                        else if (this._lastSize == this.Size || this._lastSize == new Size(0, 0) ||
                            this._frmSizeChangeNum <= 2)
                        {
                            if (this.uC_WorkGroupFileList1.Height != this.panelHideScroll.Height)
                            {
                                this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height - this.panelTop.Height - this.panelDown.Height;
                                this._frmSizeChangeNum++;
                            }
                        }
                        break;
                    case FormWindowState.Minimized:
                        // When the panel has collapsed to zero height, the list height is left
                        // alone.
                        if (this.panelHideScroll.Height > 0)
                        {
                            // Same three conditions as the maximized case. Otherwise the list
                            // fills panelHideScroll.
                            if (this._lastSize == this.Size || this._lastSize == new Size(0, 0) ||
                                this._frmSizeChangeNum <= 2)
                            {
                                this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height - this.panelTop.Height - this.panelDown.Height;
                                this._frmSizeChangeNum++;
                            }
                            else
                            {
                                this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height;
                            }
                        }
                        break;
                    case FormWindowState.Normal:
                        // Restored from maximized: the list fills panelHideScroll again.
                        if (this._lastFormState == FormWindowState.Maximized)
                        {
                            this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height;
                        }
                        else if (this._lastSize == this.Size || this._lastSize == new Size(0, 0) ||
                            this._frmSizeChangeNum <= 2)
                        {
                            this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height;
                            this._frmSizeChangeNum++;
                        }
                        else
                        {
                            this.uC_WorkGroupFileList1.Height = this.panelHideScroll.Height;
                        }
                        break;
                }
                // Saved after handling, so the next Resize can detect a transition between window
                // states.
                this._lastFormState = this._parentChatRoom.WindowState;
                this._lastSize = this.Size;
            }
        }

        private void FrmWorkGroupFileShare_FormClosing(object sender, 
            FormClosingEventArgs e)
        {
            // A new delegate with the same target and method removes the earlier subscription, so
            // the parent stops calling into the closed form.
            this._parentChatRoom.FileUploadCompleted -= new frmChatRoom.FileUploadCompletedHandler(_parentChatRoom_FileUploadCompleted);
            this._parentChatRoom.FileFetchBackCompleted -= new frmChatRoom.FileFetchBackCompletedHandler(_parentChatRoom_FileFetchBackCompleted);
            // Live threads are aborted and the fields are cleared, so no query or upload refresh
            // keeps running after the form closes.
            if(this.threadSearch != null)
            {
                //这里看功能是最简单的，查看线程是否开启，开启则直接结束
                if (this.threadSearch.IsAlive)
                {
                    this.threadSearch.Abort();
                    this.threadSearch.DisableComObjectEagerCleanup();
                }
                //设置线程值为null
                if (this.threadSearch != null)
                {
                    this.threadSearch = null;
                }
            }            
            if (this.threadSearchFileUpload != null)
            {
                // Handled the same way as the search thread: aborted if still alive, then the
                // field is cleared.
                if (this.threadSearchFileUpload.IsAlive)
                {
                    this.threadSearchFileUpload.Abort();
                    this.threadSearchFileUpload.DisableComObjectEagerCleanup();
                }
                //设置线程值为null
                if (this.threadSearchFileUpload != null)
                {
                    this.threadSearchFileUpload = null;
                }
            }
        }
    }
}
