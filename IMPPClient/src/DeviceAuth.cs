/*
 * Dialog that asks the user to verify this device by SMS: on load it shows the account's phone
 * number partly masked, and the button hands PhoneNum, CN, OrgId and DeviceCode on to a WinSMS
 * dialog. These properties must be set before the form is shown, because Load and the click
 * handler read them at that point. The form hides while the SMS dialog is modal and closes when it
 * returns.
 */
using IMPP.UI;
using System;
using System.Windows.Forms;

namespace IMPP.Client
{
    /// <summary>
    /// 设备认证
    /// </summary>
    public partial class DeviceAuth : CCSkinMain
    {
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNum { get; set; }

        /// <summary>
        /// 帐号
        /// </summary>
        public string CN { get; set; }
        /// <summary>
        /// 域
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        public string DeviceCode { get; set; }

        public DeviceAuth()
        {
            InitializeComponent();
            this.Load += DeviceAuth_Load;

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        void DeviceAuth_Load(object sender, EventArgs e)
        {
            skinLabelPhoneNum.Text = GetPartHidePhoneNum(PhoneNum);
        }

        /// <summary>
        /// 手机号部分隐藏
        /// </summary>
        /// <param name="phoneNum"></param>
        private string GetPartHidePhoneNum(string phoneNum)
        {
            if (string.IsNullOrWhiteSpace(phoneNum))
            {
                return "未找到电话号码";
            }

            // Numbers shorter than 7 characters are shown unmasked, since Substring(7) would throw
            // for them.
            if (phoneNum.Length < 7)
                return phoneNum;
            // Keeps the first three characters and everything from the eighth on, replacing
            // characters four to seven with four asterisks: 13812345678 becomes 138****5678.
            return phoneNum.Substring(0, 3) + "****" + phoneNum.Substring(7);
        }

        public DeviceAuth(string phoneNum)
            : this()
        {
            this.PhoneNum = phoneNum;
        }

        /// <summary>
        /// 进入认证
        /// </summary>
        private void skinBtnAuth_Click(object sender, EventArgs e)
        {
            // With no phone number there is nowhere to send a code, so the user is told and the
            // form closes without opening WinSMS.
            if (string.IsNullOrEmpty(this.PhoneNum))
            {
                MessageBoxEx.Show("该帐号未绑定手机号，认证失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close(); return;
            }

            var sms = new WinSMS(this.PhoneNum);
            sms.CN = CN;
            sms.OrgId = OrgId;
            sms.DeviceCode = DeviceCode;
            sms.StartPosition = FormStartPosition.CenterParent;
            sms.TopMost = true;
            // Hidden rather than closed so it can still own the modal SMS dialog; Close runs after
            // ShowDialog returns, whatever the SMS outcome.
            this.Visible = false;
            sms.ShowDialog(this);
            this.Close();
        }
    }
}
