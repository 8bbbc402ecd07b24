/*
 * Loads the saved client settings into this settings form's controls when the form loads. The Load
 * handler reads one ConfigSystemModel from ConfigSystemManager and maps its values onto
 * checkboxes, radio pairs, combo boxes and text boxes. It checks the auto-run box against the
 * registry, builds a four-row sound table in _dt, and sets panel visibility from
 * Config.BaseConfig. The camera list and volume sliders are filled later: a BackgroundWorker
 * receives the same settings object, and its DoWork handler marshals back to the UI thread before
 * it touches any control. CreateParams adds an extended window style to the form.
 */
using IMPP.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IMPP.ServiceBase;
using IMPP.Common;
using Microsoft.Win32;
using System.IO;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.VideoChat;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Helper.Config;

namespace IMPP.Client.Forms
{
    public partial class frmSettings : CCSkinMain
    {

        #region 字段

        private OpenFormLocation _frmLocation;
        private UserInfo _userInfo;
        private frmMain _frmmain;
        private bool _showInTaskbarFlag = false;
        private Thread _star;
        private int _personMsgShow;
        private int _addContactType;
        private int _addGroupType;
        private ScrollBarHelper _scrollBarHelper = new ScrollBarHelper();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage2;
        private SkinTabControl skinTabControl1;
        private SkinPanel skinPanel1;
        private SkinButton btnClose;
        private SkinButton btnSave;
        private SkinNumericUpDown txtLeaveStatusTime;
        private SkinLabel skinLabel8;
        private SkinCheckBox cBoxLeaveStatusEnable;
        private SkinRadioButton cBoxExitSet;
        private SkinRadioButton cBoxExitWindow;
        private SkinLabel skinLabel7;
        private SkinCheckBox cBoxExitPromptBox;
        private SkinLabel skinLabel6;
        private SkinLabel skinlblEnterSet;
        private SkinCheckBox cBoxShowWorkbench;
        private SkinCheckBox cBoxWinAutoRun;
        private SkinCheckBox cBoxAutoLogin;
        private SkinCheckBox cBoxMinHide;
        private SkinComboBox coboxState;
        private SkinWaterTextBox txtSendFilePath;
        private SkinCheckBox cBoxSendFileConf;
        private SkinLabel skinLabel4;
        private SkinTextBox txtSendFileSize;
        private SkinLabel skinLabel3;
        private SkinButton btnManageDirectory;
        private SkinButton btnChangeDirectory;
        private SkinLabel skinLabel10;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private SkinCheckBox chk_All;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private SkinButton skinSystemSound;
        private SkinButton skinGroupSound;
        private SkinButton skinPersonSound;
        private SkinButton skinButton6;
        private SkinButton skinButton5;
        private SkinButton skinButton4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private SkinButton skinButton3;
        private SkinButton skinButton2;
        private SkinButton skinButton1;
        private System.Windows.Forms.Label lblHidePerson;
        private System.Windows.Forms.Label lblHideSystem;
        private System.Windows.Forms.Label lblHideGroup;
        private System.Windows.Forms.TabPage tabPage6;
        private SkinTrackBar trackSpeaker;
        private SkinTrackBar trackMic;
        private SkinComboBox cmbCameraDevice;
        private System.Windows.Forms.Label label23;
        private SkinPictureBox skinPictureBox2;
        private SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.Label label22;
        private SkinButton skinButton10;
        private SkinButton skinAudioVideoSound;
        private SkinButton skinButton12;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblHideAudioVideo;
        private SkinLabel skinlblPanelSet;
        private SkinLabel skinlblStateSet;
        private SkinComboBox coboxEnterState;
        private SkinLabel skinLabel1;
        private SkinPanel skinPanel2;
        private SkinLabel skinlblCutScreen;
        private SkinLabel skinlblGetMessage;
        private SkinLabel skinlblLockSystem;
        private SkinPanel skinPanel3;
        private SkinLabel skinLabel21;
        private SkinRadioButton rbtnScreenShotHotKey2;
        private SkinRadioButton rbtnScreenShotHotKey;
        private SkinComboBox comBoxScreenShotHotKey;
        private SkinLabel skinLabel11;
        private SkinPanel skinPanel4;
        private SkinLabel skinLabel22;
        private SkinComboBox comBoxMegShotHotKey;
        private SkinLabel skinLabel14;
        private SkinPanel skinPanel5;
        private SkinLabel skinLabel23;
        private SkinComboBox comBoxLockShotHotKey;
        private SkinLabel skinLabel16;
        private SkinLabel skinlblSoundSet;
        private SkinWaterTextBox skinTxtPerson;
        private SkinWaterTextBox skinTxtSystem;
        private SkinWaterTextBox skinTxtAudioVideo;
        private SkinWaterTextBox skinTxtGroup;
        private SkinLabel skinlblSetFile;
        private SkinLabel skinlblScreen;
        private SkinLabel skinlblSound;
        private SkinLabel labMessage;
        private System.Windows.Forms.TabPage tabPage7;
        private SkinLabel skinLabel9;
        private SkinLabel skinLabel5;
        private SkinLabel skinLblLoadContacts;
        private SkinPanel skinPanel9;
        private SkinPanel skinPanel8;
        private SkinPanel skinPanel7;
        private System.Windows.Forms.Label label17;
        private SkinWaterTextBox BaseText;
        private SkinRadioButton rbtnRecMsgReminder;
        private SkinRadioButton rbtnRecMsgPopup;
        private SkinRadioButton rbtnNeedCheckingGroup;
        private SkinRadioButton rbtnPermitAny;
        private SkinRadioButton rbtnPermitAnybody;
        private SkinRadioButton rbtnNeedChecking;
        private SkinRadioButton rbtnRecMsgShowNum;
        private SkinPanel skinPanel6;
        private SkinLabel skinLabel13;
        private SkinLabel skinLabel12;
        private SkinPanel skinPanel12;
        private SkinPanel skinPanel11;
        private SkinRadioButton BtnRecMsgShowNum;
        private SkinRadioButton BtnRecMsgReminder;
        private SkinRadioButton BtnRecMsgPopup;
        private SkinRadioButton BtnNeedCheckingGroup;
        private SkinRadioButton BtnPermitAny;
        private System.Windows.Forms.Label label1;
        private SkinPanel skinPanel10;
        private SkinRadioButton BtnNeedChecking;
        private SkinRadioButton BtnPermitAnybody;
        private SkinLabel sknLblLoadContacts;
        private SkinCheckBox cBoxRecoverChat;
        private SkinRadioButton rbtnLockShotHotKey2;
        private SkinRadioButton rbtnMegShotHotKey2;
        private SkinRadioButton rbtnLockShotHotKey;
        private SkinRadioButton rbtnMegShotHotKey;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlTabpage;
        private SkinLabel skinlblRaldeRiaSet;
        private SkinPanel pnlRaldeRiaSet;
        private SkinCheckBox cBoxReloginShowRaldeRia;

