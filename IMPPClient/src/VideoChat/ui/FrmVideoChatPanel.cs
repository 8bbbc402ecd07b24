using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.AudioChat.ui;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.UIInterface.Base
{
    /// <summary>
    /// 视频会话面板的状态：DealingState_New 收到对方的邀请（接受、拒绝），DealingState_Talking 已向对方发出邀请（取消）
    /// </summary>
    public enum DealPanelState
    {
        DealingState_New,
        DealingState_Talking
    }
}

namespace IMPP.Client.VideoChat.ui
{
    using IMPP.Client.UIInterface.Base;

    /// <summary>
    /// 聊天窗口里的视频会话页：等待对方应答或由本人应答邀请。接通后的通话在 FrmVideoChat 窗口中进行。
    /// </summary>
    public class FrmVideoChatPanel : CCSkinMain
    {
        private UCVideoChatPanel ucVideoChatPanel1;

        public FrmVideoChatPanel()
        {
            this.ucVideoChatPanel1 = new UCVideoChatPanel();
            this.SuspendLayout();
            this.ucVideoChatPanel1.Dock = DockStyle.Fill;
            this.ucVideoChatPanel1.Name = "ucVideoChatPanel1";
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(152, 396);
            this.Controls.Add(this.ucVideoChatPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVideoChatPanel";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.Text = "视频";
            this.ResumeLayout(false);
            this.BackColor = IMPPManager.SessionColor;
        }

        public UCVideoChatPanel getPanel()
        {
            return ucVideoChatPanel1;
        }
    }

    /// <summary>
    /// 视频会话页的内容：提示文字与按当前状态显示的按钮
    /// </summary>
    public class UCVideoChatPanel : UserControl
    {
        private readonly SkinLabel slab_Message = new SkinLabel();
        private readonly SkinButton btnAccept = new SkinButton();
        private readonly SkinButton btnRefuse = new SkinButton();
        private readonly SkinButton btnCancel = new SkinButton();

        public event AcceptHandler Accept_Clicked;
        public event RefuseHandler Refuse_Clicked;
        public event CancelHandler Cancel_Clicked;

        public UCVideoChatPanel()
        {
            this.SuspendLayout();
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = Color.Transparent;
            this.slab_Message.Location = new Point(10, 40);
            this.slab_Message.Name = "slab_Message";
            Button(this.btnAccept, "btnAccept", "接受", new Point(8, 170), (s, e) => { if (Accept_Clicked != null) Accept_Clicked(); });
            Button(this.btnRefuse, "btnRefuse", "拒绝", new Point(84, 170), (s, e) => { if (Refuse_Clicked != null) Refuse_Clicked(); });
            Button(this.btnCancel, "btnCancel", "取消", new Point(44, 170), (s, e) => { if (Cancel_Clicked != null) Cancel_Clicked(); });
            this.Controls.Add(this.slab_Message);
            this.Name = "UCVideoChatPanel";
            this.Size = new Size(163, 365);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Button(SkinButton button, string name, string text, Point location, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.Location = location;
            button.Size = new Size(70, 24);
            button.Visible = false;
            button.Click += click;
            this.Controls.Add(button);
        }

        /// <summary>
        /// 设置显示的状态（uname 不显示，与音频面板相同）
        /// </summary>
        public void setPanelState(DealPanelState state, string uname)
        {
            switch (state)
            {
                case DealPanelState.DealingState_New:
                    slab_Message.Text = "对方邀请你视频通话";
                    btnAccept.Visible = true;
                    btnRefuse.Visible = true;
                    btnCancel.Visible = false;
                    break;
                case DealPanelState.DealingState_Talking:
                    slab_Message.Text = "你邀请对方视频通话";
                    btnAccept.Visible = false;
                    btnRefuse.Visible = false;
                    btnCancel.Visible = true;
                    break;
            }
        }
    }
}
