/*
 * Keeps up to eight captured images as thumbnails in a 4 by 2 grid inside a fixed-size window. The
 * user can remove a thumbnail with the close icon at its top-right corner, save all the images as
 * PNG files to a chosen folder, or upload them and open a report form with the returned file IDs.
 * DrawClient draws the thumbnails into an off-screen bitmap and is called from paint, mouse-move,
 * click and SetImage. GetImgPos supplies the slot geometry that both drawing and hit-testing use.
 * The upload runs on a BackgroundWorker, and its completion handler opens the report form and
 * closes this window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Utilities.Lib.Base;
using Utilities.Lib.Base.NLog;
using NLog = Utilities.Lib.Base.NLog;
using IMPP.UI;
using IMPP.ServiceBase.ModelBase.FileServiceBase;

namespace IMPP.RaldeRia.Utils
{
    public partial class frmScreenshot : IMPP.UI.CCSkinMain
    {
        #region private fileds
        /// <summary>
        /// Backs Instance; it is reset to null when the window closes, so reading Instance
        /// afterwards creates a new window with an empty list.
        /// </summary>
        private static frmScreenshot _instance = null;
        /// <summary>
        /// _width and _height size only the thumbnail area; _titleOffset is the height above it and
        /// _bottomHeight the button panel below it.
        /// </summary>
        private static int _width = 300;
        private static int _height = 160;
        private static int _titleOffset = 28;
        private Bitmap _bmpContent = new Bitmap(_width, _height);
        private RectangleF _rcContent = new RectangleF(0, 0, _width, _height);
        private static int _bottomHeight = 45;
        /// <summary>
        /// Slot size and gaps; Init recomputes the gaps, and the 4 by 2 grid caps the list at eight
        /// images.
        /// </summary>
        private SizeF _imgSize = new SizeF(60, 60);
        private uint _imgOffsetX = 1;
        private uint _imgOffsetY = 1;
        private uint _imgCountX = 4;
        private uint _imgCountY = 2;
        private List<Image> _imgList = new List<Image>();
        /// <summary>
        /// Half the side of the square close icon, which is centred on each thumbnail's top-right
        /// corner, giving a 12 by 12 hit area.
        /// </summary>
        private const uint _imgCloseBtnRadius = 6;
        /// <summary>
        /// Format arguments are the 1-based number of the image being uploaded and the total count.
        /// </summary>
        private const string _fileUploadHint = "正在上传第{0}张图片，共{1}张";

        private const string _toProblemPath = "/pc/client/add?";
        #endregion

        #region properties
        public static frmScreenshot Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new frmScreenshot();
                }
                return _instance;
            }
        }
        #endregion

        #region constructors
        private frmScreenshot()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Disposes and forgets the singleton so a later Instance call returns a fresh window.
        /// </summary>
        private void frmScreenshot_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance.Dispose();
            _instance = null;
        }

        /// <summary>
        /// Redraws on every move because DrawClient chooses the hover or normal close icon from the
        /// current pointer position.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            using (Graphics g = CreateGraphics()) { DrawClient(g); }

            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            try
            {
                Point pt = new Point(e.X, e.Y);
                // Shifts client coordinates up by the title offset to match the bitmap's own
                // coordinates, because DrawClient paints the bitmap at y = 28.
                pt.Offset(0, -(_titleOffset));

                int imgIdx = GetImgIdx(pt);

                // Removing an image moves every later image back one slot, so the whole grid is
                // redrawn.
                if (imgIdx != -1 && imgIdx < _imgList.Count)
                {
                    _imgList.RemoveAt(imgIdx);

                    using (Graphics g = CreateGraphics()) { DrawClient(g); }
                }

                // Checked on every click, not only after a removal, so a click while the list is
                // empty leaves Save and ToProblem disabled.
                if (_imgList.Count == 0)
                {
                    this.btnSave.Enabled = false;
                    this.btnToProblem.Enabled = false;
                }
            }
            catch (Exception ex) { NLog.Loger.Error("ProblemReport-OnMouseDown", ex); }
        }
        #endregion

        #region PBKSPublic Delegate
        public void SetImage(Image img)
        {
            try
            {
                // Null images, and any image past the eighth (4 × 2), are dropped without notice;
                // the buttons are still enabled if earlier images exist.
                if (img != null && _imgList.Count < (_imgCountX * _imgCountY))
                {
                    _imgList.Add(img);
                }

                if (_imgList.Count > 0)
                {
                    this.btnSave.Enabled = true;
                    this.btnToProblem.Enabled = true;
                }
            }
            catch (Exception ex) { NLog.Loger.Error("ProblemReport-SetImage", ex); }

            // Redraws outside the try, so the grid is drawn from the current list even when adding
            // failed.
            using (Graphics g = CreateGraphics()) { DrawClient(g); }
        }
        #endregion

        #region defined function
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (Image img in _imgList)
                    {
                        // TrimEnd avoids a doubled separator when the selected path already ends
                        // in a backslash, as a drive root does. Each image gets a new GUID file
                        // name, so repeated saves to the same folder don't overwrite earlier
                        // files.
                        using (System.IO.Stream file = System.IO.File.Create(dlg.SelectedPath.TrimEnd('\\') + "\\" + Guid.NewGuid().ToString() + ".png")) img.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    MessageBoxEx.Show("截图保存成功。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Runtime.InteropServices.ExternalException exExternal)
            {
                // Image.Save reports GDI+ failures as ExternalException; both that and
                // UnauthorizedAccessException get the write-permission message. Images written
                // before the failure stay on disk.
                MessageBoxEx.Show("截图保存失败，选择的目录没有写权限，请尝试更换目录！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NLog.Loger.Error("ProblemReport-btnSave_Click", exExternal);
            }
            catch (UnauthorizedAccessException exUnauthorized)
            {
                MessageBoxEx.Show("截图保存失败，选择的目录没有写权限，请尝试更换目录！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NLog.Loger.Error("ProblemReport-btnSave_Click", exUnauthorized);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("截图保存失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NLog.Loger.Error("ProblemReport-btnSave_Click", ex);
            }
        }

        private void btnToProblem_Click(object sender, EventArgs e)
        {
            ToProblem();
        }

        private void btnScreenshot_Click(object sender, EventArgs e)
        {
            #region 调用截图功能
            ScreenShotManage.StartScreenShot();
            #endregion
        }
        #endregion

        #region private functions

        private void Init()
        {
            try
            {
                this.Width = _width;
                // Gives 160 + 28 + 45 + 1 = 234, which matches the designer's ClientSize height.
                this.Height = _height + _titleOffset + _bottomHeight + 1;

                Rectangle rc = Screen.PrimaryScreen.WorkingArea;

                // x is the working-area width minus the form width minus 15, and y is the
                // working-area height minus the form height, which places the window at the lower
                // right.
                int x = rc.Width - this.Width - 15;
                int y = rc.Height - this.Height;
                Location = new Point(x, y);
                _bmpContent = new Bitmap(_width, _height);
                _rcContent = new RectangleF(0, 0, _width, _height);

                // Each gap is the leftover space split evenly among count + 1 gaps, falling back
                // to 1 when a slot is wider than its share. With the defaults, X is (300 − 4 × 60)
                // / 5 = 12 and Y is (160 − 2 × 60) / 3 = 13.33, truncated to 13.
                _imgOffsetX = _imgSize.Width > (_width / _imgCountX) ? 1 : (uint)((_width - _imgSize.Width * _imgCountX) / (_imgCountX + 1));
                _imgOffsetY = _imgSize.Height > (_height / _imgCountY) ? 1 : (uint)((_height - _imgSize.Height * _imgCountY) / (_imgCountY + 1));
            }
            catch (Exception ex) { NLog.Loger.Error("ProblemReport-Init", ex); }
        }

        /// <summary>
        /// Maps a 1-based slot number to its rectangle in bitmap coordinates, filling rows left to
        /// right. The column is order mod 4 with 0 meaning 4, and the row is order / 4 rounded up.
        /// For example, order 5 gives column 1, row 2, so X = 12 and Y = 2 × 13 + 60 = 86. An
        /// exception yields an empty rectangle.
        /// </summary>
        private RectangleF GetImgPos(int order)
        {
            RectangleF rc = new RectangleF();

            try
            {
                long x = order % _imgCountX == 0 ? _imgCountX : order % _imgCountX;
                long y = order % _imgCountX == 0 ? (order / _imgCountX) : (order / _imgCountX + 1);

                rc = new RectangleF(x * _imgOffsetX + (x - 1) * _imgSize.Width, y * _imgOffsetY + (y - 1) * _imgSize.Height, _imgSize.Width, _imgSize.Height);
            }
            catch (Exception ex) { NLog.Loger.Error("ProblemReport-GetImgPos", ex); }

            return rc;
        }

        private void DrawClient(Graphics graphics)
        {
            try
            {
                Pen pen = new Pen(Color.FromArgb(185, 185, 185));

                // Reads the pointer from Control.MousePosition rather than from event data, so
                // redraws from paint and SetImage also show the right hover state. The point is
                // converted to bitmap coordinates the same way OnMouseDown does it.
                Point pt = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                pt = PointToClient(pt);
                pt.Offset(0, -(_titleOffset));

                // Everything is composed in the off-screen bitmap, then copied to the target below
                // the title area in one DrawImage call.
                Graphics g = Graphics.FromImage(_bmpContent);
                g.SmoothingMode = SmoothingMode.HighQuality;

                g.FillRectangle(Brushes.White, _rcContent);
                g.DrawLine(pen, _rcContent.X, _rcContent.Y, _rcContent.X, _rcContent.Y + _rcContent.Height);
                // The right border sits at width − 1 so that it falls inside the bitmap; only the
                // left and right borders are drawn.
                g.DrawLine(pen, _rcContent.X + _rcContent.Width - 1, _rcContent.Y, _rcContent.X + _rcContent.Width - 1, _rcContent.Y + _rcContent.Height);

                if (_imgList != null && _imgList.Count > 0)
                {
                    for (int i = 0; i < _imgList.Count; i++)
                    {
                        RectangleF rcImg = GetImgPos(i + 1);

                        Rectangle rc = new Rectangle((int)rcImg.X, (int)rcImg.Y, (int)rcImg.Width, (int)rcImg.Height);
                        // A square of side 12 centred on the thumbnail's top-right corner; for
                        // slot 4 (X 228 to 288, top 13) it spans x 282 to 294 and y 7 to 19.
                        // GetImgIdx builds the same rectangle, so what is drawn matches what is
                        // clicked.
                        RectangleF rcBtn = new RectangleF(rcImg.Right - _imgCloseBtnRadius, rcImg.Top - _imgCloseBtnRadius, _imgCloseBtnRadius * 2, _imgCloseBtnRadius * 2);

                        g.DrawImage(_imgList[i], rcImg);
                        g.DrawRectangle(Pens.LightGray, rc);

                        if (rcBtn.Contains(pt))
                        {
                            g.DrawImage(Properties.Resources.delete_hover, rcBtn);
                        }
                        else
                        {
                            g.DrawImage(Properties.Resources.delete_normal, rcBtn);
                        }
                    }
                }

                graphics.DrawImage(_bmpContent, 0, _titleOffset, _width, _height);

                g.Dispose();
            }
            catch (Exception ex) { NLog.Loger.Error("ProblemReport-DrawClient", ex); }
        }

        /// <summary>
        /// Returns the 0-based index of the first image whose close icon contains pt (in bitmap
        /// coordinates), or −1 if none matches or an error occurs.
        /// </summary>
        private int GetImgIdx(Point pt)
        {
            int idx = -1;

            try
            {
                for (int i = 0; i < _imgList.Count; i++)
                {
                    RectangleF rcImg = GetImgPos(i + 1);
                    RectangleF rcBtn = new RectangleF(rcImg.Right - _imgCloseBtnRadius, rcImg.Top - _imgCloseBtnRadius, _imgCloseBtnRadius * 2, _imgCloseBtnRadius * 2);

                    if (rcBtn.Contains(pt))
                    {
                        idx = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("ProblemReport-GetImgIdx", ex);
                idx = -1;
            }

            return idx;
        }

        private void ToProblem()
        {
            frmUploading frm = new frmUploading();

            try
            {
                // Images are first written to disk under the user plugins path because the upload
                // call takes file paths.
                string pcPath = frmMain.Instance.UserPluginsPath + "\\ralderiaAssistant\\screenshot";
                if (!System.IO.Directory.Exists(pcPath))
                {
                    System.IO.Directory.CreateDirectory(pcPath);
                }

                List<string> filePathList = new List<string>();
                foreach (Image img in _imgList)
                {
                    string filePath = pcPath + "\\" + Guid.NewGuid().ToString() + ".png";
                    filePathList.Add(filePath);
                    using (System.IO.Stream file = System.IO.File.Create(filePath)) img.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                }

                if (_imgList.Count > 0)
                {
                    // Checked only after the files are written; if the check fails, the method
                    // returns without uploading.
                    if (string.IsNullOrEmpty(frmMain.Instance.FileServerIP) ||
                        string.IsNullOrEmpty(frmMain.Instance.FileServerPort))
                    {
                        MessageBoxEx.Show("文件服务器信息配置异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    frm.BackColor = frmMain.SkinColor;
                    // Shows image 1 of N before the worker starts; the first update from DoWork
                    // sets the same text again.
                    frm.Hint.Text = string.Format(_fileUploadHint, 1, _imgList.Count);
                    frm.Show();

                    BackgroundWorker uploadWorker = new BackgroundWorker();
                    uploadWorker.DoWork += UploadWorker_DoWork;
                    uploadWorker.RunWorkerCompleted += UploadWorker_RunWorkerCompleted;

                    // DoWork reads this list by position: index 0 holds the file paths and index 1
                    // the progress form.
                    List<object> param = new List<object>() { filePathList, frm };

                    // Returns at once; the outcome arrives in UploadWorker_RunWorkerCompleted on
                    // the UI thread.
                    uploadWorker.RunWorkerAsync(param);
                }
            }
            catch (Exception ex)
            {
                frm.Close();
                NLog.Loger.Error("ProblemReport-ToProblem", ex);
            }
        }

        /// <summary>
        /// 文件上传工作
        /// </summary>
        private void UploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            frmUploading frm = null;

            try
            {
                List<object> paramList = (List<object>)e.Argument;
                List<string> filePathList = (List<string>)paramList[0];
                frm = (frmUploading)paramList[1];

                IMPP.ServiceBase.Interface.IFileTransfer FileTransfer = new IMPP.Service.IMPPService().FileTransfer;

                StringBuilder sbFileID = new StringBuilder();
                int count = 0;
                List<int> errCountList = new List<int>();

                foreach (string filePath in filePathList)
                {
                    // Runs on a worker thread, so UI updates go through Invoke when required.
                    // Invoke waits for the delegate to finish, so count is already incremented
                    // when a failure is recorded below, and errCountList therefore holds 1-based
                    // positions.
                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            frm.Hint.Text = string.Format(_fileUploadHint, ++count, filePathList.Count);
                        }));
                    }
                    else
                    {
                        frm.Hint.Text = string.Format(_fileUploadHint, ++count, filePathList.Count);
                    }

                    // Convert.ToUInt16 throws on a non-numeric or out-of-range port, and the catch
                    // then closes the progress form.
                    FileUploadPara para = new FileUploadPara(frmMain.Instance.FileServerIP, Convert.ToUInt16(frmMain.Instance.FileServerPort), null, filePath, true);
                    FileUploadResult rlt = FileTransfer.FileUpload(para);

                    if (rlt.Status == FileTransferStatus.EM_SUCCESS)
                    {
                        // IDs are joined with trailing commas, and the final comma is cut when
                        // e.Result is set; for example, IDs a and b give a,b.
                        sbFileID.Append(rlt.FileID + ",");
                    }
                    else
                    {
                        errCountList.Add(count);
                    }
                }

                if (errCountList.Count == 0)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            frm.Hint.Text = "上传完成";
                            frm.Close();
                        }));
                    }
                    else
                    {
                        frm.Hint.Text = "上传完成";
                        frm.Close();
                    }

                }
                else if (errCountList.Count > 0)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            frm.Hint.Text = "上传完成";
                        }));
                    }
                    else
                    {
                        frm.Hint.Text = "上传完成";
                    }

                    // On partial failure the progress form stays open and lists the failed
                    // positions; failures at 2 and 5 give 2、5 once the trailing separator is cut.
                    string hint = "";
                    foreach (int count1 in errCountList)
                    {
                        hint += count1 + "、";
                    }

                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            frm.Hint.Text = "第" + hint.Substring(0, hint.Length - 1) + "张图片上传失败";
                            frm.ShowFailedPic();
                        }));
                    }
                    else
                    {
                        frm.Hint.Text = "第" + hint.Substring(0, hint.Length - 1) + "张图片上传失败";
                        frm.ShowFailedPic();
                    }
                }

                // If every upload failed, e.Result stays null, and the completion handler skips
                // the report and only closes this window.
                if (sbFileID.Length > 0)
                {
                    e.Result = sbFileID.ToString().Substring(0, sbFileID.Length - 1);
                }
            }
            catch (Exception ex)
            {
                if (frm != null)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            frm.Close();
                        }));
                    }
                    else
                    {
                        frm.Close();
                    }
                }

                MessageBoxEx.Show("截图上传异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NLog.Loger.Error("ProblemReport-UploadWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// 图片上传完成后进行转问题的操作
        /// </summary>
        private void UploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A non-null value means at least one upload succeeded; partial failures still go
            // ahead with the IDs that did upload.
            string fileId = (string)e.Result;

            if (fileId != null)
            {
                if (frmMain.Instance != null)
                {
                    if (!string.IsNullOrEmpty(frmMain.Instance.OneKeyReportUrl))
                    {
                        string destUrl = frmMain.Instance.OneKeyReportUrl + "&files=" + fileId + frmMain.Instance.AuthParam;

                        frmGeneral frmOneKeyReport = frmMain.Instance.frmOneKeyReport;
                        //一键提报功能
                        ButtonManage.ButtonInfo bi = frmMain.Instance.BtnList.Cast<ButtonManage.ButtonInfo>().FirstOrDefault(p => p.BtnID == "OneKeyReport");
                        // Uses the name of the button-list entry with ID OneKeyReport when it has
                        // one, otherwise a fixed default.
                        string title = bi != null && !string.IsNullOrEmpty(bi.BtnName) ? bi.BtnName : "一键提报";

                        // One report form is shared through frmMain.Instance.frmOneKeyReport. A
                        // new form gets the title and the closed handler, while an existing one
                        // only gets the new Url.
                        if (frmOneKeyReport == null)
                        {
                            frmOneKeyReport = frmMain.Instance.frmOneKeyReport = new frmGeneral();
                            //另一个功能窗体关闭后的事件处理
                            frmOneKeyReport.FormClosed += _frmOneKeyReport_FormClosed;

                            frmOneKeyReport.Text = title;
                            frmOneKeyReport.Url = destUrl;
                        }
                        else
                        {
                            frmOneKeyReport.Url = destUrl;
                        }
                        //一键提报截图文件id
                        frmOneKeyReport.UploadFileParam = fileId;
                        frmOneKeyReport.BackColor = frmMain.SkinColor;
                        frmOneKeyReport.Activate();
                        frmOneKeyReport.Show();
                        frmOneKeyReport.BringToFront();
                        // Setting Normal brings back a report form the user had minimized.
                        frmOneKeyReport.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                }
            }

            // Runs whatever the upload outcome, which raises FormClosing and so disposes this
            // singleton.
            this.Close();
        }

        /// <summary>
        /// 一键提报功能窗体关闭后的事件处理
        /// </summary>
        private void _frmOneKeyReport_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Clearing the shared reference lets the next completed upload create a new report
                // form; the catch clears it as well, so a failed Dispose still leaves no stale
                // reference.
                frmMain.Instance.frmOneKeyReport.Dispose();
                frmMain.Instance.frmOneKeyReport = null;
            }
            catch (Exception exp)
            {
                frmMain.Instance.frmOneKeyReport = null;
                NLog.Loger.Error("_frmOneKeyReport_FormClosed", exp);
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draws the thumbnail area after the base class has painted.
            DrawClient(e.Graphics);
        }

        #region Windows
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
