/*
 * Shows one outgoing file transfer as a row: file name, size, send time, type icon and a cancel
 * link. Hovering over the name starts a 150 ms timer. Its single tick replaces any tip form with a
 * new one at the mouse position, shown without taking focus. Leaving the name stops the timer and
 * disposes the tip. A cancel click raises FileSendCancel at most once per control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.vision.smack.packet;

using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.utils;

namespace IMPP.Client.Business.TCPFileManage.Controls
{
    public class UC_TCPFileSend : UC_FileBase
    {
        /// <summary>
        /// Enabled on hover and disabled on tick or mouse leave, so the tip appears only after a
        /// steady 150 ms hover.
        /// </summary>
        private Timer _timerShowTip = null;
        /// <summary>
        /// The tip currently shown, or null. hiddenTipFrm runs before each new tip, so at most one
        /// exists.
        /// </summary>
        private FrmShowTipCommon _frmShowTipCommon = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lblSendFile;

        /// <summary>
        /// These hide the base class's same-named events. Handlers attached through a UC_FileBase
        /// reference go to the base events, not these.
        /// </summary>
        public new event Action<UC_TCPFileSend, XmppMessage> FileSendCompleted;
        public new event Action<UC_TCPFileSend> FileSendCancel;
        public new event Action<UC_TCPFileSend, Exception> FileSendError;


        /// <summary>
        /// Used to show the tip window without stealing focus from the chat window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public long FileSize { get; private set; }
        public string ShowFileName { get; private set; }
        public string UploadFolderZipPath { get; private set; }

        /// <summary>
        /// Set only after a cancel handler has run. It blocks repeated cancel clicks.
        /// </summary>
        private bool _canceled;



        private void lbtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            OnRaiseFileSendCancel(this);
        }

        private void lblSendFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking this link only hides it here.
            lblSendFile.Visible = false;
        }

        private void timerTip_Tick(object sender, EventArgs e)
        {
            // The tick disables the timer, so one hover produces one tip rather than a new tip
            // every 150 ms.
            if (_timerShowTip.Enabled)
            {
                _timerShowTip.Enabled = false;
                hiddenTipFrm();
                showTipFrm(ShowFileName);
            }
        }

        private void lblFileName_MouseHover(object sender, EventArgs e)
        {
            // With no file name there is nothing to show, so the timer is not started.
            if (string.IsNullOrEmpty(ShowFileName)) return;
            _timerShowTip.Enabled = true;
        }

        private void lblFileName_MouseLeave(object sender, EventArgs e)
        {
            _timerShowTip.Enabled = false;
            hiddenTipFrm();
        }


        public UC_TCPFileSend(string filePath, long fileSize, FileTransferType fileType)
        {
            InitializeComponent();
            FilePath = filePath;
            FileSize = fileSize;
            FileType = fileType;

            picFileTransferState.Image = ResManager<Image>.Resource("file_transfer_send");
            // ShowFileName is taken from the last part of the path.
            ShowFileName = System.IO.Path.GetFileName(filePath);
            var filename = ShowFileName;
            // The label shows a name shortened to 15 by CaptureFileName. The tip shows the
            // untruncated name.
            var showFileName = IMPP.Common.UtilsText.CaptureFileName(filename, 15, true);
            lblFileName.Text = showFileName;
            lblFileSize.Text = IMPP.Helper.Utils.UtilsFile.GetFileSize(fileSize);
            lblTime.Text = IMPP.Helper.Utils.UtilsDateTime.GetTime(IMPP.Helper.Utils.UtilsDateTime.GetOpenfireDateTime());
            // For directories only ShowFileName loses its extension, so "docs.zip" shows as "docs"
            // in the tip, while the label was already set from the full name.
            if (FileType == FileTransferType.Directory)
            {
                this.picFileType.Image = ResManager<Image>.Resource("file_transfer_send_directory");

                ShowFileName = System.IO.Path.GetFileNameWithoutExtension(ShowFileName);
            }
            else
            {
                // Non-directory files use the system icon associated with their path.
                Icon icon = SystemIcon.GetIcon(FilePath, true);
                this.picFileType.Image = icon.ToBitmap();
            }
            _timerShowTip = new Timer();
            _timerShowTip.Interval = 150;
            _timerShowTip.Tick += timerTip_Tick;

        }
        private void hiddenTipFrm()
        {
            // Hides, disposes and clears the tip, so a later call is harmless.
            if (null != _frmShowTipCommon)
            {
                _frmShowTipCommon.Hide();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }
        private void showTipFrm(String showTip)
        {
            Point mousePos = System.Windows.Forms.Control.MousePosition;
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
                return;
            _frmShowTipCommon = new FrmShowTipCommon(showTip, mousePos);
            ShowWindow(_frmShowTipCommon.Handle, 4);//4：不激活窗口直接显示 
        }

        private void OnRaiseFileSendCancel(UC_TCPFileSend fileSendControl)
        {
            // Quick exit without the lock. The check is repeated under the lock so concurrent
            // clicks raise the event only once.
            if (_canceled)
                return;
            lock (this)
            {
                if (_canceled)
                    return;
                var handler = FileSendCancel;
                // _canceled is set only when a subscriber exists. With no handler, a later click
                // tries again.
                if (handler != null)
                {
                    handler(fileSendControl);
                    _canceled = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// picFileType, picFileTransferState, panelTop, panelBottom, lblFileName, lblFileSize and
        /// lbtnCancel belong to UC_FileBase. This control adds lblSendFile and wires the cancel and
        /// hover handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSendFile = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            this.lbtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnCancel_LinkClicked);
            this.panelBottom.Controls.Add(this.lblSendFile);
            this.panelBottom.Controls.SetChildIndex(this.lblFileSize, 0);
            this.panelBottom.Controls.SetChildIndex(this.lbtnCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.lblSendFile, 0);
            this.lblFileName.MouseLeave += new System.EventHandler(this.lblFileName_MouseLeave);
            this.lblFileName.MouseHover += new System.EventHandler(this.lblFileName_MouseHover);
            this.lblSendFile.ActiveLinkColor = System.Drawing.Color.FromArgb(34, 153, 238);
            this.lblSendFile.AutoSize = true;
            this.lblSendFile.DisabledLinkColor = System.Drawing.Color.FromArgb(34, 153, 238);
            this.lblSendFile.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblSendFile.ForeColor = System.Drawing.Color.FromArgb(34, 153, 238);
            this.lblSendFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblSendFile.LinkColor = System.Drawing.Color.FromArgb(34, 153, 238);
            this.lblSendFile.Location = new System.Drawing.Point(192, 2);
            this.lblSendFile.Name = "lblSendFile";
            this.lblSendFile.Size = new System.Drawing.Size(68, 17);
            this.lblSendFile.TabIndex = 18;
            this.lblSendFile.TabStop = true;
            this.lblSendFile.Text = "转离线发送";
            this.lblSendFile.VisitedLinkColor = System.Drawing.Color.FromArgb(34, 153, 238);
            this.lblSendFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSendFile_LinkClicked);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "UC_TCPFileSend";
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
