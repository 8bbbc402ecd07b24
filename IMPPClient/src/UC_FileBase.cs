using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.packet;

namespace IMPP.Client
{
    /// <summary>
    /// The card of one file being sent or received, in a chat window's file tab: the file's icon,
    /// name and time on top, the transfer progress, then the size and the cancel link. Senders and
    /// receivers add their own links to the bottom row.
    /// </summary>
    public class UC_FileBase : UserControl
    {
        protected Panel panelTop;
        protected Panel panelBottom;
        protected PictureBox picFileType;
        protected PictureBox picFileTransferState;
        protected Label lblFileName;
        protected Label lblTime;
        protected Label lblFileSize;
        protected LinkLabel lbtnCancel;
        protected ProgressBar progressBar1;

        public UC_FileBase()
        {
            InitializeComponent();
        }

        /// <summary>The local file (or folder) sent or received.</summary>
        public string FilePath { get; set; }

        public FileTransferType FileType { get; set; }

        /// <summary>The id of the file's message.</summary>
        public string MessageGuid { get; set; }

        /// <summary>Stops the transfer: the card no longer offers to cancel and shows no progress.</summary>
        public virtual void Cancel()
        {
            lbtnCancel.Enabled = false;
            progressBar1.Visible = false;
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.panelBottom = new Panel();
            this.picFileType = new PictureBox();
            this.picFileTransferState = new PictureBox();
            this.lblFileName = new Label();
            this.lblTime = new Label();
            this.lblFileSize = new Label();
            this.lbtnCancel = new LinkLabel();
            this.progressBar1 = new ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            Font font = new Font("微软雅黑", 9F);
            Color linkColor = Color.FromArgb(34, 153, 238);
            // picFileType
            this.picFileType.Location = new Point(4, 4);
            this.picFileType.Name = "picFileType";
            this.picFileType.Size = new Size(32, 32);
            this.picFileType.SizeMode = PictureBoxSizeMode.Zoom;
            this.picFileType.TabStop = false;
            // lblFileName
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.Font = font;
            this.lblFileName.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblFileName.Location = new Point(40, 3);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new Size(190, 17);
            // lblTime
            this.lblTime.Font = font;
            this.lblTime.ForeColor = Color.FromArgb(156, 156, 156);
            this.lblTime.Location = new Point(40, 20);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(150, 17);
            // picFileTransferState
            this.picFileTransferState.Location = new Point(238, 4);
            this.picFileTransferState.Name = "picFileTransferState";
            this.picFileTransferState.Size = new Size(16, 16);
            this.picFileTransferState.SizeMode = PictureBoxSizeMode.Zoom;
            this.picFileTransferState.TabStop = false;
            // panelTop
            this.panelTop.Controls.Add(this.picFileType);
            this.panelTop.Controls.Add(this.lblFileName);
            this.panelTop.Controls.Add(this.lblTime);
            this.panelTop.Controls.Add(this.picFileTransferState);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(260, 40);
            // progressBar1
            this.progressBar1.Location = new Point(4, 44);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(252, 6);
            // lblFileSize
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Font = font;
            this.lblFileSize.ForeColor = Color.FromArgb(156, 156, 156);
            this.lblFileSize.Location = new Point(4, 2);
            this.lblFileSize.Name = "lblFileSize";
            // lbtnCancel
            this.lbtnCancel.ActiveLinkColor = linkColor;
            this.lbtnCancel.AutoSize = true;
            this.lbtnCancel.Font = font;
            this.lbtnCancel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lbtnCancel.LinkColor = linkColor;
            this.lbtnCancel.Location = new Point(138, 2);
            this.lbtnCancel.Name = "lbtnCancel";
            this.lbtnCancel.TabStop = true;
            this.lbtnCancel.Text = "取消";
            // panelBottom
            this.panelBottom.Controls.Add(this.lblFileSize);
            this.panelBottom.Controls.Add(this.lbtnCancel);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(260, 22);
            // UC_FileBase
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "UC_FileBase";
            this.Size = new Size(260, 76);
            ((System.ComponentModel.ISupportInitialize)(this.picFileType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileTransferState)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
