using System;
using System.Drawing;
using com.vision.smack.packet;
using com.vision.smack.muc.packet;
using IMPP.Common;
using IMPP.UI.SkinClass;
namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    partial class ApplicantAddInGroup
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Function
        /// 显示测试邀请时间
        /// </summary>
        /// <param name="_userInfoTime"></param>
        public void GetPluginsTime(DateTime _userInfoTime)
        {
            this.skinLabel4.Visible = true;
            this.skinLabel4.Text = "邀请时间:";
            this.lblApplicantTime.Visible = true;
            DateTime applicantTime = Convert.ToDateTime(_userInfoTime);
            string strMyTime = string.Format("{0}年{1}月{2}日", applicantTime.Year, applicantTime.Month, applicantTime.Day);
            this.lblApplicantTime.Text = strMyTime;
            this.lblApplicantTime.Location = new System.Drawing.Point(128, 34);
        }

        /// <summary>
        /// 申请消息字段内容收到消息更改
        /// </summary>
        /// <param name="_message"></param>
        public void UpdateControl(XmppMessage _message)
        {
            string strmessage=string.Empty;
            DateTime dt = new DateTime();
            string strMyTime = string.Empty;
            if (_message.GetType() == typeof(WorkGroupEventNotity))
            {
                strmessage = (_message as WorkGroupEventNotity).Params;
                dt = Convert.ToDateTime(_message.Time);
                strMyTime = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                this.lblApplicantTime.Text = strMyTime;
                if (_message.IsSyncMsg)
                {
                    BtnVisisble();
                    switch ((_message as WorkGroupEventNotity).GroupEvent)
                    {
                        case com.vision.smack.muc.packet.SystemMessageType.groupNotityApply:
                        case com.vision.smack.muc.packet.SystemMessageType.directorApprovalPass:
                        case com.vision.smack.muc.packet.SystemMessageType.groupAddNewMember:
                            this.lblchange.Visible = true;
                            this.lblchange.Text = "已同意";
                            break;
                        case com.vision.smack.muc.packet.SystemMessageType.SponsorApplyRefuse:
                        case com.vision.smack.muc.packet.SystemMessageType.groupNotityRefusal:
                        case com.vision.smack.muc.packet.SystemMessageType.directorApprovalRefuse:
                            this.lblchange.Visible = true;
                            this.lblchange.Text = "已拒绝";
                            break;
                        default:
                            break;
                    }               
                }
                else
                {
                    UpdatelblApplicantmessage(strmessage);                    
                }
                
            }
            else
            {
                strmessage = (_message as ContactValidation).Information;
                dt = Convert.ToDateTime((_message as ContactValidation).SendTime);
                strMyTime = string.Format("{0}年{1}月{2}日", dt.Year, dt.Month, dt.Day);
                this.lblApplicantTime.Text = strMyTime;
                if (_message.IsSyncMsg)
                {
                    BtnVisisble();
                    switch ((_message as ContactValidation).ValidationEvent)
                    {
                        case com.vision.smack.packet.ContactValidationEvent.Agreed:
                            this.lblchange.Visible = true;
                            this.lblchange.Text = "已同意";
                            break;
                        case com.vision.smack.packet.ContactValidationEvent.Rejected:
                            this.lblchange.Visible = true;
                            this.lblchange.Text = "已拒绝";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    UpdatelblApplicantmessage(strmessage);
                }
            }        
        }

        /// <summary>Update
        /// 申请邀请字段刷新
        /// </summary>
        /// <param name="strmessage"></param>
        private void UpdatelblApplicantmessage(string strmessage)
        {
            if (strmessage.Length > 12)
            {
                this.lblApplicantmessage.Text = strmessage.Substring(0, 12) + "...";
            }
            else
            {
                this.lblApplicantmessage.Text = strmessage;
            }
            if (lblApplicantmessage.Text != strmessage)
            {
                this.toolTip1.SetToolTip(this.lblApplicantmessage, strmessage);
            }
        }


        /// <summary>Function
        /// 判断控件显示是否是建模消息
        /// </summary>
        /// <returns></returns>
        public bool IsShowCtrl()
        {
            bool bln = true;
            if (this.lblAgreeOrRefuse.Visible && this.lblAgreeOrRefuse.Text == "skinLabel1" ||
                this.lblApplicantmessage.Visible && this.lblApplicantmessage.Text == "开发同事张三谢谢")
            {
                //不用显示
                bln = false;
            }
            return bln;
        }

        /// <summary>Function
        /// 设置联系人头像
        /// </summary>
        /// <param name="effigyArgs"></param>
        private void SetCustomImage(Image effigyArgs)
        {
            if (effigyArgs != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        SetImage(effigyArgs);
                    }));
                }
                else
                {
                    SetImage(effigyArgs);
                }
            }
        }

        /// <summary>
        /// SetImage
        /// </summary>
        /// <param name="effigyArgs"></param>
        private void SetImage(Image effigyArgs)
        {
            this.picUPhoto.Image = effigyArgs;
        }

        /// <summary>
        /// 检查群成员是否已达上限
        /// </summary>
        private void CheckGroupMemberLimit()
        {
            bool isLimit = ServiceManager.MUCWService.checkMucMemberIsLimit(lblApplicantGroup.Tag.ToString());
            CheckMucMemberIsLimit(isLimit);
        }
       
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicantAddInGroup));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picUPhoto = new System.Windows.Forms.PictureBox();
            this.lblAgreeOrRefuse = new IMPP.UI.SkinControl.SkinLabel();
            this.lblchange = new IMPP.UI.SkinControl.SkinLabel();
            this.lblbtnElide = new IMPP.UI.SkinControl.SkinLabel();
            this.btnRefuse = new IMPP.UI.SkinControl.SkinButton();
            this.btnAgree = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblApplicantTime = new IMPP.UI.SkinControl.SkinLabel();
            this.lblApplicantmessage = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel4 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblApplicantGroup = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel2 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblApplicantPerson = new IMPP.UI.SkinControl.SkinLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picUPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // picUPhoto
            // 
            this.picUPhoto.BackColor = System.Drawing.Color.Transparent;
            this.picUPhoto.Image = ((System.Drawing.Image)(resources.GetObject("picUPhoto.Image")));
            this.picUPhoto.Location = new System.Drawing.Point(14, 13);
            this.picUPhoto.Name = "picUPhoto";
            this.picUPhoto.Size = new System.Drawing.Size(56, 56);
            this.picUPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUPhoto.TabIndex = 90;
            this.picUPhoto.TabStop = false;
            // 
            // lblAgreeOrRefuse
            //  
            this.lblAgreeOrRefuse.AutoSize = true;
            this.lblAgreeOrRefuse.BackColor = System.Drawing.Color.Transparent;
            this.lblAgreeOrRefuse.BorderColor = System.Drawing.Color.White;
            this.lblAgreeOrRefuse.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAgreeOrRefuse.Location = new System.Drawing.Point(75, 14);
            this.lblAgreeOrRefuse.Name = "lblAgreeOrRefuse";
            this.lblAgreeOrRefuse.Size = new System.Drawing.Size(69, 17);
            this.lblAgreeOrRefuse.TabIndex = 102;
            this.lblAgreeOrRefuse.Text = "skinLabel1";
            // 
            // lblchange
            //  
            this.lblchange.BackColor = System.Drawing.Color.Transparent;
            this.lblchange.BorderColor = System.Drawing.Color.White;
            this.lblchange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblchange.Location = new System.Drawing.Point(373, 30);
            this.lblchange.Name = "lblchange";
            this.lblchange.Size = new System.Drawing.Size(70, 26);
            this.lblchange.TabIndex = 101;
            this.lblchange.Text = "已忽略";
            this.lblchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblchange.Visible = false;
            // 
            // lblbtnElide
            // 
            this.lblbtnElide.BackColor = System.Drawing.Color.Transparent;
            this.lblbtnElide.BorderColor = System.Drawing.Color.White;
            this.lblbtnElide.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblbtnElide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(173)))), ((int)(((byte)(237)))));
            this.lblbtnElide.Location = new System.Drawing.Point(470, 32);
            this.lblbtnElide.Name = "lblbtnElide";
            this.lblbtnElide.Size = new System.Drawing.Size(45, 31);
            this.lblbtnElide.TabIndex = 100;
            this.lblbtnElide.Text = "忽略";
            this.lblbtnElide.Click += new System.EventHandler(this.lblbtnElide_Click);
            this.lblbtnElide.MouseEnter += new System.EventHandler(this.lblbtnElide_MouseEnter);
            this.lblbtnElide.MouseLeave += new System.EventHandler(this.lblbtnElide_MouseLeave);
            // 
            // btnRefuse
            // 
            this.btnRefuse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRefuse.BackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnRefuse.DownBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.DownBack")));
            this.btnRefuse.DrawNarrowImage = null;
            this.btnRefuse.DrawNarrowText = null;
            this.btnRefuse.DrawRightCircle = false;
            this.btnRefuse.DrawRightCircleText = null;
            this.btnRefuse.DrawType = IMPP.UI.SkinControl.DrawStyle.XiaBackImage;
            this.btnRefuse.EnableMouse = null;
            this.btnRefuse.ForeColor = System.Drawing.Color.Black;
            this.btnRefuse.IsShowToolText = false;
            this.btnRefuse.IsToolText = null;
            this.btnRefuse.Location = new System.Drawing.Point(396, 30);
            this.btnRefuse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefuse.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.MouseBack")));
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnRefuse.NormlBack")));
            this.btnRefuse.Size = new System.Drawing.Size(70, 26);
            this.btnRefuse.TabIndex = 99;
            this.btnRefuse.Text = "拒绝";
            this.btnRefuse.UseCompatibleTextRendering = true;
            this.btnRefuse.UseVisualStyleBackColor = false;
            this.btnRefuse.Click += new System.EventHandler(this.btnRefuse_Click);
            // 
            // btnAgree
            // 
            this.btnAgree.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAgree.BackColor = System.Drawing.Color.Transparent;
            this.btnAgree.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAgree.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAgree.DownBack")));
            this.btnAgree.DrawNarrowImage = null;
            this.btnAgree.DrawNarrowText = null;
            this.btnAgree.DrawRightCircle = false;
            this.btnAgree.DrawRightCircleText = null;
            this.btnAgree.DrawType = IMPP.UI.SkinControl.DrawStyle.XiaBackImage;
            this.btnAgree.EnableMouse = null;
            this.btnAgree.ForeColor = System.Drawing.Color.Black;
            this.btnAgree.IsShowToolText = false;
            this.btnAgree.IsToolText = null;
            this.btnAgree.Location = new System.Drawing.Point(320, 30);
            this.btnAgree.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAgree.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnAgree.MouseBack")));
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnAgree.NormlBack")));
            this.btnAgree.Size = new System.Drawing.Size(70, 26);
            this.btnAgree.TabIndex = 98;
            this.btnAgree.Text = "同意";
            this.btnAgree.UseCompatibleTextRendering = true;
            this.btnAgree.UseVisualStyleBackColor = false;
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // skinLabel7
            // 
            this.skinLabel7.AutoSize = true;
            this.skinLabel7.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel7.BorderColor = System.Drawing.Color.White;
            this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skinLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.skinLabel7.Location = new System.Drawing.Point(72, 53);
            this.skinLabel7.Name = "skinLabel7";
            this.skinLabel7.Size = new System.Drawing.Size(68, 17);
            this.skinLabel7.TabIndex = 97;
            this.skinLabel7.Text = "申请时间：";
            // 
            // lblApplicantTime
            // 
            this.lblApplicantTime.AutoSize = true;
            this.lblApplicantTime.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicantTime.BorderColor = System.Drawing.Color.White;
            this.lblApplicantTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblApplicantTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblApplicantTime.Location = new System.Drawing.Point(139, 53);
            this.lblApplicantTime.Name = "lblApplicantTime";
            this.lblApplicantTime.Size = new System.Drawing.Size(86, 17);
            this.lblApplicantTime.TabIndex = 96;
            this.lblApplicantTime.Text = "2015年7月3号";
            // 
            // lblApplicantmessage
            // 
            this.lblApplicantmessage.AutoSize = true;
            this.lblApplicantmessage.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicantmessage.BorderColor = System.Drawing.Color.White;
            this.lblApplicantmessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblApplicantmessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.lblApplicantmessage.Location = new System.Drawing.Point(139, 34);
            this.lblApplicantmessage.Name = "lblApplicantmessage";
            this.lblApplicantmessage.Size = new System.Drawing.Size(116, 17);
            this.lblApplicantmessage.TabIndex = 95;
            this.lblApplicantmessage.Text = "开发同事张三谢谢";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skinLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.skinLabel4.Location = new System.Drawing.Point(72, 34);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(68, 17);
            this.skinLabel4.TabIndex = 94;
            this.skinLabel4.Text = "申请消息：";
            // 
            // lblApplicantGroup
            // 
            this.lblApplicantGroup.AutoSize = true;
            this.lblApplicantGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicantGroup.BorderColor = System.Drawing.Color.White;
            this.lblApplicantGroup.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblApplicantGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(173)))), ((int)(((byte)(237)))));
            this.lblApplicantGroup.Location = new System.Drawing.Point(199, 10);
            this.lblApplicantGroup.Name = "lblApplicantGroup";
            this.lblApplicantGroup.Size = new System.Drawing.Size(65, 20);
            this.lblApplicantGroup.TabIndex = 93;
            this.lblApplicantGroup.Text = "测试组一";
            this.lblApplicantGroup.Click += new System.EventHandler(this.lblApplicantGroup_Click);
            this.lblApplicantGroup.MouseEnter += new System.EventHandler(this.lblApplicantGroup_MouseEnter);
            this.lblApplicantGroup.MouseLeave += new System.EventHandler(this.lblApplicantGroup_MouseLeave);
            // 
            // skinLabel2
            // 
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.Location = new System.Drawing.Point(111, 13);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(92, 17);
            this.skinLabel2.TabIndex = 92;
            this.skinLabel2.Text = "申请加入工作组";
            // 
            // lblApplicantPerson
            // 
            this.lblApplicantPerson.AutoSize = true;
            this.lblApplicantPerson.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicantPerson.BorderColor = System.Drawing.Color.White;
            this.lblApplicantPerson.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblApplicantPerson.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(173)))), ((int)(((byte)(237)))));
            this.lblApplicantPerson.Location = new System.Drawing.Point(72, 10);
            this.lblApplicantPerson.Name = "lblApplicantPerson";
            this.lblApplicantPerson.Size = new System.Drawing.Size(51, 20);
            this.lblApplicantPerson.TabIndex = 91;
            this.lblApplicantPerson.Text = "张三";
            this.lblApplicantPerson.Click += new System.EventHandler(this.lblApplicantPerson_Click);
            this.lblApplicantPerson.MouseEnter += new System.EventHandler(this.lblApplicantPerson_MouseEnter);
            this.lblApplicantPerson.MouseLeave += new System.EventHandler(this.lblApplicantPerson_MouseLeave);
            this.panel1.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panel1.Location = new System.Drawing.Point(0, 78);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 1);
            this.panel1.TabIndex = 103;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(510, 1);
            this.panel2.TabIndex = 104;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panel3.Location = new System.Drawing.Point(0, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 79);
            this.panel3.TabIndex = 105;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.panel4.Location = new System.Drawing.Point(509, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 79);
            this.panel4.TabIndex = 106;
            // 
            // ApplicantAddInGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAgreeOrRefuse);
            this.Controls.Add(this.lblchange);
            this.Controls.Add(this.lblbtnElide);
            this.Controls.Add(this.btnRefuse);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.skinLabel7);
            this.Controls.Add(this.lblApplicantTime);
            this.Controls.Add(this.lblApplicantmessage);
            this.Controls.Add(this.skinLabel4);
            this.Controls.Add(this.lblApplicantGroup);
            this.Controls.Add(this.skinLabel2);
            this.Controls.Add(this.lblApplicantPerson);
            this.Controls.Add(this.picUPhoto);

            this.Margin = new System.Windows.Forms.Padding(0, 0, 3, 17);
            this.Name = "ApplicantAddInGroup";
            this.Size = new System.Drawing.Size(510, 79);
            ((System.ComponentModel.ISupportInitialize)(this.picUPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
