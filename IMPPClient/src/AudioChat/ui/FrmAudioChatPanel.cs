/*
 * Window that hosts one UCAudioChat control filling its client area. The constructor passes the
 * other user's JID to the control, and getPanel exposes the control so the session can set its
 * states and wire its button events.
 */
using IMPP.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.AudioChat.ui
{
    public class FrmAudioChatPanel :CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;
        private UCAudioChat ucAudioChat1;

        public FrmAudioChatPanel(string otherJID)
        {
            InitializeComponent();
            this.BackColor = IMPPManager.SessionColor;
            ucAudioChat1.init(otherJID);
        }

        public UCAudioChat getPanel()
        {
            return ucAudioChat1;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucAudioChat1 = new IMPP.Client.AudioChat.ui.UCAudioChat();
            this.SuspendLayout();
            // 
            // ucAudioChat1
            // 
            this.ucAudioChat1.BackColor = System.Drawing.Color.Transparent;
            this.ucAudioChat1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAudioChat1.Location = new System.Drawing.Point(1, 30);
            this.ucAudioChat1.Name = "ucAudioChat1";
            this.ucAudioChat1.Size = new System.Drawing.Size(150, 365);
            this.ucAudioChat1.TabIndex = 0;
            // 
            // FrmAudioChatPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderPalace = null;
            this.ClientSize = new System.Drawing.Size(152, 396);
            this.Controls.Add(this.ucAudioChat1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAudioChatPanel";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.Text = "音频";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
