/*
 * A WinForms row control that shows one file download, driven by CEF download notifications. The
 * constructor fits the file name to the label width and picks an icon, and a record that is
 * already completed switches straight to the finished layout. Process is called again and again
 * with CefDownloadItem updates. The first call keeps the callback and browser, every call
 * refreshes bytes, speed and progress, and completion switches the layout and raises
 * FileDownloadCompletedEvent. Pause/resume and both delete buttons act through the stored callback
 * and the shared FileDownloadArgs, and confirmed deletion is reported through FileDeleteEvent with
 * this control as the argument.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xilium.CefGlue;
using IMPP.Client.control;
using IMPP.Helper.Utils;
using IMPP.Client.utils;
using System.Drawing;
using IMPP.Client.Business.ResourceManage;
using System.Runtime.InteropServices;
using System.Text;

namespace IMPP.Client.Core.Plugins.FileDownload
{
    [ToolboxItem(false)]
    public partial class UC_FileDownload : UserControl
    {
        #region Event

        /// <summary>
        /// Raised after the user confirms either delete dialog; the argument is the row control
        /// itself, so a listener can tell which row to act on.
        /// </summary>
        public delegate void FileDeleteHandler(UC_FileDownload fileDownload);

        public event FileDeleteHandler FileDeleteEvent;

        public delegate void FileDownloadCompletedHandler(FileDownloadArgs args);

        /// <summary>
        /// Raised from Process on each update whose download item reports IsComplete, carrying the
        /// control's FileDownloadArgs.
        /// </summary>
        public event FileDownloadCompletedHandler FileDownloadCompletedEvent;

        #endregion

        #region 成员变量

        /// <summary>
        /// Stays null until the first Process call, so it also marks whether CEF has started this
        /// download; it is released by the Disposed handler or by the in-progress delete.
        /// </summary>
        private CefDownloadItemCallback _callback;
        private CefBrowser _browser;
        private FileDownloadArgs _downloadArgs;

        #endregion

        #region 属性

        /// <summary>
        /// 下载参数
        /// </summary>
        public FileDownloadArgs FileDownloadArgs
        {
            get { return _downloadArgs; }
            set { _downloadArgs = value; }
        }

        #endregion

        #region 构造函数

        public UC_FileDownload(FileDownloadArgs args)
        {
            InitializeComponent();
            _downloadArgs = args;
            // A record without an id gets a fresh Guid before anything else reads it.
            if (args.FileGuid == Guid.Empty)
            {
                _downloadArgs.FileGuid = Guid.NewGuid();
            }
            // 288 is the pixel width the name must fit; CaptureFileName shortens the middle of
            // longer names.
            lblFileName.Text = CaptureFileName(args.FileName, 288, lblFileName.Font, "...");
            // The icon lookup uses the file name while the download is pending, and the saved
            // local path once it is complete.
            var url = args.FileName;
            if (_downloadArgs.FileDownloadState == DownloadState.Completed)
            {
                // Completed records never go through Process, so the finished layout must be
                // applied here.
                SetControls();
                url = args.LocalPath;
            }

            var logo = SystemIcon.GetIcon(url, true);
            this.picFileType.Image = logo.ToBitmap();
            // Releases the CEF callback when the control is disposed.
            this.Disposed += UC_FileDownload_Disposed;
        }

        /// <summary>
        /// 销毁执行的方法
        /// </summary>
        private void UC_FileDownload_Disposed(object sender, EventArgs e)
        {
            if (_callback != null)
            {
                _callback.Dispose();
            }
        }

        #endregion

        #region 加载进度条

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="downloadItem"></param>
        /// <param name="callback"></param>
        public void Process(CefBrowser browser,
            CefDownloadItem downloadItem,
            CefDownloadItemCallback callback)
        {
            // Only the first update stores the callback and browser and fills the start fields, so
            // StartTime and Url come from the first notification.
            if (_callback == null)
            {
                _callback = callback;
                _browser = browser;
                _downloadArgs.FileDownloadState = DownloadState.Downloading;
                _downloadArgs.TotalBytes = downloadItem.TotalBytes;
                _downloadArgs.Url = downloadItem.Url;
                _downloadArgs.StartTime = Helper.Utils.UtilsDateTime.GetOpenfireDateTime();
            }

            _downloadArgs.ReceivedBytes = downloadItem.ReceivedBytes;
            _downloadArgs.PercentComplete = downloadItem.PercentComplete;
            lblReceiveAndAll.Text = GetFileSize(downloadItem.ReceivedBytes) + "/" + GetFileSize(downloadItem.TotalBytes);
            lblSpeed.Text = GetFileSize(downloadItem.CurrentSpeed);


            // CEF reports -1 while the percentage is unknown, and such values leave the bar
            // unchanged.
            if (downloadItem.PercentComplete >= 0)
            {
                gdiProgressBar1.Value = downloadItem.PercentComplete;
            }


            // On completion the end time and state are set, the finished layout is shown, and the
            // icon is reloaded from the saved file before listeners are told.
            if (downloadItem.IsComplete)
            {
                _downloadArgs.EndTime = Helper.Utils.UtilsDateTime.GetOpenfireDateTime();
                _downloadArgs.FileDownloadState = DownloadState.Completed;
                SetControls();

                var logo = SystemIcon.GetIcon(_downloadArgs.LocalPath, true);
                picFileType.Image = logo.ToBitmap();

                if (FileDownloadCompletedEvent != null)
                {
                    FileDownloadCompletedEvent(_downloadArgs);
                }
            }

            // This runs on every update, the final one included. When wininet reports no
            // connection, the error label appears, the pause button is hidden and the state
            // becomes DownloadError.
            if (!IsConnected())
            {
                // The byte-count label starts at x=55, so a width of 71 puts the error label at
                // 126, just to its right.
                lblError.Left = lblReceiveAndAll.Width + 55;
                lblError.Visible = true;
                this.btnStartAndPause.Visible = false;
                _downloadArgs.FileDownloadState = DownloadState.DownloadError;
            }
        }

        /// <summary>
        /// 设置控件
        /// </summary>
        private void SetControls()
        {
            // Finished layout: only the total size stays, and the progress, speed, pause and
            // in-progress delete controls give way to the open links and the finished delete
            // button.
            lblReceiveAndAll.Text = GetFileSize(_downloadArgs.TotalBytes);
            gdiProgressBar1.Visible = false;
            btnStartAndPause.Visible = false;
            btnProceedDelete.Visible = false;
            lblSpeed.Visible = false;
            lbtnOpenFile.Visible = true;
            lbtnOpenFolder.Visible = true;
            btnFinishDelete.Visible = true;
        }

        #endregion

        #region 事件

        /// <summary>
        /// 暂停和继续下载
        /// </summary>
        private void btnStartAndPause_Click(object sender, EventArgs e)
        {
            // Clicks do nothing until Process has supplied the callback, and states other than
            // Downloading and Pause leave the button inert.
            if (_callback != null)
            {
                switch (_downloadArgs.FileDownloadState)
                {
                    case DownloadState.Downloading:

                        #region 暂停下载

                        _callback.Pause();
                        _downloadArgs.FileDownloadState = DownloadState.Pause;
                        lblSpeed.Visible = false;
                        // While paused, the button shows the start image set so it reads as
                        // resume.
                        btnStartAndPause.NormlBack = ResManager<Image>.Resource("plugins_download_start_normal");
                        btnStartAndPause.MouseBack = ResManager<Image>.Resource("plugins_download_start_hover");
                        btnStartAndPause.DownBack = ResManager<Image>.Resource("plugins_download_start_down");

                        #endregion

                        break;
                    case DownloadState.Pause:

                        #region 继续下载

                        _callback.Resume();
                        _downloadArgs.FileDownloadState = DownloadState.Downloading;
                        lblSpeed.Visible = true;
                        btnStartAndPause.NormlBack = ResManager<Image>.Resource("plugins_download_pause_normal");
                        btnStartAndPause.MouseBack = ResManager<Image>.Resource("plugins_download_pause_hover");
                        btnStartAndPause.DownBack = ResManager<Image>.Resource("plugins_download_pause_down");
                        #endregion

                        break;
                }
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        private void lbtnOpenFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UtilsFile.OpenFile(_downloadArgs.LocalPath);
        }

        /// <summary>
        /// 打开文件目录
        /// </summary>
        private void lbtnOpenFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UtilsFile.OpenFolderSelectFile(_downloadArgs.LocalPath, true);
        }
        #endregion

        #region 获取文件大小

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="fileSize"></param>
        private string GetFileSize(double fileSize)
        {
            string readableFileSize = "0KB";
            // The unit is chosen by the length of the value's default string, not by comparing
            // magnitudes. 999 has 3 characters and shows as bytes, 1536 has 4 and becomes 1.5KB,
            // 1048576 has 7 and becomes 1MB. A fractional value such as 12.5 also has 4 characters
            // and is shown in KB.
            int fileSizeLenght = fileSize.ToString().Length;
            if (fileSizeLenght < 4)
            {
                readableFileSize = fileSize + "字节";
            }
            else if (fileSizeLenght < 7)
            {
                readableFileSize = Math.Round(Convert.ToDouble(fileSize / 1024), 2) + "KB";
            }
            else if (fileSizeLenght < 10)
            {
                readableFileSize = Math.Round(Convert.ToDouble(fileSize / 1024 / 1024), 2) + "MB";
            }
            else if (fileSizeLenght < 13)
            {
                readableFileSize = Math.Round(Convert.ToDouble(fileSize / 1024 / 1024 / 1024), 2) + "GB";
            }
            else
            {
                readableFileSize = Math.Round(Convert.ToDouble(fileSize / 1024 / 1024 / 1024 / 1024), 2) + "TB";
            }
            return readableFileSize;
        }

        #endregion

        #region 删除任务

        /// <summary>
        /// 未完成界面删除任务
        /// </summary>
        private void btnProceedDelete_Click(object sender, EventArgs e)
        {
            // The confirmation dialog opens in Downloading mode when online and DownloadError mode
            // when offline.
            FrmFileMessagexBox frmFileMessage = null;
            if (IsConnected())
            {
                frmFileMessage = new FrmFileMessagexBox(DownloadState.Downloading);
            }
            else
            {
                frmFileMessage = new FrmFileMessagexBox(DownloadState.DownloadError);
            }
            if (frmFileMessage.ShowDialog() == DialogResult.OK)
            {
                // The callback is paused, cancelled and disposed, then nulled so the Disposed
                // handler does not dispose it again. The browser host is disposed before the
                // browser itself.
                if (_callback != null)
                {
                    _callback.Pause();
                    _callback.Cancel();
                    _callback.Dispose();
                    _callback = null;
                }

                if (_browser != null)
                {
                    _browser.GetHost().Dispose();
                    _browser.Dispose();
                    _browser = null;
                }

                // The partial file is removed only if the user ticked the delete-file option, and
                // this happens before FileDeleteEvent is raised.
                if (frmFileMessage.IsDeleteFile)
                {
                    UtilsFile.DeleteFile(_downloadArgs.LocalPath, false);
                }

                if (FileDeleteEvent != null)
                {
                    FileDeleteEvent(this);
                }
            }
        }

        /// <summary>
        /// 完成界面删除任务
        /// </summary>
        private void btnFinishDelete_Click(object sender, EventArgs e)
        {
            // The finished-row delete does not touch the CEF callback; here the event is raised
            // before the optional file deletion.
            FrmFileMessagexBox frmFileMessage = new FrmFileMessagexBox(DownloadState.Completed);
            if (frmFileMessage.ShowDialog() == DialogResult.OK)
            {
                if (FileDeleteEvent != null)
                {
                    FileDeleteEvent(this);
                }

                if (frmFileMessage.IsDeleteFile)
                {
                    UtilsFile.DeleteFile(_downloadArgs.LocalPath, false);
                }
            }
        }
        #endregion

        #region 剪切文件
        /// <summary>
        /// 剪切文件名（包含扩展名）
        /// </summary>
        /// <param name="fileFullName">文件名</param>
        /// <param name="ctrlWith">控件长度</param>
        /// <param name="font">文本字体</param>
        /// <param name="dotStr">省略符号</param>
        /// <returns></returns>
        /// <remarks>常见截取格式如下：
        /// IMProject_20181022_Add_DownroadClient_V3.8.7_1544.pdf => IMProject_2...544.pdf
        /// </remarks>
        private string CaptureFileName(string fileFullName, int ctrlWith, Font font, string dotStr)
        {
            // A temporary control supplies a Graphics for measuring text in the label font, and
            // both are disposed before returning.
            Control c = new Control();
            Graphics g = c.CreateGraphics();
            //将文件名和扩展名分离，避免扩展名截断的情况
            string fName = System.IO.Path.GetFileNameWithoutExtension(fileFullName);
            string extName = System.IO.Path.GetExtension(fileFullName);
            // An extension longer than 7 characters keeps only its last 7 with a dot in front;
            // ".abcdefghij" becomes ".defghij".
            extName = extName.Length > 7 ? "." + extName.Substring(extName.Length - 7) : extName;
            int _fileWidth = (int)g.MeasureString(fName, font).Width;
            int _fileExtWidth = (int)g.MeasureString(extName, font).Width;
            //文件宽度
            int _FileWidth = _fileWidth + _fileExtWidth;

            StringBuilder sb = new StringBuilder();
            // When too wide, the leading characters of the name are kept for as long as they fit
            // in front of the ellipsis, the last two name characters and the extension. Each
            // measured width is truncated to whole pixels.
            if (_FileWidth > ctrlWith)
            {
                //截取文件名后两位
                string str = fName.Length > 2 ? fName.Substring(fName.Length - 2) : string.Empty;
                string _str = dotStr + str + extName;
                for (int j = 0; j < fName.Length; j++)
                {
                    // The check runs before each character is appended, measuring the current
                    // prefix plus the fixed suffix against ctrlWith.
                    if ((int)g.MeasureString(sb.ToString(), font).Width + (int)g.MeasureString(_str, font).Width >= ctrlWith)
                    {
                        break;
                    }
                    sb.Append(fName[j]);
                }
                sb.Append(_str);
            }
            else
            {
                // A name that fits is shown whole, with only the extension possibly shortened by
                // the earlier step.
                sb.Append(fName + extName);
            }

            g.Dispose();
            c.Dispose();
            return sb.ToString();
        }
        #endregion

        #region 网络状态
        /// <summary>
        /// 网络状态
        /// </summary>
        /// <param name="connectionDescription"></param>
        /// <param name="reservedValue"></param>
        /// <returns></returns>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// 网络状态
        /// </summary>
        /// <returns> true 已连接 /false 断开</returns>
        private bool IsConnected()
        {
            var ret = false;
            var Description = 0;
            // Only the returned flag is used and the connection description is discarded; the
            // reserved argument is passed as 0.
            ret = InternetGetConnectedState(out Description, 0);
            return ret;
        }
        #endregion
    }
}
