/*
 * Shows a small fixed-size notice saying that the file save directory has no write permission and
 * the configuration must change. It offers two choices: open settings now, or deal with it later.
 * At most one notice is kept through a static instance that GetInstance creates lazily. Every
 * close path clears that instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Model;

namespace IMPP.Client.Forms
{
    public class frmUnauthorizedNotice : CCSkinMain
    {
        /// <summary>
        /// Shared instance handed out by GetInstance. It is set back to null whenever the notice
        /// closes, so the next call builds a new form.
        /// </summary>
        private static frmUnauthorizedNotice _instance;

        private IContainer components;
        private Panel pnlMain;
        private TableLayoutPanel layout;
        private Panel pnlHint;
        private TableLayoutPanel layoutHint;
        private Label lblHint;
        private Label label1;
        private Panel pnlPic;
        private PictureBox picHint;
        private Panel pnlBtn;
        private SkinButton btnSet;
        private SkinButton btnCancel;
        private SkinPanel pnlLine;

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                List<object> parameter = new List<object>();
                parameter.Add(IMPPManager.Instance.UserInfo);
                parameter.Add(IMPPManager.Instance.frmMain);
                // The settings form receives the current user info and then the main form, in that
                // order, and opens non-modally. Tab index 3 is selected before this notice closes.
                frmSettings frm = (frmSettings)CommMethod.OpenForm(OpenFormType.Settings, OpenFormLocation.PopupNotModal, "", parameter);
                frm.SelectTabByIdx(3);
                Close();
                _instance = null;
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
                _instance = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs for any close, including the window's own close button, which the two button
        /// handlers do not cover.
        /// </summary>
        private void frmUnauthorizedNotice_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static frmUnauthorizedNotice GetInstance()
        {
            // While the notice exists, repeated calls return the same form.
            if (_instance == null)
            {
                _instance = new frmUnauthorizedNotice();
            }
            return _instance;
        }

        /// <summary>
        /// Private, so instances come only through GetInstance.
        /// </summary>
        private frmUnauthorizedNotice()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUnauthorizedNotice));
            this.pnlMain = new Panel();
            this.pnlLine = new SkinPanel();
            this.layout = new TableLayoutPanel();
            this.pnlHint = new Panel();
            this.layoutHint = new TableLayoutPanel();
            this.lblHint = new Label();
            this.label1 = new Label();
            this.pnlBtn = new Panel();
            this.btnCancel = new SkinButton();
            this.btnSet = new SkinButton();
            this.pnlPic = new Panel();
            this.picHint = new PictureBox();
            this.pnlMain.SuspendLayout();
            this.layout.SuspendLayout();
            this.pnlHint.SuspendLayout();
            this.layoutHint.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.pnlPic.SuspendLayout();
            ((ISupportInitialize)(this.picHint)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.FromArgb(250, 250, 250);
            this.pnlMain.Controls.Add(this.pnlLine);
            this.pnlMain.Controls.Add(this.layout);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(1, 30);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(298, 130);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = Color.FromArgb(185, 185, 185);
            this.pnlLine.BorderColor = Color.FromArgb(170, 170, 170);
            this.pnlLine.ControlState = ControlState.Normal;
            this.pnlLine.DownBack = null;
            this.pnlLine.Location = new Point(1, 84);
            this.pnlLine.Margin = new Padding(1);
            this.pnlLine.MouseBack = null;
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.NormlBack = null;
            this.pnlLine.Size = new Size(300, 1);
            this.pnlLine.TabIndex = 1;
            // 
            // layout
            // 
            this.layout.ColumnCount = 2;
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 21.81208F));
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 78.18792F));
            this.layout.Controls.Add(this.pnlHint, 1, 0);
            this.layout.Controls.Add(this.pnlPic, 0, 0);
            this.layout.Dock = DockStyle.Fill;
            this.layout.Location = new Point(0, 0);
            this.layout.Name = "layout";
            this.layout.RowCount = 1;
            this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.layout.Size = new Size(298, 130);
            this.layout.TabIndex = 0;
            // 
            // pnlHint
            // 
            this.pnlHint.Controls.Add(this.layoutHint);
            this.pnlHint.Dock = DockStyle.Fill;
            this.pnlHint.Location = new Point(64, 0);
            this.pnlHint.Margin = new Padding(0);
            this.pnlHint.Name = "pnlHint";
            this.pnlHint.Size = new Size(234, 130);
            this.pnlHint.TabIndex = 0;
            // 
            // layoutHint
            // 
            this.layoutHint.ColumnCount = 1;
            this.layoutHint.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutHint.Controls.Add(this.lblHint, 0, 1);
            this.layoutHint.Controls.Add(this.label1, 0, 2);
            this.layoutHint.Controls.Add(this.pnlBtn, 0, 3);
            this.layoutHint.Dock = DockStyle.Fill;
            this.layoutHint.Location = new Point(0, 0);
            this.layoutHint.Name = "layoutHint";
            this.layoutHint.RowCount = 4;
            this.layoutHint.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            this.layoutHint.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.layoutHint.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
            this.layoutHint.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.layoutHint.Size = new Size(234, 130);
            this.layoutHint.TabIndex = 0;
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new Point(4, 21);
            this.lblHint.Margin = new Padding(4, 0, 3, 0);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new Size(209, 12);
            this.lblHint.TabIndex = 0;
            this.lblHint.Text = "检测到文件保存目录没有写入权限，需";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 39);
            this.label1.Margin = new Padding(4, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "要更改配置！";
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnCancel);
            this.pnlBtn.Controls.Add(this.btnSet);
            this.pnlBtn.Dock = DockStyle.Fill;
            this.pnlBtn.Location = new Point(0, 53);
            this.pnlBtn.Margin = new Padding(0);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new Size(234, 77);
            this.pnlBtn.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.ControlState = ControlState.Normal;
            this.btnCancel.DownBack = ((Image)(resources.GetObject("btnCancel.DownBack")));
            this.btnCancel.DrawNarrowImage = null;
            this.btnCancel.DrawNarrowText = null;
            this.btnCancel.DrawRightCircle = false;
            this.btnCancel.DrawRightCircleText = null;
            this.btnCancel.DrawType = DrawStyle.Img;
            this.btnCancel.EnableMouse = null;
            this.btnCancel.IsShowToolText = false;
            this.btnCancel.IsToolText = null;
            this.btnCancel.Location = new Point(156, 42);
            this.btnCancel.MouseBack = ((Image)(resources.GetObject("btnCancel.MouseBack")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = ((Image)(resources.GetObject("btnCancel.NormlBack")));
            this.btnCancel.Size = new Size(70, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "稍后处理";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSet
            // 
            this.btnSet.BackColor = Color.Transparent;
            this.btnSet.ControlState = ControlState.Normal;
            this.btnSet.DownBack = ((Image)(resources.GetObject("btnSet.DownBack")));
            this.btnSet.DrawNarrowImage = null;
            this.btnSet.DrawNarrowText = null;
            this.btnSet.DrawRightCircle = false;
            this.btnSet.DrawRightCircleText = null;
            this.btnSet.DrawType = DrawStyle.Img;
            this.btnSet.EnableMouse = null;
            this.btnSet.IsShowToolText = false;
            this.btnSet.IsToolText = null;
            this.btnSet.Location = new Point(76, 42);
            this.btnSet.MouseBack = ((Image)(resources.GetObject("btnSet.MouseBack")));
            this.btnSet.Name = "btnSet";
            this.btnSet.NormlBack = ((Image)(resources.GetObject("btnSet.NormlBack")));
            this.btnSet.Size = new Size(70, 26);
            this.btnSet.TabIndex = 0;
            this.btnSet.Text = "马上设置";
            this.btnSet.UseCompatibleTextRendering = true;
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // pnlPic
            // 
            this.pnlPic.Controls.Add(this.picHint);
            this.pnlPic.Dock = DockStyle.Fill;
            this.pnlPic.Location = new Point(0, 0);
            this.pnlPic.Margin = new Padding(0);
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new Size(64, 130);
            this.pnlPic.TabIndex = 1;
            // 
            // picHint
            // 
            this.picHint.Image = ResManager<Image>.Resource("information");
            this.picHint.Location = new Point(16, 13);
            this.picHint.Name = "picHint";
            this.picHint.Size = new Size(37, 44);
            this.picHint.TabIndex = 0;
            this.picHint.TabStop = false;
            // 
            // frmUnauthorizedNotice
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CanResize = false;
            this.ClientSize = new Size(300, 161);
            this.Controls.Add(this.pnlMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUnauthorizedNotice";
            this.RoundStyle = RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "信息提示";
            this.FormClosing += new FormClosingEventHandler(this.frmUnauthorizedNotice_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.layout.ResumeLayout(false);
            this.pnlHint.ResumeLayout(false);
            this.layoutHint.ResumeLayout(false);
            this.layoutHint.PerformLayout();
            this.pnlBtn.ResumeLayout(false);
            this.pnlPic.ResumeLayout(false);
            ((ISupportInitialize)(this.picHint)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