        /// <summary>
        /// Windows Forms reads CreateParams when the window handle is created, so the added style
        /// is part of the form's window from creation.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // The bitwise OR adds one extended-style bit and keeps every extended style the
                // skin base class already set; assigning the constant alone would drop them.
                cp.ExStyle = cp.ExStyle | 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// 获取自定义形象对象
        /// </summary>
        public FrmCustomEffigy CustomEffigy { get; set; }
        #endregion


        #region 加载事件
        /// <summary>
        /// 设置窗体加载时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            // Every later read comes from this one settings object. If it is null, the whole
            // control-filling block is skipped, the controls keep their designer state, and only
            // the feature toggle after the block still runs.
            ConfigSystemModel t_ConfigSystemInfo = ConfigSystemManager.GetSettingsInstance;
            if (t_ConfigSystemInfo != null)
            {
                this.cBoxWinAutoRun.Checked = t_ConfigSystemInfo.IsWinAutoRun;
                this.cBoxRecoverChat.Checked = t_ConfigSystemInfo.IsRecoverChat;
                // The registry Run entry decides the final checkbox state, so the IsWinAutoRun
                // value assigned just above is always overwritten. With a null default, GetValue
                // yields null whether the key or the IMPlatformClient value is missing.
                if (Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run", "IMPlatformClient", null) != null)
                {
                    this.cBoxWinAutoRun.Checked = true;
                }
                else
                {
                    this.cBoxWinAutoRun.Checked = false;
                }
                this.cBoxShowWorkbench.Checked = t_ConfigSystemInfo.IsShowWorkbench;
                this.cBoxExitPromptBox.Checked = t_ConfigSystemInfo.IsExitPromptBox;
                //退出设置
                this.cBoxExitSet.Checked = t_ConfigSystemInfo.IsExitPallet;
                // Both radio buttons are set from one flag as opposites, so exactly one is checked
                // after load: IsExitPallet true checks cBoxExitSet, false checks cBoxExitWindow.
                this.cBoxExitWindow.Checked = !t_ConfigSystemInfo.IsExitPallet;

                this.cBoxMinHide.Checked = t_ConfigSystemInfo.MinHideFlag;

                // AutoStatus is a string code. "0" disables the idle-time and state controls
                // without checking cBoxLeaveStatusEnable. "1" and "2" check it, load
                // AutoStatusTime and enable both controls, and differ only in the state text ("离开"
                // or "锁定"). Any other value matches no case and leaves all three controls
                // untouched.
                switch (t_ConfigSystemInfo.AutoStatus)
                {
                    case "0":
                        this.txtLeaveStatusTime.Enabled = false;
                        this.coboxState.Enabled = false;
                        this.coboxState.Text = "离开";
                        break;
                    case "1":
                        cBoxLeaveStatusEnable.Checked = true;
                        this.txtLeaveStatusTime.Value = t_ConfigSystemInfo.AutoStatusTime;
                        this.txtLeaveStatusTime.Enabled = true;
                        this.coboxState.Enabled = true;
                        this.coboxState.Text = "离开";
                        break;
                    case "2":
                        cBoxLeaveStatusEnable.Checked = true;
                        this.txtLeaveStatusTime.Value = t_ConfigSystemInfo.AutoStatusTime;
                        this.txtLeaveStatusTime.Enabled = true;
                        this.coboxState.Enabled = true;
                        this.coboxState.Text = "锁定";
                        break;
                }

                // The three hotkeys share one pattern. The default letter ("P" for
                // ScreenShotHotKey, "D" for MegShotHotKey, "K" for LockShotHotKey) checks the
                // first radio and disables its combo. Any other stored value, including empty or
                // null, is written into the combo text and checks the second radio. The combo is
                // disabled only in the default branch, so in the other branch it keeps its
                // designer Enabled state.
                if (t_ConfigSystemInfo.ScreenShotHotKey == "P")
                {
                    this.rbtnScreenShotHotKey.Checked = true;
                    this.comBoxScreenShotHotKey.Enabled = false;
                }
                else
                {
                    this.comBoxScreenShotHotKey.Text = t_ConfigSystemInfo.ScreenShotHotKey;
                    this.rbtnScreenShotHotKey2.Checked = true;
                }
                if (t_ConfigSystemInfo.MegShotHotKey == "D")
                {
                    this.rbtnMegShotHotKey.Checked = true;
                    this.comBoxMegShotHotKey.Enabled = false;
                }
                else
                {
                    this.comBoxMegShotHotKey.Text = t_ConfigSystemInfo.MegShotHotKey;
                    this.rbtnMegShotHotKey2.Checked = true;
                }
                if (t_ConfigSystemInfo.LockShotHotKey == "K")
                {
                    this.rbtnLockShotHotKey.Checked = true;
                    this.comBoxLockShotHotKey.Enabled = false;
                }
                else
                {
                    this.comBoxLockShotHotKey.Text = t_ConfigSystemInfo.LockShotHotKey;
                    this.rbtnLockShotHotKey2.Checked = true;
                }
                #region 文件发送
                // The send-file folder falls back to ConfigPath.User.FilesPath in two cases:
                // nothing is stored (null, empty or whitespace), or the stored folder no longer
                // exists on disk. For example, a saved folder that has since been deleted shows
                // the per-user files path instead.
                string t_filePath = ConfigPath.User.FilesPath;
                if (string.IsNullOrWhiteSpace(t_ConfigSystemInfo.SendFilePath))
                    this.txtSendFilePath.Text = t_filePath;
                else
                {
                    if (Directory.Exists(t_ConfigSystemInfo.SendFilePath))
                        this.txtSendFilePath.Text = t_ConfigSystemInfo.SendFilePath;
                    else
                        this.txtSendFilePath.Text = t_filePath;
                }
                #endregion

                // Defines the sound table: Type is the row label, Enable the stored flag, Path the
                // full file path and ShowPath the GetShowPath text. The columns are added on every
                // Load, so _dt must not already hold columns with these names, or Columns.Add
                // throws a DuplicateNameException.
                _dt.Columns.Add(new DataColumn("Type", typeof(string)));
                _dt.Columns.Add(new DataColumn("Enable", typeof(bool)));
                _dt.Columns.Add(new DataColumn("Path", typeof(string)));
                _dt.Columns.Add(new DataColumn("ShowPath", typeof(string)));

                /*联系人消息声音路径*/
                DataRow dr = _dt.NewRow();
                // Rows are added in a fixed order, so positions 0 to 3 of _dt map to the contact,
                // group, system and audio/video call sounds in that order.
                dr["Type"] = "联系人消息";
                // A stored path keeps its stored enable flag. Only when that flag is false does
                // the toggle button (skinButton4 here) get the three close images; otherwise it
                // keeps its designer images.
                if (!string.IsNullOrWhiteSpace(t_ConfigSystemInfo.PersonPath))
                {
                    dr["Path"] = t_ConfigSystemInfo.PersonPath;
                    dr["Enable"] = t_ConfigSystemInfo.PersonEnable;
                    dr["ShowPath"] = GetShowPath(t_ConfigSystemInfo.PersonPath);
                    skinTxtPerson.Text = GetShowPath(t_ConfigSystemInfo.PersonPath);
                    if (!t_ConfigSystemInfo.PersonEnable)
                    {
                        skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                        skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                        skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                    }
                }
                else
                {
                    // With no stored path, the row falls back to msg.wav and is enabled. The file
                    // name is simply appended, so SoundPath must already end with a directory
                    // separator.
                    dr["Path"] = ConfigPath.Common.SoundPath + "msg.wav";
                    dr["Enable"] = true;
                    dr["ShowPath"] = GetShowPath(ConfigPath.Common.SoundPath + "msg.wav");
                    skinTxtPerson.Text = GetShowPath(ConfigPath.Common.SoundPath + "msg.wav");
                }
                _dt.Rows.Add(dr);

                /*工作/讨论组消息声音路径*/
                dr = _dt.NewRow();
                dr["Type"] = "工作/讨论组消息";
                // Same pattern as the contact row, with skinButton5, skinTxtGroup and group.wav as
                // the default.
                if (!string.IsNullOrWhiteSpace(t_ConfigSystemInfo.GroupPath))
                {
                    dr["Path"] = t_ConfigSystemInfo.GroupPath;
                    dr["Enable"] = t_ConfigSystemInfo.GroupEnable;
                    dr["ShowPath"] = GetShowPath(t_ConfigSystemInfo.GroupPath);
                    skinTxtGroup.Text = GetShowPath(t_ConfigSystemInfo.GroupPath);
                    if (!t_ConfigSystemInfo.GroupEnable)
                    {
                        skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                        skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                        skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                    }
                }
                else
                {
                    dr["Path"] = ConfigPath.Common.SoundPath + "group.wav";
                    dr["Enable"] = true;
                    dr["ShowPath"] = GetShowPath(ConfigPath.Common.SoundPath + "group.wav");
                    skinTxtGroup.Text = GetShowPath(ConfigPath.Common.SoundPath + "group.wav");
                }
                _dt.Rows.Add(dr);

                /*系统通知消息声音路径*/
                dr = _dt.NewRow();
                dr["Type"] = "系统消息";
                // Same pattern with skinButton6, skinTxtSystem and system.wav as the default.
                if (!string.IsNullOrWhiteSpace(t_ConfigSystemInfo.SystemPath))
                {
                    dr["Path"] = t_ConfigSystemInfo.SystemPath;
                    dr["Enable"] = t_ConfigSystemInfo.SystemEnable;
                    dr["ShowPath"] = GetShowPath(t_ConfigSystemInfo.SystemPath);
                    skinTxtSystem.Text = GetShowPath(t_ConfigSystemInfo.SystemPath);
                    if (!t_ConfigSystemInfo.SystemEnable)
                    {
                        skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                        skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                        skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                    }
                }
                else
                {
                    dr["Path"] = ConfigPath.Common.SoundPath + "system.wav";
                    dr["Enable"] = true;
                    dr["ShowPath"] = GetShowPath(ConfigPath.Common.SoundPath + "system.wav");
                    skinTxtSystem.Text = GetShowPath(ConfigPath.Common.SoundPath + "system.wav");
                }
                _dt.Rows.Add(dr);

                /*语音视频呼叫声说明路径*/
                dr = _dt.NewRow();
                dr["Type"] = "语音视频呼叫";
                // Same pattern with skinButton12, skinTxtAudioVideo and ring.wav as the default.
                if (!string.IsNullOrWhiteSpace(t_ConfigSystemInfo.AudioVideoPath))
                {
                    dr["Path"] = t_ConfigSystemInfo.AudioVideoPath;
                    dr["Enable"] = t_ConfigSystemInfo.AudioVideoEnable;
                    dr["ShowPath"] = GetShowPath(t_ConfigSystemInfo.AudioVideoPath);
                    skinTxtAudioVideo.Text = GetShowPath(t_ConfigSystemInfo.AudioVideoPath);
                    if (!t_ConfigSystemInfo.AudioVideoEnable)
                    {
                        skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                        skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                        skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                    }
                }
                else
                {
                    dr["Path"] = ConfigPath.Common.SoundPath + "ring.wav";
                    dr["Enable"] = true;
                    dr["ShowPath"] = GetShowPath(ConfigPath.Common.SoundPath + "ring.wav");
                    skinTxtAudioVideo.Text = GetShowPath(ConfigPath.Common.SoundPath + "ring.wav");
                }
                _dt.Rows.Add(dr);

                // chk_All is forced off only when the contact, group and system paths are all
                // unset; the audio/video path is not part of this test. Example: empty PersonPath
                // and GroupPath with a set SystemPath and AllEnable true gives a checked box,
                // while all three empty gives an unchecked box even when AllEnable is true.
                if (string.IsNullOrWhiteSpace(t_ConfigSystemInfo.PersonPath) && string.IsNullOrWhiteSpace(t_ConfigSystemInfo.GroupPath) && string.IsNullOrWhiteSpace(t_ConfigSystemInfo.SystemPath))
                    this.chk_All.Checked = false;
                else
                    this.chk_All.Checked = t_ConfigSystemInfo.AllEnable;

                // DoWork immediately calls Invoke back onto the UI thread. That call cannot run
                // until this Load handler returns and the message loop resumes, so device and
                // volume setup happens after Load finishes. The worker thread stays blocked in
                // Invoke until that setup completes.
                BackgroundWorker t_Worker = new BackgroundWorker();
                t_Worker.DoWork += InitMultiAVWorker_DoWork;
                // The settings object goes in as the worker argument, and DoWork reads it back
                // from e.Argument.
                t_Worker.RunWorkerAsync(t_ConfigSystemInfo);

                // SendFileSize is shown through the inner SkinTxt text box in its default numeric
                // string form.
                this.txtSendFileSize.SkinTxt.Text = t_ConfigSystemInfo.SendFileSize.ToString();
                this.cBoxSendFileConf.Checked = t_ConfigSystemInfo.SendFileConf;

                // Auto-login and the startup state come from Config.LoginInfo, not from the system
                // settings. Status "在线" selects combo index 0; any other status, including null,
                // selects index 1.
                LoginInfo t_loginInfo = Config.LoginInfo;
                this.cBoxAutoLogin.Checked = t_loginInfo.AutoLogin;
                if (t_loginInfo.Status == "在线")
                {
                    this.coboxEnterState.SelectedIndex = 0;
                }
                else
                {
                    this.coboxEnterState.SelectedIndex = 1;
                }

                // Docking to Top stacks these panels vertically by z-order. A panel with Visible
                // set to false takes no space in the stack, so the panels after it move up with no
                // gap.
                panel4.Dock = DockStyle.Top;
                panel5.Dock = DockStyle.Top;
                // panel5 is shown when either work groups or discussion groups are displayed.
                // panel2, in the main-panel stack below, depends only on the work-group flag.
                panel6.Dock = DockStyle.Top;

                //默认隐藏工作/讨论组
                panel5.Visible = Config.BaseConfig.IsWorkGroupDisplay || Config.BaseConfig.IsDiscussGroupDisplay;

                //主面板设交置
                panel1.Dock = DockStyle.Top;
                panel2.Dock = DockStyle.Top;
                panel3.Dock = DockStyle.Top;

                //默认隐藏工作组快捷键设置放在最下方
                panel2.Visible = Config.BaseConfig.IsWorkGroupDisplay;
            }

            // This call sits outside the null check, so the RaldeRia setting is applied even when
            // no system settings were loaded.
            SetRaldeRiaEnable(Config.BaseConfig.RaldeRiaAssistantEnable());

        }

