/*
 * Base chat window for one-to-one and room chats; it owns the message box, the send box, the
 * right-side tabs and the file-transfer tab. Constructing it with a Chat consumes queued messages
 * and marks the chat's window open. Incoming messages reach ProccessChatMessage and are marshalled
 * to the UI thread before the virtual ProccessRecvMessage renders them. Files and folders pass
 * size, content, name and keyword checks, then go by direct TCP on a background worker or offline
 * through UC_FileSend controls. Opening the first right-side tab widens the window and closing the
 * last narrows it; read receipts go out on focus, maximize and close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using IMPP.UI.SkinControl;
using com.vision.smack;
using com.vision.smack.packet;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Common;
using IMPP.Client.Business.MessageReceipt;
using System.Collections.Generic;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Helper.Utils;
using System.Runtime.InteropServices;
using System.Net;
using Utilities.Lib.Base.NLog;
using System.IO;
using IMPP.Model;
using IMPP.Interface;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Media;
using System.Linq;
using IMPP.Client.control;
using IMPP.Client.utils;
using IMPP.UI;
using System.ComponentModel;
using IMPP.Client.Business.TCPFileManage;
using System.Threading;
using IMPP.Client.Controls;
using com.vision.smack.muc;
using IMPP.Client.Business.VirtualGroup.Controls;
using IMPP.Client.Business.UnreadMsgDisplay;
using RalreRio;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// 描述：聊天窗体类，对于第二版使用的窗体
    /// </summary>
    public partial class frmChatBase : CCSkinMain, IChatMessageListener
    {
        #region 成员变量

        /// <summary>
        /// 回执控件缓存
        /// </summary>
        public System.Collections.Hashtable _receiptCtrlTable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

        /// <summary>
        /// 定义流板
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1 = new FlowLayoutPanel();

        /// <summary>
        /// 默认背景色
        /// </summary>
        private Color _color = IMPPManager.SessionColor;

        /// <summary>
        /// First line of the message box. ShowUnreadMessage captures it after unread messages and
        /// files are drawn, and before the blank line for the 'more' link is inserted at the top.
        /// </summary>
        public string FirstTitleLine = string.Empty;

        public string topMsgTime = string.Empty;

        /// <summary>
        /// Id of the top message shown by ShowUnreadMessage. This is the first unread message after
        /// sorting, or the first file download when no text message is unread.
        /// </summary>
        public string TopMessageGUID = string.Empty;

        public int UpTurningCount;

        public int CurrentPage;

        public bool HistorySplitterInserted;

        public bool IfShowMoreButton;

        /// <summary>
        /// 当前会话
        /// </summary>
        public Chat BaseChat { get; private set; }
        /// <summary>
        /// These controls are set by the subclass. The file-tab, layout and display methods here
        /// use them, mostly without null checks, so they must be assigned before messages or
        /// transfers are handled.
        /// </summary>
        public SkinTabControl BaseSkinTabControl1 { get; set; }
        public ChatRichTextBox BaseRtbRecvMessage { get; set; }
        public ChatRichTextBox BaseRtbSendMessage { get; set; }
        public SplitContainer BaseSplitContainer { get; set; }
        /// <summary>
        /// Width of the right-side panel. AddOpenTabPage rounds it up to an even number and adds
        /// that width when the first right-side tab opens.
        /// </summary>
        public int BasePanelRightWidth { get; set; }

        public UCGroupNotice BaseUCGroupNotice { get; set; }

        /// <summary>
        /// Created on first use by ShowFileReceiveAllCtrl and then reused for the life of the
        /// window.
        /// </summary>
        public IMPP.Client.Business.ChatManager.UC_FileReceiveAll FileReceiveAllControl { get; set; }

        /// <summary>
        /// Returns the panel current at the time of the call; AddFilePanel builds a new panel each
        /// time it recreates the file tab.
        /// </summary>
        public FlowLayoutPanel FlowPanelFile
        {
            get { return flowLayoutPanel1; }
        }

        /// <summary>
        /// ClearSendRtb unchecks this after each send, so a subclass must assign it before
        /// ClearSendRtb runs.
        /// </summary>
        protected SkinCheckBox BaseReceiptCheckBox { get; set; }

        /// <summary>
        /// Width actually added by AddOpenTabPage. RemoveOpenTabPage takes the same amount away, so
        /// both must see the same value.
        /// </summary>
        public int BaseRecordWidth { get; set; }
        public int BaseRecordNormalWidth { get; set; }
        /// <summary>
        /// Count of open right-side tabs other than the file tab; the file tab is tracked by
        /// _isSendFileOpen instead.
        /// </summary>
        public int BaseOpenTabPageCount { get; set; }
        /// <summary>
        /// Current file-transfer tab page; it is replaced every time AddFilePanel has to create the
        /// tab.
        /// </summary>
        private SkinTabPage _tabPageFile;
        /// <summary>
        /// The old pair holds the split container limits captured on Load and is restored after
        /// every tab open or close. The new pair is the collapsed size captured on each resize and
        /// applied while the window grows or shrinks.
        /// </summary>
        private Size oldMiniSize;
        private Size oldMaxSize;
        private Size newMiniSize;
        private Size newMaxSize;

        /// <summary>
        /// 是否为点击关闭文件传送标签按钮
        /// </summary>
        private bool isCloseButton = false;

        /// <summary>
        /// 是否在消息上显示原始账号
        /// </summary>
        private bool _isShowAcctNo;

        /// <summary>
        /// Net number of tab opens minus closes requested while minimized; frmChatBase_Resize uses
        /// only its sign.
        /// </summary>
        public int _OpenTabFlag = 0;

        public bool BaseIsMaxWindow = false;
        public bool BaseIsMinWindow = false;
        /// <summary>
        /// True while the file tab holds its share of the widened window. RemoveOpenTabPage uses it
        /// to ignore a second close of that tab.
        /// </summary>
        private bool _isSendFileOpen = false;

        /// <summary>
        /// 传送文件标签的宽度
        /// </summary>
        private int _originalWidth;

        /// <summary>
        /// 是否忽略文件设置
        /// </summary>
        protected bool ignoreFileConfig;

        /// <summary>
        /// 工作组聊天界面TabControl的宽
        /// </summary>
        private const int _workgroupSkinTabControlWidth = 164;

        /// <summary>
        /// 多人视频聊天室标签的宽
        /// </summary>
        private const int _multiVideoChatRoomTabWidth = 470;

        #region 定义聊天事件处理类型

        /// <summary>
        /// Shapes of the form-level file receive events, which are raised after the form's own
        /// handling.
        /// </summary>
        public delegate void FileReceiveCancelHandler(UC_FileReceive fileReceiveControl);

        public delegate void FileReceiveCompletedHandler(UC_FileReceive fileReceiveControl);

        public delegate void FileReceiveErrorHandler(UC_FileReceive fileReceiveControl, System.Exception ex);

        /// <summary>
        /// Run at the end of ShowUnreadMessage once all unread content is shown.
        /// </summary>
        public delegate void ShowLastMessageCallBack();

        /// <summary>
        /// 文件接收完成事件
        /// </summary>
        public event FileReceiveCompletedHandler FileReceiveCompletedEvent;

        /// <summary>
        /// 文件接收错误事件
        /// </summary>
        public event FileReceiveErrorHandler FileReceiveErrorEvent;

        /// <summary>
        /// 文件接收取消事件
        /// </summary>
        public event FileReceiveCancelHandler FileReceiveCancelEvent;

        /// <summary>
        /// XMPP连接
        /// </summary>
        public XMPPConnection BaseConnection;

        #endregion

        public frmChatBase()
        {
            InitializeComponent();
            this.Activated += new EventHandler(frmChatBase_Activated);
        }

        public frmChatBase(Chat chat)
            : this()
        {
            // Every window built from a chat also gets the Load, focus and resize handlers below;
            // the parameterless constructor only hooks the modal-form activation.
            BaseConnection = IMPPManager.Instance.Connection;
            // BaseChat is assigned before the queue is consumed. Load, the focus handlers and
            // SendMsgReadReceipt therefore always find a chat on a window built this way.
            BaseChat = chat;
            // The queued messages are consumed and ConsumeFormOpened is set before Load runs, so
            // incoming messages for this chat are handled as belonging to an open window from
            // construction on.
            IMPPManager.Instance.GetMessageCenter().MessageConsume(chat);
            BaseChat.ConsumeFormOpened = true;
            this.Load += new EventHandler(frmChatBase_Load);
            this.Activated += new EventHandler(FrmChatBase_Activated);
            this.Deactivate += new EventHandler(FrmChatBase_Deactivate);
            this.SizeChanged += new EventHandler(FrmChatBase_SizeChanged);
        }

        /// <summary>
        /// Losing focus clears CurFormFocused and still acknowledges the messages unread so far.
        /// </summary>
        private void FrmChatBase_Deactivate(object sender, EventArgs e)
        {
            if (BaseChat != null)
            {
                BaseChat.CurFormFocused = false;
                SendMsgReadReceipt();
            }
        }

        /// <summary>
        /// Gaining focus marks the chat focused and sends a read receipt. Errors are ignored so
        /// activation never fails.
        /// </summary>
        private void FrmChatBase_Activated(object sender, EventArgs e)
        {
            try
            {
                if (BaseChat != null)
                {
                    BaseChat.CurFormFocused = true;
                    SendMsgReadReceipt();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only maximizing counts as reading; restoring or resizing sends nothing.
        /// </summary>
        private void FrmChatBase_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    SendMsgReadReceipt();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// 发送TCP文件
        /// </summary>
        /// <param name="info"></param>
        protected virtual void SendTCPFiles(System.Net.IPEndPoint info, List<string> filesPath)
        {
        }

        /// <summary>
        /// 发送文件后台线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendFileWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The result is a two-item list: the file list, then whether any file went by TCP.
            // RunWorkerCompleted uses the flag to decide whether to fall back to offline sending.
            List<object> result = new List<object>();
            bool isSendTcpFile = false;
            List<string> fileList = new List<string>();
            try
            {
                fileList = (List<string>)e.Argument;
                result.Add(fileList);
                if (fileList != null && fileList.Count > 0)
                {
                    foreach (string filePath in fileList)
                    {
                        bool isFileExists = false;
                        try
                        {
                            // Reads the form's panel from the worker thread. Any error while
                            // walking it is swallowed, and the file is treated as not queued.
                            foreach (UC_FileBase item in this.flowLayoutPanel1.Controls)
                            {
                                if (item is UC_FileSend && item.FilePath == filePath)
                                {
                                    isFileExists = true;
                                    break;
                                }
                            }
                        }
                        catch { }
                        if (!isFileExists)
                        {
                            // An endpoint is requested once per file; null means that file is not
                            // sent by TCP.
                            IPEndPoint otherInfo = SendTCPFile();
                            if (otherInfo != null)
                            {
                                // Each file is sent with its own call and a one-item list.
                                SendTCPFiles(otherInfo, new List<string>() { filePath });
                                // A single TCP send marks the whole batch, so RunWorkerCompleted
                                // skips the offline fallback for every file in it.
                                isSendTcpFile = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error after the list was stored leaves the flag false, so all its files fall
                // back to offline sending.
                isSendTcpFile = false;
            }
            result.Add(isSendTcpFile);
            e.Result = result;
        }

        private void SendFileWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // result[1] is true when at least one file went by TCP, and then nothing is added
                // here.
                List<object> result = (List<object>)e.Result;
                List<string> fileList = new List<string>();
                // If DoWork threw before adding the flag, the list stays empty and nothing is
                // sent.
                if (result.Count > 1)
                {
                    if ((bool)result[1])
                    {
                        return;
                    }
                    else
                    {
                        fileList = (List<string>)result[0];
                    }
                }


                foreach (string filePath in fileList)
                {
                    // The size is read again for the control. A file removed since the checks
                    // throws, and the empty catch drops the rest of the batch.
                    long fileLength = new FileInfo(filePath).Length;
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    UC_FileSend f = new UC_FileSend(BaseChat, filePath, fileLength, FileTransferType.File, null);
                    f.FileSendCancel += new UC_FileSend.FileSendCancelHandler(this.fileSendControl_FileSendCancel);
                    f.FileSendCompleted += new UC_FileSend.FileSendCompletedHandler(this.fileSendControl_FileSendCompleted);
                    f.FileSendError += new UC_FileSend.FileSendErrorHandler(this.fileSendControl_FileSendError);
                    f.AutoSize = false;
                    // AddFilePanel refuses a path that is already being sent, which leads to the
                    // warning below.
                    if (this.AddFilePanel(f))
                    {
                        // Offline upload starts automatically only when SendFileConf is false.
                        if (!ConfigSystemManager.GetSettingsInstance.SendFileConf)
                        {
                            f.SendOffLineFile();
                        }
                    }
                    else
                    {
                        IMPP.UI.MessageBoxEx.Show("文件“" + fileName + "”正在发送中，不能重复发送！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        #region 发送文件

        /// <summary>
        /// 发送文件
        /// </summary>
        public void SendFiles()
        {
            //打开文件选择对话框
            string[] files = UIHelper.OpenFile("所有文件(*.*)|*.*", null, true, "请选择文件", 0);
            //上传离线文件
            if (files != null)
            {
                // A blacklisted name anywhere in the selection cancels the whole selection.
                if (UIHelper.IsBlackListFile(files))
                {
                    return;
                }
                // The selection then goes through the per-file checks of SendFiles(string[]).
                this.SendFiles(files);
            }
        }

        /// <summary>
        /// 选择文件发送
        /// </summary>
        /// <returns></returns>
        public void SendFiles(string[] files)
        {
            // The limit is compared with FileInfo.Length below, so it is in bytes.
            long sizeLimit = Config.BaseConfig.GetDialogUploadFileSize();
            // Peer availability is checked once for the whole batch, before the per-file checks.
            bool isSendTcpFile = IsOtherUserOnline();
            // Keyword hits across the whole batch are collected here and shown once at the end.
            // Each is stored with a trailing '，' so Contains finds duplicates.
            List<string> hitKeywords = new List<string>();
            List<string> fileList = new List<string>();
            foreach (string filePath in files)
            {
                FileInfo fiInfo = new FileInfo(filePath);

                //检查文件内容为空的不予发送
                if (fiInfo.Attributes != FileAttributes.Directory)
                {
                    // A locked file, an empty file, a bad name or a keyword hit drops only that
                    // file. A file over the size limit stops the whole call.
                    if (!IMPP.Helper.Utils.UtilsFile.CheckFileIsRead(filePath))
                    {
                        IMPP.UI.MessageBoxEx.Show("文件被占用，请关闭打开的文件！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (fiInfo.Length == 0)
                    {
                        IMPP.UI.MessageBoxEx.Show("不能发送空文件！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string errMsg = null;
                        // VerifyIllegalChar returns true when the name without its extension is
                        // rejected, and supplies the message to show.
                        if (utils.strUtils.VerifyIllegalChar(System.IO.Path.GetFileNameWithoutExtension(filePath), out errMsg))
                        {
                            IMPP.UI.MessageBoxEx.Show(errMsg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                        // The limit is compared against the raw byte length; a file exactly at the
                        // limit is still allowed.
                        if (new FileInfo(filePath).Length > sizeLimit)
                        {
                            string limitSize = IMPP.Helper.Utils.UtilsFile.GetFileSize(sizeLimit);
                            IMPP.UI.MessageBoxEx.Show("上传的文件大小超出限制，最大不能超过" + limitSize + "！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returning here also drops files already accepted in this call and
                            // skips the keyword notice.
                            return;
                        }

                        if (KeywordsManager.Keywords != null && KeywordsManager.Keywords.Count > 0)
                        {
                            // A non-empty result means hits. It is split on '，' because several
                            // keywords can come back in one string.
                            string text = KeywordsManager.CheckContent(fiInfo.Name);
                            if (!string.IsNullOrEmpty(text))
                            {
                                foreach (string key in text.Split('，'))
                                {
                                    if (!hitKeywords.Contains(key + "，"))
                                    {
                                        hitKeywords.Add(key + "，");
                                    }
                                }
                                // The file with a keyword in its name is left out, and the rest of
                                // the batch continues.
                                continue;
                            }
                        }
                        fileList.Add(filePath);
                    }
                }
            }
            if (fileList != null && fileList.Count > 0)
            {
                //在线且开启文件过滤后传输，发送TCP文件
                if (isSendTcpFile && Config.BaseConfig != null && Config.BaseConfig.TcpSendFileEnable())
                {
                    // The TCP attempt runs on a BackgroundWorker so endpoint lookups stay off the
                    // UI thread. RunWorkerCompleted falls back to offline sending when no file
                    // went by TCP.
                    System.ComponentModel.BackgroundWorker sendFileWorker = new System.ComponentModel.BackgroundWorker();
                    sendFileWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(SendFileWorker_DoWork);
                    sendFileWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(SendFileWorker_RunWorkerCompleted);
                    sendFileWorker.RunWorkerAsync(fileList);
                }
                else
                {
                    //离线发送
                    foreach (string filePath in fileList)
                    {
                        // Offline path: one UC_FileSend per file is added to the file tab and
                        // started unless SendFileConf is set.
                        long fileLength = new FileInfo(filePath).Length;
                        string fileName = Path.GetFileNameWithoutExtension(filePath);
                        UC_FileSend f = new UC_FileSend(BaseChat, filePath, fileLength, FileTransferType.File, null);
                        f.FileSendCancel += new UC_FileSend.FileSendCancelHandler(this.fileSendControl_FileSendCancel);
                        f.FileSendCompleted += new UC_FileSend.FileSendCompletedHandler(this.fileSendControl_FileSendCompleted);
                        f.FileSendError += new UC_FileSend.FileSendErrorHandler(this.fileSendControl_FileSendError);
                        f.AutoSize = false;
                        if (this.AddFilePanel(f))
                        {
                            // With SendFileConf set, the control is added but SendOffLineFile is
                            // not called here.
                            if (!ConfigSystemManager.GetSettingsInstance.SendFileConf)
                            {
                                f.SendOffLineFile();
                            }
                        }
                        else
                        {
                            IMPP.UI.MessageBoxEx.Show("文件“" + fileName + "”正在发送中，不能重复发送！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            if (hitKeywords.Count > 0)
            {
                // Joined without separators because each hit already ends in '，'.
                string alertContent = string.Join(string.Empty, hitKeywords);
                // Strips the last trailing '，'. For example "a，b，" becomes "a，b".
                alertContent = "文件名中含有敏感词：" + alertContent.Substring(0, alertContent.Length - 1);
                KeywordsManager.ShowKeywordsMessageBox(alertContent, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void SendDirectorys(string[] directorys)
        {
            // Only folders are handled. Each gets a temp path named '<folder>.zip', which is used
            // for the duplicate and name checks, while the send control gets the folder itself.
            long sizeLimit = Config.BaseConfig.GetDialogUploadFileSize();
            List<string> hitKeywords = new List<string>();
            foreach (string directoryPath in directorys)
            {
                string filePath = directoryPath;
                FileInfo fiInfo = new FileInfo(filePath);
                // The Directory flag is tested as a bit, so folders with other attributes also
                // pass, and plain files are ignored. For example 'D:\docs\plan' maps to
                // '<temp>\plan.zip'.
                if ((fiInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    //文件夹压缩成.zip文件
                    filePath = Path.GetTempPath().TrimEnd('\\') + "\\" + directoryPath.Split('\\').Last() + ".zip";
                    // If the zip path is already queued, the whole call returns and the remaining
                    // folders are skipped.
                    foreach (Control c in this.flowLayoutPanel1.Controls)
                    {
                        // Compared with the zip path, so a folder counts as queued only if a send
                        // control holds that exact path.
                        if (c is UC_FileSend && ((UC_FileSend)c).FilePath == filePath)
                        {
                            return;
                        }
                    }


                    // The same folder size is used for the limit check and later as the length
                    // shown on the send control.
                    long lengthLimit = IMPP.Helper.Utils.UtilsFile.GetFolderSize(directoryPath);
                    // An oversized folder returns from the call, so the remaining folders are
                    // never checked.
                    if (lengthLimit > sizeLimit)
                    {
                        string limitSize = IMPP.Helper.Utils.UtilsFile.GetFileSize(sizeLimit);
                        IMPP.UI.MessageBoxEx.Show("上传的文件大小超出限制，最大不能超过" + limitSize + "！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    //检查文件夹是否可以发送
                    if (IMPP.Helper.Utils.UtilsFile.CheckFolderFileOccupy(directoryPath))
                    {
                        // A locked file inside ends only this folder, and the loop goes on with
                        // the next one.
                        IMPP.UI.MessageBoxEx.Show("文件夹内有文件被占用，请关闭打开的文件！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (Directory.GetFileSystemEntries(directoryPath).Length == 0)
                    {
                        IMPP.UI.MessageBoxEx.Show("不能发送空文件夹！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (IMPP.Helper.Utils.UtilsFile.GetFolderSize(directoryPath) == 0)
                    {
                        // The size is computed a second time. A folder holding only empty files
                        // has entries but is rejected here.
                        IMPP.UI.MessageBoxEx.Show("不能传输总大小为“0”的文件夹！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {

                        // The name checked is the folder's last path segment, because the temp
                        // path ends in "<folder>.zip".
                        string zipFileName = System.IO.Path.GetFileNameWithoutExtension(filePath);

                        string errMsg = null;
                        if (utils.strUtils.VerifyIllegalChar(zipFileName, out errMsg))
                        {
                            IMPP.UI.MessageBoxEx.Show(errMsg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A rejected name skips only this folder.
                            continue;
                        }
                        if (KeywordsManager.Keywords != null && KeywordsManager.Keywords.Count > 0)
                        {
                            // The keyword check uses the folder's own name, not the zip name.
                            string text = KeywordsManager.CheckContent(fiInfo.Name);
                            if (!string.IsNullOrEmpty(text))
                            {
                                foreach (string key in text.Split('，'))
                                {
                                    if (!hitKeywords.Contains(key + "，"))
                                    {
                                        hitKeywords.Add(key + "，");
                                    }
                                }
                                continue;
                            }
                        }

                        // The control gets the folder path, not the zip path, while the duplicate
                        // check above uses the zip path.
                        UC_FileSend f = new UC_FileSend(BaseChat, directoryPath, lengthLimit, FileTransferType.Folder, null);
                        f.FileSendCancel += new UC_FileSend.FileSendCancelHandler(this.fileSendControl_FileSendCancel);
                        f.FileSendCompleted += new UC_FileSend.FileSendCompletedHandler(this.fileSendControl_FileSendCompleted);
                        f.FileSendError += new UC_FileSend.FileSendErrorHandler(this.fileSendControl_FileSendError);
                        f.AutoSize = false;
                        if (AddFilePanel(f))
                        {   // 只有当添加文件传送占板成功后才执行离线文件逻辑
                            if (!ConfigSystemManager.GetSettingsInstance.SendFileConf)
                            {
                                f.SendOffLineFile();
                            }
                        }
                        else
                        {
                            // The duplicate warning shows zipFileName, which is the folder's name.
                            IMPP.UI.MessageBoxEx.Show("文件夹“" + zipFileName + "”正在发送中，不能重复发送！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            if (hitKeywords.Count > 0)
            {
                string alertContent = string.Join(string.Empty, hitKeywords);
                // Same removal of the last '，' as in SendFiles, with folder wording.
                alertContent = "文件夹名中含有敏感词：" + alertContent.Substring(0, alertContent.Length - 1);
                KeywordsManager.ShowKeywordsMessageBox(alertContent, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion


        #region 切换窗口消息闪烁

        /// <summary>
        /// 处理聊天消息
        /// </summary>
        /// <param name="xmppMessage"></param>
        public void ProccessChatMessage(XmppMessage xmppMessage)
        {
            // Messages can arrive on a network thread, so they are marshalled to the UI thread
            // before subclasses render them.
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the subclass has drawn the message.
                this.Invoke(new Action(() =>
                {
                    ProccessRecvMessage(xmppMessage);
                }));
            }
            else
            {
                ProccessRecvMessage(xmppMessage);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmppMessage"></param>

        public virtual void ProccessRecvMessage(XmppMessage xmppMessage)
        {

        }

        /// <summary>
        /// 处理阅后即焚聊天消息
        /// </summary>
        /// <param name="xmppMessage"></param>
        public void BurnedProccessChatMessage(XmppMessage xmppMessage)
        {
            // Burn-after-reading messages are marshalled to the UI thread in the same way.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    BurnedProccessRecvMessage(xmppMessage);
                }));
            }
            else
            {
                BurnedProccessRecvMessage(xmppMessage);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmppMessage"></param>
        public virtual void BurnedProccessRecvMessage(XmppMessage xmppMessage)
        {

        }

        #endregion

        #region 接收右键菜单事件

        public void rtbRecvMessage_MouseUp(object sender, MouseEventArgs e)
        {
            // Passes both boxes and the chat so the context menu can act on the message box and
            // the send box.
            FrmUtils.MouseRightContentMenu(BaseRtbRecvMessage, e, BaseChat, false, BaseRtbSendMessage);
        }

        public void rtbRecvMessage_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging is set up only while the message box is not disposed.
            if (!this.BaseRtbRecvMessage.IsDisposed)
            {
                //生成文件到桌面并拖拽支持
                FrmUtils.DoMouseDragFile(this, BaseRtbRecvMessage, e);
            }
        }



        public void rtbRecvMessage_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Errors from hover handling are swallowed, so moving the mouse never raises an
                // exception.
                FrmUtils.RecvMouseMove(BaseRtbRecvMessage, e);
            }
            catch
            {
            }
        }
        public void rtbRecvMessage_MouseLeave(object sender, EventArgs e)
        {
            FrmUtils.RecvMouseLeave(BaseRtbRecvMessage, e);
        }
        #endregion


        #region 显示聊天内容
        /// <summary>
        /// 对话框标题
        /// </summary>
        /// <param name="jid"></param>
        /// <param name="message"></param>
        public void DisplayChatTitle(Jid jid, XmppMessage message)
        {
            //当前时间格式化
            string timeStr = UtilsDateTime.getDTime(message.Time);

            // A sub-member name, as in discussion groups, is appended to the nick. Otherwise, in a
            // room with groups, the current user's department is appended. Either way the result
            // is cut with "..." at 25 byte units.
            string nick = RosterRemarksManager.GetSubStringRosterRemarks(jid.getBareJid(), string.Empty);
            //讨论组消息显示姓名和部门
            if (!string.IsNullOrEmpty(message.ChildmemberJid) && !string.IsNullOrEmpty(message.ChildmemberName))
            {
                // For example 'Li' with member 'Wang' gives 'Li Wang', which is cut and ended with
                // '...' once it passes 25 byte units.
                nick = RegValue.CutByteString(nick + " " + message.ChildmemberName, 25, "...");
            }
            else if (BaseChat is ChatRoom && (BaseChat as ChatRoom).Groups != null && (BaseChat as ChatRoom).Groups.Count > 0)
            {
                UserInfo curentUserInfo = UserInfoManager.getUserInfo(BaseConnection.Jid.getBareJid(), true);
                if (curentUserInfo != null && !string.IsNullOrEmpty(curentUserInfo.DeptName))
                {
                    nick = RegValue.CutByteString(nick + " " + curentUserInfo.DeptName, 25, "...");
                }
            }
            // The header goes through AddLinkID, so the sender part becomes a link and its color
            // depends on whether the sender is the current user.
            AddLinkID(nick, jid, timeStr, message.InterOut);
        }

        #region 接收消息内容处理
        /// <summary>
        /// 接收消息内容处理
        /// </summary>
        /// <param name="nickName">昵称</param>
        /// <param name="time">时间</param>
        /// <param name="color">颜色</param>
        /// <param name="txtbody">体</param>
        /// <param name="jid"></param>
        /// <param name="interOut"></param>
        public void DisplayChatMessage(string nickName, string time, Color color, string txtbody, Jid jid, string interOut, string stamp, string msgId)
        {
            // Text is always appended on the UI thread; a disposed box is logged and ignored in
            // the private method.
            if (this.InvokeRequired)
            {
                // Invoke blocks until the text is appended, so the text is in the box when this
                // call returns.
                this.Invoke(new Action(() =>
                {
                    displayChatMessage(nickName, time, color, txtbody, jid, interOut, stamp, msgId);
                }));
            }
            else
            {
                displayChatMessage(nickName, time, color, txtbody, jid, interOut, stamp, msgId);
            }
        }

        private void displayChatMessage(string nickName, string time, Color color, string txtbody, Jid jid, string interOut, string stamp, string msgId)
        {
            #region 接收消息处理

            //获取显示消息的文本框
            if (BaseRtbRecvMessage != null)
            {
                try
                {
                    // A 1x1 hidden marker carries the stamp and message id ahead of the message
                    // text so it can be located later.
                    IMPP.Client.Business.MessageFetchBack.Controls.UCfetchBackLabel msgIdLabel = new Business.MessageFetchBack.Controls.UCfetchBackLabel();
                    // Every marker from this method has MessageId 'FileState'; only the stamp and
                    // the file message id differ.
                    msgIdLabel.Width = 1;
                    msgIdLabel.Height = 1;
                    msgIdLabel.MessageId = "FileState";
                    msgIdLabel.MessageStamp = stamp;
                    msgIdLabel.FileMsgId = msgId;
                    BaseRtbRecvMessage.InsertControl(msgIdLabel);
                    // The caret moves past the marker, so the header is appended after it with its
                    // own color.
                    BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);

                    BaseRtbRecvMessage.SelectionColor = color;
                    BaseRtbRecvMessage.SelectionIndent = 0;
                    //是“我的手机”
                    if (!String.IsNullOrWhiteSpace(nickName))
                    {
                        // A JID whose resource is a client device shows the fixed 'my phone' label
                        // instead of any name.
                        if (RosterContactsManager.CheckResourceIsClientDevice(jid))
                        {
                            BaseRtbRecvMessage.AppendText("我的手机");
                        }
                        else
                        {
                            if (!_isShowAcctNo)
                            {
                                // With account display off, the nick is written as given.
                                BaseRtbRecvMessage.AppendText(nickName);
                            }
                            else
                            {
                                // With account display on, an existing ")" is re-opened so the
                                // account name goes inside. For example "Li(Sales)" becomes
                                // "Li(Sales acct)".
                                if (nickName.IndexOf(")") > 0)
                                {
                                    BaseRtbRecvMessage.AppendText(nickName.Substring(0, nickName.Length - 1));
                                    BaseRtbRecvMessage.AppendText(" " + jid.Name);
                                    BaseRtbRecvMessage.AppendText(")");
                                }
                                else
                                {
                                    // With no parentheses in the nick, 'Li' becomes 'Li(li01)'.
                                    BaseRtbRecvMessage.AppendText(nickName);
                                    BaseRtbRecvMessage.AppendText("(" + jid.Name + ")");
                                }
                            }
                        }
                    }
                    // The time line is written even when nickName is blank, so a header always
                    // appears.
                    BaseRtbRecvMessage.AppendText(" " + time + " " + interOut + "\r\n");

                    // A blank body, as used for file notices, leaves just the header.
                    if (!String.IsNullOrWhiteSpace(txtbody))
                    {
                        // The body is black and indented 10, which sets it apart from the colored
                        // header.
                        BaseRtbRecvMessage.SelectionColor = Color.Black;
                        BaseRtbRecvMessage.SelectionIndent = 10;
                        BaseRtbRecvMessage.AppendText(txtbody);
                        BaseRtbRecvMessage.AppendText("\r\n");
                    }
                }
                catch (ObjectDisposedException oex)
                {
                    // When the box is disposed, the error is logged and the message is dropped.
                    Loger.Error(oex);
                    return;
                }
            }

            #endregion
        }
        public void AddLinkID(string Nick, Jid jid, string TimeStr, string interOut)
        {
            // The user's JID is compared both bare and in full, so own messages match with or
            // without a resource.
            Jid myJid = new Jid(IMPPManager.Instance.UserInfo.Jid);

            //发送方时间
            int pos = BaseRtbRecvMessage.Text.Length;
            // pos marks where the header starts; the whole range from pos is recolored at the end.
            BaseRtbRecvMessage.SelectionStart = pos;
            BaseRtbRecvMessage.SelectionIndent = 0;
            if (!_isShowAcctNo)
            {
                if (jid.getBareJid() == myJid.getBareJid() || jid.ToString() == myJid.ToString())
                {
                    // The user's own name is plain text, not a link.
                    BaseRtbRecvMessage.AppendText(Nick + " ");
                }
                else
                {
                    string name = string.Empty;
                    int index = 0;
                    // For others, only the part inside the parentheses becomes a link. For
                    // "Li(Sales)", "Li(" is plain and "Sales" links to the bare JID.
                    if (Nick.IndexOf("(") > 0)
                    {
                        index = Nick.IndexOf("(") + 1;
                        // Nick.Length - index - 1 leaves out the closing ')', which the time step
                        // adds back. For 'Li(Sales)', index is 3 and name is 'Sales'.
                        name = Nick.Substring(index, Nick.Length - index - 1);
                        BaseRtbRecvMessage.AppendText(Nick.Substring(0, index));
                        // The link target is the bare JID followed by ' text'.
                        BaseRtbRecvMessage.InsertLink(name, jid.getBareJid() + " text");
                    }
                    else
                    {
                        // Without parentheses the whole nick is the link, followed by a space.
                        BaseRtbRecvMessage.InsertLink(Nick, jid.getBareJid() + " text");
                        BaseRtbRecvMessage.AppendText(" ");
                    }
                }
            }
            else
            {
                if (jid.getBareJid() == myJid.getBareJid() || jid.ToString() == myJid.ToString())
                {
                    // Own header with account display: 'Nick(' plus the account name, which the
                    // time step closes with ') '.
                    BaseRtbRecvMessage.AppendText(Nick);
                    BaseRtbRecvMessage.AppendText("(");
                    BaseRtbRecvMessage.AppendText(jid.Name);
                }
                else
                {
                    if (Nick.IndexOf("(") > 0)
                    {
                        // Drops the trailing ')' so the account name goes inside the existing
                        // parentheses.
                        BaseRtbRecvMessage.AppendText(Nick.Substring(0, Nick.Length - 1));
                        BaseRtbRecvMessage.AppendText(" ");
                    }
                    else
                    {
                        BaseRtbRecvMessage.AppendText(Nick);
                        BaseRtbRecvMessage.AppendText("(");
                    }
                    // The account name is the link. For 'Li(Sales)' with account li01, the header
                    // reads 'Li(Sales li01) ' followed by the time.
                    BaseRtbRecvMessage.InsertLink(jid.Name, jid.getBareJid() + " text");
                }
            }

            //时间处理
            if (_isShowAcctNo || Nick.IndexOf("(") > 0)
            {
                // Closes the parenthesis opened by the name part, either for account display or
                // because the nick had one.
                BaseRtbRecvMessage.AppendText(") ");
                BaseRtbRecvMessage.AppendText(TimeStr);
            }
            else
            {
                BaseRtbRecvMessage.AppendText(TimeStr);
            }
            if (!string.IsNullOrWhiteSpace(interOut))
            {
                // interOut is appended after the time only when it has text.
                BaseRtbRecvMessage.AppendText(" " + interOut);
            }
            // The header range is recolored after appending: own messages take one color and
            // everyone else's another.
            BaseRtbRecvMessage.Select(pos, BaseRtbRecvMessage.Text.Length - pos);

            if (jid.getBareJid() == myJid.getBareJid() || jid.ToString() == myJid.ToString())
            {
                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            }
            else
            {
                BaseRtbRecvMessage.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
            }

            // Ends the header line so the body that callers write next starts on its own line.
            BaseRtbRecvMessage.AppendText("\r\n");
        }
        #endregion

        #region 呼叫处理委托

        /// <summary>
        /// Matches DisplayMessage so it can re-invoke itself on the UI thread.
        /// </summary>
        public delegate void DisplayMessageHandler(string p_name, string p_time, Color p_color, string p_body, string stamp);

        /// <summary>
        /// Always shows the current user as sender, and p_color is overwritten, so the colour
        /// argument is ignored.
        /// </summary>
        public void DisplayMessage(string p_name, string p_time, Color p_color, string p_body, string stamp = "")
        {
            if (this.InvokeRequired)
            {
                // Re-invokes itself on the UI thread, passing stamp through explicitly because the
                // delegate has no default value.
                this.Invoke(new DisplayMessageHandler(this.DisplayMessage), p_name, p_time, p_color, p_body, stamp);
            }
            else
            {
                #region 接收消息处理

                //获取显示消息的文本框
                if (BaseRtbRecvMessage != null)
                {
                    try
                    {
                        p_color = ConfigSystemManager.ChatTo_UserName_Color;
                        IMPP.Client.Business.MessageFetchBack.Controls.UCfetchBackLabel msgIdLabel = new Business.MessageFetchBack.Controls.UCfetchBackLabel();
                        msgIdLabel.Width = 1;
                        msgIdLabel.Height = 1;
                        msgIdLabel.MessageId = "FileState";
                        msgIdLabel.MessageStamp = stamp;
                        // The marker carries the stamp but no file message id, unlike the one in
                        // displayChatMessage.
                        BaseRtbRecvMessage.InsertControl(msgIdLabel);
                        BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0);

                        BaseRtbRecvMessage.SelectionColor = p_color;
                        BaseRtbRecvMessage.SelectionIndent = 0;

                        try
                        {
                            // The name is skipped when user info is missing. Errors while building
                            // it are swallowed, so the time and body are still written.
                            if (IMPPManager.Instance != null && IMPPManager.Instance.UserInfo != null)
                            {
                                if (!_isShowAcctNo)
                                {
                                    BaseRtbRecvMessage.AppendText(IMPPManager.Instance.UserInfo.Name + " ");
                                }
                                else
                                {
                                    BaseRtbRecvMessage.AppendText(IMPPManager.Instance.UserInfo.Name);
                                    BaseRtbRecvMessage.AppendText("(");
                                    // Account display adds the user's Id in parentheses after the
                                    // name.
                                    BaseRtbRecvMessage.AppendText(IMPPManager.Instance.UserInfo.Id);
                                    BaseRtbRecvMessage.AppendText(") ");
                                }
                            }
                        }
                        catch
                        {

                        }

                        BaseRtbRecvMessage.AppendText(p_time + "\r\n");

                        BaseRtbRecvMessage.SelectionColor = Color.Black;
                        BaseRtbRecvMessage.SelectionIndent = 10;
                        // p_body is written even when empty, unlike displayChatMessage, which
                        // skips a blank body.
                        BaseRtbRecvMessage.AppendText(p_body);
                        BaseRtbRecvMessage.AppendText("\r\n");
                    }
                    catch (ObjectDisposedException oex)
                    {
                        Loger.Error(oex);
                        return;
                    }
                }

                #endregion
            }
        }
        #endregion

        #endregion

        #region 传送文件处理

        /// <summary>
        /// 增加显示通知面板
        /// </summary>
        /// <param name="fileBase"></param>
        public bool AddFilePanel(UC_FileBase fileBase)
        {
            // Called from worker threads too. The result is captured inside Invoke so callers get
            // the duplicate check outcome.
            if (this.InvokeRequired)
            {
                bool result = false;
                this.Invoke(new Action(() =>
                {
                    // The recursive call runs the else branch on the UI thread, and its result
                    // comes out through the captured variable.
                    result = AddFilePanel(fileBase);
                }));
                return result;
            }
            else
            {
                // The file tab is found by its caption, so changing "传送文件" breaks this lookup as
                // well as fnRemoveFlow.
                bool isExistPage = false;
                // Searches all tab pages by caption to see whether the file tab already exists.
                foreach (SkinTabPage item in BaseSkinTabControl1.TabPages)
                {
                    if (item.Text == "传送文件")
                    {
                        isExistPage = true;
                        break;
                    }
                }
                if (!isExistPage)
                {
                    // Widens the window before the tab is created; a new panel replaces the
                    // earlier one, so FlowPanelFile must be read again after this call.
                    AddOpenTabPage(true);
                    flowLayoutPanel1 = new FlowLayoutPanel();
                    flowLayoutPanel1.Dock = DockStyle.Fill;
                    flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                    flowLayoutPanel1.AutoScroll = true;
                    flowLayoutPanel1.WrapContents = false;
                    // The horizontal scrollbar is hidden because controls flow top-down and do not
                    // wrap.
                    flowLayoutPanel1.HorizontalScroll.Visible = false;
                    flowLayoutPanel1.BackColor = _color;

                    _tabPageFile = new SkinTabPage("传送文件");
                    _tabPageFile.Controls.Add(flowLayoutPanel1);
                    BaseSkinTabControl1.TabPages.Add(_tabPageFile);

                    // 聊天窗口滚动条初始化方法
                    new ScrollBarHelper(flowLayoutPanel1.Handle);
                    // A close click returns selection to the first tab; a closing click asks
                    // before giving up running transfers.
                    _tabPageFile.PageCloseClick += new SkinTabPage.PageCloseEventHandler(this.tabPage_PageCloseClick);
                    _tabPageFile.PageClosingClick += new SkinTabPage.PageClosingEventHandler(this._tabPageFile_PageClosingClick);
                }
                // The duplicate rule covers only UC_FileSend. Receive controls with the same path
                // are always added.
                foreach (UC_FileBase item in this.flowLayoutPanel1.Controls)
                {
                    if (item is UC_FileSend && item.FilePath == fileBase.FilePath)
                    {
                        return false;
                    }
                }
                // Shrinks each control by 5 px to leave room for the panel's vertical scrollbar.
                fileBase.Width -= 5;
                // Added at the end, so transfers are listed in the order they were added.
                this.flowLayoutPanel1.Controls.Add(fileBase);
                // Each new transfer brings the file tab to the front.
                this.BaseSkinTabControl1.SelectTab(this._tabPageFile);
            }
            return true;
        }

        /// <summary>
        /// 获取选择项索引
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public int GetSelectIndex(string text)
        {
            // Returns the index of the first tab whose caption equals text, or -1 when none does.
            for (int i = 0; i < BaseSkinTabControl1.TabPages.Count; i++)
            {
                if (BaseSkinTabControl1.TabPages[i].Text == text)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 移除文件板块，无文件时关闭传送文件标签
        /// </summary>
        /// <param name="fileBase"></param>
        public void fnRemoveFlow(UC_FileBase fileBase)
        {
            // A null argument still runs the empty-panel check, which can close the tab.
            if (fileBase != null)
            {
                flowLayoutPanel1.Controls.Remove(fileBase);
            }
            // The tab stays open while any transfer remains.
            if (flowLayoutPanel1.Controls.Count > 0)
            {
                return;
            }
            foreach (TabPage page in BaseSkinTabControl1.TabPages)
            {
                if (page.Text == "传送文件")
                {
                    // When the user clicked the tab's close button, the tab control removes the
                    // page itself, so only the width bookkeeping runs here.
                    if (!isCloseButton)
                    {
                        page.Controls.Remove(flowLayoutPanel1);
                        // Disabling the tab control around the removal avoids leftover drawing of
                        // the removed page.
                        BaseSkinTabControl1.Enabled = false;//修正窗口删除页面后，页面显示残留BUG。
                        BaseSkinTabControl1.TabPages.Remove(page);
                        BaseSkinTabControl1.Enabled = true;
                    }
                    // Releases the file tab's share of the widened window, whether the page was
                    // removed here or by its own close button.
                    RemoveOpenTabPage(true);
                    return;
                }
            }
        }

        /// <summary>
        /// 获取正在传送的文件数
        /// </summary>
        /// <returns></returns>
        public int GetTransferFileNumber()
        {
            // Counts every control in the panel, sends and receives alike.
            return flowLayoutPanel1.Controls.Count;
        }

        /// <summary>
        /// 打开右侧标签页
        /// </summary>
        /// <param name="isSendfile">是否为传送文件标签</param>
        protected void AddOpenTabPage(bool isSendfile = false)
        {
            // When the tab area is already wider than twice the right panel, only the counters
            // change and the window does not grow.
            if (BaseSkinTabControl1.Width > BasePanelRightWidth * 2)
            {
                // Rounds an odd panel width up to even; for example 163 becomes 164, while 164
                // stays 164.
                BaseRecordWidth = Math.Abs(BasePanelRightWidth + BasePanelRightWidth % 2);
                // The counters still change, so RemoveOpenTabPage stays balanced later.
                if (isSendfile)
                {
                    _isSendFileOpen = true;
                }
                else
                {
                    BaseOpenTabPageCount += 1;
                }
                // Whatever path is taken, the split container goes back to its designed limits and
                // fills the space.
                BaseSplitContainer.MinimumSize = oldMiniSize;
                BaseSplitContainer.MaximumSize = oldMaxSize;
                BaseSplitContainer.Dock = DockStyle.Fill;
                return;
            }
            // While minimized the change is queued in _OpenTabFlag and applied in
            // frmChatBase_Resize after restore.
            if (this.WindowState == FormWindowState.Minimized)
            {
                _OpenTabFlag++;
                return;
            }
            // The window grows only when the first right-side tab opens. BaseOpenTabPageCount
            // counts the other tabs and _isSendFileOpen covers the file tab.
            if (BaseOpenTabPageCount == 0 && !_isSendFileOpen)
            {
                BaseRecordWidth = Math.Abs(BasePanelRightWidth + BasePanelRightWidth % 2);
                // The split container is pinned to its collapsed size and docked left while widths
                // change, so the added width goes to the tab control.
                BaseSplitContainer.MinimumSize = newMiniSize;
                BaseSplitContainer.MaximumSize = newMaxSize;
                BaseSplitContainer.Dock = DockStyle.Left;
                if (this.WindowState == FormWindowState.Normal)
                {
                    // If growing would reach the work-area width, the current width is saved so
                    // closing restores it exactly instead of subtracting.
                    if (this.Width + BaseRecordWidth >= System.Windows.SystemParameters.WorkArea.Width)
                    {
                        if (this.Width != System.Windows.SystemParameters.WorkArea.Width)
                        {
                            _originalWidth = this.Width;
                        }
                        else
                        {
                            _originalWidth = (int)System.Windows.SystemParameters.WorkArea.Width;
                        }
                    }
                    // Example: a 700 px window with a 164 px panel becomes 864 px, and the tab
                    // control grows by 164.
                    this.Width += BaseRecordWidth;
                    BaseSkinTabControl1.Width += BaseRecordWidth;
                }
                else
                {
                    // When the window is maximized or otherwise not normal, it cannot grow. The
                    // split container gives up the width instead, and the tab control moves left
                    // by the same amount.
                    BaseSplitContainer.Width -= BaseRecordWidth;
                    BaseSkinTabControl1.Width += BaseRecordWidth;
                    BaseSkinTabControl1.Location = new Point(BaseSkinTabControl1.Location.X - BaseRecordWidth, BaseSkinTabControl1.Location.Y);
                }
                // The minimum width rises by the same amount, so the window cannot be shrunk over
                // the new tab.
                this.MinimumSize = new Size(this.MinimumSize.Width + BaseRecordWidth, this.MinimumSize.Height);
            }
            if (isSendfile)
            {
                _isSendFileOpen = true;
            }
            else
            {
                BaseOpenTabPageCount += 1;
            }
            BaseSplitContainer.MinimumSize = oldMiniSize;
            BaseSplitContainer.MaximumSize = oldMaxSize;
            BaseSplitContainer.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 关闭右侧标签页
        /// </summary>
        /// <param name="isSendfile">是否为传送文件标签</param>
        protected void RemoveOpenTabPage(bool isSendfile = false)
        {
            // Mirrors AddOpenTabPage. Closing the file tab twice is ignored through
            // _isSendFileOpen, while the other-tab counter is not guarded against going below
            // zero.
            if (BaseSkinTabControl1.Width > BasePanelRightWidth * 2)
            {
                // In the wide layout only the counters change, as in AddOpenTabPage.
                if (!isSendfile)
                {
                    BaseOpenTabPageCount -= 1;
                }
                else
                {
                    if (!_isSendFileOpen)
                    {
                        return;
                    }
                    _isSendFileOpen = false;
                }
                BaseSplitContainer.MinimumSize = oldMiniSize;
                BaseSplitContainer.MaximumSize = oldMaxSize;
                BaseSplitContainer.Dock = DockStyle.Fill;
                return;
            }
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Queued while minimized. A net negative flag closes the file tab's share on the
                // next resize.
                _OpenTabFlag--;
                return;
            }
            if (!isSendfile)
            {
                BaseOpenTabPageCount -= 1;
            }
            else
            {
                if (!_isSendFileOpen)
                {
                    return;
                }
                _isSendFileOpen = false;
            }
            // The window shrinks back only when the last right-side tab closes, undoing the growth
            // made in AddOpenTabPage.
            if (BaseOpenTabPageCount == 0 && !_isSendFileOpen)
            {
                // Lowers the minimum width first, so the narrower width set below is allowed.
                this.MinimumSize = new Size(this.MinimumSize.Width - BaseRecordWidth, this.MinimumSize.Height);
                BaseSplitContainer.MinimumSize = newMiniSize;
                BaseSplitContainer.MaximumSize = newMaxSize;
                BaseSplitContainer.Dock = DockStyle.Left;
                if (this.WindowState == FormWindowState.Normal)
                {
                    BaseSkinTabControl1.Width -= BaseRecordWidth;
                    // _originalWidth is set only when growth reached the work area. Example: at
                    // 1300 px on a 1366 px work area, AddOpenTabPage saves 1300 and closing
                    // restores 1300 directly.
                    if (_originalWidth != 0)
                    {
                        this.Width = _originalWidth;
                        _originalWidth = 0;
                    }
                    else
                    {
                        this.Width -= BaseRecordWidth;
                    }
                }
                else
                {
                    // Reverse of the non-normal branch in AddOpenTabPage: the split container
                    // takes the width back and the tab control moves right.
                    BaseSplitContainer.Width += BaseRecordWidth;
                    BaseSkinTabControl1.Width -= BaseRecordWidth;
                    BaseSkinTabControl1.Location = new Point(BaseSkinTabControl1.Location.X + BaseRecordWidth, BaseSkinTabControl1.Location.Y);
                }
            }
            BaseSplitContainer.MinimumSize = oldMiniSize;
            BaseSplitContainer.MaximumSize = oldMaxSize;
            BaseSplitContainer.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 清空发送框
        /// </summary>
        protected void ClearSendRtb()
        {
            BaseRtbSendMessage.FreeMemory();
            BaseRtbSendMessage.Text = "";
            BaseRtbSendMessage.Focus();
            if (BaseReceiptCheckBox.Checked)
            {
                BaseReceiptCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            //移除重写的方法
            this.Activated -= new EventHandler(FrmChatBase_Activated);
            this.Deactivate -= new EventHandler(FrmChatBase_Deactivate);
            this.SizeChanged -= new EventHandler(FrmChatBase_SizeChanged);

            // Closing with transfers running needs confirmation; the close is cancelled on
            // anything other than OK.
            if (flowLayoutPanel1 != null && flowLayoutPanel1.Controls.Count > 0)
            {
                // Anything but OK cancels the close and keeps the transfers running.
                if (IMPP.UI.MessageBoxEx.Show("文件传输中，是否放弃文件传输？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Cancels and removes every transfer before the window closes.
                    CloseFileTrans();
                }
            }
            //屏蔽收到消息的事件。
            BaseChat.OnMessageProcessing -= ProccessChatMessage;
            // From now on the chat is no longer treated as having an open window.
            BaseChat.ConsumeFormOpened = false;

            //消息辅助业务
            ChatRecoverManager.WriteChatList(this.BaseChat, this.Location, false);
            // The saved size leaves out the right-side tabs: 306 px when a multi-video tab is
            // open, otherwise 164 px. For example a width of 900 is saved as 736; a result of zero
            // or less keeps the full width.
            if (BaseSkinTabControl1 != null && BaseSkinTabControl1.TabPages != null && BaseSkinTabControl1.TabPages.Count > 1)
            {
                int width = this.Size.Width;
                bool isMultiVideoTab = false;
                foreach (var tabPage in BaseSkinTabControl1.TabPages)
                {
                    // Tabs are matched by the text their ToString returns, which must contain the
                    // multi-video caption.
                    if (tabPage.ToString().Contains("多人视频"))
                    {
                        isMultiVideoTab = true;
                        break;
                    }
                }
                // Example: a 900 px window with a multi-video tab is saved as 594.
                width = isMultiVideoTab ? this.Size.Width - 306 : this.Size.Width - _workgroupSkinTabControlWidth;
                width = width > 0 ? width : this.Size.Width;
                ChatRecoverManager.UpdateChatSizeInfo(this.BaseChat, this.Location, new Size(width, this.Size.Height), true);
            }
            else
            {
                // With only one tab open, the full size is saved.
                ChatRecoverManager.UpdateChatSizeInfo(this.BaseChat, this.Location, this.Size, true);
            }
            // Sends a last read receipt for anything still listed as unread at close.
            SendMsgReadReceipt();
        }

        /// <summary>
        /// 保存聊天消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="myUserInfo"></param>
        protected void SaveMessage(XmppMessage message, UserInfo myUserInfo)
        {
            // The sender and receiver display names prefer roster names over the JID name part.
            var sbareJid = new Jid(message.from);
            // The names default to the JID name parts and are replaced by roster names when found.
            var fromResource = new Jid(message.from).Name;
            var oUser = UserInfoManager.getUserInfo(sbareJid.getBareJid(), true);
            // The company id comes from the sender's record and is empty for an unknown sender.
            var fromCompanyId = (oUser != null) ? oUser.CompanyID : string.Empty;
            if (oUser != null)
            {
                fromResource = oUser.Name;
            }

            var rbareJid = new Jid(message.to).getBareJid();
            var toResource = new Jid(message.to).Name;
            var mUser = UserInfoManager.getUserInfo(rbareJid, true);

            if (mUser != null)
            {
                toResource = mUser.Name;
            }

            // Server time is the default. If message.Time does not parse, TryParse sets time to
            // DateTime.MinValue rather than keeping the default.
            DateTime time = UtilsDateTime.GetOpenfireDateTime();
            if (!String.IsNullOrWhiteSpace(message.Time))
            {
                DateTime.TryParse(message.Time, out time);
            }

            // Offline messages are stored with the away state text, and all others with the online
            // text.
            string state = message.IsOffLineMessage == true ? "离开" : "在线";

            //获取发送人的性别，0女，1男。
            int sex = 1;
            // Sex comes from the receiver's record, and only when the sender is the current user;
            // otherwise it stays 1.
            if (myUserInfo.Jid == sbareJid.getBareJid() && mUser != null)
            {
                sex = mUser.Sex == "女" ? 0 : 1;
            }
            // The sender is looked up again, and a record with a non-empty name sets fromResource.
            UserInfo u = UserInfoManager.getUserInfo(sbareJid.getBareJid(), true);
            if (u != null && !String.IsNullOrEmpty(u.Name))
            {
                fromResource = u.Name;
            }
            // Group card messages also store their full XML; other messages store an empty string.
            if (message is com.vision.smack.VirtualGroup.GroupCardMessage)
            {
                //存储消息到数据库
                IMPPDAL.Instance.SaveBasicMsgChat(sbareJid, fromResource, rbareJid, toResource, message.type, message.body.text, time, state, myUserInfo.Jid, false, fromCompanyId, message.InterOut, message.id, message.IsReceipt, sex, false, message.toXML(), message.MsgVersion, "");
                // Group cards return here so the call below does not save them a second time.
                return;
            }
            // Same arguments as the group card call, except the XML, which is empty.
            IMPPDAL.Instance.SaveBasicMsgChat(sbareJid, fromResource, rbareJid, toResource, message.type, message.body.text, time, state, myUserInfo.Jid, false, fromCompanyId, message.InterOut, message.id, message.IsReceipt, sex, false, "", message.MsgVersion, "");
        }

        #endregion

        #region 窗体事件

        private void frmChatBase_Activated(object sender, EventArgs e)
        {
            // Each activation asks the main window to bring its modal form to the front.
            IMPPManager.Instance.frmMain.BringModalFormToFront();
        }

        private void frmChatBase_Load(object sender, EventArgs e)
        {
            // The designed split container sizes are saved here, and the collapsed sizes are
            // refreshed on every resize.
            if (BaseSplitContainer != null)
            {
                oldMiniSize = BaseSplitContainer.MinimumSize;
                oldMaxSize = BaseSplitContainer.MaximumSize;
            }
            // true records the chat as open at its location; OnClosing writes the same list with
            // false.
            ChatRecoverManager.WriteChatList(this.BaseChat, this.Location, true);
            var settings = ConfigSystemManager.GetSettingsInstance;
            if (settings != null && settings.IsRecoverChat)
            {
                // The saved size is applied only when chat recovery is enabled in the settings.
                ChatRecoverManager.SetChatSize(this);
            }
        }

        void IChatMessageListener.proccessChatMessage(XmppMessage xmppMessage)
        {
            // Listener callbacks take the same thread-marshalling path as direct calls.
            ProccessChatMessage(xmppMessage);
        }

        private void _tabPageFile_PageClosingClick(object sender, CancelEventArgs e)
        {
            // With nothing running, the tab closes without asking.
            if (flowLayoutPanel1 != null && flowLayoutPanel1.Controls.Count > 0)
            {
                if (IMPP.UI.MessageBoxEx.Show("文件传输中，是否放弃文件传输？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // isCloseButton tells fnRemoveFlow that the tab control will remove the page
                    // itself.
                    isCloseButton = true;
                    // If nothing was cancelled or cancelling threw, the close is cancelled and
                    // isCloseButton stays true until the next attempt.
                    if (!CloseFileTrans())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // isCloseButton stays true only while CloseFileTrans runs inside this handler, and it
            // is cleared once the tab can close.
            isCloseButton = false;
        }

        private void tabPage_PageCloseClick(object sender, EventArgs e)
        {
            // After the file tab closes, selection goes back to the first tab.
            BaseSkinTabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// 取消全部文件传输
        /// </summary>
        /// <returns></returns>
        private bool CloseFileTrans()
        {
            try
            {
                bool isClosed = false;
                // Walks backwards because fnRemoveFlow removes each control from this same
                // collection.
                for (int i = flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
                {
                    UC_FileBase fileBase = (UC_FileBase)flowLayoutPanel1.Controls[i];
                    // Each control is cancelled and then removed; the last removal closes the file
                    // tab through fnRemoveFlow.
                    fileBase.Cancel();
                    fnRemoveFlow(fileBase);
                    isClosed = true;
                }
                // False for an empty panel. An exception also returns false and leaves the
                // remaining controls in place.
                return isClosed;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return false;
        }

        private void frmChatBase_Resize(object sender, EventArgs e)
        {
            // Applies the open or close request queued while minimized, at most one step.
            if (_OpenTabFlag < 0)
            {
                // Example: two opens while minimized still add the file tab's share only once.
                _OpenTabFlag = 0;
                RemoveOpenTabPage(true);
            }
            else if (_OpenTabFlag > 0)
            {
                _OpenTabFlag = 0;
                AddOpenTabPage(true);
            }
            if (BaseSplitContainer != null)
            {
                // The restored split size becomes the collapsed size that AddOpenTabPage uses when
                // the tabs close.
                newMiniSize = BaseSplitContainer.Size;
                newMaxSize = BaseSplitContainer.Size;
            }
        }

        #endregion

        public virtual void ShowMoreLlink(string showMsg)
        {

        }

        protected void ShowUnreadMessage(Chat chat, ShowLastMessageCallBack callback, bool isShowAcctNo = false)
        {
            try
            {
                // Blocks the calling thread before reading the queues; the UI work below goes
                // through Invoke, so the caller is expected to be a background thread.
                System.Threading.Thread.Sleep(400);
                // The flag set here is read by displayChatMessage, AddLinkID and DisplayMessage
                // for every later header.
                this._isShowAcctNo = isShowAcctNo;

                ArrayList unreadedList = ArrayList.Synchronized(new System.Collections.ArrayList());
                com.vision.smack.packet.XmppMessage message;

                // Both queues are drained and emptied; read receipts are dropped and all other
                // messages are kept.
                while (chat.MessageQueeue.TryTake(out message))//线程安全
                {
                    // Messages from MessageQueeue come first and then UnReadQueue, before the time
                    // sort below.
                    if (!(message is com.vision.smack.packet.ReceiptMessage) || ((com.vision.smack.packet.ReceiptMessage)message).ReceiptType != com.vision.smack.packet.ReceiptMessage.ReceiptTypes.Read)
                    {
                        unreadedList.Add(message);
                    }
                }
                while (chat.UnReadQueue.TryDequeue(out message))
                {
                    if (!(message is com.vision.smack.packet.ReceiptMessage) || ((com.vision.smack.packet.ReceiptMessage)message).ReceiptType != com.vision.smack.packet.ReceiptMessage.ReceiptTypes.Read)
                    {
                        unreadedList.Add(message);
                    }
                }
                // Reserved rooms are flagged so that SortingMessage can treat them separately.
                var isReserved = chat is ChatRoom && ((ChatRoom)chat).Type.Equals("RESERVED");
                var manager = UnreadMsgManager.GetInstance();

                ArrayList realMessageList = manager.FilterUnreadMessage(this.BaseConnection, unreadedList, chat);
                ArrayList fileDownLoadList = ArrayList.Synchronized(new System.Collections.ArrayList());
                ArrayList audioMessageList = ArrayList.Synchronized(new System.Collections.ArrayList());
                // SortingMessage fills the voice and download lists from the drained messages, so
                // both lists are complete before anything is drawn.
                manager.SortingMessage(realMessageList, unreadedList, audioMessageList, fileDownLoadList, isReserved, chat);

                string showMsg = "查看更多消息";

                bool isShowOtherMsg = true;

                // With nothing unread, the last 3 history messages are shown. "More" is offered
                // only when history holds more than 3.
                if (unreadedList.Count == 0 && fileDownLoadList.Count == 0)
                {
                    // Up to 3 history messages are drawn, and hisCount is how many were written.
                    var hisCount = manager.ShowHistoryMessage(BaseRtbRecvMessage, chat, 3, null, this);

                    if (manager.GetHistoryMessageCount(chat) <= 3)
                    {
                        isShowOtherMsg = false;
                    }

                    if (hisCount > 0)
                    {
                        // The splitter is inserted only when history was actually drawn.
                        manager.InsertHistorySplitter(BaseRtbRecvMessage);
                    }
                }
                else
                {

                    // With more than 3 unread, the list is cut from the first @ message onward if
                    // there is one; otherwise only the last 3 are kept. For example, with 10
                    // unread and an @ at index 6, messages 6 to 9 are shown.
                    if (unreadedList.Count > 3)
                    {
                        bool haveUnreadAtMsg = false;   //标识是否存在未读的@消息，若存在，则需将第一条@消息之前的所有未读消息移除
                        int atMsgIndex = 0;             //记录第一条未读@消息的下标
                        foreach (XmppMessage item in unreadedList)
                        {
                            if (item.AtControlList != null && item.AtControlList.Count > 0)
                            {
                                haveUnreadAtMsg = true;
                                break;
                            }
                            // atMsgIndex ends at Count when no @ message exists, and then the else
                            // branch keeps the last 3.
                            atMsgIndex++;
                        }

                        if (haveUnreadAtMsg)
                        {
                            unreadedList = unreadedList.GetRange(atMsgIndex, unreadedList.Count - atMsgIndex);
                        }
                        else
                        {
                            // Example: 10 unread messages with no @ message keep indexes 7, 8 and
                            // 9.
                            unreadedList = unreadedList.GetRange(unreadedList.Count - 3, 3);
                        }
                    }

                    SortByTime msgTime = new SortByTime();
                    // Sorted by time after trimming, so the trim works on queue order and the sort
                    // on what is left.
                    unreadedList.Sort(msgTime);
                    // Drawing runs on the UI thread, where ProccessRecvMessage renders each
                    // message.
                    Invoke(new Action(() =>
                    {
                        try
                        {
                            foreach (com.vision.smack.packet.XmppMessage msg in unreadedList)
                            {
                                // Voice messages shown here are removed from the list played in
                                // the background.
                                if (msg.body.text.StartsWith("OFFLINE_VOICE_TRANSFER"))
                                {
                                    audioMessageList.Remove(msg);
                                }
                                ProccessRecvMessage(msg);
                            }
                        }
                        catch (System.NullReferenceException nex)
                        {
                            Loger.Error(nex);
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }));
                    if (unreadedList.Count > 0)
                    {
                        // Offline file notices are shown under their id plus "_notify", so the top
                        // GUID must match that.
                        if (((com.vision.smack.packet.XmppMessage)unreadedList[0]).body.text.StartsWith("OFFLINE_FILE_TRANSFER"))
                        {
                            TopMessageGUID = ((com.vision.smack.packet.XmppMessage)unreadedList[0]).id + "_notify";
                        }
                        else
                        {
                            TopMessageGUID = ((com.vision.smack.packet.XmppMessage)unreadedList[0]).id;
                        }
                    }
                    else
                    {
                        // Reached only when the unread list is empty, which here means
                        // fileDownLoadList has at least one entry.
                        TopMessageGUID = ((com.vision.smack.packet.XmppMessage)fileDownLoadList[0]).id;
                    }
                    // "More" is hidden when history holds no more than what is already shown.
                    if (manager.GetHistoryMessageCount(chat) <= (manager.GetRealMessageCount(unreadedList) + fileDownLoadList.Count))
                    {
                        // The link is hidden when history holds no more than the real messages and
                        // files already shown.
                        isShowOtherMsg = false;
                    }
                }

                // File download messages are processed after the unread text, in their own
                // UI-thread call.
                Invoke(new Action(() =>
                {
                    try
                    {
                        //下载文件
                        foreach (com.vision.smack.packet.XmppMessage msg in fileDownLoadList)
                        {
                            this.ProccessRecvMessage(msg);
                        }
                    }
                    catch (System.NullReferenceException nex)
                    {
                        Loger.Error(nex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                }));

                Invoke(new Action(() =>
                {
                    try
                    {
                        if (BaseRtbRecvMessage.Lines.Length != 0)
                        {
                            // Captured after all messages are drawn and before the 'more' link
                            // line is inserted at the top.
                            this.FirstTitleLine = BaseRtbRecvMessage.Lines[0];
                        }
                    }
                    catch (System.NullReferenceException nex)
                    {
                        Loger.Error(nex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("ShowUnreadMessage", ex);
                    }
                }));

                if (audioMessageList.Count > 0)
                {
                    // Voice playback runs on its own thread so it does not hold up the callback.
                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                        // The voice list now holds only the messages that were not drawn above.
                        manager.ProcessAudioMessage(audioMessageList, this.BaseChat);
                    })).Start();
                }

                if (isShowOtherMsg)
                {
                    // The 'more' link goes on a new first line of the box.
                    ShowMoreLlinkInner(showMsg);
                }

                // The caret ends at the bottom, so new messages append after what was shown.
                Invoke(new Action(() => BaseRtbRecvMessage.Select(BaseRtbRecvMessage.TextLength, 0)));

                // callback runs on the calling thread, not through Invoke, and is skipped when an
                // earlier step throws.
                callback();
            }
            catch (NullReferenceException nex)
            {
                Loger.Error(nex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 插入系统消息
        /// </summary>
        /// <param name="message"></param>
        public static void InsertNotifyMessage(RalreRio.ChatRichTextBox BaseRtbRecvMessage, NotifyMessage notifyMessage)
        {
            // Each call makes a new ReminderMessage that appends the notice text as a system
            // reminder.
            IMPP.Client.Business.MessageReceipt.ReminderMessage reminderMessage = new IMPP.Client.Business.MessageReceipt.ReminderMessage();
            reminderMessage.AppendSystemMessageReminder(BaseRtbRecvMessage, notifyMessage.body.text);
        }

        public static void InsertQuestionConfirmedMsg(RalreRio.ChatRichTextBox BaseRtbRecvMessage, UCCustomerQuestionList msg)
        {
            // A 3-point font keeps the line breaks around the inserted control nearly invisible.
            var font = new Font("宋体", 3);
            BaseRtbRecvMessage.SelectionFont = font;

            BaseRtbRecvMessage.SelectedText = "\r\n";//换行
            BaseRtbRecvMessage.SelectionIndent = 10;//右边空10个单位
            // Inserted at the caret, between two tiny line breaks, with a 10-unit indent.
            BaseRtbRecvMessage.InsertControl(msg, BaseRtbRecvMessage.SelectionStart);
            BaseRtbRecvMessage.SelectedText = "\r\n";//换行
            BaseRtbRecvMessage.SelectionFont = font;

        }

        public static bool InsertSuperMessage(RalreRio.ChatRichTextBox BaseRtbRecvMessage, com.vision.smack.packet.SuperXmppMessage supermessage, Action drawTitleAction)
        {
            // A super message already on screen is redrawn in place; an update for a message not
            // shown is dropped.
            UCSuperMessage ucMsg = FindExistSupermessage(BaseRtbRecvMessage, supermessage.Entity.MessageID);
            if (ucMsg != null)
            {
                // Returns false after redrawing, so callers know no new control was added.
                ucMsg.ReDrawMessage(supermessage.Entity);
                return false;
            }
            if (supermessage.IsUpdateMessage)
            {
                return false;
            }
            if (drawTitleAction != null)
            {
                // The title is drawn only for a new message, before its control.
                drawTitleAction();
            }

            var font = new Font("宋体", 3);
            BaseRtbRecvMessage.SelectionFont = font;

            BaseRtbRecvMessage.SelectedText = "\r\n";//换行
            UCSuperMessage f = new UCSuperMessage(supermessage);
            BaseRtbRecvMessage.SelectionIndent = 10;//右边空10个单位
            // The message control is placed at the caret, framed by tiny line breaks like question
            // confirmations.
            BaseRtbRecvMessage.InsertControl(f, BaseRtbRecvMessage.SelectionStart);
            BaseRtbRecvMessage.SelectedText = "\r\n";//换行
            BaseRtbRecvMessage.SelectionFont = font;
            return true;
        }

        /// <summary>
        /// 是否存在扩展消息
        /// </summary>
        /// <param name="messageID"></param>
        /// <returns></returns>
        private static UCSuperMessage FindExistSupermessage(RalreRio.ChatRichTextBox BaseRtbRecvMessage, string messageID)
        {
            // Lists every embedded OLE object in the box, and the search walks them one by one.
            var reList = BaseRtbRecvMessage.RichEditOle.GetAllREOBJECT();
            try
            {
                for (int i = 0; i < reList.Count; i++)
                {
                    // Each OLE object in the box is cast back to a control; anything that fails to
                    // cast is skipped, and any error ends the search with null.
                    UCSuperMessage sp = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(reList[i].poleobj) as UCSuperMessage;
                    // Matches on the entity's MessageID.
                    if (sp != null && sp.SuperMessage.MessageID == messageID)
                    {
                        return sp;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 插入群名片消息
        /// </summary>
        /// <param name="BaseRtbRecvMessage"></param>
        /// <param name="msg"></param>
        public static bool InsertGroupCardMessage(RalreRio.ChatRichTextBox BaseRtbRecvMessage, com.vision.smack.VirtualGroup.GroupCardMessage msg, Action drawTitleAction, bool isAddCtrl = false)
        {
            try
            {
                // Group cards are de-duplicated by message id.
                if (UCGroupCard.HasGroupCardCtrl(BaseRtbRecvMessage, msg.id))
                {
                    return false;
                }
                if (drawTitleAction != null)
                {
                    if (isAddCtrl)
                    {
                        // With isAddCtrl, a hidden marker holding the card id and the current
                        // user's JID is inserted before the title.
                        IMPP.Client.Business.MessageFetchBack.Controls.UCfetchBackLabel msgIdLabel = new Business.MessageFetchBack.Controls.UCfetchBackLabel();
                        msgIdLabel.Width = 1;
                        msgIdLabel.Height = 1;
                        msgIdLabel.MessageId = msg.id;
                        msgIdLabel.Jid = IMPPManager.Instance.UserInfo.Jid;
                        msgIdLabel.MessageStamp = null;
                        msgIdLabel.IsReceipt = false;
                        BaseRtbRecvMessage.InsertControl(msgIdLabel, BaseRtbRecvMessage.SelectionStart);
                    }
                    // The title is drawn only when a draw action is given.
                    drawTitleAction();
                }
                var font = new Font("宋体", 3);
                BaseRtbRecvMessage.SelectionFont = font;

                BaseRtbRecvMessage.SelectedText = "\r\n";//换行
                UCGroupCard f = new UCGroupCard(msg);
                BaseRtbRecvMessage.SelectionIndent = 10;//右边空10个单位
                // The card control is placed at the caret, between tiny line breaks.
                BaseRtbRecvMessage.InsertControl(f, BaseRtbRecvMessage.SelectionStart);
                BaseRtbRecvMessage.SelectedText = "\r\n";//换行
                BaseRtbRecvMessage.SelectionFont = font;

                return true;
            }
            catch (Exception ex)
            {
                Loger.Error("InsertGroupCardMessage", ex);
                // Any error is logged and reported as not added.
                return false;
            }
        }

        private void ShowMoreLlinkInner(string showMsg)
        {
            Invoke(new Action(() =>
            {
                try
                {
                    // The caret moves to the start so the blank line goes above all content.
                    this.BaseRtbRecvMessage.SelectionStart = 0;
                    // Inserts a blank first line to hold the "more messages" link.
                    this.BaseRtbRecvMessage.SelectedText = "\r\n";
                    // Subclasses draw the link on that first line.
                    this.ShowMoreLlink(showMsg);
                }
                catch (InvalidOperationException ex)
                {
                    // Only InvalidOperationException is ignored; other exceptions reach the caller
                    // through Invoke.
                    return;
                }
            }));
        }

        #region  消息已读回执

        /// <summary>
        /// 发送消息已读回执
        /// </summary>
        public void SendMsgReadReceipt()
        {
            try
            {
                // Nothing is sent when no messages are unread. The version of the last unread
                // message tells the server how far the user has read.
                if (this.BaseChat.UnreadMsgList != null && this.BaseChat.UnreadMsgList.Count > 0)
                {
                    string fromAccount = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                    // The sender is the full JID with this connection's resource, so other devices
                    // can tell which client read the messages.
                    string msgVersion = this.BaseChat.UnreadMsgList[this.BaseChat.UnreadMsgList.Count - 1].MsgVersion;

                    if (this.BaseChat is P2PChat)
                    {
                        string toAccount = ((P2PChat)this.BaseChat).OtherJid.getBareJid();
                        // Each receipt gets a fresh GUID and is sent as raw XML on the current
                        // connection.
                        var msgReceipt = new com.vision.smack.MessageCount.P2PMsgReadReceipt(Guid.NewGuid().ToString(), fromAccount, toAccount, msgVersion);
                        IMPPManager.Instance.Connection.send(msgReceipt.toXML());
                    }
                    else if (this.BaseChat is ChatRoom)
                    {
                        string toAccount = ((ChatRoom)this.BaseChat).ChatRoomJid.getBareJid();
                        // Room receipts target the room's bare JID, and the third argument is
                        // null.
                        var msgReceipt = new com.vision.smack.MessageCount.GroupMsgReadReceipt(Guid.NewGuid().ToString(), fromAccount, null, msgVersion, toAccount);
                        IMPPManager.Instance.Connection.send(msgReceipt.toXML());
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 传文件逻辑
        private System.Net.IPEndPoint SendTCPFile()
        {
            try
            {
                // Direct TCP transfer exists only in one-to-one chats. Null means not available,
                // and that includes errors.
                if (this.BaseChat != null && this.BaseChat is P2PChat)
                {
                    P2PChat p2pChat = (P2PChat)this.BaseChat;
                    if (p2pChat != null && p2pChat.OtherJid != null && !string.IsNullOrEmpty(p2pChat.OtherJid.getBareJid()))
                    {
                        // The TCP manager returns the peer's endpoint for a direct transfer.
                        return TCPFileManager.SendTcpFile(p2pChat.OtherJid.getBareJid());
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Loger.Error("frmChatBase-SendTCPFile", ex);
                return null;
            }
        }

        private bool IsOtherUserOnline()
        {
            try
            {
                if (this.BaseChat != null && this.BaseChat is P2PChat)
                {
                    P2PChat p2pChat = (P2PChat)this.BaseChat;
                    if (p2pChat != null && p2pChat.OtherJid != null && !string.IsNullOrEmpty(p2pChat.OtherJid.getBareJid()))
                    {
                        try
                        {
                            // The peer must have a PC resource online. If the status lookup fails,
                            // the check falls through to the TCP manager.
                            if (!com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(p2pChat.OtherJid.getBareJid()).ValidResource.Contains("imp_pc"))
                            {
                                return false;
                            }
                        }
                        catch { }
                        // The TCP manager decides once the PC resource check has passed or could
                        // not be made.
                        return TCPFileManager.IsOnline(p2pChat.OtherJid.getBareJid());
                    }
                    return false;
                }
                // Rooms and other chat types always count as offline for TCP transfers.
                return false;
            }
            catch (Exception ex)
            {
                Loger.Error("frmChatBase-IsOtherUserOnline", ex);
                return false;
            }
        }
        #endregion
    }
}
