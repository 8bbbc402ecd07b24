/*
 * Dialog shown when the device in use differs from the authenticated one. Its button passes the
 * phone number, name fields and device code to a WinSMS dialog, hides itself while that dialog
 * runs modally, and closes afterwards. Without a phone number it reports failure and closes
 * instead.
 */
using System;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client
{
    /// <summary>
    /// 认证窗体
    /// </summary>
    public partial class ModifyAuth : CCSkinMain
    {
        /// <summary>
        /// Set only by the one-argument constructor. The parameterless constructor leaves it null,
        /// which sends the button down the failure path.
        /// </summary>
        public string PhoneNum { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ModifyAuth()
        {
            InitializeComponent();
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Load += new EventHandler(ModifyAuth_Load);
        }

        void ModifyAuth_Load(object sender, EventArgs e)
        {
        }

        public ModifyAuth(string phoneNum)
            : this()
        {
            PhoneNum = phoneNum;
        }

        /// <summary>
        /// 获取或者设置姓名
        /// </summary>
        public string CN { get; set; }

        /// <summary>
        /// 获取或者设置公司编号
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 获取或者设置设备编码
        /// </summary>
        public string DeviceCode { get; set; }



        private void skinbBtnModify_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(PhoneNum))
            {
                MessageBoxEx.Show("该帐号未绑定手机号，认证失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }
            WinSMS winSms = new WinSMS(PhoneNum);
            winSms.CN = CN;
            winSms.OrgId = OrgId;
            winSms.DeviceCode = DeviceCode;
            winSms.StartPosition = FormStartPosition.CenterParent;
            winSms.TopMost = true;

            // The form is hidden rather than closed so it can still own the modal SMS dialog.
            // Close runs only after ShowDialog returns.
            this.Visible = false;
            winSms.ShowDialog(this);
            this.Close();
        }

    }



}
