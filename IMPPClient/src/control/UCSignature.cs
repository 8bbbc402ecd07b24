using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI.SkinControl;

namespace IMPP.Client.control
{
    /// <summary>
    /// 主界面姓名下的个性签名（用户扩展信息中保存的签名），过长时截断并以提示显示全文
    /// </summary>
    public class UCSignature : UserControl
    {
        private readonly SkinLabel lblSignature = new SkinLabel();
        private readonly ToolTip toolTip = new ToolTip();

        public UCSignature()
        {
            lblSignature.AutoSize = false;
            lblSignature.Dock = DockStyle.Fill;
            lblSignature.BackColor = Color.Transparent;
            lblSignature.ForeColor = Color.FromArgb(102, 102, 102);
            lblSignature.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(lblSignature);
            this.VisibleChanged += new EventHandler(UCSignature_VisibleChanged);
        }

        /// <summary>
        /// 无签名权限时隐藏
        /// </summary>
        public void HideControl()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(HideControl));
                return;
            }
            this.Visible = false;
            this.Enabled = false;
        }

        private void UCSignature_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            // HideControl 之后延迟显示也不再出现
            if (!this.Enabled)
            {
                this.Visible = false;
                return;
            }
            UserInfo user = IMPPManager.Instance.UserInfo;
            string signature = user == null ? string.Empty : user.GetExpansion(UserInfoExpansionType.IDCardNo);
            lblSignature.Text = UtilsText.CapturePersonName(signature, 24);
            toolTip.SetToolTip(lblSignature, string.IsNullOrEmpty(signature) ? null : "个性签名:" + signature);
        }
    }
}
