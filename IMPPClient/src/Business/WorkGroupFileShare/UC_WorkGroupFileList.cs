/*
 * Shows a chat room's shared files as collapsible groups, each group holding one download row per
 * file, with an optional "more" panel at the bottom for paging. SetDataSource sorts incoming files
 * into WorkGroupPanel entries by year, sender or extension letter, then LoadControl builds a
 * header panel per new group and LoadSubItem adds the file rows. _groupPanelList is the single
 * source for display order and per-group file lists; removal paths keep it and _filesCount in step
 * with the rows on screen. Deletions and download completions from the parent room, and deletions
 * made in this list, all find rows by file id and update them in place. Most UI changes check
 * InvokeRequired and marshal to the control's thread.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.WorkGroup;
using Utilities.Lib.Base.NLog;
using IMPP.Common;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    /// <summary>
    /// A scrolling list of file rows, grouped under clickable headers that expand and collapse a
    /// group.
    /// </summary>
    public class UC_WorkGroupFileList : UserControl
    {
        #region Deleg
        /// <summary>
        /// Raised after a row is removed because its file was deleted, either here or through the
        /// parent room's sync event.
        /// </summary>
        public delegate void FileDeleteCompletedHandler();
        public event FileDeleteCompletedHandler FileDeleteCompleted;
        /// <summary>
        /// Raised once LoadControl has added every group and row without an exception escaping.
        /// </summary>
        public delegate void FileListLoadCompletedHandler();
        public event FileListLoadCompletedHandler FileListLoadCompleted;
        /// <summary>
        /// Raised when LoadControl fails; by then the list has been emptied.
        /// </summary>
        public delegate void FileListLoadErrorHandler();
        public event FileListLoadErrorHandler FileListLoadError;
        /// <summary>
        /// Forwarded from the "more" panel so a subscriber can request the next page of files.
        /// </summary>
        public delegate void SearchMoreDataHandler();
        public event SearchMoreDataHandler SearchMoreData;
        #endregion

        #region Globe Declare
        /// <summary>
        /// Height in pixels of one file row; a group's expanded height is a multiple of this plus
        /// the title height.
        /// </summary>
        private const int _subItemHeight = 78;
        /// <summary>
        /// Height of a group title label, and the height of a collapsed group panel.
        /// </summary>
        private const int _groupTopLableHeight = 25;
        private const int _groupTopLineHeight = 1;
        private const int _groupBottomHeight = 25;
        private bool _isManagerRole;
        /// <summary>
        /// Grouping mode passed to SetDataSource: "time", "sender" or the _fileType value; any
        /// other value puts every file in the group named "".
        /// </summary>
        private string _byParam;
        /// <summary>
        /// Total file count reported by the caller for the server side; compared with _filesCount
        /// to decide whether the "more" panel is shown.
        /// </summary>
        private int _serverFilesCount = 0;
        /// <summary>
        /// Number of rows actually added; rises in LoadSubItem, falls in RemoveFileInfoList and
        /// resets on a non-paging load.
        /// </summary>
        private int _filesCount = 0;

        /// <summary>
        /// Groups in display order; each keeps its full file list, the files of the latest page,
        /// its flow panel and its collapse state.
        /// </summary>
        private List<WorkGroupPanel> _groupPanelList;

        private frmReserveChatRoom _parentChatRoom;
        private ChatRoom _chatRoom;

        /// <summary>
        /// Message filter that reports mouse-wheel messages for the whole application, not only for
        /// this control.
        /// </summary>
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        /// <summary>
        /// Footer shown under the last group while more files remain; it can be disposed when the
        /// list is cleared, so LoadMoreDataPanel recreates it when needed.
        /// </summary>
        private UC_WorkGroupFileListMore _fileListMore;

        /// <summary>
        /// Used both as a switch label and as a comparison value, so the type grouping mode is
        /// matched in one place.
        /// </summary>
        private const string _fileType = "type";

        private IContainer components = null;
        private SkinFlowLayoutPanel flowLayoutPanel1;
        #endregion

        /// <summary>
        /// Registers the global wheel filter and builds the "more" panel; the Disposed handler
        /// undoes both subscriptions to the filter and to the parent room.
        /// </summary>
        public UC_WorkGroupFileList()
        {
            InitializeComponent();
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.MouseWheel += new MouseEventHandler(_globalMessageHandler_MOUSESCROLL);
            _fileListMore = new UC_WorkGroupFileListMore();
            _fileListMore.SearchMoreData += new UC_WorkGroupFileListMore.SearchMoreDataHandler(_fileListMore_SearchMoreData);
            this.Disposed += new EventHandler(UC_WorkGroupFileList_Disposed);
        }

        /// <summary>
        /// Removing the filter matters because GlobalMessageHandler holds it statically, which
        /// would keep this control reachable after disposal.
        /// </summary>
        void UC_WorkGroupFileList_Disposed(object sender, EventArgs e)
        {
            _globalMessageHandler.MouseWheel -= new MouseEventHandler(_globalMessageHandler_MOUSESCROLL);
            GlobalMessageHandler.RemoveMessageFilter(_globalMessageHandler);
            if (_parentChatRoom != null)
            {
                _parentChatRoom.SyncDeleteFileCompletedEvent -= _parentChatRoom_SyncDeleteFileCompletedEvent;
                _parentChatRoom.SyncDownLoadFileCompletedEvnet -= _parentChatRoom_SyncDownLoadFileCompletedEvnet;
            }
        }

        #region Private Method

        /// <summary>
        /// Treats the event location as screen coordinates; only a wheel turned over this control
        /// repaints the inner panel.
        /// </summary>
        void _globalMessageHandler_MOUSESCROLL(object sender, MouseEventArgs e)
        {
            var p = PointToClient(e.Location);
            if (ClientRectangle.Contains(p))
            {
                flowLayoutPanel1.Invalidate();
                return;

            }
        }

        /// <summary>
        /// Runs when the parent room reports a file deleted elsewhere; it searches every group for
        /// the row with that id and stops at the first match.
        /// </summary>
        void _parentChatRoom_SyncDeleteFileCompletedEvent(string fileID)
        {
            UC_WorkGroupFileDownload findFileDownload = null;
            foreach (var groupPnl in _groupPanelList)
            {
                foreach (var ctrl in groupPnl.GroupFlowPanel.Controls)
                {
                    if (ctrl is UC_WorkGroupFileDownload)
                    {
                        UC_WorkGroupFileDownload fileDownload = (UC_WorkGroupFileDownload)ctrl;
                        if (fileDownload.ServerFileInfo.fileid == fileID)
                        {
                            findFileDownload = fileDownload;
                            break;
                        }
                    }
                }
                // The inner break only leaves the row loop, so this check ends the group loop once
                // a row is found.
                if (findFileDownload != null)
                {
                    break;
                }
            }
            // If no row carries the id, nothing is removed and FileDeleteCompleted is not raised.
            if (findFileDownload != null)
            {
                RemoveFileInfoList(findFileDownload, fileID);
                if (this.FileDeleteCompleted != null)
                {
                    this.FileDeleteCompleted();
                }
            }
        }

        /// <summary>
        /// Uses the same first-match search as the delete handler, then passes the saved path to
        /// the row so it can show the file as downloaded.
        /// </summary>
        void _parentChatRoom_SyncDownLoadFileCompletedEvnet(string fileID, string downloadFilePath)
        {
            UC_WorkGroupFileDownload findFileDownload = null;
            foreach (var groupPnl in _groupPanelList)
            {
                foreach (var ctrl in groupPnl.GroupFlowPanel.Controls)
                {
                    if (ctrl is UC_WorkGroupFileDownload)
                    {
                        UC_WorkGroupFileDownload fileDownload = (UC_WorkGroupFileDownload)ctrl;
                        if (fileDownload.ServerFileInfo.fileid == fileID)
                        {
                            findFileDownload = fileDownload;
                            break;
                        }
                    }
                }
                if (findFileDownload != null)
                {
                    break;
                }
            }
            if (findFileDownload != null)
            {
                findFileDownload.SyncFileDownLoadCompleted(downloadFilePath);
            }
        }

        /// <summary>
        /// Builds controls for the groups in order; a group that already has a flow panel keeps it,
        /// so a paging load only appends rows. Any exception clears the whole list and raises
        /// FileListLoadError instead of FileListLoadCompleted.
        /// </summary>
        private void LoadControl(List<WorkGroupPanel> groupPanelList, bool isPagingQuery, bool isUploadFile)
        {
            try
            {
                foreach (var groupPnl in groupPanelList)
                {
                    // A new group panel starts at the group's stored size, the full width by 25
                    // pixels, so only its title area shows until rows set a larger height.
                    if (groupPnl.GroupFlowPanel == null)
                    {
                        SkinFlowLayoutPanel groupFlowPanel = new SkinFlowLayoutPanel();
                        groupFlowPanel.Name = "flowLayoutPanel_" + groupPnl.GroupName;
                        groupFlowPanel.Size = groupPnl.Size;
                        groupFlowPanel.Margin = new Padding(0);
                        groupFlowPanel.Padding = new Padding(0);
                        groupFlowPanel.AutoScroll = false;
                        groupFlowPanel.BackColor = IMPPManager.SessionColor;
                        groupFlowPanel.MouseEnter += new EventHandler(groupPanel_MouseEnter);
                        groupPnl.GroupFlowPanel = groupFlowPanel;
                        LoadGroup(groupPnl);
                    }
                    // Groups with a null FileInfoList get a header but no rows.
                    if (groupPnl.FileInfoList != null)
                    {
                        LoadSubItem(groupPnl, isPagingQuery, isUploadFile);
                    }
                }
                // The "more" panel is refreshed after all groups are added so it ends up as the
                // last child of the outer panel.
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        LoadMoreDataPanel();
                    }));
                }
                else
                {
                    LoadMoreDataPanel();
                }
                if (this.FileListLoadCompleted != null)
                {
                    this.FileListLoadCompleted();
                }
            }
            catch
            {
                // A disposed control cannot be cleared or invoked, so the error path stops here
                // without raising FileListLoadError.
                if (IsDisposed)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        // Disposing a child also removes it from Controls, so the loop always
                        // disposes index 0 until the collection is empty.
                        while (flowLayoutPanel1.Controls.Count != 0)
                        {
                            flowLayoutPanel1.Controls[0].Dispose();
                        }
                    }));
                }
                else
                {
                    while (flowLayoutPanel1.Controls.Count != 0)
                    {
                        flowLayoutPanel1.Controls[0].Dispose();
                    }
                }
                if (this.FileListLoadError != null)
                {
                    this.FileListLoadError();
                }
            }
        }

        /// <summary>
        /// Adds three header controls to the group panel in a fixed order, top line, title label,
        /// bottom line; lblGroupTitle_MouseDown depends on the label being child 1 and the arrow
        /// picture being the label's child 0.
        /// </summary>
        private void LoadGroup(WorkGroupPanel group)
        {
            SkinPanel panelLineTop = new SkinPanel();
            panelLineTop.Name = "panelLineTop";
            panelLineTop.BackColor = ColorTranslator.FromHtml("#eeeeee");
            panelLineTop.Margin = new Padding(0);
            panelLineTop.Padding = new Padding(0);
            panelLineTop.Size = new Size(this.Width, _groupTopLineHeight);

            SkinLabel lblGroupTitle = new SkinLabel();
            // The leading spaces leave room for the arrow picture placed at x = 9 inside the
            // label.
            lblGroupTitle.Text = "     " + group.GroupName;
            // In time mode the group name is a year, so a suffix character is appended to it.
            if (_byParam == "time")
            {
                lblGroupTitle.Text += "年";
            }
            lblGroupTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblGroupTitle.AutoSize = false;
            lblGroupTitle.BackColor = Color.FromArgb(238, 236, 236);
            lblGroupTitle.ForeColor = ColorTranslator.FromHtml("#414141");
            lblGroupTitle.Cursor = Cursors.Hand;
            // The tag links the label back to its group so the click handler can find the panel
            // and file list.
            lblGroupTitle.Tag = group;
            lblGroupTitle.Font = new Font("微软雅黑", 9f);
            lblGroupTitle.Size = new Size(this.Width, _groupTopLableHeight);
            lblGroupTitle.Margin = new Padding(0);
            lblGroupTitle.Padding = new Padding(0);
            lblGroupTitle.MouseDown += new MouseEventHandler(lblGroupTitle_MouseDown);
            lblGroupTitle.MouseEnter += new EventHandler(lblGroupTitle_MouseEnter);

            int directionImgTop = 10;
            SkinPictureBox directionImgPic = new SkinPictureBox();
            directionImgPic.Size = new Size(7, 7);
            directionImgPic.Location = new Point(9, directionImgTop);
            // The arrow picture matches the group's starting state; the click handler swaps it on
            // each toggle.
            if (group.Collapse)
            {
                directionImgPic.Image = ResManager<Image>.Resource("workgroup_share_file_collapse");
            }
            else
            {
                directionImgPic.Image = ResManager<Image>.Resource("workgroup_share_file_expand");
            }
            lblGroupTitle.Controls.Add(directionImgPic);

            SkinPanel panelLineBottom = new SkinPanel();
            panelLineBottom.Name = "panelLineBottom";
            panelLineBottom.BackColor = IMPPManager.LineColor;
            panelLineBottom.Margin = new Padding(0);
            panelLineBottom.Padding = new Padding(0);
            panelLineBottom.Size = new Size(this.Width, _groupTopLineHeight);

            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    group.GroupFlowPanel.Controls.Add(panelLineTop);
                    group.GroupFlowPanel.Controls.Add(lblGroupTitle);
                    group.GroupFlowPanel.Controls.Add(panelLineBottom);
                    flowLayoutPanel1.Controls.Add(group.GroupFlowPanel);
                }));
            }
            else
            {
                group.GroupFlowPanel.Controls.Add(panelLineTop);
                group.GroupFlowPanel.Controls.Add(lblGroupTitle);
                group.GroupFlowPanel.Controls.Add(panelLineBottom);
                flowLayoutPanel1.Controls.Add(group.GroupFlowPanel);
            }
        }

        /// <summary>
        /// Adds one row per file, using only the latest page's files on a paging load so rows
        /// already shown are not added again. A file whose row fails to build is logged and
        /// skipped, and is not counted in _filesCount.
        /// </summary>
        private void LoadSubItem(WorkGroupPanel group, bool isPagingQuery, bool isUploadFile)
        {
            List<FileInfoDTO> fileInfoList = null;
            if (isPagingQuery)
            {
                fileInfoList = group.FileInfoListPaging;
            }
            else
            {
                fileInfoList = group.FileInfoList;
            }
            if (fileInfoList == null)
            {
                return;
            }
            // index is 1-based, so it equals Count exactly at the last file, whose bottom divider
            // is hidden.
            int index = 1;
            foreach (var file in fileInfoList)
            {
                try
                {
                    UC_WorkGroupFileDownload fileDownload = new UC_WorkGroupFileDownload(_chatRoom, _parentChatRoom, file, _isManagerRole);
                    fileDownload.Size = new Size(this.Width, _subItemHeight);
                    fileDownload.FileDeleteCompleted += new UC_WorkGroupFileDownload.FileDeleteCompletedHandler(fileDownload_FileDeleteCompleted);
                    fileDownload.MouseEnter += new EventHandler(fileDownload_MouseEnter);
                    if (fileInfoList.Count == index)
                    {
                        fileDownload.lineBottom.Visible = false;
                    }
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            group.GroupFlowPanel.Controls.Add(fileDownload);
                            // After an upload the new row is moved to child index 2, among the
                            // header controls, so it shows above the rows loaded earlier.
                            if (isUploadFile)
                            {
                                group.GroupFlowPanel.Controls.SetChildIndex(fileDownload, 2);
                            }
                            if (!group.Collapse)
                            {
                                // The height is recomputed from the full file list, not this page,
                                // so it grows as pages arrive; for example 3 files give 3 * 78 +
                                // 25 = 259. Collapsed groups keep their title-only height.
                                group.GroupFlowPanel.Height = group.FileInfoList.Count * _subItemHeight + _groupTopLableHeight;
                            }
                        }));
                    }
                    else
                    {
                        group.GroupFlowPanel.Controls.Add(fileDownload);
                        if (isUploadFile)
                        {
                            group.GroupFlowPanel.Controls.SetChildIndex(fileDownload, 2);
                        }
                        if (!group.Collapse)
                        {
                            group.GroupFlowPanel.Height = group.FileInfoList.Count * _subItemHeight + _groupTopLableHeight;
                        }
                    }
                    _filesCount++;
                    index++;
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when needed. Removing the footer first means it is
        /// re-added after any groups added since, or left out when all files are loaded.
        /// </summary>
        private void LoadMoreDataPanel()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    LoadMoreDataPanel();
                }));
                return;
            }
            flowLayoutPanel1.Controls.Remove(_fileListMore);
            // For example 50 files on the server and 20 rows loaded shows the footer; at 50 of 50
            // it stays removed.
            if (_serverFilesCount > _filesCount)
            {
                // A non-paging load disposes every child of the outer panel, the footer included,
                // so a fresh one is created and wired again.
                if (_fileListMore.IsDisposed)
                {
                    _fileListMore = new UC_WorkGroupFileListMore();
                    _fileListMore.SearchMoreData += new UC_WorkGroupFileListMore.SearchMoreDataHandler(_fileListMore_SearchMoreData);
                }
                flowLayoutPanel1.Controls.Add(_fileListMore);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Entry point for each load. With isPagingQuery false it rebuilds everything from
        /// fileList; with true it merges fileList into the existing groups and draws only the new
        /// rows. parentChatRoom is dereferenced at once, so it must not be null.
        /// </summary>
        public void SetDataSource(ChatRoom chatRoom, frmReserveChatRoom parentChatRoom, List<FileInfoDTO> fileList, bool isPagingQuery, bool isUploadFile, int serverFilesCount, string byParam, bool isManagerRole, bool isAsc = true)
        {
            _byParam = byParam;

            // Unsubscribing from the previous parent first stops a room that is no longer shown
            // from updating this list.
            if (_parentChatRoom != null)
            {
                _parentChatRoom.SyncDeleteFileCompletedEvent -= _parentChatRoom_SyncDeleteFileCompletedEvent;
                _parentChatRoom.SyncDownLoadFileCompletedEvnet -= _parentChatRoom_SyncDownLoadFileCompletedEvnet;
            }
            _parentChatRoom = parentChatRoom;
            // The extra unsubscribe before each subscribe keeps a handler from being attached
            // twice when the same parent is passed again.
            _parentChatRoom.SyncDeleteFileCompletedEvent -= _parentChatRoom_SyncDeleteFileCompletedEvent;
            _parentChatRoom.SyncDeleteFileCompletedEvent += new SyncDeleteFileHandler(_parentChatRoom_SyncDeleteFileCompletedEvent);
            _parentChatRoom.SyncDownLoadFileCompletedEvnet -= _parentChatRoom_SyncDownLoadFileCompletedEvnet;
            _parentChatRoom.SyncDownLoadFileCompletedEvnet += new SyncDownLoadFileHandler(_parentChatRoom_SyncDownLoadFileCompletedEvnet);
            _chatRoom = chatRoom;

            _isManagerRole = isManagerRole;
            _serverFilesCount = serverFilesCount;
            bool hasSelect = false;
            if (!isPagingQuery)
            {
                _groupPanelList = new List<WorkGroupPanel>();
            }
            if (_groupPanelList == null)
            {
                _groupPanelList = new List<WorkGroupPanel>();
            }
            // Clearing every group's page list makes sure only files from this call are drawn by
            // LoadSubItem.
            if (isPagingQuery)
            {
                foreach (var item in _groupPanelList)
                {
                    item.FileInfoListPaging = null;
                }
            }
            if (!isPagingQuery)
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        while (flowLayoutPanel1.Controls.Count != 0)
                        {
                            flowLayoutPanel1.Controls[0].Dispose();
                        }
                    }));
                }
                else
                {
                    while (flowLayoutPanel1.Controls.Count != 0)
                    {
                        flowLayoutPanel1.Controls[0].Dispose();
                    }
                }
                // The counter restarts because every row was just disposed; on paging loads it
                // keeps counting from the rows already shown.
                _filesCount = 0;
            }

            foreach (var file in fileList)
            {
                WorkGroupPanel groupPanel = null;
                string groupName = "";
                switch (byParam)
                {
                    case "time":
                        {
                            // Time mode groups by calendar year, so files from the same year share
                            // a group whatever their month.
                            int year = file.sendertime.Year;
                            groupName = year.ToString(); break;
                        }
                    case "sender":
                        {
                            groupName = file.senderName;
                            break;
                        }
                    case _fileType:
                        {
                            // Type mode groups by the first letter after the dot; for
                            // "report.docx" the extension is ".docx" and the group is "d". Names
                            // without an extension, or where the extension is the whole name such
                            // as ".bashrc", fall into the group "".
                            var extension = System.IO.Path.GetExtension(file.name);
                            if (!string.IsNullOrEmpty(extension))
                            {
                                if (extension != file.name)
                                {
                                    groupName = extension.Substring(1, 1);
                                    break;
                                }
                            }

                            break;
                        }
                }
                // Group names are the unique key; a file for an existing group is added to that
                // group's lists instead.
                if (!_groupPanelList.Exists(p => p.GroupName == groupName))
                {
                    groupPanel = new WorkGroupPanel();
                    groupPanel.GroupName = groupName;
                    //文件列表初始默认显示第一组
                    groupPanel.Collapse = true;
                    groupPanel.Size = new Size(this.Width, _groupTopLableHeight);

                    // Only type groups are kept sorted; time and sender groups appear in the order
                    // their first file arrives.
                    if (byParam != _fileType)
                    {
                        _groupPanelList.Add(groupPanel);
                    }
                    else
                    {
                        var newIdx = GetFileListInsertIdx(groupName,isAsc);
                        // An index past the end, which GetFileListInsertIdx returns for an empty
                        // name in ascending order, means append.
                        if (newIdx >= _groupPanelList.Count)
                        {
                            _groupPanelList.Add(groupPanel);
                        }
                        else
                        {
                            _groupPanelList.Insert(newIdx, groupPanel);
                        }
                    }
                }
                // groupPanel is still null here when the group already existed, so the stored
                // instance is looked up.
                if (groupPanel == null)
                {
                    groupPanel = _groupPanelList.Find(p => p.GroupName == groupName);
                }

                if (groupPanel != null)
                {
                    if (groupPanel.FileInfoList == null)
                    {
                        groupPanel.FileInfoList = new List<FileInfoDTO>();
                    }
                    // Duplicates are matched by fileid, so a file sent again in a later page does
                    // not get a second entry.
                    if (!groupPanel.FileInfoList.Exists(p => p.fileid == file.fileid))
                    {
                        groupPanel.FileInfoList.Add(file);
                    }
                    if (isPagingQuery)
                    {
                        // Every group list was set to null at the start of a paging load, so each
                        // group that receives a file in this page gets a fresh list and is
                        // expanded; hasSelect also forces this for the first file processed.
                        if (groupPanel.FileInfoListPaging == null || !hasSelect)
                        {
                            groupPanel.FileInfoListPaging = new List<FileInfoDTO>();
                            groupPanel.Collapse = false;
                            hasSelect = true;
                        }
                        if (!groupPanel.FileInfoListPaging.Exists(p => p.fileid == file.fileid))
                        {
                            groupPanel.FileInfoListPaging.Add(file);
                        }
                    }
                }
            }
            // An empty fileList with no existing groups draws nothing and raises neither load
            // event.
            if (_groupPanelList.Count > 0)
            {
                _groupPanelList[0].Collapse = false;
                LoadControl(_groupPanelList, isPagingQuery, isUploadFile);
            }

        }

        /// <summary>
        /// Shows loading progress in the footer, which is where a request for more data starts.
        /// </summary>
        public void SetLoadingState(LoadingStateType loadingState)
        {
            if (_fileListMore != null)
            {
                _fileListMore.SetLoadingState(loadingState);
            }
        }

        #endregion
        #region Events
        void _fileListMore_SearchMoreData()
        {
            if (this.SearchMoreData != null)
            {
                this.SearchMoreData();
            }
        }

        /// <summary>
        /// 重置其它未删除窗口
        /// </summary>
        /// <param name="fileId"></param>
        public void FileFetchBackCompleted(string fileId)
        {
            // Unlike the sync handlers this search has no break, so if several rows share the id
            // the last one found is removed.
            UC_WorkGroupFileDownload findFileDownload = null;
            if (_groupPanelList != null)
            {
                foreach (var groupPnl in _groupPanelList)
                {
                    foreach (var ctrl in groupPnl.GroupFlowPanel.Controls)
                    {
                        if (ctrl is UC_WorkGroupFileDownload)
                        {
                            UC_WorkGroupFileDownload fileDownload = (UC_WorkGroupFileDownload)ctrl;
                            if (fileDownload.ServerFileInfo.fileid == fileId)
                            {
                                findFileDownload = fileDownload;
                            }
                        }
                    }
                }
                if (findFileDownload != null)
                {
                    RemoveFileInfoList(findFileDownload, findFileDownload.ServerFileInfo.fileid);
                }
            }
        }

        /// <summary>
        /// Removes the row from whatever panel holds it, then drops the file from the first group
        /// whose list has that id. The group's height shrinks by one row only while it is expanded,
        /// because a collapsed group already shows just its title.
        /// </summary>
        private void RemoveFileInfoList(UC_WorkGroupFileDownload fileDownload, string fileId)
        {
            // A disposed control cannot invoke, so late notifications are ignored.
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    fileDownload.Parent.Controls.Remove(fileDownload);
                }));
            }
            else
            {
                fileDownload.Parent.Controls.Remove(fileDownload);
            }
            foreach (var item in _groupPanelList)
            {
                var subItem = item.FileInfoList.Find(p => p.fileid == fileId);
                if (subItem != null)
                {
                    item.FileInfoList.Remove(subItem);
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            if (!item.Collapse)
                            {
                                item.GroupFlowPanel.Height -= fileDownload.Height;
                            }
                        }));
                    }
                    else if (!item.Collapse)
                    {
                        item.GroupFlowPanel.Height -= fileDownload.Height;
                    }
                    // Keeps the loaded count matching the rows shown, so the footer can reappear
                    // if the server count is now larger.
                    _filesCount--;
                    return;
                }
            }

        }

        /// <summary>
        /// Handles a delete finished from a row in this list: the row and list entry go first, then
        /// listeners are told, then the parent room publishes the id so other members can remove
        /// their rows too.
        /// </summary>
        private void fileDownload_FileDeleteCompleted(UC_WorkGroupFileDownload fileDownload)
        {
            if (fileDownload == null)
            {
                return;
            }

            RemoveFileInfoList(fileDownload, fileDownload.ServerFileInfo.fileid);
            if (FileDeleteCompleted != null)
            {
                FileDeleteCompleted();
            }

            /*****************通知其他成员重置*************************/
            _parentChatRoom.PublishDeleteFileCompletedEvent(fileDownload.ServerFileInfo.fileid);
        }

        /// <summary>
        /// Left click toggles the group. Expanding sizes the panel to all its rows plus the title
        /// and one pixel, for example 2 files give 2 * 78 + 25 + 1 = 182; collapsing leaves 26
        /// pixels.
        /// </summary>
        private void lblGroupTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Label groupLbl = (Label)sender;
                WorkGroupPanel groupPanel = (WorkGroupPanel)groupLbl.Tag;
                // Child 1 is the title label added by LoadGroup, and its only child is the arrow
                // picture.
                PictureBox directionImgPic = (PictureBox)groupPanel.GroupFlowPanel.Controls[1].Controls[0];
                //展开
                if (groupPanel.Collapse)
                {
                    groupPanel.GroupFlowPanel.Height = groupPanel.FileInfoList.Count * _subItemHeight + _groupTopLableHeight + 1;
                    directionImgPic.Image = new Bitmap(ResManager<Image>.Resource("workgroup_share_file_expand"));
                }
                else //收起
                {
                    groupPanel.GroupFlowPanel.Height = _groupTopLableHeight+1;
                    directionImgPic.Image = new Bitmap(ResManager<Image>.Resource("workgroup_share_file_collapse"));
                }
                groupPanel.Collapse = !groupPanel.Collapse;
            }
        }

        /// <summary>
        /// Moving focus to the outer panel when the pointer enters a group lets the wheel scroll
        /// the list without a click first.
        /// </summary>
        private void groupPanel_MouseEnter(object sender, EventArgs e)
        {
            if (!flowLayoutPanel1.Focused)
            {
                flowLayoutPanel1.Focus();
            }
        }

        private void lblGroupTitle_MouseEnter(object sender, EventArgs e)
        {
            if (!flowLayoutPanel1.Focused)
            {
                flowLayoutPanel1.Focus();
            }
        }

        private void fileDownload_MouseEnter(object sender, EventArgs e)
        {
            if (!flowLayoutPanel1.Focused)
            {
                flowLayoutPanel1.Focus();
            }
        }
        #endregion

        /// <summary>
        /// GetWindowLong with GWL_STYLE reads the window's style bits; the WS_VSCROLL bit is set
        /// while a vertical scroll bar is shown.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = (-16);
        /// <summary>
        /// Returns false before the handle exists, because reading Handle would force the window to
        /// be created.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (ctrl.IsHandleCreated == false)
            {
                return false;
            }
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & (WS_VSCROLL)) != 0;
        }

        /// <summary>
        /// The inner panel is kept 7 pixels wider than this control, so its right edge reaches past
        /// the control's visible area.
        /// </summary>
        private void UC_WorkGroupFileList_Resize(object sender, EventArgs e)
        {
            var w = this.Width;
            flowLayoutPanel1.Width = w + 7;
        }

        /// <summary>
        /// For ascending order, returns one past the last group whose name sorts before groupName;
        /// for descending, one past the last that sorts after it. With groups "a" and "x",
        /// inserting "d" ascending gives 1, so the order becomes "a", "d", "x".
        /// </summary>
        int GetFileListInsertIdx(string groupName,bool isAsc)
        {
            int defIdx = 0;
            if (!string.IsNullOrEmpty(groupName))
            {
                foreach (var groupItem in _groupPanelList)
                {
                    // Groups with an empty name are skipped, so they never move the insertion
                    // point.
                    if (!string.IsNullOrEmpty(groupItem.GroupName))
                    {
                        if (isAsc)
                        {
                            if (string.Compare(groupItem.GroupName, groupName) < 0)
                            {
                                var idx = _groupPanelList.IndexOf(groupItem) + 1;
                                defIdx = idx > defIdx ? idx : defIdx;
                            }
                        }
                        else
                        {
                            if (string.Compare(groupItem.GroupName, groupName) > 0)
                            {
                                var idx = _groupPanelList.IndexOf(groupItem) + 1;
                                defIdx = idx > defIdx ? idx : defIdx;
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty name goes to the end when ascending, as Count + 1 is past the end and
                // SetDataSource then appends, and to the front when descending.
                defIdx = _groupPanelList.Count == 0 ? 0 : (isAsc ? _groupPanelList.Count + 1 : 0);
            }

            return defIdx;
        }

        /// <summary>
        /// Frees designer components; event unsubscription is done in the Disposed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new SkinFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = Color.Transparent;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.MinimumSize = new Size(325, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(325, 300);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // UC_WorkGroupFileList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.CausesValidation = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(325, 0);
            this.Name = "UC_WorkGroupFileList";
            this.Size = new Size(325, 300);
            this.Resize += new EventHandler(this.UC_WorkGroupFileList_Resize);
            this.ResumeLayout(false);
        }
    }
}