        /// <summary>
        /// Runs first on the worker thread, where InvokeRequired is true, and then re-enters itself
        /// on the UI thread through Invoke; only that second pass touches controls. Invoke is
        /// synchronous, so the worker finishes only after the UI-thread pass returns.
        /// </summary>
        void InitMultiAVWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => InitMultiAVWorker_DoWork(sender, e)));
                return;
            }
            // The as cast gives null for any argument that is not a ConfigSystemModel. The reads
            // below rely on the settings object that the Load handler passes in.
            ConfigSystemModel t_ConfigSystemInfo = e.Argument as ConfigSystemModel;

            // The camera list is filled before any index is chosen, because the selection at the
            // end uses Items.Count.
            VideoChatUtil.LoadDeviceListCmb(this.cmbCameraDevice);
            // A zero volume swaps the slider's Bar and Track images and the icon beside it to the
            // nouse resources; a non-zero value keeps the designer images. The mic icon uses
            // systemsetting_mic_adjust_nouse1, while the speaker uses
            // systemsetting_mic_adjust_nouse.
            this.trackMic.Value = t_ConfigSystemInfo.MicVolume;
            if (t_ConfigSystemInfo.MicVolume == 0)
            {
                this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse1");
                this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
            }

            // The speaker slider uses the same zero check as the mic.
            this.trackSpeaker.Value = t_ConfigSystemInfo.SpeakerVolume;
            if (t_ConfigSystemInfo.SpeakerVolume == 0)
            {
                this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse");
                this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
            }

            #region Set.
            // CameraDevice is an index into the list just loaded, with two special codes: -2
            // selects the last item and -3 the first, and any other value is used as the index
            // directly. Example: with three devices, -2 selects index 2 and -3 selects index 0;
            // with an empty list, -2 computes index -1.
            if (t_ConfigSystemInfo.CameraDevice == -2)
                this.cmbCameraDevice.SelectedIndex = this.cmbCameraDevice.Items.Count - 1;
            else if (t_ConfigSystemInfo.CameraDevice == -3)
                this.cmbCameraDevice.SelectedIndex = 0;
            else
                this.cmbCameraDevice.SelectedIndex = t_ConfigSystemInfo.CameraDevice;
            #endregion
        }
        #endregion
    }
}
