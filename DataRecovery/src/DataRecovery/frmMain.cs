/*
 * Shows a borderless, topmost dialog that explains a client data migration, adds the size text
 * passed as the second command-line argument, and runs the migration on a BackgroundWorker when
 * the user confirms. The worker kills processes whose names start with AutoPatch or the client
 * name. CopyFiles_366To391 then copies each user's chat files and mailbox folders from the old
 * install into Documents\ralderia\<server folder>\<org>, where the server folder name comes from
 * GeneratLinkInfo's MD5-based rule. Files go through FileInfoCopy, which adds each chunk to
 * _curTotalSize and sends a percentage of _totalSize (the first argument) to the progress bar via
 * Invoke. When the worker ends, the UI thread fills the bar, starts the client exe from the
 * program folder and exits. Other routines handle older data layouts, an older folder-naming rule,
 * shortcut and autorun updates, archive extraction, folder sizing and an XML marker file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace DataRecovery
{
    /// <summary>
    /// A borderless form whose title label moves the window. The copy work runs on a
    /// BackgroundWorker thread, so the copy path reaches controls only through Invoke, and
    /// _curTotalSize is written only from that thread through FileInfoCopy.
    /// </summary>
    public class frmMain : Form
    {
        #region 字段

        /// <summary>
        /// 主插件程序
        /// </summary>
        private static string _mainApp = "IMPlatformClient";

        /// <summary>
        ///  当前用户的"我的文档"目录路径
        /// </summary>
        private static string _myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);


        /// <summary>
        /// ConnSel.xml中连接方式
        /// </summary>
        private static string _linkInfoConsel = string.Empty;

        /// <summary>
        /// 客户端exe名字
        /// </summary>
        private static string exeName = "IMPlatformClient.exe";

        /// <summary>
        /// 客户端新目录
        /// </summary>
        private static string newPath = @"..\raldeRia";

        /// <summary>
        /// Command-line arguments kept from the constructor. Element 0 must parse as a whole number
        /// of bytes and becomes _totalSize. Element 1 is the size text appended to lblSize. Both
        /// indexes are read without a length check, so fewer than two arguments throw
        /// IndexOutOfRangeException in frmMain_Load.
        /// </summary>
        private string[] _args;

        /// <summary>
        /// 正在迁移文件
        /// </summary>
        private const string _dataRecoveryHint = "正在迁移文件，请稍候…";

        /// <summary>
        /// 正在抽取资源文件
        /// </summary>
        private const string _releaseRarHint = "正在抽取资源文件，请稍候…";

        /// <summary>
        /// 显示
        /// </summary>
        private const string _dataRecoveryTitle = "         数据迁移";

        /// <summary>
        /// 显示
        /// </summary>
        private const string _releaseRarTitle = "         正在解压";

        /// <summary>
        /// 旧版本信息文件名
        /// </summary>
        private const string _oldversioninfo = "oldversioninfo.xml";

        /// <summary>
        /// 用于记录需要还原程序启动时发生的次数
        /// </summary>
        private const string _dataRecoveryCount = "DataRecoveryCount.xml";

        /// <summary>
        /// Denominator of the progress percentage. It is set from _args[0] at the start of
        /// CopyFiles_366To391 rather than measured from the files, so the bar is accurate only as
        /// far as that argument matches the bytes actually copied. RunMain sets 100 at the end in
        /// any case.
        /// </summary>
        private long _totalSize;

        /// <summary>
        /// Running count of bytes written by FileInfoCopy across every file of the run. Nothing in
        /// this class resets it, so the percentage covers the whole migration, not the current
        /// file.
        /// </summary>
        private long _curTotalSize;
        #endregion 字段

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Holds designer components so that Dispose can release them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal. Components are released only on an explicit Dispose
        /// (disposing true), never on the finalizer path, before the base form releases its
        /// controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.picState = new System.Windows.Forms.PictureBox();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBtnCloseBorder = new System.Windows.Forms.Panel();
            this.pnlBtnClose = new System.Windows.Forms.Panel();
            this.pnlBtnCloseRight = new System.Windows.Forms.Panel();
            this.pnlBtnCloseLeft = new System.Windows.Forms.Panel();
            this.pnlBtnCloseBottom = new System.Windows.Forms.Panel();
            this.pnlBtnCloseTop = new System.Windows.Forms.Panel();
            this.lblBtnClose = new System.Windows.Forms.Label();
            this.pnlBtnDoBorder = new System.Windows.Forms.Panel();
            this.pnlBtnDo = new System.Windows.Forms.Panel();
            this.pnlBtnDoRight = new System.Windows.Forms.Panel();
            this.pnlBtnDoLeft = new System.Windows.Forms.Panel();
            this.pnlBtndoBottom = new System.Windows.Forms.Panel();
            this.pnlBtnDoTop = new System.Windows.Forms.Panel();
            this.lblBtnDo = new System.Windows.Forms.Label();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.pnlBarRight = new System.Windows.Forms.Panel();
            this.pnlBarLeft = new System.Windows.Forms.Panel();
            this.pnlBarBottom = new System.Windows.Forms.Panel();
            this.pnlBarTop = new System.Windows.Forms.Panel();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblThrid = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblHint = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.picBoxClose = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.gdiProgressBar1 = new IMPP.Client.control.GDIProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlBtnCloseBorder.SuspendLayout();
            this.pnlBtnClose.SuspendLayout();
            this.pnlBtnDoBorder.SuspendLayout();
            this.pnlBtnDo.SuspendLayout();
            this.pnlBar.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(155)))), ((int)(((byte)(213)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(592, 33);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "  数据迁移";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblState.ForeColor = System.Drawing.Color.Black;
            this.lblState.Location = new System.Drawing.Point(44, 306);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(160, 20);
            this.lblState.TabIndex = 11;
            this.lblState.Text = "正在迁移文件，请稍候…";
            this.lblState.Visible = false;
            // 
            // picState
            // 
            this.picState.BackColor = System.Drawing.Color.Transparent;
            this.picState.Image = global::DataRecovery.Properties.Resources.loading;
            this.picState.Location = new System.Drawing.Point(3, 300);
            this.picState.Name = "picState";
            this.picState.Size = new System.Drawing.Size(32, 32);
            this.picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picState.TabIndex = 10;
            this.picState.TabStop = false;
            this.picState.Visible = false;
            // 
            // picTitle
            // 
            this.picTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(175)))), ((int)(((byte)(243)))));
            this.picTitle.Image = global::DataRecovery.Properties.Resources.logo_32_32;
            this.picTitle.Location = new System.Drawing.Point(508, 4);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(20, 20);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTitle.TabIndex = 10;
            this.picTitle.TabStop = false;
            this.picTitle.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pnlBtnCloseBorder);
            this.panel1.Controls.Add(this.pnlBtnDoBorder);
            this.panel1.Controls.Add(this.pnlBar);
            this.panel1.Controls.Add(this.lblSize);
            this.panel1.Controls.Add(this.lblEnd);
            this.panel1.Controls.Add(this.lblThrid);
            this.panel1.Controls.Add(this.lblSecond);
            this.panel1.Controls.Add(this.lblFirst);
            this.panel1.Controls.Add(this.lblHint);
            this.panel1.Controls.Add(this.picState);
            this.panel1.Controls.Add(this.lblState);
            this.panel1.Location = new System.Drawing.Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(590, 335);
            this.panel1.TabIndex = 12;
            // 
            // pnlBtnCloseBorder
            // 
            this.pnlBtnCloseBorder.BackColor = System.Drawing.Color.White;
            this.pnlBtnCloseBorder.Controls.Add(this.pnlBtnClose);
            this.pnlBtnCloseBorder.Location = new System.Drawing.Point(418, 278);
            this.pnlBtnCloseBorder.Name = "pnlBtnCloseBorder";
            this.pnlBtnCloseBorder.Size = new System.Drawing.Size(90, 30);
            this.pnlBtnCloseBorder.TabIndex = 15;
            // 
            // pnlBtnClose
            // 
            this.pnlBtnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(155)))), ((int)(((byte)(213)))));
            this.pnlBtnClose.Controls.Add(this.pnlBtnCloseRight);
            this.pnlBtnClose.Controls.Add(this.pnlBtnCloseLeft);
            this.pnlBtnClose.Controls.Add(this.pnlBtnCloseBottom);
            this.pnlBtnClose.Controls.Add(this.pnlBtnCloseTop);
            this.pnlBtnClose.Controls.Add(this.lblBtnClose);
            this.pnlBtnClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnClose.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnClose.Name = "pnlBtnClose";
            this.pnlBtnClose.Size = new System.Drawing.Size(90, 30);
            this.pnlBtnClose.TabIndex = 0;
            this.pnlBtnClose.Click += new System.EventHandler(this.lblBtnClose_Click);
            // 
            // pnlBtnCloseRight
            // 
            this.pnlBtnCloseRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnCloseRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnCloseRight.Location = new System.Drawing.Point(89, 1);
            this.pnlBtnCloseRight.Name = "pnlBtnCloseRight";
            this.pnlBtnCloseRight.Size = new System.Drawing.Size(1, 28);
            this.pnlBtnCloseRight.TabIndex = 4;
            // 
            // pnlBtnCloseLeft
            // 
            this.pnlBtnCloseLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnCloseLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnCloseLeft.Location = new System.Drawing.Point(0, 1);
            this.pnlBtnCloseLeft.Name = "pnlBtnCloseLeft";
            this.pnlBtnCloseLeft.Size = new System.Drawing.Size(1, 28);
            this.pnlBtnCloseLeft.TabIndex = 3;
            // 
            // pnlBtnCloseBottom
            // 
            this.pnlBtnCloseBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnCloseBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtnCloseBottom.Location = new System.Drawing.Point(0, 29);
            this.pnlBtnCloseBottom.Name = "pnlBtnCloseBottom";
            this.pnlBtnCloseBottom.Size = new System.Drawing.Size(90, 1);
            this.pnlBtnCloseBottom.TabIndex = 2;
            // 
            // pnlBtnCloseTop
            // 
            this.pnlBtnCloseTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnCloseTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBtnCloseTop.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnCloseTop.Name = "pnlBtnCloseTop";
            this.pnlBtnCloseTop.Size = new System.Drawing.Size(90, 1);
            this.pnlBtnCloseTop.TabIndex = 1;
            // 
            // lblBtnClose
            // 
            this.lblBtnClose.AutoSize = true;
            this.lblBtnClose.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBtnClose.ForeColor = System.Drawing.Color.White;
            this.lblBtnClose.Location = new System.Drawing.Point(27, 4);
            this.lblBtnClose.Name = "lblBtnClose";
            this.lblBtnClose.Size = new System.Drawing.Size(37, 20);
            this.lblBtnClose.TabIndex = 0;
            this.lblBtnClose.Text = "关闭";
            this.lblBtnClose.Click += new System.EventHandler(this.lblBtnClose_Click);
            // 
            // pnlBtnDoBorder
            // 
            this.pnlBtnDoBorder.BackColor = System.Drawing.Color.White;
            this.pnlBtnDoBorder.Controls.Add(this.pnlBtnDo);
            this.pnlBtnDoBorder.Location = new System.Drawing.Point(270, 278);
            this.pnlBtnDoBorder.Name = "pnlBtnDoBorder";
            this.pnlBtnDoBorder.Size = new System.Drawing.Size(90, 30);
            this.pnlBtnDoBorder.TabIndex = 15;
            // 
            // pnlBtnDo
            // 
            this.pnlBtnDo.BackColor = System.Drawing.Color.Red;
            this.pnlBtnDo.Controls.Add(this.pnlBtnDoRight);
            this.pnlBtnDo.Controls.Add(this.pnlBtnDoLeft);
            this.pnlBtnDo.Controls.Add(this.pnlBtndoBottom);
            this.pnlBtnDo.Controls.Add(this.pnlBtnDoTop);
            this.pnlBtnDo.Controls.Add(this.lblBtnDo);
            this.pnlBtnDo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnDo.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnDo.Name = "pnlBtnDo";
            this.pnlBtnDo.Size = new System.Drawing.Size(90, 30);
            this.pnlBtnDo.TabIndex = 0;
            this.pnlBtnDo.Click += new System.EventHandler(this.lblBtnDo_Click);
            // 
            // pnlBtnDoRight
            // 
            this.pnlBtnDoRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnDoRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnDoRight.Location = new System.Drawing.Point(89, 1);
            this.pnlBtnDoRight.Name = "pnlBtnDoRight";
            this.pnlBtnDoRight.Size = new System.Drawing.Size(1, 28);
            this.pnlBtnDoRight.TabIndex = 4;
            // 
            // pnlBtnDoLeft
            // 
            this.pnlBtnDoLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnDoLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBtnDoLeft.Location = new System.Drawing.Point(0, 1);
            this.pnlBtnDoLeft.Name = "pnlBtnDoLeft";
            this.pnlBtnDoLeft.Size = new System.Drawing.Size(1, 28);
            this.pnlBtnDoLeft.TabIndex = 3;
            // 
            // pnlBtndoBottom
            // 
            this.pnlBtndoBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtndoBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtndoBottom.Location = new System.Drawing.Point(0, 29);
            this.pnlBtndoBottom.Name = "pnlBtndoBottom";
            this.pnlBtndoBottom.Size = new System.Drawing.Size(90, 1);
            this.pnlBtndoBottom.TabIndex = 2;
            // 
            // pnlBtnDoTop
            // 
            this.pnlBtnDoTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBtnDoTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBtnDoTop.Location = new System.Drawing.Point(0, 0);
            this.pnlBtnDoTop.Name = "pnlBtnDoTop";
            this.pnlBtnDoTop.Size = new System.Drawing.Size(90, 1);
            this.pnlBtnDoTop.TabIndex = 1;
            // 
            // lblBtnDo
            // 
            this.lblBtnDo.AutoSize = true;
            this.lblBtnDo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBtnDo.ForeColor = System.Drawing.Color.White;
            this.lblBtnDo.Location = new System.Drawing.Point(13, 4);
            this.lblBtnDo.Name = "lblBtnDo";
            this.lblBtnDo.Size = new System.Drawing.Size(65, 20);
            this.lblBtnDo.TabIndex = 0;
            this.lblBtnDo.Text = "执行迁移";
            this.lblBtnDo.Click += new System.EventHandler(this.lblBtnDo_Click);
            // 
            // pnlBar
            // 
            this.pnlBar.BackColor = System.Drawing.Color.White;
            this.pnlBar.Controls.Add(this.pnlBarRight);
            this.pnlBar.Controls.Add(this.pnlBarLeft);
            this.pnlBar.Controls.Add(this.pnlBarBottom);
            this.pnlBar.Controls.Add(this.pnlBarTop);
            this.pnlBar.Controls.Add(this.gdiProgressBar1);
            this.pnlBar.Location = new System.Drawing.Point(34, 230);
            this.pnlBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(522, 25);
            this.pnlBar.TabIndex = 14;
            // 
            // pnlBarRight
            // 
            this.pnlBarRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBarRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBarRight.Location = new System.Drawing.Point(521, 1);
            this.pnlBarRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBarRight.Name = "pnlBarRight";
            this.pnlBarRight.Size = new System.Drawing.Size(1, 23);
            this.pnlBarRight.TabIndex = 16;
            // 
            // pnlBarLeft
            // 
            this.pnlBarLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBarLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBarLeft.Location = new System.Drawing.Point(0, 1);
            this.pnlBarLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBarLeft.Name = "pnlBarLeft";
            this.pnlBarLeft.Size = new System.Drawing.Size(1, 23);
            this.pnlBarLeft.TabIndex = 15;
            // 
            // pnlBarBottom
            // 
            this.pnlBarBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBarBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBarBottom.Location = new System.Drawing.Point(0, 24);
            this.pnlBarBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBarBottom.Name = "pnlBarBottom";
            this.pnlBarBottom.Size = new System.Drawing.Size(522, 1);
            this.pnlBarBottom.TabIndex = 14;
            // 
            // pnlBarTop
            // 
            this.pnlBarTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBarTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBarTop.Location = new System.Drawing.Point(0, 0);
            this.pnlBarTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBarTop.Name = "pnlBarTop";
            this.pnlBarTop.Size = new System.Drawing.Size(522, 1);
            this.pnlBarTop.TabIndex = 13;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblSize.ForeColor = System.Drawing.Color.Red;
            this.lblSize.Location = new System.Drawing.Point(324, 175);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(145, 25);
            this.lblSize.TabIndex = 13;
            this.lblSize.Text = "数据占用空间约";
            // 
            // lblEnd
            // 
            this.lblEnd.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblEnd.Location = new System.Drawing.Point(475, 174);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(51, 31);
            this.lblEnd.TabIndex = 13;
            this.lblEnd.Text = "）。";
            // 
            // lblThrid
            // 
            this.lblThrid.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblThrid.Location = new System.Drawing.Point(29, 174);
            this.lblThrid.Name = "lblThrid";
            this.lblThrid.Size = new System.Drawing.Size(309, 31);
            this.lblThrid.TabIndex = 13;
            this.lblThrid.Text = "3、迁移时间受历史数据大小影响（";
            // 
            // lblSecond
            // 
            this.lblSecond.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblSecond.Location = new System.Drawing.Point(29, 148);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(521, 27);
            this.lblSecond.TabIndex = 13;
            this.lblSecond.Text = "2、数据默认迁移到C盘，请确保目标盘有足够的存储空间；";
            // 
            // lblFirst
            // 
            this.lblFirst.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFirst.Location = new System.Drawing.Point(29, 96);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(537, 53);
            this.lblFirst.TabIndex = 13;
            this.lblFirst.Text = "1、本次升级需执行客户端历史数据迁移操作；如不进行迁移，客户端原有历史消息和文件将丢失；";
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHint.ForeColor = System.Drawing.Color.Red;
            this.lblHint.Location = new System.Drawing.Point(159, 36);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(278, 31);
            this.lblHint.TabIndex = 13;
            this.lblHint.Text = "客户端历史数据迁移说明";
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.picBoxClose);
            this.pnlTitle.Controls.Add(this.picTitle);
            this.pnlTitle.Controls.Add(this.panel2);
            this.pnlTitle.Controls.Add(this.pnlLeft);
            this.pnlTitle.Controls.Add(this.pnlBottom);
            this.pnlTitle.Controls.Add(this.pnlTop);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(592, 33);
            this.pnlTitle.TabIndex = 14;
            // 
            // picBoxClose
            // 
            this.picBoxClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(155)))), ((int)(((byte)(213)))));
            this.picBoxClose.Image = global::DataRecovery.Properties.Resources.button_close_normal;
            this.picBoxClose.Location = new System.Drawing.Point(565, 6);
            this.picBoxClose.Name = "picBoxClose";
            this.picBoxClose.Size = new System.Drawing.Size(20, 20);
            this.picBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxClose.TabIndex = 14;
            this.picBoxClose.TabStop = false;
            this.picBoxClose.Click += new System.EventHandler(this.picBoxClose_Click);
            this.picBoxClose.MouseEnter += new System.EventHandler(this.picBoxClose_MouseEnter);
            this.picBoxClose.MouseLeave += new System.EventHandler(this.picBoxClose_MouseLeave);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(591, 1);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 31);
            this.panel2.TabIndex = 13;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 1);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(1, 31);
            this.pnlLeft.TabIndex = 12;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 32);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(592, 1);
            this.pnlBottom.TabIndex = 11;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(592, 1);
            this.pnlTop.TabIndex = 10;
            // 
            // gdiProgressBar1
            // 
            this.gdiProgressBar1.BackColor = System.Drawing.Color.White;
            this.gdiProgressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdiProgressBar1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gdiProgressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(163)))), ((int)(((byte)(114)))));
            this.gdiProgressBar1.Location = new System.Drawing.Point(0, 0);
            this.gdiProgressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.gdiProgressBar1.Name = "gdiProgressBar1";
            this.gdiProgressBar1.Size = new System.Drawing.Size(522, 25);
            this.gdiProgressBar1.TabIndex = 12;
            this.gdiProgressBar1.Text = "gdiProgressBar1";
            this.gdiProgressBar1.TextColor = System.Drawing.Color.White;
            this.gdiProgressBar1.TextMode = IMPP.Client.control.GDIProgressBarTextModes.PercentageIntegter;
            this.gdiProgressBar1.Value = 0F;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(113)))), ((int)(((byte)(156)))));
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据迁移";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlBtnCloseBorder.ResumeLayout(false);
            this.pnlBtnClose.ResumeLayout(false);
            this.pnlBtnClose.PerformLayout();
            this.pnlBtnDoBorder.ResumeLayout(false);
            this.pnlBtnDo.ResumeLayout(false);
            this.pnlBtnDo.PerformLayout();
            this.pnlBar.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion 设计器所需变量

        #endregion Windows 窗体设计器生成的代码

        #region Win32API方法

        /// <summary>
        /// Used together with SendMessage in lblTitle_MouseDown so the borderless form can be
        /// dragged by its title label.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Sends a window message synchronously. Here it only carries the system move command to
        /// this form's own handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int IParam);

        /// <summary>
        /// SC_MOVE plus HTCAPTION is 0xF010 + 0x0002 = 0xF012. Sent with WM_SYSCOMMAND, it makes
        /// Windows start a move as if the caption were dragged. lblTitle_MouseDown passes that sum
        /// as a literal.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        #endregion Win32API方法

        /// <summary>
        /// The label holds the mouse capture after MouseDown, so the capture is released first; the
        /// system move loop started by SendMessage then follows the cursor until the button is
        /// released. The button is not checked, so any mouse button starts a move.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, 0xF012, 0);
        }

        /// <summary>
        /// Runs on the worker thread. The named processes are stopped before their files are
        /// copied. Only the migration sits inside the try. If KillProcess throws, the exception
        /// leaves DoWork, and BackgroundWorker hands it to RunWorkerCompleted: the copy is skipped,
        /// but the client is still relaunched.
        /// </summary>
        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            KillProcess("AutoPatch");
            KillProcess(_mainApp);
            try
            {
                CopyFiles_366To391();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised after DoWork ends, whether it succeeded or threw. It runs on the UI thread that
        /// started the worker, so RunMain can set the progress bar directly. Neither e.Error nor
        /// the result is inspected: the client is started and the program exits in every case.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            RunMain();
            // Exit closes the form and ends the message loop after this handler returns. The
            // client process started by RunMain keeps running on its own.
            Application.Exit();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="args"></param>
        public frmMain(string[] args)
        {
            // InitializeComponent must run before any designer control is used. The arguments are
            // only stored here and are first read in frmMain_Load. TopMost keeps the dialog above
            // other windows.
            InitializeComponent();
            _args = args;
            TopMost = true;
        }

        /// <summary>
        /// Appends the second argument to the red lblSize text, then moves lblEnd so the closing
        /// bracket follows it. lblSize is AutoSize, so its Right already includes the new text. For
        /// example, if lblSize now ends at x=520, lblEnd moves to x=508 on the same row.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_args[1]))
            {
                lblSize.Text = lblSize.Text + _args[1];
            }
            lblEnd.Location = new System.Drawing.Point(lblSize.Right - 12, lblEnd.Location.Y);
        }

        /// <summary>
        /// Hides both buttons and the title-bar close box before the worker starts, which removes
        /// the controls that call Application.Exit while files are copied. The worker is created
        /// here and not kept in a field. WriteDataRecoveryLog then runs on the UI thread while the
        /// copy is already under way.
        /// </summary>
        private void lblBtnDo_Click(object sender, EventArgs e)
        {
            pnlBtnDoBorder.Visible = false;
            pnlBtnCloseBorder.Visible = false;

            picBoxClose.Visible = false;
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker()
            {
                WorkerSupportsCancellation = true
            };

            bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.RunWorkerAsync();

            WriteDataRecoveryLog();
        }

        /// <summary>
        /// The close button exits without migrating. Its panel and its label both use this handler,
        /// so a click anywhere on the drawn button counts.
        /// </summary>
        private void lblBtnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void picBoxClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Shows the pressed close image while the cursor is over the box. MouseLeave puts the
        /// normal image back.
        /// </summary>
        private void picBoxClose_MouseEnter(object sender, EventArgs e)
        {
            picBoxClose.Image = global::DataRecovery.Properties.Resources.window_btn_close_down;
        }

        private void picBoxClose_MouseLeave(object sender, EventArgs e)
        {
            picBoxClose.Image = global::DataRecovery.Properties.Resources.button_close_normal;
        }

        //结束指定名称的进程
        public static void KillProcess(string name)
        {
            // Matches by prefix, case-sensitively, against the process name without its extension,
            // so any process whose name merely begins with the given text is also stopped.
            // WaitForExit blocks until each match has ended before the scan continues. Exceptions
            // from Kill, such as for a process this user may not end, are not caught here.
            foreach (Process p in Process.GetProcesses())
            {
                if (p.ProcessName.StartsWith(name))
                {
                    p.Kill();
                    p.WaitForExit();
                }
            }
        }

        private void ReleaseRar()
        {
            // Works on patch.rar in the current working directory, which can differ from the exe
            // folder. File.Delete does nothing when the file is absent. The delete is needed
            // because FileMode.CreateNew throws if the file already exists. Extraction targets
            // newPath resolved against the same working directory, and the archive is deleted
            // afterwards.
            string _fileName = Directory.GetCurrentDirectory() + @"\patch.rar";
            File.Delete(_fileName);
            new FileStream(_fileName, FileMode.CreateNew);
            UnZipRarFile(_fileName, Path.Combine(Directory.GetCurrentDirectory(), newPath));
            File.Delete(_fileName);
        }

        /// <summary>
        /// 解压Rar文件
        /// </summary>
        /// <param name="file">The @file.</param>
        /// <param name="path">The @file.</param>
        private static void UnZipRarFile(string file, string path)
        {
            // ReaderFactory detects the archive format from the stream, and MoveToNextEntry walks
            // the entries in order. Directory entries are skipped because ExtractFullPath rebuilds
            // each file's folders from its key; as a result, a folder that holds no files is not
            // created. Overwrite replaces files already at the target. LeaveStreamOpen leaves
            // closing the stream to the using block.
            try
            {
                using (Stream stream = File.OpenRead(file))
                {
                    SharpCompress.Readers.IReader reader = SharpCompress.Readers.ReaderFactory.Open(stream, new SharpCompress.Readers.ReaderOptions { LeaveStreamOpen = true });
                    while (reader.MoveToNextEntry())
                    {
                        if (!reader.Entry.IsDirectory)
                        {
                            Console.WriteLine(reader.Entry.Key);
                            SharpCompress.Readers.IReaderExtensions.WriteEntryToDirectory(reader, path, new SharpCompress.Common.ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the快捷方式link.
        /// </summary>
        private void UpdateLink()
        {
            // Moves the client's shortcuts to the exe under newPath, resolved against
            // BaseDirectory rather than the working directory used by ReleaseRar. Each folder that
            // may hold an old link is passed to Helper.deleteLnkByTarget with exeName. Then a
            // desktop link is created, copied into the start-menu folder, and the autorun entry is
            // updated. Every failure is swallowed, so an error keeps whatever steps already ran.
            try
            {
                // A blank program-name resource falls back to a fixed name. The same name is used
                // for the .lnk file and for the start-menu folder.
                string appName = string.IsNullOrWhiteSpace(Properties.Resources.程序名称) ? "即时通讯" : Properties.Resources.程序名称;

                string exeFullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newPath, exeName);
                string deskLink = Path.Combine(ShortCut.GetDeskDir(), appName + ".lnk");
                string folderLinkPath = Path.Combine(ShortCut.GetProgramsDir(), appName);
                // Two startup folder names are built. Only the first of them that exists is
                // searched, in this order.
                string autoLink = Path.Combine(ShortCut.GetProgramsDir(), "Startup");
                string autoLink_ = Path.Combine(ShortCut.GetProgramsDir(), "启动");

                /*
                删除程序快捷方式：如果能够根据IMPlatformClient.exe的快捷方式就删掉
                 新建新的桌面快捷方式
                */

                //删除桌面和桌面上团队用户旧版快捷方式
                Helper.deleteLnkByTarget(ShortCut.GetDeskDir(), exeName);
                Helper.deleteLnkByTarget(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), exeName);

                //如果存在旧版本开始菜单下文件夹，就检测删除
                if (Directory.Exists(folderLinkPath))
                {
                    Helper.deleteLnkByTarget(folderLinkPath, exeName);
                }
                //如果存在启动文件夹，就检测删除
                if (Directory.Exists(autoLink))
                {
                    Helper.deleteLnkByTarget(autoLink, exeName);
                }
                else if (Directory.Exists(autoLink_))
                {
                    Helper.deleteLnkByTarget(autoLink_, exeName);
                }
                //新建新的桌面快捷方式
                ShortCut.CreateDesktopShortcut(exeFullName, appName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newPath), null);

                // This step needs the desktop link under ShortCut.GetDeskDir and an existing
                // start-menu folder. If either is missing it is skipped. The true argument
                // replaces a link of the same name.
                if (File.Exists(deskLink) && Directory.Exists(folderLinkPath))
                {
                    File.Copy(deskLink, Path.Combine(folderLinkPath, appName + ".lnk"), true);
                }

                // The old exe path is the copy in BaseDirectory, which the migration treats as the
                // old install. It is recorded by Helper.Save366Path together with the info-file
                // path under the new folder.
                string oldExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeName);

                string oldversioninfoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newPath, _oldversioninfo);

                //备份
                Helper.Save366Path(oldExePath, oldversioninfoPath);

                // The autorun entry is repointed only when the new exe exists. The path is rebuilt
                // from BaseDirectory's parent plus a literal folder name equal to the last segment
                // of newPath. This relies on BaseDirectory ending in a separator; otherwise the
                // first Substring would cut a character of the folder name.
                if (File.Exists(exeFullName))
                {
                    string startupPath = AppDomain.CurrentDomain.BaseDirectory;
                    // Drops the trailing separator and then the last folder. "C:\a\b\" becomes
                    // "C:\a", and the autorun path becomes "C:\a\raldeRia\IMPlatformClient.exe".
                    startupPath = startupPath.Substring(0, startupPath.Length - 1);
                    startupPath = startupPath.Substring(0, startupPath.LastIndexOf(Path.DirectorySeparatorChar));
                    Helper.UpdateAutoRunRegistryKey(Path.Combine(startupPath, "raldeRia", exeName));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 客户端 3.55 - 3.66 覆盖升级，数据移动 企业: 10000001 IP:172.17.184.139
        /// </summary>
        private void CopyFiles_355()
        {
            // Copies chat data from an older layout. Every folder under BaseDirectory\Account is
            // taken as a user ID, and its cspn.dll and MsgLib.db go to
            // Documents\ralderia123\<server literal>\<org>\Account\<user>_<org>. The server part
            // is the literal string, not a GeneratLinkInfo result. Missing files are skipped and
            // existing targets are overwritten. Nothing is caught, so one failing copy stops the
            // remaining users.
            string _orgID = "10000001";
            string _linkInfo = "172.17.184.139";
            string accountDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Account");
            if (Directory.Exists(accountDir))
            {
                string[] accountDirs = Directory.GetDirectories(accountDir);
                foreach (string accountSubDir in accountDirs)
                {
                    // The text after the last backslash is the user ID. Example: ...\Account\42
                    // gives userId 42 and a target folder named 42_10000001.
                    int index = accountSubDir.LastIndexOf("\\");
                    if (index >= 0)
                    {
                        string userId = accountSubDir.Substring(index + 1);
                        string dstDir = Path.Combine(_myDocuments, "ralderia123", _linkInfo, _orgID, "Account", userId + "_" + _orgID);
                        if (!Directory.Exists(dstDir))
                        {
                            Directory.CreateDirectory(dstDir);
                        }
                        string sourceFile = Path.Combine(accountSubDir, "cspn.dll");
                        if (File.Exists(sourceFile))
                        {
                            File.Copy(sourceFile, Path.Combine(dstDir, "cspn.dll"), true);
                        }
                        sourceFile = Path.Combine(accountSubDir, "MsgLib.db");
                        if (File.Exists(sourceFile))
                        {
                            File.Copy(sourceFile, Path.Combine(dstDir, "MsgLib.db"), true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 客户端 3.63 - 3.65.4 ，数据移动 企业: 10000001
        /// </summary>
        private void CopyFiles_363To371()
        {
            // Reads user folders under Documents\IMPP Files Debug\User whose full path contains
            // the org ID anywhere. Each folder name is kept unchanged as the user folder under
            // ralderia\<_linkInfoConsel>\<org>\Account. One catch wraps the whole loop, so the
            // first error silently ends the copy for all remaining users.
            try
            {
                string _orgID = "10000001";
                string dirStr = Path.Combine(_myDocuments, @"IMPP Files Debug\User");
                if (Directory.Exists(dirStr))
                {
                    string[] dirs = Directory.GetDirectories(dirStr);
                    if (dirs.Length != 0)
                    {
                        //获取dirStr目录下符合条件的文件夹，登陆者信息
                        dirs = dirs.Where(x => x.Contains(_orgID)).ToArray();
                        foreach (string d in dirs)
                        {
                            int index = d.LastIndexOf("\\");
                            if (index >= 0)
                            {
                                string userInfo = d.Substring(index + 1);
                                string userId = userInfo;
                                string lastDir = Path.Combine(_myDocuments, "ralderia", _linkInfoConsel, _orgID, "Account", userId);
                                if (!Directory.Exists(lastDir))
                                {
                                    Directory.CreateDirectory(lastDir);
                                }
                                string sourceFile = Path.Combine(d, "cspn.dll");
                                if (File.Exists(sourceFile))
                                {
                                    File.Copy(sourceFile, Path.Combine(lastDir, "cspn.dll"), true);
                                }
                                sourceFile = Path.Combine(d, "MsgLib.db");
                                if (File.Exists(sourceFile))
                                {
                                    File.Copy(sourceFile, Path.Combine(lastDir, "MsgLib.db"), true);
                                }
                                //邮箱数据

                                string emailLib = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory, "Plugins", "plugins.emaillib", "Account", userId });
                                // Mail is optional. The ml file is copied only when the install's
                                // emaillib plugin has an Account folder for the same user ID, and
                                // it lands in the new user folder under
                                // Plugins\plugins.emaillib\Account\<user>.
                                if (Directory.Exists(emailLib))
                                {
                                    string mlPath = Path.Combine(emailLib, "ml");
                                    if (File.Exists(mlPath))
                                    {
                                        string dstDir = Path.Combine(new string[] { lastDir, "Plugins", "plugins.emaillib", "Account", userId });
                                        if (!Directory.Exists(dstDir)) Directory.CreateDirectory(dstDir);
                                        File.Copy(mlPath, Path.Combine(dstDir, "ml"), true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 客户端 3.63 - 3.70.1 ，数据移动 企业: 10000001
        /// </summary>
        private void CopyFiles_371To380()
        {
            // Renames the data folder built from _linkInfoConsel to the folder GeneratLinkInfo
            // computes for the new server string. If the two paths are equal it returns early:
            // deleting the target and then moving onto it would remove the data. A missing source
            // also returns. An existing target is deleted first because Directory.Move throws when
            // the destination exists, so its contents give way to the old folder.
            try
            {
                //新服务器IP地址
                string _linkInfo = "203.0.113.10:83";

                string _previousFolder = Path.Combine(_myDocuments, "ralderia", _linkInfoConsel);
                string _folder_usualIP = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo));

                if (_previousFolder == _folder_usualIP)
                {
                    return;
                }
                    
                if (!Directory.Exists(_previousFolder))
                {
                    return;
                }
                if (Directory.Exists(_folder_usualIP))
                    Directory.Delete(_folder_usualIP, true);
                Directory.Move(_previousFolder, _folder_usualIP);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 客户端 3.70.1 - 3.70.3 ，数据移动 企业: 10000001
        /// </summary>
        private void CopyFiles_380To390()
        {
            // Moves mail into whichever of two server folders exists, then merges the first server
            // folder into the second. Unlike the chat-file routines, each mail user has its own
            // try, so one failing user is only logged.
            string _orgID = "10000001";
            //之前购买的阿里云新IP
            string _linkInfo_1 = "203.0.113.10:83";

            //端口修改后新IP 
            string _linkInfo_2 = "203.0.113.20:440";

            string dstDir_1 = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo_1), _orgID);
            string dstDir_2 = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo_2), _orgID);

            string srcDir_1 = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo_1));
            string srcDir_2 = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo_2));

            // Mail goes into the first server's folder when that folder exists, because the move
            // at the end renames it to the second server's name and carries the mail with it.
            // Otherwise mail is written straight into the second folder.
            string dstDir = Directory.Exists(srcDir_1) ? dstDir_1 : dstDir_2;

            string _emailStorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "plugins.emaillib", "Account");
            if (Directory.Exists(_emailStorePath))
            {
                //8.14 邮件数据
                string[] _emailDirs = Directory.GetDirectories(_emailStorePath);
                string _multiEmailDir = string.Empty;
                // A folder named 0 is not a user. It is remembered as the shared mailbox and
                // copied into every user folder handled after it. Users enumerated before it get
                // no shared copy, since _multiEmailDir is still empty when they are handled.
                foreach (string _emailUserDir in _emailDirs)
                {
                    try
                    {
                        // GetDirectories returns paths without a trailing separator, so the last
                        // backslash segment is the folder name, for example 42 or 0.
                        string _tmpUserId = _emailUserDir.Split('\\').LastOrDefault();
                        if (string.IsNullOrWhiteSpace(_tmpUserId))
                            continue;
                        if (_tmpUserId == "0")
                        {
                            _multiEmailDir = _emailUserDir;
                            continue;
                        }
                        string _emailStoreDir = Path.Combine(new string[] { dstDir, "Account", _tmpUserId, "Plugins", "Plugins.EmailLib.DataBase" });
                        if (!Directory.Exists(_emailStoreDir))
                            Directory.CreateDirectory(_emailStoreDir);
                        FolderHelper.Copy(_emailUserDir, Path.Combine(_emailStoreDir, "Account"), false);
                        if (!string.IsNullOrWhiteSpace(_multiEmailDir))
                            FolderHelper.Copy(_multiEmailDir, Path.Combine(_emailStoreDir, "Account"), false);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }

            // Equal folder names for both server strings would turn the move into a no-op on a
            // single folder, so the merge stops here.
            if (srcDir_1 == srcDir_2)
            {
                return;
            }
            if (!Directory.Exists(srcDir_1))
            {
                return;
            }

            // Reaching this point means the first folder exists, so the mail copied above went
            // into it and survives. Whatever already sat in the second folder is deleted, because
            // Directory.Move throws when the destination exists.
            if (Directory.Exists(srcDir_2))
                Directory.Delete(srcDir_2, true);
            // If the move fails, for example across volumes or on a locked file, the contents are
            // copied with FolderHelper.CopyWithOutDirectory and overwrite set.
            try
            {
                Directory.Move(srcDir_1, srcDir_2);
            }
            catch (Exception)
            {
                FolderHelper.CopyWithOutDirectory(srcDir_1, srcDir_2, true);
            }
        }

        /// <summary>
        /// 客户端 3.66 - 3.91 覆盖升级，数据移动 企业: 
        /// 将ralderia目录下IP为旧服务器IP地址的文件夹，改成新IP地址的文件夹
        /// 然后将Account下的所有用户历史数据放到新IP地址的文件夹Account下
        /// </summary>
        private void CopyFiles_366To391()
        {
            //客户端3.66中企业ID
            string _orgID = string.IsNullOrWhiteSpace(Properties.Resources.企业ID) ? "24999999" : Properties.Resources.企业ID;

            //旧服务器IP地址
            string _linkInfo = string.IsNullOrWhiteSpace(Properties.Resources.连接地址) ? "172.17.184.193:8080" : Properties.Resources.连接地址;
            //ralderia新IP地址文件夹
            string newPath = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo), _orgID);

            // The old install is the directory part of the path that Helper.Read36XPath returns
            // from oldversioninfo.xml in BaseDirectory. All source data is read from there. The
            // destination root is the local newPath, which hides the static field of the same
            // name. An exception here, or a non-numeric _args[0] below, ends the whole migration
            // and is swallowed in bw_DoWork.
            string accountPath = Path.GetDirectoryName(Helper.Read36XPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _oldversioninfo)));

            string accountDir = Path.Combine(accountPath, "Account");
            //计算总共要复制的大小
            _totalSize = Convert.ToInt64(_args[0]);
            //存放文件夹的路径，目标路径
            string dstDir;
            //隔离用户目录
            if (Directory.Exists(accountDir))
            {
                // Each subfolder of Account is one user. Only cspn.dll and MsgLib.db are taken,
                // and cspn.dll is written under the name cspn.xml. Both go through FileInfoCopy,
                // so the bar advances by their bytes. The user folder is created even when both
                // files are missing. A failing copy here has no catch of its own.
                string[] accountDirs = Directory.GetDirectories(accountDir);
                foreach (string accountSubDir in accountDirs)
                {
                    int index = accountSubDir.LastIndexOf(Path.DirectorySeparatorChar);
                    if (index >= 0)
                    {
                        string userId = accountSubDir.Substring(index + 1);
                        string lastDir = Path.Combine(newPath, "Account", userId);

                        if (!Directory.Exists(lastDir))
                        {
                            Directory.CreateDirectory(lastDir);
                        }

                        string sourceFile = Path.Combine(accountSubDir, "cspn.dll");
                        if (File.Exists(sourceFile))
                        {
                            FileInfoCopy(sourceFile, Path.Combine(lastDir, "cspn.xml"));
                        }
                        sourceFile = Path.Combine(accountSubDir, "MsgLib.db");
                        if (File.Exists(sourceFile))
                        {
                            FileInfoCopy(sourceFile, Path.Combine(lastDir, "MsgLib.db"));
                        }
                    }
                }
            }
            // dstDir is the destination root. Mail for user 42 ends up under
            // Account\42\Plugins\Plugins.EmailLib.DataBase\Account\42 inside it.
            dstDir = newPath;
            //邮箱迁移
            string pluginPath = Path.Combine(accountPath, @"Plugins\plugins.emaillib", @"Account");
            if (Directory.Exists(pluginPath))
            {
                string[] accountDirs = Directory.GetDirectories(pluginPath);
                //必要的话获取多人邮箱目录
                string andirs = accountDirs.FirstOrDefault(d => Path.GetFileName(d) == "0") ?? string.Empty;
                foreach (string andir in accountDirs)
                {
                    try
                    {
                        //执行Copy
                        string lastPath = andir.Split(Path.DirectorySeparatorChar).LastOrDefault();
                        if (string.IsNullOrWhiteSpace(lastPath))
                            continue;
                        // Folder "0" holds the shared mailbox, copied into every user's folder.
                        if (lastPath == "0")
                        {
                            //获取多人邮箱目录
                            andirs = andir;
                            continue;
                        }
                        string targetPath = Path.Combine(new string[] { dstDir, "Account", lastPath, "Plugins", "Plugins.EmailLib.DataBase" });
                        if (!Directory.Exists(targetPath))
                        {
                            //不存在,创建对应的个人邮箱目录
                            Directory.CreateDirectory(targetPath);
                        }
                        // Copy nests the source folder's own name under the target, so user 42's
                        // mail lands in ...\Plugins.EmailLib.DataBase\Account\42 and the shared
                        // mailbox in ...\Account\0 beside it. Each user has its own try, so one
                        // failure is logged and the next user still runs.
                        Copy(andir, Path.Combine(targetPath, "Account"), false);

                        //执行多人邮件Copy
                        if (!string.IsNullOrWhiteSpace(andirs))
                            Copy(andirs, Path.Combine(targetPath, "Account"), false);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
        }

        /// <summary>
        /// dir 拷贝方法
        /// </summary>
        /// <param name="sourceFolderName">The source folder name.</param>
        /// <param name="destFolderName">Name of the destination folder.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        private void Copy(string sourceFolderName, string destFolderName, bool overwrite)
        {
            // Recursive copy that recreates sourceFolderName's last folder name under
            // destFolderName: each entry's parent is sourceFolderName, and its name is appended to
            // the target. Example: copying X\0, which holds file a and subfolder b, into T gives
            // T\0\a; b recurses with T\0 as its target, giving T\0\b\... GetFileSystemEntries
            // throws on a missing source, and that exception goes to the caller.
            var result = Directory.GetFileSystemEntries(sourceFolderName);
            foreach (string item in result)
            {
                string[] dirs = Path.GetDirectoryName(item).Split(Path.DirectorySeparatorChar);
                string lastPath = dirs[dirs.Length - 1];
                //执行Copy
                string targetPath = Path.Combine(destFolderName, lastPath);
                // Files go through FileInfoCopy so they add to the progress bar. A failed file is
                // logged and the remaining entries continue. The target folder is created only
                // when a file is found, so a source that holds only empty folders leaves nothing
                // behind.
                if (File.Exists(item))
                {
                    string sourceFileName = Path.GetFileName(item);
                    if (!Directory.Exists(targetPath))
                    {
                        Directory.CreateDirectory(targetPath);
                    }
                    try
                    {
                        FileInfoCopy(item, Path.Combine(targetPath, sourceFileName));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
                else
                {
                    // Any entry that is not an existing file is treated as a folder and recursed
                    // into with the same overwrite flag.
                    Copy(item, targetPath, overwrite);
                }
            }
        }

        /// <summary>
        /// 客户端 3.66 - 3.91 覆盖升级，数据移动 企业: 
        /// </summary>
        private void CopyFiles_366To390()
        {
            // Copies the whole BaseDirectory\Account tree into the server folder with overwrite.
            // Then, for each mail user, it copies the mailbox, the shared mailbox, and the
            // emaillib plugin's dll, plugin.xml and images into that user's
            // Plugins\plugins.emaillib folder. Nothing here is caught, so the first error stops
            // the rest.
            string _orgID = "10000001";

            string _linkInfo = "172.17.186.69:39442";

            string sourceDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Account");

            string dstDir = Path.Combine(_myDocuments, "ralderia", GeneratLinkInfo(_linkInfo), _orgID);

            if (Directory.Exists(sourceDir))
                FolderHelper.Copy(sourceDir, dstDir, true);


            string _emailStorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "plugins.emaillib", "Account");

            string pluginPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Plugins\plugins.emaillib", "IMPP.Plugins.EmailLib.dll");
            string _pluginXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Plugins\plugins.emaillib", @"plugin.xml");
            string pluginImgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Plugins\plugins.emaillib", @"images");

            string _multiEmailDir = string.Empty;
            //8.14 邮件数据
            // 执行的是邮箱数据迁移工作
            string[] _emailDirs = Directory.GetDirectories(_emailStorePath);
            foreach (string _emailUserDir in _emailDirs)
            {
                string _tmpUserId = _emailUserDir.Split('\\').LastOrDefault();
                if (string.IsNullOrWhiteSpace(_tmpUserId))
                    continue;
                if (_tmpUserId == "0")
                {
                    //多人邮箱目录地址
                    _multiEmailDir = _emailUserDir;
                    continue;
                }
                string _tmpDir = Path.Combine(new string[] { dstDir, "Account", _tmpUserId, "Plugins", "plugins.emaillib" });
                FolderHelper.Copy(_emailUserDir, Path.Combine(_tmpDir, "Account"), true);
                //执行多人邮件文件夹的迁移工作
                if (!string.IsNullOrWhiteSpace(_multiEmailDir))
                    FolderHelper.Copy(_multiEmailDir, Path.Combine(_tmpDir, "Account"), true);
                //复制插件
                string desPath = Path.Combine(new string[] { dstDir, "Account", _tmpUserId, "Plugins", "plugins.emaillib", @"IMPP.Plugins.EmailLib.dll" });
                // Requires the plugin dll and plugin.xml to exist in the install's emaillib
                // folder. File.Copy overwrites each user's copy, so running this again refreshes
                // them.
                File.Copy(pluginPath, desPath, true);
                //复制plugin.xml
                string xmlPath = Path.Combine(new string[] { dstDir, "Account", _tmpUserId, "Plugins", "plugins.emaillib", @"plugin.xml" });
                File.Copy(_pluginXMLPath, xmlPath, true);
                //复制图片文件夹images
                FolderHelper.Copy(pluginImgPath, _tmpDir, true);
            }
        }

        /// <summary>
        /// 客户端 3.63 ，数据移动 企业: 10000001
        /// </summary>
        private void CopyFiles_363()
        {
            // Handles user folders named <org>_<user> whose full path contains 10000001. The name
            // is split at its last underscore: 10000001_42 gives org 10000001 and user 42, copied
            // to ralderia\<fixed server folder>\42\10000001, with user before org. A name without
            // an underscore is skipped.
            try
            {
                string dirStr = Path.Combine(_myDocuments, @"IMPP Files Debug\User");

                if (Directory.Exists(dirStr))
                {
                    string[] dirs = Directory.GetDirectories(dirStr);
                    dirs = dirs.Where(x => x.Contains("10000001")).ToArray();
                    foreach (string d in dirs)
                    {
                        int index = d.LastIndexOf("\\");
                        if (index >= 0)
                        {
                            string userInfo = d.Substring(index + 1);
                            index = userInfo.LastIndexOf("_");
                            if (index >= 0)
                            {
                                string _orgID = userInfo.Substring(0, index);
                                string _userId = userInfo.Substring(index + 1);
                                string _linkInfo = "203.0.113.30-30123";

                                string lastDir = Path.Combine(_myDocuments, "ralderia", _linkInfo, _userId, _orgID);
                                if (!Directory.Exists(lastDir))
                                {
                                    Directory.CreateDirectory(lastDir);
                                }
                                string sourceFile = Path.Combine(d, "cspn.dll");
                                if (File.Exists(sourceFile))
                                {
                                    File.Copy(sourceFile, Path.Combine(lastDir, "cspn.dll"), true);
                                }
                                sourceFile = Path.Combine(d, "MsgLib.db");
                                if (File.Exists(sourceFile))
                                {
                                    File.Copy(sourceFile, Path.Combine(lastDir, "MsgLib.db"), true);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 读取ConnSel.xml中配置的连接地址
        /// </summary>
        /// <returns></returns>
        private string GetIP()
        {
            // Returns the str attribute of the last child of the Section root in ConnSel.xml
            // beside the exe, because each child overwrites ipStr. With no children it returns an
            // empty string, as it does when the file is missing. A missing Section root, a
            // non-element child or malformed XML ends in the catch and returns null, so callers
            // get empty and null in different cases.
            try
            {
                var _sourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnSel.xml");

                if (File.Exists(_sourcePath))
                {
                    //obtain IP 
                    XmlDocument doc = new XmlDocument();
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.IgnoreComments = true;//忽略文档里面的注释             
                    // Loading through an XmlReader with IgnoreComments keeps comment nodes out of
                    // ChildNodes, where the XmlElement cast below would otherwise throw.
                    XmlReader reader = XmlReader.Create(_sourcePath, settings);
                    doc.Load(reader);
                    reader.Close();

                    XmlNodeList _node = doc.SelectSingleNode("Section").ChildNodes;
                    string ipStr = string.Empty;

                    foreach (XmlNode chileNode in _node)
                    {
                        ipStr = ((XmlElement)chileNode).GetAttribute("str");
                    }
                    return ipStr;
                }
                else return string.Empty;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 旧规则：由连接串得到数据文件夹名，IPv4地址转为整数，域名取哈希值，再加上端口部分
        /// </summary>
        /// <param name="linkStr"></param>
        /// <returns></returns>
        private string GeneratLinkInfo_old(string linkStr)
        {
            // Older folder-naming rule. The host becomes a number: a valid IPv4 address is packed
            // into 32 bits by IPV4ToInt64, anything else uses its string GetHashCode. The number
            // is shifted left by 2 and joined with a dot to a second part: the port if given,
            // otherwise the packed number itself or a label of the domain.
            long _hashOfServerHost;

            //port 采用字符串方式表示
            string _portOfServerHost;

            try
            {
                linkStr = linkStr.Trim();

                linkStr = linkStr.Replace(" ", string.Empty);

                // Host and port. strArr[0] is the host. RemoveEmptyEntries means a trailing colon
                // leaves only one element; in that case the IPv4 branch reuses the packed number
                // as the second part.
                if (linkStr.Contains(":"))
                {
                    // 包含“：”符号分割后，有可能为IP部分和端口部分，也有可能是域名部分和端口部分
                    string[] strArr = linkStr.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                    //IP可能2种类型，需要区分
                    //1、ipv4 IP
                    if (ValidateIPV4(strArr[0]))
                    {
                        _hashOfServerHost = IPV4ToInt64(strArr[0]);

                        if (strArr.Length > 1)
                        {
                            //转换为IP地址后，端口需要转换为字符串末尾
                            _portOfServerHost = strArr[1].ToString();
                        }
                        else
                        {
                            //如果端口末读取到，采用同IP的数字作为端口字符串末尾
                            _portOfServerHost = _hashOfServerHost.ToString();
                        }

                    }
                    else//2、域名
                    {
                        //仅获取IP或域名部分
                        string[] tempArr = strArr[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        //计算域名中值对应的哈希值
                        _hashOfServerHost = strArr[0].GetHashCode();
                        if (strArr.Length > 1)//有端口部分，直接使用端口部分
                        {
                            _portOfServerHost = strArr[1];
                        }
                        else if (tempArr.Length > 1)//有分隔符，最后部分用域名部分切分得到
                        {
                            // Reached only when no port followed the colon. A host with three
                            // dot-separated labels uses the middle one, and two labels use the
                            // first: a.b.c gives b, a.b gives a.
                            if (tempArr.Length == 3)
                            {
                                _portOfServerHost = tempArr[1];
                            }
                            else
                            {
                                _portOfServerHost = tempArr[0];
                            }
                        }
                        else//没有端口部分，最后部分用域名部分完全替代，不在进行切分
                        {
                            _portOfServerHost = strArr[0];
                        }
                    }
                }
                else if (ValidateIPV4(linkStr))//不包含“：”的格式
                {
                    _hashOfServerHost = IPV4ToInt64(linkStr);
                    _portOfServerHost = _hashOfServerHost.ToString();
                }
                else //不包含“：”的格式
                {
                    // No colon and not IPv4. Three labels use the middle one; any other count uses
                    // the hash text itself as the second part.
                    _hashOfServerHost = linkStr.GetHashCode();
                    string[] tempArr = linkStr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                    if (tempArr.Length == 3)
                    {
                        _portOfServerHost = tempArr[1];
                    }
                    else
                    {
                        _portOfServerHost = _hashOfServerHost.ToString();
                    }
                }

            }
            catch (Exception)
            {
                // Any exception in the branches above falls back to the no-colon domain rule,
                // applied to linkStr as it was cleaned up before the failure.
                _hashOfServerHost = linkStr.GetHashCode();
                string[] tempArr = linkStr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (tempArr.Length == 3)
                {
                    _portOfServerHost = tempArr[1];
                }
                else
                {
                    _portOfServerHost = _hashOfServerHost.ToString();
                }
            }

            // Shifting left by 2 multiplies the 64-bit value by 4. Example: octets 1, 0, 0, 2 pack
            // to 16777218, which becomes 67108872, so with port 80 the result is 67108872.80. A
            // negative hash code stays negative.
            _hashOfServerHost <<= 2;

            return string.Format("{0}.{1}", _hashOfServerHost, _portOfServerHost);
        }

        /// <summary>
        /// 之前的版本对域名基于注册方式
        /// 此方案解决客户端登陆不同域名分到同一个文件夹问题
        /// </summary>
        /// <param name="linkStr"></param>
        /// <returns></returns>
        private string GeneratLinkInfo(string linkStr)
        {
            //五类参数集：
            //IP:port
            //ip(无port)
            //port
            //https://domain(无port)
            //https://domain:port

            if (string.IsNullOrWhiteSpace(linkStr))
            {
                // This check sits outside the try, so blank input reaches the caller as
                // ArgumentException instead of falling back to returning linkStr. The resource
                // fallbacks in CopyFiles_366To391 keep that caller from passing a blank value.
                throw new ArgumentException("ConSel.xml中的str值配置不能为空或全空格",nameof(linkStr));
            }

            // Without a colon, ipAdr keeps the whole string, so the full text is hashed and the
            // result has no dot suffix.
            string ipAdr = linkStr;
            string _portOfServerHost = string.Empty;

            try
            {
                linkStr = linkStr.Trim();
                linkStr = linkStr.Replace(" ", string.Empty);
                //取最后一个:作为分隔，后面的字符串全部作为端口

                if (linkStr.Contains(":"))
                {
                    // The last colon separates host from port, so everything before it, including
                    // any earlier colons, is hashed as the host. Example: host:440 hashes host and
                    // appends .440.
                    var _splitStartIndex = linkStr.LastIndexOf(':');
                    ipAdr = linkStr.Substring(0, _splitStartIndex);
                    _portOfServerHost = linkStr.Substring(_splitStartIndex + 1); ;
                }

                string _hashOfServerHost = string.Empty;
                // MD5 yields 16 bytes. BitConverter.ToString(bytes, 4, 8) formats bytes 4 through
                // 11 as eight dash-separated hex pairs, which become 16 lowercase hex characters
                // once the dashes are removed.
                using (MD5CryptoServiceProvider _map = new MD5CryptoServiceProvider())
                {
                    //取MD5结果第4到第11字节作为hash值
                    _hashOfServerHost = BitConverter.ToString(_map.ComputeHash(UTF8Encoding.UTF8.GetBytes(ipAdr)), 4, 8);

                    _hashOfServerHost = _hashOfServerHost.Replace("-", "").ToLower();
                }
                // An empty port, as in host:, gives the bare 16-character hash with no dot.
                return string.IsNullOrWhiteSpace(_portOfServerHost) ? _hashOfServerHost : string.Format("{0}.{1}", _hashOfServerHost, _portOfServerHost);
            }
            catch (Exception)
            {
                // If hashing fails, the trimmed, space-free input string is returned unchanged as
                // the folder name.
                return linkStr;
            }
        }

        /// <summary>用于将ipv4的IP地址转化为整数
        /// </summary>
        /// <param name="ipStr"></param>
        /// <returns></returns>
        private long IPV4ToInt64(string ipStr)
        {
            // Validation comes first, so the Parse calls below only see octets of one to three
            // digits in the range 0–255. Each octet is shifted into its own byte of a 32-bit value
            // held in a long, which keeps the result non-negative even for a first octet of 255.
            if (!ValidateIPV4(ipStr))
            {
                throw new Exception(string.Format("服务端IP:{0}不是有效有IPV4值", ipStr));
            }
            string[] _ipArr = ipStr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            return long.Parse(_ipArr[0]) << 24 | long.Parse(_ipArr[1]) << 16 | long.Parse(_ipArr[2]) << 8 | long.Parse(_ipArr[3]);
        }

        /// <summary>
        /// 检验ipv4的正确性
        /// </summary>
        /// <returns></returns>
        private bool ValidateIPV4(string ipStr)
        {
            //255.255.255.255
            string regexStr = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
            // Anchored pattern: exactly four dot-separated decimal octets from 0 to 255, without
            // leading zeros (01 fails), and nothing else, so an address with a port suffix does
            // not match.
            return Regex.IsMatch(ipStr, regexStr);
        }

        /// <summary>
        /// 运行主程序
        /// </summary>
        private void RunMain()
        {
            // Called on the UI thread from RunWorkerCompleted. Setting 100 fills the bar even when
            // _args[0] overstated or understated the bytes copied. The client exe is looked up in
            // BaseDirectory, not under newPath, and is started only if it exists. Start failures
            // are swallowed, and the caller exits right after.
            try
            {
                gdiProgressBar1.Value = 100;
            }
            catch
            {
            }
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _mainApp + ".exe");
                if (File.Exists(path))
                {
                    Process.Start(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="fileSize">The file size.</param>
        /// <returns></returns>
        private string GetFileSize(Double fileSize)
        {
            string lsFileSize = "0KB";
            try
            {
                // The unit is chosen by the number of characters in the value's default string
                // form rather than by comparing against 1024: under 4 characters bytes, under 7
                // KB, under 10 MB, under 13 GB, otherwise TB. Example: 1536 has 4 characters and
                // gives 1.5KB; 5000000 has 7 and gives 4.77MB; 999 gives 999B.
                int lengths = fileSize.ToString().Length;

                if (lengths < 4)
                {
                    lsFileSize = fileSize + "B";
                }
                else if (lengths < 7)
                {
                    lsFileSize = Math.Round(Convert.ToDouble(fileSize / 1024), 2) + "KB";
                }
                else if (lengths < 10)
                {
                    lsFileSize = Math.Round(Convert.ToDouble(fileSize / 1024 / 1024), 2) + "MB";
                }
                else if (lengths < 13)
                {
                    // The GB branch truncates through GetRound where the other units round: a
                    // value of 2.999 GB shows as 2.99, where Math.Round would give 3.
                    lsFileSize = GetRound(Convert.ToDouble(fileSize / 1024 / 1024 / 1024), 2) + "GB";
                }
                else
                {
                    lsFileSize = Math.Round(Convert.ToDouble(fileSize / 1024 / 1024 / 1024 / 1024), 2) + "TB";
                }
            }
            catch
            {
            }
            return lsFileSize;
        }

        /// <summary>
        /// Get Round.
        /// </summary>
        /// <param name="res"></param>
        /// <param name="n">after Decimal n bits</param>
        /// <returns></returns>
        private double GetRound(double res, int n)
        {
            try
            {
                // Truncates toward zero at n decimals: res is scaled by 10^n, cut to an int, then
                // divided back. Example: 1.237 with n=2 gives 123 / 100 = 1.23.
                return ((float)((int)(res * Math.Pow(10, n)) * 1.0)) / Math.Pow(10, n);
            }
            catch (Exception)
            {
                return Math.Round(res, n);
            }
        }
        #region DataRecoveryLog

        //用于判断升级让程序重启后执行客户端迁移的工具，当前程序执行多次直到客户端启动这个工具无作用
        private static void WriteDataRecoveryLog()
        {
            // Keeps DataRecoveryCount.xml beside the exe, creating an empty Download root first if
            // the file is missing. The first child of Download gets recovery="true". When there is
            // no child, a Date element is appended instead, with today's date as yyyyMMdd, noft=1
            // and recovery="false". So on a fresh file the first call records false and the second
            // turns it true. Errors are swallowed, including a missing Download root.
            try
            {
                string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                if (!File.Exists(xmlPath))
                {
                    CreateDataRecoveryLog();
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlPath);
                XmlNodeList childNodeList = xmlDoc.SelectSingleNode("Download").ChildNodes;
                bool state = false;
                foreach (XmlNode node in childNodeList)
                {
                    ((XmlElement)node).SetAttribute("recovery", "true");
                    state = true;
                    break;
                }
                //创建新的接点
                if (!state)
                {
                    XmlNodeList settingNodeList = xmlDoc.GetElementsByTagName("Download");
                    XmlElement xmlDate = xmlDoc.CreateElement("Date"); //创建子element Date
                    xmlDate.SetAttribute("today", DateTime.Today.ToString("yyyyMMdd"));
                    xmlDate.SetAttribute("noft", "1");
                    xmlDate.SetAttribute("recovery", "false");
                    settingNodeList.Item(0).AppendChild(xmlDate);
                }

                xmlDoc.Save(xmlPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a UTF-8 declaration and an empty Download root, the shape WriteDataRecoveryLog
        /// expects. If saving fails, the caller's Load also fails, and its catch ends that update.
        /// </summary>
        private static void CreateDataRecoveryLog()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmldecl);//加入xml声明
                XmlElement rootTag = xmlDoc.CreateElement("Download"); //创建根元素
                xmlDoc.AppendChild(rootTag); //将根元素加入文档节点下
                string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                xmlDoc.Save(xmlPath);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 文件复制时用到的方法
        /// <summary>
        /// 获取文件夹文件大小
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns></returns>
        private long GetFolderFileSize(string folderPath)
        {
            // Sums only the files directly inside folderPath. On any error, such as a missing
            // folder or denied access, it returns the total reached so far, which is 0 when
            // GetFiles itself threw.
            long l = 0;
            try
            {
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                foreach (FileInfo file in folder.GetFiles())
                {
                    l += file.Length;
                }
            }
            catch (Exception)
            {
            }
            return l;
        }

        /// <summary>
        /// 获取文件夹大小
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns></returns>
        private long GetFolderSize(string folderPath)
        {
            // Recursive total over the whole tree. Errors in each subfolder stay inside that
            // subfolder's own call, so an unreadable subfolder counts as 0 and the rest are still
            // added.
            long l = 0;
            try
            {
                l = GetFolderFileSize(folderPath);
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                foreach (DirectoryInfo dir in folder.GetDirectories())
                {
                    l += GetFolderSize(dir.FullName);
                }
            }
            catch (Exception)
            {
            }
            return l;
        }

        /// <summary>
        /// 分块复制文件，并根据已复制的大小更新进度条
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="desPath">The DES path.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        private void FileInfoCopy(string filePath, string desPath, int bufferSize = 4096)
        {
            // Copies in chunks of bufferSize bytes and reports progress after each chunk. Both
            // streams are opened before the try, so a failure to open throws to the caller.
            // FileMode.Create replaces an existing destination. The first chunk is read before the
            // loop, so each pass writes and then reads. A zero-length source never enters the loop
            // and leaves an empty destination file.
            long fileSize = 0;
            byte[] buffer = new byte[bufferSize];
            FileStream sourceStream = new FileStream(filePath, FileMode.Open);
            FileStream destinationStream = new FileStream(desPath, FileMode.Create);
            try
            {
                int byteReadCount = sourceStream.Read(buffer, 0, bufferSize);
                long stream_length = sourceStream.Length;
                float curPercent;
                while (fileSize < stream_length)
                {
                    fileSize = fileSize + byteReadCount;
                    _curTotalSize = _curTotalSize + byteReadCount;
                    destinationStream.Write(buffer, 0, byteReadCount);

                    if (stream_length > 0)
                    {
                        // The percentage covers the whole run, not this file. Example: with
                        // _totalSize 1,000,000 and 8,192 bytes copied so far, 819,200 / 1,000,000
                        // = 0.8192, which rounds to 0.82.
                        curPercent = (float)((_curTotalSize * 100.0) / _totalSize);
                        curPercent = (float)(Math.Round(curPercent, 2));
                        // FileInfoCopy runs on the worker thread, so the bar is updated through
                        // Invoke. Invoke blocks the copy until the UI thread has applied the
                        // value, so curPercent cannot change before it is read.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() =>
                            {
                                gdiProgressBar1.Value = curPercent;
                            }));
                        }
                        else
                        {
                            gdiProgressBar1.Value = curPercent;
                        }
                    }
                    // Ends the loop right after this file's last chunk is written, without one
                    // more Read.
                    if (stream_length > 0 && fileSize >= stream_length) break;
                    byteReadCount = sourceStream.Read(buffer, 0, bufferSize);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The streams are closed here whether the copy finished or threw. Errors inside
                // the loop are swallowed, so a partly written destination file can remain.
                sourceStream.Close();
                destinationStream.Close();
            }
        }
        #endregion

        //设计器变量
        private PictureBox picTitle;
        private Label lblTitle;
        private Label lblState;
        private PictureBox picState;
        private Panel panel1;
        /// <summary>
        /// Custom GDI progress bar. Its float Value is the percentage set by FileInfoCopy during
        /// the copy and set to 100 by RunMain.
        /// </summary>
        private IMPP.Client.control.GDIProgressBar gdiProgressBar1;
        private Label lblHint;
        private Label lblThrid;
        private Label lblSecond;
        private Label lblFirst;
        /// <summary>
        /// AutoSize label whose text is extended with _args[1] in frmMain_Load. Its right edge then
        /// positions lblEnd.
        /// </summary>
        private Label lblSize;
        private Label lblEnd;
        private Panel pnlTitle;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Panel pnlLeft;
        private Panel panel2;
        private Panel pnlBar;
        private Panel pnlBarTop;
        private Panel pnlBarBottom;
        private Panel pnlBarLeft;
        private Panel pnlBarRight;
        private SaveFileDialog saveFileDialog1;
        private Panel pnlBtnDoBorder;
        private Panel pnlBtnDo;
        private Label lblBtnDo;
        private Panel pnlBtnDoTop;
        private Panel pnlBtndoBottom;
        private Panel pnlBtnDoLeft;
        private Panel pnlBtnDoRight;
        private Panel pnlBtnCloseBorder;
        private Panel pnlBtnClose;
        private Panel pnlBtnCloseRight;
        private Panel pnlBtnCloseLeft;
        private Panel pnlBtnCloseBottom;
        private Panel pnlBtnCloseTop;
        private Label lblBtnClose;
        private PictureBox picBoxClose;
    }
}
