/*
 * Runs a phone verification dialog that binds this device through DeviceBindService. On Load it
 * requests an SMS code on a background task and starts a one-second countdown that keeps the
 * resend button disabled. The code box shows a grey hint until focused, and the OK button is
 * enabled only while it holds digits. A successful bind shows a notice, raises the static
 * BindSuccess callback and closes the form after the close timer fires. Both timers are WinForms
 * timers, so their ticks run on the UI thread.
 */
using System;
using System.Windows.Forms;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Drawing;

namespace IMPP.Client
{
    public partial class WinSMS : CCSkinMain
    {
        /// <summary>
        /// Countdown timer: ticks once a second and re-enables the resend button when
        /// _resendInterval reaches zero.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// One-shot timer that closes the form _tipCloseInterval ms after a successful bind.
        /// </summary>
        private Timer _closeTimer;
        /// <summary>
        /// Static, so it is shared by every instance; it is invoked on the UI thread after a
        /// successful bind.
        /// </summary>
        public static Action BindSuccess;
        private int _resendInterval = 60;
        /// <summary>
        /// Milliseconds; used by both the close timer and the error-label timer.
        /// </summary>
        private int _tipCloseInterval = 2000;
        /// <summary>
        /// Hint text placed in the code box; the handlers compare against it to tell the hint from
        /// real input.
        /// </summary>
        private string _tipMessage = "输入验证码";
        private DeviceBindService _bindService;
        private Color _enableColor = ColorTranslator.FromHtml("#333333");
        private Color _tipColor = ColorTranslator.FromHtml("#cccccc");


        public string PhoneNum { get; set; }
        public string CN { get; set; }
        public string OrgId { get; set; }
        public string DeviceCode { get; set; }
        public DeviceBindModel BindModel { get; set; }

        /// <summary>
        /// InitializeComponent must run first, because the Init methods below set properties and
        /// events on the controls it creates.
        /// </summary>
        public WinSMS()
        {
            InitializeComponent();
            this.Load += new EventHandler(WinSMS_Load);
            this.FormClosing += WinSMS_FormClosing;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            InitTimer();
            InitCloseTimer();
            InitInputControl();
        }

        private void SetTipColor()
        {
            skinTextBoxCode.ForeColor = _tipColor;
        }

        private void SetCodeColor()
        {
            skinTextBoxCode.ForeColor = _enableColor;
        }

        private void InitInputControl()
        {
            skinTextBoxCode.Text = _tipMessage;
            SetTipColor();
            skinTextBoxCode.GotFocus += skinTextBoxCode_GotFocus;
            skinTextBoxCode.LostFocus += skinTextBoxCode_LostFocus;
            skinTextBoxCode.TextChanged += skinTextBoxCode_TextChanged;
            skinTextBoxCode.KeyPress += skinTextBoxCode_KeyPress;
        }

