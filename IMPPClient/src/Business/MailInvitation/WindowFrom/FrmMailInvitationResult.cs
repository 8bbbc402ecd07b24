/*
 * Shows the outcome of an email invitation in a fixed-size, borderless dialog. The constructor
 * retitles a file-forwarding result control for invitations and loads the per-contact list into
 * it. The second list parameter is an out argument of LoadData, so the control's value replaces
 * only the local parameter and the caller's list is left unchanged. Closing the dialog disposes
 * the result control through the Disposed handler.
 */
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IMPP.Client.Business.MailInvitation.WindowFrom
{
    /// <summary>
    /// 邮件邀请结果窗体
    /// </summary>
    public class FrmMailInvitationResult : CCSkinMain
    {
        #region 构造函数

        /// <summary>
        /// 邮件 构造函数
        /// </summary>
        public FrmMailInvitationResult(List<RosterContactsArgs> forwardingList, List<RosterContactsArgs> forwardingListFailed)
        {
            // Must run first, since it creates the result control and sets its designer title and
            // prompt, which the next lines replace.
            InitializeComponent();

            //显示标题
            uC_FileSendForwardingResult1.ShowTitle = "邮件邀请发送";
            //提示信息
            uC_FileSendForwardingResult1.PromptMessage = "发送结果：";
            /*
             * 参数--要发送的结果与发送失败的结果列表
            */
            uC_FileSendForwardingResult1.LoadData(forwardingList, out forwardingListFailed);
            this.Disposed += FrmMailInvitation_Disposed;
        }

        #endregion 构造函数

        #region FrmMailInvitationResult_Disposed 窗体释放资源.

        /// <summary>
        /// 窗体释放资源.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMailInvitation_Disposed(object sender, EventArgs e)
        {
            //释放资源.
            uC_FileSendForwardingResult1.Dispose();
        }

        #endregion FrmMailInvitationResult_Disposed 窗体释放资源.

        #region btnCloseMailInvitationResult_Click 关闭按钮.

        /// <summary>
        /// 关闭按钮.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseMailInvitationResult_Click(object sender, EventArgs e)
        {
            // Closing a form shown with Show also disposes it, which triggers the Disposed
            // handler.
            this.Close();
        }

        #endregion btnCloseMailInvitationResult_Click 关闭按钮.

        #region Dispose 资源释放.

        /// <summary>
        /// 资源释放.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never creates it, so only the base
            // disposal runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose 资源释放.

        #region InitializeComponent 界面对象实例化

        /// <summary>
        /// 界面对象实例化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMailInvitationResult));
            this.panelDown = new System.Windows.Forms.Panel();
            this.btnCloseMailInvitationResult = new IMPP.UI.SkinControl.SkinButton();
            this.uC_FileSendForwardingResult1 = new UC_FileSendForwardingResult();
            this.SuspendLayout();
            // 
            // panelDown
            // 
            this.panelDown.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDown.Location = new System.Drawing.Point(1, 361);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(587, 35);
            this.panelDown.TabIndex = 1;
            // 
            // btnCloseMailInvitationResult
            // 
            this.btnCloseMailInvitationResult.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseMailInvitationResult.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCloseMailInvitationResult.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnCloseMailInvitationResult.DownBack = ((System.Drawing.Image)(resources.GetObject("btnCloseMailInvitationResult.DownBack")));
            this.btnCloseMailInvitationResult.DrawNarrowImage = null;
            this.btnCloseMailInvitationResult.DrawNarrowText = null;
            this.btnCloseMailInvitationResult.DrawRightCircle = false;
            this.btnCloseMailInvitationResult.DrawRightCircleText = null;
            this.btnCloseMailInvitationResult.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnCloseMailInvitationResult.EnableMouse = null;
            this.btnCloseMailInvitationResult.IsShowToolText = false;
            this.btnCloseMailInvitationResult.IsToolText = null;
            this.btnCloseMailInvitationResult.Location = new System.Drawing.Point(507, 367);
            this.btnCloseMailInvitationResult.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnCloseMailInvitationResult.MouseBack")));
            this.btnCloseMailInvitationResult.Name = "btnCloseMailInvitationResult";
            this.btnCloseMailInvitationResult.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnCloseMailInvitationResult.NormlBack")));
            this.btnCloseMailInvitationResult.Size = new System.Drawing.Size(66, 24);
            this.btnCloseMailInvitationResult.TabIndex = 0;
            this.btnCloseMailInvitationResult.Text = "关闭";
            this.btnCloseMailInvitationResult.UseCompatibleTextRendering = true;
            this.btnCloseMailInvitationResult.UseVisualStyleBackColor = false;
            this.btnCloseMailInvitationResult.Click += new System.EventHandler(this.btnCloseMailInvitationResult_Click);
            // 
            // uC_FileSendForwardingResult1
            // 
            this.uC_FileSendForwardingResult1.BackColor = System.Drawing.Color.White;
            this.uC_FileSendForwardingResult1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_FileSendForwardingResult1.Location = new System.Drawing.Point(1, 30);
            this.uC_FileSendForwardingResult1.Name = "uC_FileSendForwardingResult1";
            this.uC_FileSendForwardingResult1.Padding = new System.Windows.Forms.Padding(50, 0, 50, 0);
            this.uC_FileSendForwardingResult1.PromptMessage = "您还可以点击刚转发的联系人，发起聊天：";
            this.uC_FileSendForwardingResult1.ShowTitle = "文件转发";
            this.uC_FileSendForwardingResult1.Size = new System.Drawing.Size(587, 331);
            this.uC_FileSendForwardingResult1.TabIndex = 2;
            // 
            // FrmMailInvitationResult
            // 
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(589, 397);
            this.Controls.Add(this.btnCloseMailInvitationResult);
            this.Controls.Add(this.uC_FileSendForwardingResult1);
            this.Controls.Add(this.panelDown);
            this.Name = "FrmMailInvitationResult";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "邮件邀请";
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent 界面初始化

        #region DeclareControl 声明控件

        //必需的设计器变量。
        private System.ComponentModel.IContainer components = null;
        //底部栏
        private System.Windows.Forms.Panel panelDown;
        /// <summary>
        /// The shared result list control; its default title and prompt are overwritten in the
        /// constructor.
        /// </summary>
        private UC_FileSendForwardingResult uC_FileSendForwardingResult1;
        //关闭按钮
        private UI.SkinControl.SkinButton btnCloseMailInvitationResult;

        #endregion DeclareControl 声明控件
    }
}
