/*
 * Hosts an embedded CEF browser showing a report page, with a loading picture covering it until a
 * load ends. Setting Url navigates the browser. LoadEnd swaps in a local error page on failure or,
 * on success, passes any pending UploadFileParam to the page's window.UploadImage. Messages from
 * the page either open the screen-capture tool or show an image fetched from a URL. A finished
 * capture is saved as a PNG, uploaded on a background worker, and its file ID is handed back to
 * the page through the same UploadImage call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using IMPP.RaldeRia.Properties;

namespace IMPP.RaldeRia
{
    public partial class frmGeneral : CCSkinMain
    {
        /// <summary>
        /// Set only through Url with a non-blank value; LoadEnd compares frame URLs with it to
        /// detect a failed main page.
        /// </summary>
        private string _url;
        /// <summary>
        /// 显示的首页
        /// </summary>
        public string Url
        {
            set
            {
                // Null or blank values are ignored, leaving _url and the current page unchanged.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _url = value;
                    cefBrowser.NavigateTo(value);
                }
            }
            get
            {
                return this._url;
            }
        }

        /// <summary>
        /// 图片参数，由JS带入
        /// </summary>
        public string UploadFileParam { get; set; }

        #region CEF相关

        private void CefBrowser_LoadEnd(object sender, IMPP.Cef4CSharp.EventArgs.LoadEndEventArgs e)
        {
            // A non-200 status counts only when the frame's URL equals _url, so failed
            // sub-resources in other frames don't trigger the error page.
            if ((e.HttpStatusCode != 200 && e.Frame.Url == _url) || e.Frame.Url == "data:text/html,chromewebdata")//当链接出现404错误，404为404错误码
            {
                // The error page path is built from the process's current working directory; its
                // own LoadEnd has a different URL, so it does not match _url.
                cefBrowser.NavigateTo(string.Format("{0}\\Files\\html\\LoadError\\ErrorPage.html", System.Environment.CurrentDirectory));
            }
            else if (e.HttpStatusCode == 200 && !string.IsNullOrEmpty(UploadFileParam))
            {
                // Backslashes are doubled before quotes are escaped, so C:\a'b becomes C:\\a\'b
                // inside the single-quoted JS string. In the other order, the backslash added
                // before the quote would be doubled too.
                cefBrowser.ExecuteJS(string.Format("window.UploadImage('{0}')", UploadFileParam.Replace("\\", "\\\\").Replace("'", "\\'")));
                // Cleared so the parameter reaches the page only on the first successful load.
                UploadFileParam = string.Empty;
            }
            // The loading picture is hidden after every load end, including the error case.
            picLoading.Visible = false;
        }

        private void CefBrowser_ProcessMessageReceived(object sender, IMPP.Cef4CSharp.EventArgs.ProcessMessageEventArgs e)
        {
            try
            {
                Xilium.CefGlue.CefProcessMessage message = e.Message;
                if (message.Name == "OneKeyReport")
                {
                    var url = message.Arguments.GetString(0);

                    //显示截图界面
                    IMPP.UI.SkinControl.FrmCapture frmCapture = new IMPP.UI.SkinControl.FrmCapture(new List<IMPP.UI.SkinControl.ToolButton>());
                    frmCapture.FormClosed += new FormClosedEventHandler(frmCapture_FormClosed);
                    frmCapture.Show();
                }
                else if (message.Name == "ShowPrintscreen")//如果是展示截图消息，则显示截图
                {
                    try
                    {
                        var url = message.Arguments.GetString(0);

                        // GetBtnImg falls back to the no_img resource when download or decoding
                        // fails.
                        System.Drawing.Image img = GetBtnImg(url);
                        if (img != null)
                        {

                            // The preview is owned by this form and opens at image index 0.
                            IMPP.UI.FrmPrintscreen frm = new FrmPrintscreen(new List<Image> { img }, 0);
                            frm.Show(this);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("ProblemReport-ShowPrintscreen:", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("CefBrowser_ProcessMessageReceived", ex);
            }

        }
        /// <summary>
        /// 截图界面关闭事件
        /// </summary>
        void frmCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                System.Drawing.Image image = (sender as IMPP.UI.SkinControl.FrmCapture).Image;

                // A null Image means nothing is saved or uploaded.
                if (image != null)
                {
                    string capturpath = frmMain.Instance.UserPluginsPath + "\\ralderiaAssistant\\screenshot";
                    if (!System.IO.Directory.Exists(capturpath))
                    {
                        System.IO.Directory.CreateDirectory(capturpath);
                    }
                    // A GUID file name keeps each capture from overwriting an earlier one.
                    string imgSavePath = capturpath + @"\" + Guid.NewGuid().ToString() + ".png";
                    // The file is fully written and closed before the worker starts, so the upload
                    // reads the complete image.
                    using (System.IO.Stream file = System.IO.File.Create(imgSavePath)) image.Save(file, System.Drawing.Imaging.ImageFormat.Png);

                    // DoWork runs on a pool thread; RunWorkerCompleted comes back on the UI thread
                    // that started the worker, where touching cefBrowser is allowed.
                    BackgroundWorker uploadImgWorker = new BackgroundWorker();
                    uploadImgWorker.DoWork += new DoWorkEventHandler(UploadImgWorker_DoWork);
                    uploadImgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UploadImgWorker_RunWorkerCompleted);
                    uploadImgWorker.RunWorkerAsync(imgSavePath);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("frmCapture_FormClosed", ex);
            }
        }
        private void UploadImgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any failure, including a FileServerPort that doesn't convert to a 0–65535 value,
                // is caught below and reported as false.
                string imgPath = (string)e.Argument;
                //上传截图到文件服务
                ushort fileServicePort = System.Convert.ToUInt16(frmMain.Instance.FileServerPort);

                IMPP.Service.IMPPService impp = new Service.IMPPService();

                var uploadResult = impp.FileTransfer.FileUpload(new ServiceBase.ModelBase.FileServiceBase.FileUploadPara(frmMain.Instance.FileServerIP, fileServicePort, null, imgPath, true));
                if (uploadResult.Status == ServiceBase.ModelBase.FileServiceBase.FileTransferStatus.FinishSuccess)
                {
                    // The result's type carries the outcome: the file ID on success and false
                    // otherwise.
                    e.Result=uploadResult.FileID;
                }
                else
                {
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("UploadImgWorker_DoWork", ex);
                e.Result = false;
            }
        }

        private void UploadImgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork catches its own exceptions, so Result holds either false or the file ID; only
            // a string result is forwarded to the page.
            if (e.Result is bool)
            {
                MessageBoxEx.Show("文件上传失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Result is string)
            {
                object fileId = e.Result;
                // Same escaping order as in LoadEnd: backslashes first, then single quotes.
                cefBrowser.ExecuteJS("window.UploadImage('" + fileId.ToString().Replace("\\", "\\\\").Replace("'", "\\'") + "')");
            }
        }

        private void CefBrowser_BeforeContextMenu(object sender, IMPP.Cef4CSharp.EventArgs.BeforeContextMenuEventArgs e)
        {

        }
        private void CefBrowser_ContextMenuCommand(object sender, IMPP.Cef4CSharp.EventArgs.ContextMenuCommandEventArgs e)
        {
            // This command ID opens DevTools in a separate top-level 800x600 window at (200,200)
            // with no parent handle.
            if (e.CommandId == 200196)
            {
                var windowInfo = Xilium.CefGlue.CefWindowInfo.Create();
                windowInfo.Style = Xilium.CefGlue.Platform.Windows.WindowStyle.WS_TILEDWINDOW | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_CLIPCHILDREN | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_CLIPSIBLINGS | Xilium.CefGlue.Platform.Windows.WindowStyle.WS_VISIBLE;
                windowInfo.ParentHandle = IntPtr.Zero;
                windowInfo.Name = "开发者工具";
                windowInfo.X = 200;
                windowInfo.Y = 200;
                windowInfo.Width = 800;
                windowInfo.Height = 600;
                var host = cefBrowser.Browser.GetHost();
                host.ShowDevTools(windowInfo, host.GetClient(), new Xilium.CefGlue.CefBrowserSettings(), new Xilium.CefGlue.CefPoint());
            }
        }
        #endregion
        public frmGeneral()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, which creates cefBrowser.
            cefBrowser.LoadEnd += new EventHandler<IMPP.Cef4CSharp.EventArgs.LoadEndEventArgs>(CefBrowser_LoadEnd);
            cefBrowser.ProcessMessageReceived += new EventHandler<IMPP.Cef4CSharp.EventArgs.ProcessMessageEventArgs>(CefBrowser_ProcessMessageReceived);
            cefBrowser.BeforeContextMenu += new EventHandler<IMPP.Cef4CSharp.EventArgs.BeforeContextMenuEventArgs>(CefBrowser_BeforeContextMenu);
            cefBrowser.ContextMenuCommand += new EventHandler<IMPP.Cef4CSharp.EventArgs.ContextMenuCommandEventArgs>(CefBrowser_ContextMenuCommand);
        }

        /// <summary>
        /// 获取按钮的图片
        /// </summary>
        /// <param name="url">图片路径</param>
        /// <returns></returns>
        private System.Drawing.Image GetBtnImg(string url)
        {
            try
            {
                // The default returned when the download below fails.
                System.Drawing.Bitmap img = Resources.no_img;
                try
                {
                    // The request runs synchronously, so the caller waits until the download
                    // finishes or fails.
                    using (System.IO.Stream stream = System.Net.WebRequest.Create(url).GetResponse().GetResponseStream())
                    {
                        using (System.Drawing.Image tmp = System.Drawing.Image.FromStream(stream))
                        {
                            // Copying into a new Bitmap keeps the image valid after the stream and
                            // the temporary image are disposed.
                            return new System.Drawing.Bitmap(tmp);
                        }
                    }
                }
                catch
                {
                    // Any download or decode error falls back to the placeholder image.
                    img = Resources.no_img;
                }
                return img;
            }
            catch (Exception ex)
            {
                Loger.Error("frmGeneral-GetBtnImg", ex);
                return Resources.no_img;
            }
        }
    }
}