        /// <summary>
        /// Rejects every key except digits, '.', backspace (8) and the control codes 3, 22, 24 and
        /// 26, so pasted or typed text can still hold non-digits that TextChanged strips.
        /// </summary>
        void skinTextBoxCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 3 && e.KeyChar != 22 &&
                e.KeyChar != 24 && e.KeyChar != 26)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Filters the box to its first run of digits and toggles OK; for example "12a34" becomes
        /// "12", and text with no digits becomes empty and disables OK.
        /// </summary>
        void skinTextBoxCode_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(skinTextBoxCode.Text) ||
                skinTextBoxCode.Text.Trim() == _tipMessage)
            {
                SetOkUnenable();
                return;
            }
            else
            {
                var str = skinTextBoxCode.Text;
                var str2 = "[\\d]+";
                // Assigning Text can raise TextChanged again; on that pass the value is already
                // all digits, so it is kept.
                this.skinTextBoxCode.Text =Regex.Match(str, str2).Value;
            }

            if (string.IsNullOrWhiteSpace(skinTextBoxCode.Text) ||
                skinTextBoxCode.Text.Trim() == _tipMessage)
            {
                SetOkUnenable();
                return;
            }

            SetOkEnable();
        }

        private void SetOkEnable()
        {
            skinBtnOK.Enabled = true;
            skinBtnOK.ForeColor = _enableColor;
        }

        private void SetOkUnenable()
        {
            skinBtnOK.Enabled = false;
            skinBtnOK.ForeColor = _tipColor;
        }

        /// <summary>
        /// Puts the hint back when the box is left empty, so the hint and its grey color always
        /// appear together.
        /// </summary>
        private void skinTextBoxCode_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(skinTextBoxCode.Text))
            {
                SetTipColor();
                skinTextBoxCode.Text = _tipMessage;
            }
        }

        /// <summary>
        /// Clears only the hint text, so a code the user already typed is kept when focus returns.
        /// </summary>
        private void skinTextBoxCode_GotFocus(object sender, EventArgs e)
        {
            if (skinTextBoxCode.Text.Trim() == _tipMessage)
            {
                skinTextBoxCode.Text = string.Empty;
            }
            SetCodeColor();
        }

        /// <summary>
        /// Stops both timers so no tick runs against a form that is closing.
        /// </summary>
        void WinSMS_FormClosing(object sender, FormClosingEventArgs e)
        {
            _timer.Stop();
            _closeTimer.Stop();
        }

        /// <summary>
        /// The label text, bind model and service must exist before the background send starts,
        /// since SendCode uses _bindService. If sending fails, the task marshals Close back to the
        /// UI thread.
        /// </summary>
        void WinSMS_Load(object sender, EventArgs e)
        {
            skinLabelTip.Text = string.Format("我们已经给您的手机 {0} 发送了一条短信验证码", GetPartHidePhoneNum(PhoneNum));
            StartTimer();
            // Fills the {0} placeholder set in the designer text with the close delay in seconds.
            skinLabelFeedBackMsg.Text = string.Format(skinLabelFeedBackMsg.Text, GetCloseIntervalMinute());
            InitBindModel();
            _bindService = new DeviceBindService(Config.GetGateWayAddress());
            Task.Factory.StartNew(() =>
            {
                var success = SendCode();
                if (!success)
                {
                    Invoke(new Action(() =>
                    {
                        Close();
                    }));
                }
            });
        }

        /// <summary>
        /// Keeps the first three characters and everything from index 7, putting four asterisks in
        /// place of characters 3 to 6; an 11-character number becomes 3 + 4 + 4 characters.
        /// </summary>
        private string GetPartHidePhoneNum(string phoneNum)
        {
            if (string.IsNullOrWhiteSpace(phoneNum))
            {
                return "未找到电话号码";
            }
            return phoneNum.Substring(0, 3) + "****" + phoneNum.Substring(7);
        }

        private void InitBindModel()
        {
            BindModel = new DeviceBindModel();
            BindModel.CN = CN;
            BindModel.OrgId = OrgId;
            BindModel.DeviceCode = DeviceCode;
            BindModel.DeviceName = BindInfoHelper.GetComputerName();
            BindModel.DeviceType = BindInfoHelper.GetCpuID();
            BindModel.DeviceVer = BindInfoHelper.GetSystemType();
        }

        /// <summary>
        /// Converts the millisecond delay to whole seconds: 2000 gives 2.
        /// </summary>
        private int GetCloseIntervalMinute()
        {
            return _tipCloseInterval / 1000;
        }

        /// <summary>
        /// Chains to the default constructor and then sets PhoneNum, which Load reads to build the
        /// tip text.
        /// </summary>
        public WinSMS(string phoneNum)
            : this()
        {
            PhoneNum = phoneNum;
        }

        /// <summary>
        /// Runs BindDevice on the UI thread. On success it locks the input, stops the countdown and
        /// shows the notice, then starts the close timer.
        /// </summary>
        private void skinBtnOK_Click(object sender, EventArgs e)
        {
            var success = BindDevice();
            if (success)
            {
                skinBtnOK.Enabled = false;
                skinTextBoxCode.Enabled = false;
                _timer.Stop();
                skinLabelFeedBackMsg.Visible = true;
                _closeTimer.Start();
                if (BindSuccess != null)
                {
                    BindSuccess.Invoke();
                }
            }
        }

        private void skinBtnResend_Click(object sender, EventArgs e)
        {
            var success = SendCode();
            if (success)
            {
                StartTimer();
            }
        }

        /// <summary>
        /// Called both from the Load task and from the resend click. Invoke lets the message boxes
        /// show from either thread. Returns false on a false service result or on any exception,
        /// after logging and showing a message.
        /// </summary>
        private bool SendCode()
        {
            var success = false;
            try
            {
                success = _bindService.SendCode(CN, OrgId);
                if (!success)
                {
                    Invoke(new Action(() =>
                    {
                        MessageBoxEx.Show("发送验证码失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                return success;
            }
            catch (RequestException rex)
            {
                Loger.Error(rex);
                Invoke(new Action(() =>
                {
                    MessageBoxEx.Show(rex.ErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                Invoke(new Action(() =>
                {
                    MessageBoxEx.Show("发送验证码发生错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }

            return success;
        }

        /// <summary>
        /// Takes the trimmed code from the box. Returns false on any exception: a ResultException
        /// shows its message under the OK button, and any other error is logged and shown in a
        /// message box.
        /// </summary>
        private bool BindDevice()
        {
            var success = false;

            try
            {
                BindModel.Code = skinTextBoxCode.Text.Trim();
                success = _bindService.BindDevice(BindModel);
            }
            catch (ResultException rex)
            {
                // Code "1002" gets the fixed wrong-code text instead of the server's message.
                if (rex.Code == "1002")
                {
                    ShowCodeErrorMsg("您的验证码有误，请核实");
                }
                else
                {
                    ShowCodeErrorMsg(rex.Msg);
                }

            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                MessageBoxEx.Show("绑定失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

        private void InitTimer()
        {
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Tick += _timer_Tick;
        }

        private void InitCloseTimer()
        {
            _closeTimer = new Timer();
            _closeTimer.Interval = _tipCloseInterval;
            _closeTimer.Tick += (s, e) =>
            {
                _closeTimer.Stop();
                Close();
            };
        }

        /// <summary>
        /// Starting from 60, the first tick shows 59; after the 60th tick the text switches to the
        /// plain resend label and the button is enabled.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            _resendInterval--;
            skinBtnResend.Text = string.Format("{0}s后重新发送", _resendInterval);
            if (_resendInterval <= 0)
            {
                skinBtnResend.Text = "重新发送";
                _timer.Stop();
                SetResendEnable();
            }
        }

        /// <summary>
        /// Resets the count to 60 on each send, so a resend restarts the full wait.
        /// </summary>
        private void StartTimer()
        {
            _resendInterval = 60;
            SetResendUnenable();
            _timer.Start();
        }

        private void SetResendUnenable()
        {
            skinBtnResend.Enabled = false;
            skinBtnResend.ForeColor = _tipColor;
        }

        private void SetResendEnable()
        {
            skinBtnResend.Enabled = true;
            skinBtnResend.ForeColor = _enableColor;
        }

        /// <summary>
        /// Each call creates its own timer, which hides the label after _tipCloseInterval ms and
        /// then stops itself.
        /// </summary>
        private void ShowCodeErrorMsg(string msg)
        {
            lblCodeError.Text = msg;
            lblCodeError.Visible = true;
            Timer errorShowTimer = new Timer();
            errorShowTimer.Interval = _tipCloseInterval;
            errorShowTimer.Tick += (s, e) =>
            {
                lblCodeError.Visible = false;
                errorShowTimer.Stop();
            };
            errorShowTimer.Start();
        }
    }
}
