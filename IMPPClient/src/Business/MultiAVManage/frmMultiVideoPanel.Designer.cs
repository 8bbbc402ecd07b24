namespace IMPP.Client.Business.MultiAVManage
{
    partial class frmMultiVideoPanel
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultiVideoPanel));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlMemberList = new System.Windows.Forms.Panel();
            this.picMembListArrow = new System.Windows.Forms.PictureBox();
            this.pnlFlowLayOut = new System.Windows.Forms.Panel();
            this.pictDivingLine = new System.Windows.Forms.PictureBox();
            this.labMembCount = new System.Windows.Forms.Label();
            this.trackVoice = new IMPP.UI.SkinControl.SkinTrackBar();
            this.trackMic = new IMPP.UI.SkinControl.SkinTrackBar();
            this.pnlVideo = new System.Windows.Forms.Panel();
            this.pnlOtherChannel = new System.Windows.Forms.Panel();
            this.pnlChannel5 = new System.Windows.Forms.Panel();
            this.pnlDeskHint5 = new System.Windows.Forms.Panel();
            this.lblDeskHint5 = new System.Windows.Forms.Label();
            this.lblNameHint5 = new System.Windows.Forms.Label();
            this.skinPicPnl5Loading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlChannel4 = new System.Windows.Forms.Panel();
            this.pnlDeskHint4 = new System.Windows.Forms.Panel();
            this.lblDeskHint4 = new System.Windows.Forms.Label();
            this.lblNameHint4 = new System.Windows.Forms.Label();
            this.skinPicPnl4Loading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlChannel3 = new System.Windows.Forms.Panel();
            this.pnlDeskHint3 = new System.Windows.Forms.Panel();
            this.lblDeskHint3 = new System.Windows.Forms.Label();
            this.lblNameHint3 = new System.Windows.Forms.Label();
            this.skinPicPnl3Loading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlChannel2 = new System.Windows.Forms.Panel();
            this.pnlDeskHint2 = new System.Windows.Forms.Panel();
            this.lblDeskHint2 = new System.Windows.Forms.Label();
            this.lblNameHint2 = new System.Windows.Forms.Label();
            this.skinPicPnl2Loading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlChannel1 = new System.Windows.Forms.Panel();
            this.skinPicMainChannelMax = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlDeskHint1 = new System.Windows.Forms.Panel();
            this.lblDeskHint1 = new System.Windows.Forms.Label();
            this.lblNameHint1 = new System.Windows.Forms.Label();
            this.skinPicPnl1Loading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.skinLabTimer = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPicVoice = new IMPP.UI.SkinControl.SkinPictureBox();
            this.btnHangup = new IMPP.UI.SkinControl.SkinButton();
            this.skinPicMax = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinPicVideo = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinPicMic = new IMPP.UI.SkinControl.SkinPictureBox();
            this.skinShareDesk = new IMPP.UI.SkinControl.SkinPictureBox();
            this.btnRelease = new IMPP.UI.SkinControl.SkinButton();
            this.btnInvite = new IMPP.UI.SkinControl.SkinButton();
            this.btnLogin = new IMPP.UI.SkinControl.SkinButton();
            this.skinPicLoading = new IMPP.UI.SkinControl.SkinPictureBox();
            this.pnlHide = new System.Windows.Forms.Panel();
            this.toolStrip = new IMPP.UI.SkinControl.SkinToolStrip();
            this.ucMultiAVManage1 = new IMPP.Client.Business.MultiAVManage.UCMultiAVManage();
            this.pnlMain.SuspendLayout();
            this.pnlMemberList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMembListArrow)).BeginInit();
            this.pnlFlowLayOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictDivingLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).BeginInit();
            this.pnlVideo.SuspendLayout();
            this.pnlOtherChannel.SuspendLayout();
            this.pnlChannel5.SuspendLayout();
            this.pnlDeskHint5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl5Loading)).BeginInit();
            this.pnlChannel4.SuspendLayout();
            this.pnlDeskHint4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl4Loading)).BeginInit();
            this.pnlChannel3.SuspendLayout();
            this.pnlDeskHint3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl3Loading)).BeginInit();
            this.pnlChannel2.SuspendLayout();
            this.pnlDeskHint2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl2Loading)).BeginInit();
            this.pnlChannel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMainChannelMax)).BeginInit();
            this.pnlDeskHint1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl1Loading)).BeginInit();
            this.pnlBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinShareDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicLoading)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlMain.Controls.Add(this.pnlMemberList);
            this.pnlMain.Controls.Add(this.trackVoice);
            this.pnlMain.Controls.Add(this.trackMic);
            this.pnlMain.Controls.Add(this.pnlVideo);
            this.pnlMain.Controls.Add(this.pnlBtn);
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.MinimumSize = new System.Drawing.Size(470, 430);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(470, 430);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.Resize += new System.EventHandler(this.pnlMain_Resize);
            // 
            // pnlMemberList
            // 
            this.pnlMemberList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.pnlMemberList.Controls.Add(this.picMembListArrow);
            this.pnlMemberList.Controls.Add(this.pnlFlowLayOut);
            this.pnlMemberList.Controls.Add(this.labMembCount);
            this.pnlMemberList.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMemberList.Location = new System.Drawing.Point(300, 0);
            this.pnlMemberList.Name = "pnlMemberList";
            this.pnlMemberList.Size = new System.Drawing.Size(170, 390);
            this.pnlMemberList.TabIndex = 0;
            this.pnlMemberList.Visible = false;
            // 
            // picMembListArrow
            // 
            this.picMembListArrow.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_memblist_close");
            this.picMembListArrow.Location = new System.Drawing.Point(115, 22);
            this.picMembListArrow.Name = "picMembListArrow";
            this.picMembListArrow.Size = new System.Drawing.Size(9, 9);
            this.picMembListArrow.TabIndex = 3;
            this.picMembListArrow.TabStop = false;
            this.picMembListArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMembListArrow_MouseClick);
            // 
            // pnlFlowLayOut
            // 
            this.pnlFlowLayOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFlowLayOut.Controls.Add(this.pictDivingLine);
            this.pnlFlowLayOut.Location = new System.Drawing.Point(0, 43);
            this.pnlFlowLayOut.Name = "pnlFlowLayOut";
            this.pnlFlowLayOut.Size = new System.Drawing.Size(177, 347);
            this.pnlFlowLayOut.TabIndex = 2;
            // 
            // pictDivingLine
            // 
            this.pictDivingLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.pictDivingLine.Location = new System.Drawing.Point(4, 0);
            this.pictDivingLine.Name = "pictDivingLine";
            this.pictDivingLine.Size = new System.Drawing.Size(163, 1);
            this.pictDivingLine.TabIndex = 1;
            this.pictDivingLine.TabStop = false;
            // 
            // labMembCount
            // 
            this.labMembCount.AutoSize = true;
            this.labMembCount.ForeColor = System.Drawing.Color.White;
            this.labMembCount.Location = new System.Drawing.Point(10, 20);
            this.labMembCount.Name = "labMembCount";
            this.labMembCount.Size = new System.Drawing.Size(65, 12);
            this.labMembCount.TabIndex = 0;
            this.labMembCount.Text = "参与成员：";
            // 
            // trackVoice
            // 
            this.trackVoice.AutoSize = false;
            this.trackVoice.BackColor = System.Drawing.Color.Transparent;
            this.trackVoice.Bar = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_trackbar_disable");
            this.trackVoice.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Nomal;
            this.trackVoice.BaseColor = System.Drawing.Color.Black;
            this.trackVoice.Location = new System.Drawing.Point(79, 299);
            this.trackVoice.Maximum = 255;
            this.trackVoice.Name = "trackVoice";
            this.trackVoice.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackVoice.Size = new System.Drawing.Size(20, 100);
            this.trackVoice.TabIndex = 0;
            this.trackVoice.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackVoice.Track = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_track_disable");
            this.trackVoice.Visible = false;
            this.trackVoice.MouseEnter += new System.EventHandler(this.trackVoice_MouseEnter);
            this.trackVoice.MouseLeave += new System.EventHandler(this.trackVoice_MouseLeave);
            this.trackVoice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackVoice_MouseUp);
            // 
            // trackMic
            // 
            this.trackMic.AutoSize = false;
            this.trackMic.BackColor = System.Drawing.Color.Transparent;
            this.trackMic.Bar = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_trackbar_disable");
            this.trackMic.BarStyle = IMPP.UI.SkinControl.HSLTrackBarStyle.Nomal;
            this.trackMic.BaseColor = System.Drawing.Color.Black;
            this.trackMic.LargeChange = 10;
            this.trackMic.Location = new System.Drawing.Point(7, 299);
            this.trackMic.Maximum = 255;
            this.trackMic.Name = "trackMic";
            this.trackMic.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackMic.Size = new System.Drawing.Size(20, 100);
            this.trackMic.TabIndex = 1;
            this.trackMic.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackMic.Track = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("audiochat_track_disable");
            this.trackMic.Visible = false;
            this.trackMic.MouseEnter += new System.EventHandler(this.trackMic_MouseEnter);
            this.trackMic.MouseLeave += new System.EventHandler(this.trackMic_MouseLeave);
            this.trackMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackMic_MouseUp);
            // 
            // pnlVideo
            // 
            this.pnlVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.pnlVideo.Controls.Add(this.pnlOtherChannel);
            this.pnlVideo.Controls.Add(this.pnlChannel1);
            this.pnlVideo.Location = new System.Drawing.Point(0, 0);
            this.pnlVideo.MinimumSize = new System.Drawing.Size(470, 390);
            this.pnlVideo.Name = "pnlVideo";
            this.pnlVideo.Size = new System.Drawing.Size(470, 390);
            this.pnlVideo.TabIndex = 0;
            // 
            // pnlOtherChannel
            // 
            this.pnlOtherChannel.BackColor = System.Drawing.Color.Transparent;
            this.pnlOtherChannel.Controls.Add(this.pnlChannel5);
            this.pnlOtherChannel.Controls.Add(this.pnlChannel4);
            this.pnlOtherChannel.Controls.Add(this.pnlChannel3);
            this.pnlOtherChannel.Controls.Add(this.pnlChannel2);
            this.pnlOtherChannel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOtherChannel.Location = new System.Drawing.Point(0, 290);
            this.pnlOtherChannel.Name = "pnlOtherChannel";
            this.pnlOtherChannel.Size = new System.Drawing.Size(470, 100);
            this.pnlOtherChannel.TabIndex = 5;
            // 
            // pnlChannel5
            // 
            this.pnlChannel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlChannel5.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
            this.pnlChannel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChannel5.Controls.Add(this.pnlDeskHint5);
            this.pnlChannel5.Controls.Add(this.lblNameHint5);
            this.pnlChannel5.Controls.Add(this.skinPicPnl5Loading);
            this.pnlChannel5.Location = new System.Drawing.Point(355, 10);
            this.pnlChannel5.Name = "pnlChannel5";
            this.pnlChannel5.Size = new System.Drawing.Size(105, 80);
            this.pnlChannel5.TabIndex = 4;
            this.pnlChannel5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel5_MouseClick);
            // 
            // pnlDeskHint5
            // 
            this.pnlDeskHint5.Controls.Add(this.lblDeskHint5);
            this.pnlDeskHint5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskHint5.Location = new System.Drawing.Point(0, 0);
            this.pnlDeskHint5.Name = "pnlDeskHint5";
            this.pnlDeskHint5.Size = new System.Drawing.Size(105, 80);
            this.pnlDeskHint5.TabIndex = 1;
            this.pnlDeskHint5.Visible = false;
            this.pnlDeskHint5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel5_MouseClick);
            // 
            // lblDeskHint5
            // 
            this.lblDeskHint5.AutoSize = true;
            this.lblDeskHint5.ForeColor = System.Drawing.Color.White;
            this.lblDeskHint5.Location = new System.Drawing.Point(2, 34);
            this.lblDeskHint5.Name = "lblDeskHint5";
            this.lblDeskHint5.Size = new System.Drawing.Size(107, 12);
            this.lblDeskHint5.TabIndex = 1;
            this.lblDeskHint5.Text = "您正在共享桌面...";
            this.lblDeskHint5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel5_MouseClick);
            // 
            // lblNameHint5
            // 
            this.lblNameHint5.AutoSize = true;
            this.lblNameHint5.ForeColor = System.Drawing.Color.White;
            this.lblNameHint5.Location = new System.Drawing.Point(10, 10);
            this.lblNameHint5.Name = "lblNameHint5";
            this.lblNameHint5.Size = new System.Drawing.Size(0, 12);
            this.lblNameHint5.TabIndex = 1;
            this.lblNameHint5.Visible = false;
            this.lblNameHint5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel5_MouseClick);
            // 
            // skinPicPnl5Loading
            // 
            this.skinPicPnl5Loading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.skinPicPnl5Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPicPnl5Loading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicPnl5Loading.Location = new System.Drawing.Point(0, 0);
            this.skinPicPnl5Loading.MinimumSize = new System.Drawing.Size(105, 80);
            this.skinPicPnl5Loading.Name = "skinPicPnl5Loading";
            this.skinPicPnl5Loading.Size = new System.Drawing.Size(105, 80);
            this.skinPicPnl5Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicPnl5Loading.TabIndex = 2;
            this.skinPicPnl5Loading.TabStop = false;
            this.skinPicPnl5Loading.Visible = false;
            // 
            // pnlChannel4
            // 
            this.pnlChannel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlChannel4.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
            this.pnlChannel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChannel4.Controls.Add(this.pnlDeskHint4);
            this.pnlChannel4.Controls.Add(this.lblNameHint4);
            this.pnlChannel4.Controls.Add(this.skinPicPnl4Loading);
            this.pnlChannel4.Location = new System.Drawing.Point(240, 10);
            this.pnlChannel4.Name = "pnlChannel4";
            this.pnlChannel4.Size = new System.Drawing.Size(105, 80);
            this.pnlChannel4.TabIndex = 3;
            this.pnlChannel4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel4_MouseClick);
            // 
            // pnlDeskHint4
            // 
            this.pnlDeskHint4.Controls.Add(this.lblDeskHint4);
            this.pnlDeskHint4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskHint4.Location = new System.Drawing.Point(0, 0);
            this.pnlDeskHint4.Name = "pnlDeskHint4";
            this.pnlDeskHint4.Size = new System.Drawing.Size(105, 80);
            this.pnlDeskHint4.TabIndex = 1;
            this.pnlDeskHint4.Visible = false;
            this.pnlDeskHint4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel4_MouseClick);
            // 
            // lblDeskHint4
            // 
            this.lblDeskHint4.AutoSize = true;
            this.lblDeskHint4.ForeColor = System.Drawing.Color.White;
            this.lblDeskHint4.Location = new System.Drawing.Point(2, 34);
            this.lblDeskHint4.Name = "lblDeskHint4";
            this.lblDeskHint4.Size = new System.Drawing.Size(107, 12);
            this.lblDeskHint4.TabIndex = 0;
            this.lblDeskHint4.Text = "您正在共享桌面...";
            this.lblDeskHint4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel4_MouseClick);
            // 
            // lblNameHint4
            // 
            this.lblNameHint4.AutoSize = true;
            this.lblNameHint4.ForeColor = System.Drawing.Color.White;
            this.lblNameHint4.Location = new System.Drawing.Point(10, 10);
            this.lblNameHint4.Name = "lblNameHint4";
            this.lblNameHint4.Size = new System.Drawing.Size(0, 12);
            this.lblNameHint4.TabIndex = 1;
            this.lblNameHint4.Visible = false;
            this.lblNameHint4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel4_MouseClick);
            // 
            // skinPicPnl4Loading
            // 
            this.skinPicPnl4Loading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.skinPicPnl4Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPicPnl4Loading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicPnl4Loading.Location = new System.Drawing.Point(0, 0);
            this.skinPicPnl4Loading.MinimumSize = new System.Drawing.Size(105, 80);
            this.skinPicPnl4Loading.Name = "skinPicPnl4Loading";
            this.skinPicPnl4Loading.Size = new System.Drawing.Size(105, 80);
            this.skinPicPnl4Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicPnl4Loading.TabIndex = 0;
            this.skinPicPnl4Loading.TabStop = false;
            this.skinPicPnl4Loading.Visible = false;
            // 
            // pnlChannel3
            // 
            this.pnlChannel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlChannel3.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
            this.pnlChannel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChannel3.Controls.Add(this.pnlDeskHint3);
            this.pnlChannel3.Controls.Add(this.lblNameHint3);
            this.pnlChannel3.Controls.Add(this.skinPicPnl3Loading);
            this.pnlChannel3.Location = new System.Drawing.Point(125, 10);
            this.pnlChannel3.Name = "pnlChannel3";
            this.pnlChannel3.Size = new System.Drawing.Size(105, 80);
            this.pnlChannel3.TabIndex = 2;
            this.pnlChannel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel3_MouseClick);
            // 
            // pnlDeskHint3
            // 
            this.pnlDeskHint3.Controls.Add(this.lblDeskHint3);
            this.pnlDeskHint3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskHint3.Location = new System.Drawing.Point(0, 0);
            this.pnlDeskHint3.Name = "pnlDeskHint3";
            this.pnlDeskHint3.Size = new System.Drawing.Size(105, 80);
            this.pnlDeskHint3.TabIndex = 1;
            this.pnlDeskHint3.Visible = false;
            this.pnlDeskHint3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel3_MouseClick);
            // 
            // lblDeskHint3
            // 
            this.lblDeskHint3.AutoSize = true;
            this.lblDeskHint3.ForeColor = System.Drawing.Color.White;
            this.lblDeskHint3.Location = new System.Drawing.Point(2, 34);
            this.lblDeskHint3.Name = "lblDeskHint3";
            this.lblDeskHint3.Size = new System.Drawing.Size(107, 12);
            this.lblDeskHint3.TabIndex = 0;
            this.lblDeskHint3.Text = "您正在共享桌面...";
            this.lblDeskHint3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel3_MouseClick);
            // 
            // lblNameHint3
            // 
            this.lblNameHint3.AutoSize = true;
            this.lblNameHint3.ForeColor = System.Drawing.Color.White;
            this.lblNameHint3.Location = new System.Drawing.Point(10, 10);
            this.lblNameHint3.Name = "lblNameHint3";
            this.lblNameHint3.Size = new System.Drawing.Size(0, 12);
            this.lblNameHint3.TabIndex = 1;
            this.lblNameHint3.Visible = false;
            this.lblNameHint3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel3_MouseClick);
            // 
            // skinPicPnl3Loading
            // 
            this.skinPicPnl3Loading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.skinPicPnl3Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPicPnl3Loading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicPnl3Loading.Location = new System.Drawing.Point(0, 0);
            this.skinPicPnl3Loading.MinimumSize = new System.Drawing.Size(105, 80);
            this.skinPicPnl3Loading.Name = "skinPicPnl3Loading";
            this.skinPicPnl3Loading.Size = new System.Drawing.Size(105, 80);
            this.skinPicPnl3Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicPnl3Loading.TabIndex = 0;
            this.skinPicPnl3Loading.TabStop = false;
            this.skinPicPnl3Loading.Visible = false;
            // 
            // pnlChannel2
            // 
            this.pnlChannel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlChannel2.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
            this.pnlChannel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChannel2.Controls.Add(this.pnlDeskHint2);
            this.pnlChannel2.Controls.Add(this.lblNameHint2);
            this.pnlChannel2.Controls.Add(this.skinPicPnl2Loading);
            this.pnlChannel2.Location = new System.Drawing.Point(10, 10);
            this.pnlChannel2.Name = "pnlChannel2";
            this.pnlChannel2.Size = new System.Drawing.Size(105, 80);
            this.pnlChannel2.TabIndex = 1;
            this.pnlChannel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel2_MouseClick);
            // 
            // pnlDeskHint2
            // 
            this.pnlDeskHint2.Controls.Add(this.lblDeskHint2);
            this.pnlDeskHint2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskHint2.Location = new System.Drawing.Point(0, 0);
            this.pnlDeskHint2.Name = "pnlDeskHint2";
            this.pnlDeskHint2.Size = new System.Drawing.Size(105, 80);
            this.pnlDeskHint2.TabIndex = 1;
            this.pnlDeskHint2.Visible = false;
            this.pnlDeskHint2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel2_MouseClick);
            // 
            // lblDeskHint2
            // 
            this.lblDeskHint2.AutoSize = true;
            this.lblDeskHint2.ForeColor = System.Drawing.Color.White;
            this.lblDeskHint2.Location = new System.Drawing.Point(2, 34);
            this.lblDeskHint2.Name = "lblDeskHint2";
            this.lblDeskHint2.Size = new System.Drawing.Size(107, 12);
            this.lblDeskHint2.TabIndex = 0;
            this.lblDeskHint2.Text = "您正在共享桌面...";
            this.lblDeskHint2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel2_MouseClick);
            // 
            // lblNameHint2
            // 
            this.lblNameHint2.AutoSize = true;
            this.lblNameHint2.ForeColor = System.Drawing.Color.White;
            this.lblNameHint2.Location = new System.Drawing.Point(10, 10);
            this.lblNameHint2.Name = "lblNameHint2";
            this.lblNameHint2.Size = new System.Drawing.Size(0, 12);
            this.lblNameHint2.TabIndex = 1;
            this.lblNameHint2.Visible = false;
            this.lblNameHint2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlChannel2_MouseClick);
            // 
            // skinPicPnl2Loading
            // 
            this.skinPicPnl2Loading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.skinPicPnl2Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPicPnl2Loading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicPnl2Loading.Location = new System.Drawing.Point(0, 0);
            this.skinPicPnl2Loading.MinimumSize = new System.Drawing.Size(105, 80);
            this.skinPicPnl2Loading.Name = "skinPicPnl2Loading";
            this.skinPicPnl2Loading.Size = new System.Drawing.Size(105, 80);
            this.skinPicPnl2Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicPnl2Loading.TabIndex = 0;
            this.skinPicPnl2Loading.TabStop = false;
            this.skinPicPnl2Loading.Visible = false;
            // 
            // pnlChannel1
            // 
            this.pnlChannel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChannel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlChannel1.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_camera");
            this.pnlChannel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChannel1.Controls.Add(this.skinPicMainChannelMax);
            this.pnlChannel1.Controls.Add(this.pnlDeskHint1);
            this.pnlChannel1.Controls.Add(this.lblNameHint1);
            this.pnlChannel1.Controls.Add(this.skinPicPnl1Loading);
            this.pnlChannel1.Location = new System.Drawing.Point(10, 10);
            this.pnlChannel1.Name = "pnlChannel1";
            this.pnlChannel1.Size = new System.Drawing.Size(450, 280);
            this.pnlChannel1.TabIndex = 6;
            // 
            // skinPicMainChannelMax
            // 
            this.skinPicMainChannelMax.BackColor = System.Drawing.Color.Transparent;
            this.skinPicMainChannelMax.Image = ((System.Drawing.Image)(resources.GetObject("skinPicMainChannelMax.Image")));
            this.skinPicMainChannelMax.InitialImage = ((System.Drawing.Image)(resources.GetObject("skinPicMainChannelMax.InitialImage")));
            this.skinPicMainChannelMax.Location = new System.Drawing.Point(185, 11);
            this.skinPicMainChannelMax.Name = "skinPicMainChannelMax";
            this.skinPicMainChannelMax.Size = new System.Drawing.Size(18, 18);
            this.skinPicMainChannelMax.TabIndex = 102;
            this.skinPicMainChannelMax.TabStop = false;
            this.skinPicMainChannelMax.Visible = false;
            this.skinPicMainChannelMax.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicMainChannelMax_MouseClick);
            // 
            // pnlDeskHint1
            // 
            this.pnlDeskHint1.Controls.Add(this.lblDeskHint1);
            this.pnlDeskHint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDeskHint1.Location = new System.Drawing.Point(0, 0);
            this.pnlDeskHint1.Name = "pnlDeskHint1";
            this.pnlDeskHint1.Size = new System.Drawing.Size(450, 280);
            this.pnlDeskHint1.TabIndex = 103;
            this.pnlDeskHint1.Visible = false;
            // 
            // lblDeskHint1
            // 
            this.lblDeskHint1.AutoSize = true;
            this.lblDeskHint1.ForeColor = System.Drawing.Color.White;
            this.lblDeskHint1.Location = new System.Drawing.Point(178, 131);
            this.lblDeskHint1.Name = "lblDeskHint1";
            this.lblDeskHint1.Size = new System.Drawing.Size(107, 12);
            this.lblDeskHint1.TabIndex = 0;
            this.lblDeskHint1.Text = "您正在共享桌面...";
            // 
            // lblNameHint1
            // 
            this.lblNameHint1.AutoSize = true;
            this.lblNameHint1.ForeColor = System.Drawing.Color.White;
            this.lblNameHint1.Location = new System.Drawing.Point(10, 10);
            this.lblNameHint1.Name = "lblNameHint1";
            this.lblNameHint1.Size = new System.Drawing.Size(0, 12);
            this.lblNameHint1.TabIndex = 1;
            this.lblNameHint1.Visible = false;
            // 
            // skinPicPnl1Loading
            // 
            this.skinPicPnl1Loading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.skinPicPnl1Loading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPicPnl1Loading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicPnl1Loading.InitialImage = null;
            this.skinPicPnl1Loading.Location = new System.Drawing.Point(0, 0);
            this.skinPicPnl1Loading.MinimumSize = new System.Drawing.Size(450, 280);
            this.skinPicPnl1Loading.Name = "skinPicPnl1Loading";
            this.skinPicPnl1Loading.Size = new System.Drawing.Size(450, 280);
            this.skinPicPnl1Loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicPnl1Loading.TabIndex = 0;
            this.skinPicPnl1Loading.TabStop = false;
            this.skinPicPnl1Loading.Visible = false;
            // 
            // pnlBtn
            // 
            this.pnlBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.pnlBtn.Controls.Add(this.toolStrip);
            this.pnlBtn.Controls.Add(this.skinLabTimer);
            this.pnlBtn.Controls.Add(this.skinPicVoice);
            this.pnlBtn.Controls.Add(this.btnHangup);
            this.pnlBtn.Controls.Add(this.skinPicMax);
            this.pnlBtn.Controls.Add(this.skinPicVideo);
            this.pnlBtn.Controls.Add(this.skinPicMic);
            this.pnlBtn.Controls.Add(this.skinShareDesk);
            this.pnlBtn.Controls.Add(this.btnRelease);
            this.pnlBtn.Controls.Add(this.btnInvite);
            this.pnlBtn.Controls.Add(this.btnLogin);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.Location = new System.Drawing.Point(0, 390);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(470, 40);
            this.pnlBtn.TabIndex = 1;
            this.pnlBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlBtn_MouseMove);
            // 
            // skinLabTimer
            // 
            this.skinLabTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skinLabTimer.BackColor = System.Drawing.Color.Transparent;
            this.skinLabTimer.BorderColor = System.Drawing.Color.White;
            this.skinLabTimer.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabTimer.ForeColor = System.Drawing.Color.White;
            this.skinLabTimer.Location = new System.Drawing.Point(331, 9);
            this.skinLabTimer.Name = "skinLabTimer";
            this.skinLabTimer.Size = new System.Drawing.Size(65, 21);
            this.skinLabTimer.TabIndex = 106;
            this.skinLabTimer.Text = "00:00:00";
            // 
            // skinPicVoice
            // 
            this.skinPicVoice.BackColor = System.Drawing.Color.Transparent;
            this.skinPicVoice.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_voice_disable");
            this.skinPicVoice.InitialImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_voice_disable");
            this.skinPicVoice.Location = new System.Drawing.Point(81, 11);
            this.skinPicVoice.Name = "skinPicVoice";
            this.skinPicVoice.Size = new System.Drawing.Size(17, 17);
            this.skinPicVoice.TabIndex = 105;
            this.skinPicVoice.TabStop = false;
            this.skinPicVoice.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicVoice_MouseClick);
            this.skinPicVoice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPicVoice_MouseDown);
            this.skinPicVoice.MouseEnter += new System.EventHandler(this.skinPicVoice_MouseEnter);
            this.skinPicVoice.MouseLeave += new System.EventHandler(this.skinPicVoice_MouseLeave);
            this.skinPicVoice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinPicVoice_MouseUp);
            // 
            // btnHangup
            // 
            this.btnHangup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHangup.BackColor = System.Drawing.Color.Transparent;
            this.btnHangup.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_hangup");
            this.btnHangup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnHangup.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnHangup.DownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_hangup");
            this.btnHangup.DrawNarrowImage = null;
            this.btnHangup.DrawNarrowText = null;
            this.btnHangup.DrawRightCircle = false;
            this.btnHangup.DrawRightCircleText = null;
            this.btnHangup.DrawType = IMPP.UI.SkinControl.DrawStyle.Nomal;
            this.btnHangup.EnableMouse = null;
            this.btnHangup.IsShowToolText = false;
            this.btnHangup.IsToolText = null;
            this.btnHangup.Location = new System.Drawing.Point(392, 8);
            this.btnHangup.MouseBack = null;
            this.btnHangup.Name = "btnHangup";
            this.btnHangup.NormlBack = null;
            this.btnHangup.Size = new System.Drawing.Size(75, 23);
            this.btnHangup.TabIndex = 104;
            this.btnHangup.UseCompatibleTextRendering = true;
            this.btnHangup.UseVisualStyleBackColor = false;
            this.btnHangup.Click += new System.EventHandler(this.btnHangup_Click);
            // 
            // skinPicMax
            // 
            this.skinPicMax.BackColor = System.Drawing.Color.Transparent;
            this.skinPicMax.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_maximize");
            this.skinPicMax.InitialImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_maximize");
            this.skinPicMax.Location = new System.Drawing.Point(156, 11);
            this.skinPicMax.Name = "skinPicMax";
            this.skinPicMax.Size = new System.Drawing.Size(45, 18);
            this.skinPicMax.TabIndex = 102;
            this.skinPicMax.TabStop = false;
            this.skinPicMax.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicMax_MouseClick);
            // 
            // skinPicVideo
            // 
            this.skinPicVideo.BackColor = System.Drawing.Color.Transparent;
            this.skinPicVideo.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_disable");
            this.skinPicVideo.InitialImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_video_disable");
            this.skinPicVideo.Location = new System.Drawing.Point(42, 11);
            this.skinPicVideo.Name = "skinPicVideo";
            this.skinPicVideo.Size = new System.Drawing.Size(19, 16);
            this.skinPicVideo.TabIndex = 101;
            this.skinPicVideo.TabStop = false;
            this.skinPicVideo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicVideo_MouseClick);
            this.skinPicVideo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPicVideo_MouseDown);
            this.skinPicVideo.MouseEnter += new System.EventHandler(this.skinPicVideo_MouseEnter);
            this.skinPicVideo.MouseLeave += new System.EventHandler(this.skinPicVideo_MouseLeave);
            this.skinPicVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinPicVideo_MouseUp);
            // 
            // skinPicMic
            // 
            this.skinPicMic.BackColor = System.Drawing.Color.Transparent;
            this.skinPicMic.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_mic_disable");
            this.skinPicMic.InitialImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multivideo_mic_disable");
            this.skinPicMic.Location = new System.Drawing.Point(10, 10);
            this.skinPicMic.Name = "skinPicMic";
            this.skinPicMic.Size = new System.Drawing.Size(15, 19);
            this.skinPicMic.TabIndex = 0;
            this.skinPicMic.TabStop = false;
            this.skinPicMic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinPicMic_MouseClick);
            this.skinPicMic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.skinPicMic_MouseDown);
            this.skinPicMic.MouseEnter += new System.EventHandler(this.skinPicMic_MouseEnter);
            this.skinPicMic.MouseLeave += new System.EventHandler(this.skinPicMic_MouseLeave);
            this.skinPicMic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinPicMic_MouseUp);
            // 
            // skinShareDesk
            // 
            this.skinShareDesk.BackColor = System.Drawing.Color.Transparent;
            this.skinShareDesk.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("share_desk_closed_normal");
            this.skinShareDesk.InitialImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("share_desk_closed_normal");
            this.skinShareDesk.Location = new System.Drawing.Point(118, 10);
            this.skinShareDesk.Name = "skinShareDesk";
            this.skinShareDesk.Size = new System.Drawing.Size(19, 19);
            this.skinShareDesk.TabIndex = 0;
            this.skinShareDesk.TabStop = false;
            this.skinShareDesk.Visible = false;
            this.skinShareDesk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.skinShareDesk_MouseClick);
            // 
            // btnRelease
            // 
            this.btnRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnRelease.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRelease.BackgroundImage")));
            this.btnRelease.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRelease.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnRelease.DownBack = ((System.Drawing.Image)(resources.GetObject("btnRelease.DownBack")));
            this.btnRelease.DrawNarrowImage = null;
            this.btnRelease.DrawNarrowText = null;
            this.btnRelease.DrawRightCircle = false;
            this.btnRelease.DrawRightCircleText = null;
            this.btnRelease.DrawType = IMPP.UI.SkinControl.DrawStyle.Nomal;
            this.btnRelease.EnableMouse = null;
            this.btnRelease.IsShowToolText = false;
            this.btnRelease.IsToolText = null;
            this.btnRelease.Location = new System.Drawing.Point(253, 8);
            this.btnRelease.MouseBack = null;
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.NormlBack = null;
            this.btnRelease.Size = new System.Drawing.Size(35, 23);
            this.btnRelease.TabIndex = 104;
            this.btnRelease.UseCompatibleTextRendering = true;
            this.btnRelease.UseVisualStyleBackColor = false;
            this.btnRelease.Visible = false;
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            // 
            // btnInvite
            // 
            this.btnInvite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInvite.BackColor = System.Drawing.Color.Transparent;
            this.btnInvite.BackgroundImage = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_friend");
            this.btnInvite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnInvite.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnInvite.DownBack = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_friend");
            this.btnInvite.DrawNarrowImage = null;
            this.btnInvite.DrawNarrowText = null;
            this.btnInvite.DrawRightCircle = false;
            this.btnInvite.DrawRightCircleText = null;
            this.btnInvite.DrawType = IMPP.UI.SkinControl.DrawStyle.Nomal;
            this.btnInvite.EnableMouse = null;
            this.btnInvite.IsShowToolText = false;
            this.btnInvite.IsToolText = null;
            this.btnInvite.Location = new System.Drawing.Point(224, 10);
            this.btnInvite.MouseBack = null;
            this.btnInvite.Name = "btnInvite";
            this.btnInvite.NormlBack = null;
            this.btnInvite.Size = new System.Drawing.Size(21, 19);
            this.btnInvite.TabIndex = 104;
            this.btnInvite.UseCompatibleTextRendering = true;
            this.btnInvite.UseVisualStyleBackColor = false;
            this.btnInvite.Visible = false;
            this.btnInvite.Click += new System.EventHandler(this.btnInvite_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLogin.BackgroundImage")));
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLogin.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnLogin.DownBack = ((System.Drawing.Image)(resources.GetObject("btnLogin.DownBack")));
            this.btnLogin.DrawNarrowImage = null;
            this.btnLogin.DrawNarrowText = null;
            this.btnLogin.DrawRightCircle = false;
            this.btnLogin.DrawRightCircleText = null;
            this.btnLogin.DrawType = IMPP.UI.SkinControl.DrawStyle.Nomal;
            this.btnLogin.EnableMouse = null;
            this.btnLogin.IsShowToolText = false;
            this.btnLogin.IsToolText = null;
            this.btnLogin.Location = new System.Drawing.Point(293, 8);
            this.btnLogin.MouseBack = null;
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormlBack = null;
            this.btnLogin.Size = new System.Drawing.Size(35, 23);
            this.btnLogin.TabIndex = 104;
            this.btnLogin.UseCompatibleTextRendering = true;
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // skinPicLoading
            // 
            this.skinPicLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPicLoading.BackColor = System.Drawing.Color.White;
            this.skinPicLoading.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("multiAV_loading");
            this.skinPicLoading.Location = new System.Drawing.Point(0, 0);
            this.skinPicLoading.MinimumSize = new System.Drawing.Size(470, 430);
            this.skinPicLoading.Name = "skinPicLoading";
            this.skinPicLoading.Size = new System.Drawing.Size(470, 430);
            this.skinPicLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.skinPicLoading.TabIndex = 0;
            this.skinPicLoading.TabStop = false;
            // 
            // pnlHide
            // 
            this.pnlHide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlHide.Location = new System.Drawing.Point(0, 0);
            this.pnlHide.Name = "pnlHide";
            this.pnlHide.Size = new System.Drawing.Size(1, 1);
            this.pnlHide.TabIndex = 7;
            this.pnlHide.Visible = false;
            // 
            // toolStrip
            // 
            this.toolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip.Arrow = System.Drawing.Color.Black;
            this.toolStrip.AutoSize = false;
            this.toolStrip.Back = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.toolStrip.BackRadius = 4;
            this.toolStrip.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.toolStrip.Base = System.Drawing.Color.Transparent;
            this.toolStrip.BaseFore = System.Drawing.Color.White;
            this.toolStrip.BaseForeAnamorphosis = false;
            this.toolStrip.BaseForeAnamorphosisBorder = 4;
            this.toolStrip.BaseForeAnamorphosisColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.toolStrip.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.toolStrip.BaseHoverFore = System.Drawing.Color.White;
            this.toolStrip.BaseItemAnamorphosis = true;
            this.toolStrip.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.toolStrip.BaseItemBorderShow = true;
            this.toolStrip.BaseItemDown = null;
            this.toolStrip.BaseItemHover = System.Drawing.Color.Transparent;
            this.toolStrip.BaseItemMouse = null;
            this.toolStrip.BaseItemNorml = null;
            this.toolStrip.BaseItemPressed = System.Drawing.Color.Transparent;
            this.toolStrip.BaseItemRadius = 2;
            this.toolStrip.BaseItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.toolStrip.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.toolStrip.BindTabControl = null;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.DropDownImageSeparator = System.Drawing.Color.DarkGray;
            this.toolStrip.Fore = System.Drawing.Color.White;
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.HoverFore = System.Drawing.Color.White;
            this.toolStrip.ItemAnamorphosis = false;
            this.toolStrip.ItemBorder = System.Drawing.Color.Transparent;
            this.toolStrip.ItemBorderShow = false;
            this.toolStrip.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.toolStrip.ItemPressed = System.Drawing.Color.Transparent;
            this.toolStrip.ItemRadius = 1;
            this.toolStrip.ItemRadiusStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ucMultiAVManage1});
            this.toolStrip.Location = new System.Drawing.Point(245, 6);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.toolStrip.Size = new System.Drawing.Size(45, 28);
            this.toolStrip.SkinAllColor = true;
            this.toolStrip.TabIndex = 8;
            this.toolStrip.Text = "skinToolStrip1";
            this.toolStrip.TitleAnamorphosis = false;
            this.toolStrip.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.toolStrip.TitleRadius = 4;
            this.toolStrip.TitleRadiusStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.toolStrip.Visible = false;
            // 
            // ucMultiAVManage1
            // 
            this.ucMultiAVManage1.AutoSize = false;
            this.ucMultiAVManage1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ucMultiAVManage1.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.ucMultiAVManage1.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("chatroomtools_file_manage");
            this.ucMultiAVManage1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ucMultiAVManage1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ucMultiAVManage1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ucMultiAVManage1.Name = "ucMultiAVManage1";
            this.ucMultiAVManage1.ShowDropDownArrow = false;
            this.ucMultiAVManage1.Size = new System.Drawing.Size(28, 28);
            this.ucMultiAVManage1.Text = "多人视频管理";
            this.ucMultiAVManage1.ChangeAuthorityClick += new System.Action(this.UcMultiAVManage1_ChangeAuthorityClick);
            this.ucMultiAVManage1.InviteClick += new System.Action(this.UcMultiAVManage1_InviteClick);
            this.ucMultiAVManage1.ReleaseClick += new System.Action(this.UcMultiAVManage1_ReleaseClick);
            // 
            // frmMultiVideoPanel
            // 
            this.ClientSize = new System.Drawing.Size(470, 430);
            this.Controls.Add(this.pnlHide);
            this.Controls.Add(this.skinPicLoading);
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(470, 430);
            this.Name = "frmMultiVideoPanel";
            this.Text = FrmName;
            this.Load += new System.EventHandler(this.frmMultiVideoPanel_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMultiVideoPanel_KeyPress);
            this.pnlMain.ResumeLayout(false);
            this.pnlMemberList.ResumeLayout(false);
            this.pnlMemberList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMembListArrow)).EndInit();
            this.pnlFlowLayOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictDivingLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackMic)).EndInit();
            this.pnlVideo.ResumeLayout(false);
            this.pnlOtherChannel.ResumeLayout(false);
            this.pnlChannel5.ResumeLayout(false);
            this.pnlChannel5.PerformLayout();
            this.pnlDeskHint5.ResumeLayout(false);
            this.pnlDeskHint5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl5Loading)).EndInit();
            this.pnlChannel4.ResumeLayout(false);
            this.pnlChannel4.PerformLayout();
            this.pnlDeskHint4.ResumeLayout(false);
            this.pnlDeskHint4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl4Loading)).EndInit();
            this.pnlChannel3.ResumeLayout(false);
            this.pnlChannel3.PerformLayout();
            this.pnlDeskHint3.ResumeLayout(false);
            this.pnlDeskHint3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl3Loading)).EndInit();
            this.pnlChannel2.ResumeLayout(false);
            this.pnlChannel2.PerformLayout();
            this.pnlDeskHint2.ResumeLayout(false);
            this.pnlDeskHint2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl2Loading)).EndInit();
            this.pnlChannel1.ResumeLayout(false);
            this.pnlChannel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMainChannelMax)).EndInit();
            this.pnlDeskHint1.ResumeLayout(false);
            this.pnlDeskHint1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicPnl1Loading)).EndInit();
            this.pnlBtn.ResumeLayout(false);
            this.pnlBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicMic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinShareDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPicLoading)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
