/*
 * A user control for remote assistance sessions with a picture on top, a wrapping status label,
 * and Accept, Refuse, Disconnect and Cancel buttons below. Callers drive it through setPanelState,
 * which picks the message and the visible buttons for a numbered state. They also subscribe to the
 * four click events to act on the user's choice. When the label changes its own height while
 * painting, its SizeChanged handler moves three of the buttons so they stay just below the text.
 */
using IMPP.Client.Business.ResourceManage;
using System;
using IMPP.UI.SkinControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.vnc.ui
{
    public class UCVncPanel : UserControl
    {
        private IContainer components;
        private Panel panel1;
        private SkinButton btnRefuse;
        private SkinButton btnAccept;
        private SkinButton btnDisconnect;
        private SkinButton btnCancel;
        private MyLabel label1;
        private PictureBox pictureBox1;

        public UCVncPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each event takes no arguments; a click with no subscriber does nothing.
        /// </summary>
        public event CancelHandler Cancel_Clicked;
        public event AcceptHandler Accept_Clicked;
        public event RefuseHandler Refuse_Clicked;
        public event DisconnectHandler Disconnect_Clicked;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel_Clicked != null)
            {
                Cancel_Clicked();
            }
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            if (Refuse_Clicked != null)
            {
                Refuse_Clicked();
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (Accept_Clicked != null)
            {
                Accept_Clicked();
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (Disconnect_Clicked != null)
            {
                Disconnect_Clicked();
            }
        }

        /// <summary>
        /// state selects one of ten layouts, and values outside 1 to 10 leave the panel as it was.
        /// Accept and Refuse show together for 1 and 6, Disconnect for 4, 7 and 8, Cancel for 5 and
        /// 9, and no button for 2, 3 and 10. uname is put into the message for every state except
        /// 2.
        /// </summary>
        public void setPanelState(int state, string uname)
        {
            switch (state)
            {
                case 1:
                    label1.Text = uname + "邀请你连接至其计算机使用远程协助，请选择接受或拒绝该邀请。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = true;
                    btnRefuse.Visible = true;
                    break;
                // With no button visible in this state, the user has nothing to click until the
                // caller sets another state.
                case 2:
                    label1.Text = "正在启动远程协助。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                case 3:
                    label1.Text = "你正在等待" + uname + "连接到你的电脑。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                // States 4 and 8 produce the same text and the same buttons.
                case 4:
                    label1.Text = "你正在控制" + uname + "的电脑。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = true;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                case 5:
                    label1.Text = "你正在请求控制" + uname + "的电脑。";
                    btnCancel.Visible = true;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                case 6:
                    label1.Text = uname + "请求控制你的电脑，请选择接受或拒绝该请求。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = true;
                    btnRefuse.Visible = true;
                    break;
                case 7:
                    label1.Text = uname + "正在控制你的电脑。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = true;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    // Only state 7 changes the picture, and no state sets it back.
                    pictureBox1.Image = ResManager<Image>.Resource("vncicon");
                    break;
                case 8:
                    label1.Text = "你正在控制" + uname + "的电脑。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = true;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                case 9:
                    label1.Text = "你正在邀请" + uname + "控制你的电脑，请等待回应。";
                    btnCancel.Visible = true;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
                case 10:
                    label1.Text = "你正在等待连接到" + uname + "的电脑。";
                    btnCancel.Visible = false;
                    btnDisconnect.Visible = false;
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Keeps Accept, Refuse and Disconnect 5px under the label's bottom edge; with the label at
        /// y 176, a height of 66 puts them at 247. Cancel is not moved and stays at its designer
        /// position.
        /// </summary>
        private void label1_SizeChanged(object sender, EventArgs e)
        {
            btnAccept.Location = new Point(btnAccept.Location.X, label1.Location.Y + label1.Size.Height + 5);
            btnRefuse.Location = new Point(btnRefuse.Location.X, label1.Location.Y + label1.Size.Height + 5);
            btnDisconnect.Location = new Point(btnDisconnect.Location.X, label1.Location.Y + label1.Size.Height + 5);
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
        /// All buttons start hidden except Cancel, which keeps its default visibility until
        /// setPanelState runs. Disconnect and Cancel share one spot, which works because no state
        /// shows both. The label is created with this control's component container, so Dispose
        /// above disposes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVncPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRefuse = new SkinButton();
            this.btnAccept = new SkinButton();
            this.btnDisconnect = new SkinButton();
            this.btnCancel = new SkinButton();
            this.label1 = new MyLabel(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnRefuse);
            this.panel1.Controls.Add(this.btnAccept);
            this.panel1.Controls.Add(this.btnDisconnect);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(169, 363);
            this.panel1.TabIndex = 0;
            this.btnRefuse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefuse.BackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnRefuse.DownBack = null;
            this.btnRefuse.DrawNarrowImage = null;
            this.btnRefuse.DrawNarrowText = null;
            this.btnRefuse.DrawRightCircle = false;
            this.btnRefuse.DrawRightCircleText = null;
            this.btnRefuse.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnRefuse.EnableMouse = null;
            this.btnRefuse.ForeColor = System.Drawing.Color.Black;
            this.btnRefuse.IsShowToolText = false;
            this.btnRefuse.IsToolText = null;
            this.btnRefuse.Location = new System.Drawing.Point(86, 249);
            this.btnRefuse.MouseBack = null;
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.NormlBack = null;
            this.btnRefuse.Size = new System.Drawing.Size(60, 26);
            this.btnRefuse.TabIndex = 11;
            this.btnRefuse.Text = "拒绝";
            this.btnRefuse.UseCompatibleTextRendering = true;
            this.btnRefuse.UseVisualStyleBackColor = false;
            this.btnRefuse.Visible = false;
            this.btnRefuse.Click += new System.EventHandler(this.btnRefuse_Click);
            this.btnAccept.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnAccept.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnAccept.DownBack = ((System.Drawing.Image)(resources.GetObject("btnAccept.DownBack")));
            this.btnAccept.DrawNarrowImage = null;
            this.btnAccept.DrawNarrowText = null;
            this.btnAccept.DrawRightCircle = false;
            this.btnAccept.DrawRightCircleText = null;
            this.btnAccept.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnAccept.EnableMouse = null;
            this.btnAccept.ForeColor = System.Drawing.Color.Black;
            this.btnAccept.IsShowToolText = false;
            this.btnAccept.IsToolText = null;
            this.btnAccept.Location = new System.Drawing.Point(15, 249);
            this.btnAccept.MouseBack = null;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.NormlBack = null;
            this.btnAccept.Size = new System.Drawing.Size(60, 26);
            this.btnAccept.TabIndex = 10;
            this.btnAccept.Text = "接受";
            this.btnAccept.UseCompatibleTextRendering = true;
            this.btnAccept.UseVisualStyleBackColor = false;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            this.btnDisconnect.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDisconnect.BackColor = System.Drawing.Color.Transparent;
            this.btnDisconnect.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnDisconnect.DownBack = null;
            this.btnDisconnect.DrawNarrowImage = null;
            this.btnDisconnect.DrawNarrowText = null;
            this.btnDisconnect.DrawRightCircle = false;
            this.btnDisconnect.DrawRightCircleText = null;
            this.btnDisconnect.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnDisconnect.EnableMouse = null;
            this.btnDisconnect.ForeColor = System.Drawing.Color.Black;
            this.btnDisconnect.IsShowToolText = false;
            this.btnDisconnect.IsToolText = null;
            this.btnDisconnect.Location = new System.Drawing.Point(50, 249);
            this.btnDisconnect.MouseBack = null;
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.NormlBack = null;
            this.btnDisconnect.Size = new System.Drawing.Size(60, 26);
            this.btnDisconnect.TabIndex = 9;
            this.btnDisconnect.Text = "断开";
            this.btnDisconnect.UseCompatibleTextRendering = true;
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Visible = false;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.btnCancel.DownBack = null;
            this.btnCancel.DrawNarrowImage = null;
            this.btnCancel.DrawNarrowText = null;
            this.btnCancel.DrawRightCircle = false;
            this.btnCancel.DrawRightCircleText = null;
            this.btnCancel.DrawType = IMPP.UI.SkinControl.DrawStyle.Img;
            this.btnCancel.EnableMouse = null;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.IsShowToolText = false;
            this.btnCancel.IsToolText = null;
            this.btnCancel.Location = new System.Drawing.Point(50, 249);
            this.btnCancel.MouseBack = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormlBack = null;
            this.btnCancel.Size = new System.Drawing.Size(60, 26);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.LineDistance = 5;
            this.label1.Location = new System.Drawing.Point(16, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 67);
            this.label1.TabIndex = 7;
            this.label1.Text = "你正在邀请对方进行远程协助，请等待回应...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.SizeChanged += new System.EventHandler(this.label1_SizeChanged);
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(169, 161);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "UCVncPanel";
            this.Size = new System.Drawing.Size(169, 363);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
