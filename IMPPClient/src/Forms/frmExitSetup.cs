using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// 关闭主窗口时的提示：隐藏到通知区域或退出程序；勾选“不再提示”时把选择存入系统设置，以后直接按它处理
    /// </summary>
    public class frmExitSetup : CCSkinMain
    {
        private SkinLabel lblTip;
        private SkinRadioButton rbtnHide;
        private SkinRadioButton rbtnExit;
        private SkinCheckBox chkNoPrompt;
        private SkinButton btnOK;
        private SkinButton btnCancel;

        /// <summary>
        /// 选择了隐藏到通知区域（不退出）
        /// </summary>
        public bool isClosed { get; private set; }

        public frmExitSetup()
        {
            InitializeComponent();
            ConfigSystemModel settings = ConfigSystemManager.GetSettingsInstance;
            rbtnHide.Checked = settings.IsExitPallet;
            rbtnExit.Checked = !settings.IsExitPallet;
        }

        private void InitializeComponent()
        {
            this.lblTip = new SkinLabel();
            this.rbtnHide = new SkinRadioButton();
            this.rbtnExit = new SkinRadioButton();
            this.chkNoPrompt = new SkinCheckBox();
            this.btnOK = new SkinButton();
            this.btnCancel = new SkinButton();
            this.SuspendLayout();

            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = Color.Transparent;
            this.lblTip.Location = new Point(20, 40);
            this.lblTip.Text = "您点击了关闭按钮，您是想：";

            this.rbtnHide.AutoSize = true;
            this.rbtnHide.BackColor = Color.Transparent;
            this.rbtnHide.Location = new Point(36, 66);
            this.rbtnHide.Text = "隐藏到通知区域，不退出程序";

            this.rbtnExit.AutoSize = true;
            this.rbtnExit.BackColor = Color.Transparent;
            this.rbtnExit.Location = new Point(36, 92);
            this.rbtnExit.Text = "退出程序";

            this.chkNoPrompt.AutoSize = true;
            this.chkNoPrompt.BackColor = Color.Transparent;
            this.chkNoPrompt.Location = new Point(20, 130);
            this.chkNoPrompt.Text = "不再提示";

            this.btnOK.Location = new Point(150, 126);
            this.btnOK.Size = new Size(70, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(228, 126);
            this.btnCancel.Size = new Size(70, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(316, 168);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.rbtnHide);
            this.Controls.Add(this.rbtnExit);
            this.Controls.Add(this.chkNoPrompt);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CanResize = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmExitSetup";
            this.Text = "关闭提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            isClosed = rbtnHide.Checked;
            if (chkNoPrompt.Checked)
            {
                ConfigSystemModel settings = ConfigSystemManager.GetSettingsInstance;
                settings.IsExitPromptBox = false;
                settings.IsExitPallet = rbtnHide.Checked;
                ConfigSystemManager.SaveSettings(settings, true);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
