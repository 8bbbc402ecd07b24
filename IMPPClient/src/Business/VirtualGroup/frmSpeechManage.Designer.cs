using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using IMPP.Client.Business.VirtualGroup;
using IMPP.UI.SkinControl;
using IMPP.UI;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.VirtualGroup
{
    public partial class frmSpeechManage : CCSkinMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel layoutPnl;
        private Panel pnlGroupInfo;
        private Panel pnlBottom;
        private SkinLabel AdministratorSet;
        private SkinLabel RemoveMember;
        private SkinLabel AddMember;
        private SkinLabel CancelSpeak;
        private SkinLabel AuthrizedSpeak;
        private SkinPanel skinPanel5;
        private SkinDataGridView dgvGroupInfo;
        private SkinFlowLayoutPanel skinFlPnlQuery;
        private SkinPanel skinPnlQuery;
        private SkinLabel TransferAuthority;
        private DataGridViewImageColumn Column1;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewImageColumn Column7;

        private string _nowAffiliation = string.Empty;
        private Point _authrizedSpeakPos = new Point(32, 6);
        private Point _CancelSpeakPos = new Point(112, 6);
        private Point _addMemberPos = new Point(192, 6);
        private Point _removeMemberPos = new Point(272, 6);
        private Point _setAdminPos = new Point(352, 6);
        private Point _transferAuthorityPos = new Point(442, 6);
        private Point _ctrlStartPos = new Point(477, 6);
        private const int _setAdminOffsetX = 10;
        private const int _transferAuthOffsetX = 35;
        private const int _ctrlOffsetX = 80;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSpeechManage));
            this.layoutPnl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlGroupInfo = new System.Windows.Forms.Panel();
            this.skinPanel5 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPnlQuery = new IMPP.UI.SkinControl.SkinPanel();
            this.skinFlPnlQuery = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.dgvGroupInfo = new IMPP.UI.SkinControl.SkinDataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.TransferAuthority = new IMPP.UI.SkinControl.SkinLabel();
            this.AdministratorSet = new IMPP.UI.SkinControl.SkinLabel();
            this.RemoveMember = new IMPP.UI.SkinControl.SkinLabel();
            this.AuthrizedSpeak = new IMPP.UI.SkinControl.SkinLabel();
            this.CancelSpeak = new IMPP.UI.SkinControl.SkinLabel();
            this.AddMember = new IMPP.UI.SkinControl.SkinLabel();
            this.layoutPnl.SuspendLayout();
            this.pnlGroupInfo.SuspendLayout();
            this.skinPanel5.SuspendLayout();
            this.skinPnlQuery.SuspendLayout();
            this.skinFlPnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupInfo)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPnl
            // 
            this.layoutPnl.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.layoutPnl.ColumnCount = 1;
            this.layoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPnl.Controls.Add(this.pnlGroupInfo, 0, 0);
            this.layoutPnl.Controls.Add(this.pnlBottom, 0, 1);
            this.layoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPnl.Location = new System.Drawing.Point(1, 30);
            this.layoutPnl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutPnl.Name = "layoutPnl";
            this.layoutPnl.RowCount = 2;
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPnl.Size = new System.Drawing.Size(556, 283);
            this.layoutPnl.TabIndex = 0;
            // 
            // pnlGroupInfo
            // 
            this.pnlGroupInfo.Controls.Add(this.skinPanel5);
            this.pnlGroupInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGroupInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlGroupInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGroupInfo.Name = "pnlGroupInfo";
            this.pnlGroupInfo.Size = new System.Drawing.Size(556, 244);
            this.pnlGroupInfo.TabIndex = 3;
            // 
            // skinPanel5
            // 
            this.skinPanel5.BackColor = System.Drawing.Color.FromArgb(183, 183, 183);
            this.skinPanel5.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPanel5.Controls.Add(this.skinPnlQuery);
            this.skinPanel5.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel5.DownBack = null;
            this.skinPanel5.Location = new System.Drawing.Point(10, 5);
            this.skinPanel5.MouseBack = null;
            this.skinPanel5.Name = "skinPanel5";
            this.skinPanel5.NormlBack = null;
            this.skinPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.skinPanel5.Size = new System.Drawing.Size(536, 235);
            this.skinPanel5.TabIndex = 17;
            // 
            // skinPnlQuery
            // 
            this.skinPnlQuery.BackColor = System.Drawing.Color.White;
            this.skinPnlQuery.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlQuery.Controls.Add(this.skinFlPnlQuery);
            this.skinPnlQuery.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPnlQuery.DownBack = null;
            this.skinPnlQuery.Location = new System.Drawing.Point(1, 1);
            this.skinPnlQuery.MaximumSize = new System.Drawing.Size(536, 235);
            this.skinPnlQuery.MouseBack = null;
            this.skinPnlQuery.Name = "skinPnlQuery";
            this.skinPnlQuery.NormlBack = null;
            this.skinPnlQuery.Size = new System.Drawing.Size(534, 233);
            this.skinPnlQuery.TabIndex = 15;
            // 
            // skinFlPnlQuery
            // 
            this.skinFlPnlQuery.AutoScroll = true;
            this.skinFlPnlQuery.BackColor = System.Drawing.Color.White;
            this.skinFlPnlQuery.Controls.Add(this.dgvGroupInfo);
            this.skinFlPnlQuery.Location = new System.Drawing.Point(0, 0);
            this.skinFlPnlQuery.Name = "skinFlPnlQuery";
            this.skinFlPnlQuery.Size = new System.Drawing.Size(541, 235);
            this.skinFlPnlQuery.TabIndex = 2;
            // 
            // dgvGroupInfo
            // 
            this.dgvGroupInfo.AllowUserToAddRows = false;
            this.dgvGroupInfo.AllowUserToDeleteRows = false;
            this.dgvGroupInfo.AllowUserToResizeRows = false;
            this.dgvGroupInfo.AlternatingCellBackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dgvGroupInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGroupInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvGroupInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGroupInfo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGroupInfo.ColumnFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvGroupInfo.ColumnForeColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.dgvGroupInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(221, 221, 221);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(153, 153, 153);
            dataGridViewCellStyle2.Padding = new Padding(5, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            this.dgvGroupInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGroupInfo.ColumnHeadersHeight = 31;
            this.dgvGroupInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvGroupInfo.Columns.AddRange(new DataGridViewColumn[] {
            this.Column7,
            this.Column1,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
            this.dgvGroupInfo.ColumnSelectBackColor = Color.FromArgb(229, 243, 247);
            this.dgvGroupInfo.ColumnSelectForeColor = Color.Black;
            this.dgvGroupInfo.DefaultCellBackColor = Color.White;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(59, 188, 240);
            dataGridViewCellStyle3.SelectionForeColor = Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroupInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGroupInfo.EnableHeadersVisualStyles = false;
            this.dgvGroupInfo.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvGroupInfo.GridColor = Color.FromArgb(238, 238, 238);
            this.dgvGroupInfo.HeadFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvGroupInfo.HeadForeColor = Color.FromArgb(153, 153, 153);
            this.dgvGroupInfo.HeadSelectForeColor = SystemColors.HighlightText;
            this.dgvGroupInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvGroupInfo.Margin = new System.Windows.Forms.Padding(0);
            this.dgvGroupInfo.MultiSelect = false;
            this.dgvGroupInfo.Name = "dgvGroupInfo";
            this.dgvGroupInfo.ReadOnly = true;
            this.dgvGroupInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.Padding = new Padding(5, 0, 0, 0);
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGroupInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvGroupInfo.RowHeadersVisible = false;
            this.dgvGroupInfo.RowHeadersWidth = 31;
            this.dgvGroupInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(87, 87, 87);
            dataGridViewCellStyle5.Padding = new Padding(5, 0, 0, 0);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(229, 243, 247);
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            this.dgvGroupInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvGroupInfo.RowTemplate.Height = 30;
            this.dgvGroupInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvGroupInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroupInfo.Size = new System.Drawing.Size(535, 232);
            this.dgvGroupInfo.TabIndex = 1;
            this.dgvGroupInfo.TitleBack = null;
            this.dgvGroupInfo.TitleBackColorBegin = Color.FromArgb(238, 238, 238);
            this.dgvGroupInfo.TitleBackColorEnd = Color.FromArgb(238, 238, 238);
            this.dgvGroupInfo.CellDoubleClick += new DataGridViewCellEventHandler(dgvGroupInfo_CellDoubleClick);
            this.dgvGroupInfo.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvGroupInfo_CellMouseClick);
            this.dgvGroupInfo.KeyUp += new KeyEventHandler(dgvGroupInfo_KeyUp);
            // 
            // Column7
            // 
            this.Column7.Frozen = true;
            this.Column7.HeaderText = "";
            this.Column7.MinimumWidth = 33;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column7.Width = 33;
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "";
            this.Column1.MinimumWidth = 33;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 33;
            // 
            // Column8
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column8.HeaderText = "帐号";
            this.Column8.MinimumWidth = _setAdminOffsetX;
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 114;
            // 
            // Column9
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column9.HeaderText = "姓名";
            this.Column9.MinimumWidth = _setAdminOffsetX;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 69;
            // 
            // Column10
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column10.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column10.HeaderText = "职务";
            this.Column10.MinimumWidth = _setAdminOffsetX;
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 90;
            // 
            // Column11
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column11.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column11.HeaderText = "所在部门";
            this.Column11.MinimumWidth = _setAdminOffsetX;
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 231;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.TransferAuthority);
            this.pnlBottom.Controls.Add(this.AdministratorSet);
            this.pnlBottom.Controls.Add(this.RemoveMember);
            this.pnlBottom.Controls.Add(this.AuthrizedSpeak);
            this.pnlBottom.Controls.Add(this.CancelSpeak);
            this.pnlBottom.Controls.Add(this.AddMember);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 244);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(556, 39);
            this.pnlBottom.TabIndex = 4;
            // 
            // TransferAuthority
            // 
            this.TransferAuthority.BackColor = System.Drawing.Color.Transparent;
            this.TransferAuthority.BorderColor = System.Drawing.Color.White;
            this.TransferAuthority.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TransferAuthority.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TransferAuthority.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.TransferAuthority.Image = ResManager<Image>.Resource("TransferAuthority");
            this.TransferAuthority.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TransferAuthority.Location = new System.Drawing.Point(442, 6);
            this.TransferAuthority.Name = "TransferAuthority";
            this.TransferAuthority.Size = new System.Drawing.Size(110, 23);
            this.TransferAuthority.TabIndex = 8;
            this.TransferAuthority.Text = "移交所有者权限";
            this.TransferAuthority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TransferAuthority.Click += new System.EventHandler(this.TransferAuthority_Click);
            // 
            // AdministratorSet
            // 
            this.AdministratorSet.BackColor = System.Drawing.Color.Transparent;
            this.AdministratorSet.BorderColor = System.Drawing.Color.White;
            this.AdministratorSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AdministratorSet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AdministratorSet.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AdministratorSet.Image = ResManager<Image>.Resource("AdministratorSet");
            this.AdministratorSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AdministratorSet.Location = new System.Drawing.Point(352, 6);
            this.AdministratorSet.Name = "AdministratorSet";
            this.AdministratorSet.Size = new System.Drawing.Size(85, 23);
            this.AdministratorSet.TabIndex = 5;
            this.AdministratorSet.Text = "设为管理员";
            this.AdministratorSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AdministratorSet.Click += new System.EventHandler(this.AdministratorSet_Click);
            // 
            // RemoveMember
            // 
            this.RemoveMember.BackColor = System.Drawing.Color.Transparent;
            this.RemoveMember.BorderColor = System.Drawing.Color.White;
            this.RemoveMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveMember.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RemoveMember.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.RemoveMember.Image = ResManager<Image>.Resource("RemoveMember");
            this.RemoveMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveMember.Location = new System.Drawing.Point(272, 6);
            this.RemoveMember.Name = "RemoveMember";
            this.RemoveMember.Size = new System.Drawing.Size(75, 23);
            this.RemoveMember.TabIndex = 6;
            this.RemoveMember.Text = "移除成员";
            this.RemoveMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RemoveMember.Click += new System.EventHandler(this.RemoveMember_Click);
            // 
            // AuthrizedSpeak
            // 
            this.AuthrizedSpeak.BackColor = System.Drawing.Color.Transparent;
            this.AuthrizedSpeak.BorderColor = System.Drawing.Color.White;
            this.AuthrizedSpeak.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AuthrizedSpeak.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AuthrizedSpeak.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AuthrizedSpeak.Image = ResManager<Image>.Resource("speech_auth");
            this.AuthrizedSpeak.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AuthrizedSpeak.Location = new System.Drawing.Point(32, 6);
            this.AuthrizedSpeak.Name = "AuthrizedSpeak";
            this.AuthrizedSpeak.Size = new System.Drawing.Size(75, 23);
            this.AuthrizedSpeak.TabIndex = 7;
            this.AuthrizedSpeak.Text = "允许发言";
            this.AuthrizedSpeak.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AuthrizedSpeak.Click += new System.EventHandler(this.AuthrizedSpeak_Click);
            // 
            // CancelSpeak
            // 
            this.CancelSpeak.BackColor = System.Drawing.Color.Transparent;
            this.CancelSpeak.BorderColor = System.Drawing.Color.White;
            this.CancelSpeak.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelSpeak.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CancelSpeak.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.CancelSpeak.Image = ResManager<Image>.Resource("speech_cancel");
            this.CancelSpeak.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CancelSpeak.Location = new System.Drawing.Point(112, 6);
            this.CancelSpeak.Name = "CancelSpeak";
            this.CancelSpeak.Size = new System.Drawing.Size(75, 23);
            this.CancelSpeak.TabIndex = 7;
            this.CancelSpeak.Text = "取消发言";
            this.CancelSpeak.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CancelSpeak.Click += new System.EventHandler(this.CancelSpeak_Click);
            // 
            // AddMember
            // 
            this.AddMember.BackColor = System.Drawing.Color.Transparent;
            this.AddMember.BorderColor = System.Drawing.Color.White;
            this.AddMember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddMember.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AddMember.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.AddMember.Image = ResManager<Image>.Resource("AddMember");
            this.AddMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddMember.Location = new System.Drawing.Point(192, 6);
            this.AddMember.Name = "AddMember";
            this.AddMember.Size = new System.Drawing.Size(75, 23);
            this.AddMember.TabIndex = 7;
            this.AddMember.Text = "添加成员";
            this.AddMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AddMember.Click += new System.EventHandler(this.AddMember_Click);
            // 
            // frmSpeechManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(558, 314);
            this.Controls.Add(this.layoutPnl);
            this.MaximizeBox = false;
            this.MaxSize = new System.Drawing.Size(558, 314);
            this.MinimumSize = new System.Drawing.Size(558, 314);
            this.Name = "frmSpeechManage";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作组成员管理";
            this.Load += new System.EventHandler(this.frmSpeechManage_Load);
            this.layoutPnl.ResumeLayout(false);
            this.pnlGroupInfo.ResumeLayout(false);
            this.skinPanel5.ResumeLayout(false);
            this.skinPnlQuery.ResumeLayout(false);
            this.skinFlPnlQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroupInfo)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
