/*
 * Saves the settings dialog and handles its buttons and toggles. The save handler copies each
 * control into the settings object from ConfigSystemManager. It then checks, in order, the
 * leave-status time, the three hotkeys, the sound file sizes and the auto-receive size, and stops
 * with a message at the first failure. After that it persists settings and login info and starts
 * background work. The four sound rows live in the DataTable _dt: rows 0 to 3 are person, group,
 * system and audio-video, and columns 0 to 3 hold name, enable flag, full path and display path.
 * The toggle, play and browse handlers edit that table, and save copies it into the settings.
 */
using System;
using System.Windows.Forms;
using IMPP.UI;
using System.IO;
using IMPP.ServiceBase;
using System.Threading;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.MultiplayerAV.Media;
using IMPP.Client.Business.ResourceManage;
using System.Drawing;
using ConfigUtility = IMPP.Client.Config;

namespace IMPP.Client.Forms
{
    public partial class frmSettings : IMPP.UI.CCSkinMain
    {
        /// <summary>
        /// Each validation failure shows a message, usually focuses the offending control, and
        /// returns before SaveSettings runs. Any exception thrown along the way, including from the
        /// config and hotkey calls, lands in the single catch at the end.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigSystemModel settingsInstance = ConfigSystemManager.GetSettingsInstance;
                settingsInstance.IsWinAutoRun = cBoxWinAutoRun.Checked;
                ConfigSystemManager.upRegistryKey(settingsInstance.IsWinAutoRun);
                settingsInstance.IsShowWorkbench = cBoxShowWorkbench.Checked;
                settingsInstance.IsRecoverChat = cBoxRecoverChat.Checked;
                settingsInstance.IsExitPromptBox = cBoxExitPromptBox.Checked;
                settingsInstance.IsExitPallet = cBoxExitSet.Checked;
                settingsInstance.MinHideFlag = cBoxMinHide.Checked;
                ConfigSystemManager.GetSettingsInstance.MinHideFlag = settingsInstance.MinHideFlag;
                // The minute value and state combo are read only when the leave-status box is
                // checked. Otherwise AutoStatus becomes "0" and AutoStatusTime keeps its previous
                // value.
                if (cBoxLeaveStatusEnable.Checked)
                {
                    // The value is forced back to 1 before returning, so the user sees the
                    // smallest accepted value when the dialog regains focus.
                    if (txtLeaveStatusTime.Value < 1)
                    {
                        MessageBoxEx.Show(coboxState.Text + "时间不能少于1分钟！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtLeaveStatusTime.Value = 1;
                        txtLeaveStatusTime.Focus();
                        return;
                    }

                    // Only the two listed texts set a code, "离开" giving "1" and "锁定" giving "2".
                    // Any other text leaves AutoStatus as it was, while the time is still updated
                    // below.
                    switch (coboxState.Text)
                    {
                        case "离开":
                            settingsInstance.AutoStatus = "1";
                            break;
                        case "锁定":
                            settingsInstance.AutoStatus = "2";
                            break;
                    }
                    settingsInstance.AutoStatusTime = (long)txtLeaveStatusTime.Value;
                }
                else
                {
                    settingsInstance.AutoStatus = "0";
                }
                // For each of the three hotkeys, a checked radio button means the fixed default
                // letter ("P", "D" or "K"). Otherwise the text of the matching combo is used. An
                // empty result stops the save.
                string hotKey = "";
                if (rbtnScreenShotHotKey.Checked)
                {
                    hotKey = "P";
                }
                else
                {
                    hotKey = comBoxScreenShotHotKey.Text;
                }
                if (string.IsNullOrEmpty(hotKey))
                {
                    MessageBoxEx.Show("截取屏幕热键为空，请重新设置！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    comBoxScreenShotHotKey.Focus();
                    return;
                }

                string hotMegKey = "";
                if (rbtnMegShotHotKey.Checked)
                {
                    hotMegKey = "D";

                }
                else
                {
                    hotMegKey = comBoxMegShotHotKey.Text;
                }
                if (string.IsNullOrEmpty(hotMegKey))
                {
                    MessageBoxEx.Show("提取消息热键为空，请重新设置！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    comBoxMegShotHotKey.Focus();
                    return;
                }

                string lockKey = "";
                if (rbtnLockShotHotKey.Checked)
                {
                    lockKey = "K";

                }
                else
                {
                    lockKey = comBoxLockShotHotKey.Text;
                }
                if (string.IsNullOrEmpty(lockKey))
                {
                    MessageBoxEx.Show("锁定系统热键为空，请重新设置！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    comBoxLockShotHotKey.Focus();
                    return;
                }
                // Joining with commas and splitting again yields the three keys as an array for
                // the duplicate check. For example, "P", "P", "K" gives ["P","P","K"], which is
                // rejected before any hotkey is touched.
                if (RepeatHotkey(string.Join(",", hotKey, hotMegKey, lockKey).Split(new char[] { ',' })))
                {
                    MessageBoxEx.Show("热键不能重复设置，请重新选择！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // All hotkeys are unregistered before re-registering so the old bindings don't
                // block the new ones. A return on Cancel below binds the stored old keys again.
                HotKeyManager.hotKeyManager.UnRegisterHotkey();
                // All three registrations are attempted even after one fails, so the prompt can
                // name every key that is taken. A return of 0 from RegisterHotkey is treated as
                // failure.
                bool isSuccess = true;
                bool isMegSuccess = true;
                bool isLockSuccess = true;
                if (HotKeyManager.hotKeyManager.RegisterHotkey(hotKey, "Screen", this._frmmain.Handle) == 0)
                {
                    isSuccess = false;
                }
                if (HotKeyManager.hotKeyManager.RegisterHotkey(hotMegKey, "Meg", this._frmmain.Handle) == 0)
                {
                    isMegSuccess = false;
                }
                if (HotKeyManager.hotKeyManager.RegisterHotkey(lockKey, "Lock", this._frmmain.Handle) == 0)
                {
                    isLockSuccess = false;
                }
                if (!isSuccess || !isMegSuccess || !isLockSuccess)
                {
                    // The prompt text is built from the failed keys' names, each after the first
                    // prefixed with "、", and leading separators are trimmed. If only the message
                    // and lock keys fail, "" + "、提取消息" + "、锁定系统" becomes "提取消息、锁定系统热键被占用…".
                    // Choosing OK keeps whatever registered and saves the new keys anyway.
                    if (MessageBoxEx.Show(string.Format("{0}{1}{2}热键被占用，是否继续保存？", isSuccess ? string.Empty : "截取屏幕", isMegSuccess ? string.Empty : "、提取消息", isLockSuccess ? string.Empty : "、锁定系统").Trim(new char[] { '、' }), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    {
                        // The old keys can be restored here because settingsInstance still holds
                        // them; they are overwritten only after this block.
                        HotKeyManager.hotKeyManager.UnRegisterHotkey();
                        HotKeyManager.hotKeyManager.RegisterHotkey(settingsInstance.ScreenShotHotKey, "Screen", this._frmmain.Handle);
                        HotKeyManager.hotKeyManager.RegisterHotkey(settingsInstance.MegShotHotKey, "Meg", this._frmmain.Handle);
                        HotKeyManager.hotKeyManager.RegisterHotkey(settingsInstance.LockShotHotKey, "Lock", this._frmmain.Handle);
                        return;
                    }
                }
                settingsInstance.ScreenShotHotKey = hotKey;
                settingsInstance.MegShotHotKey = hotMegKey;
                settingsInstance.LockShotHotKey = lockKey;
                string tempSendFilePath = settingsInstance.SendFilePath;
                settingsInstance.SendFilePath = txtSendFilePath.Text;
                // Row index decides which settings pair a row fills: 0 person, 1 group, 2 system,
                // 3 audio-video. Rows beyond 3 are ignored. Column 0 supplies the name for the
                // error message, column 1 the enable flag and column 2 the path.
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    string changName = _dt.Rows[i][0].ToString();
                    string fileName = _dt.Rows[i][2].ToString();
                    bool changEnable = Convert.ToBoolean(_dt.Rows[i][1].ToString());

                    // Only existing files are size-checked; a path that does not exist is still
                    // stored. With integer division, 103,423 bytes gives 100 and passes, while
                    // 103,424 gives 101 and is refused.
                    if (File.Exists(fileName))
                    {
                        FileInfo file = new FileInfo(fileName);
                        if (file.Length / 1024 > 100)
                        {
                            // Tab index 2 is selected before the message so the user lands where
                            // the sound files are chosen. Rows already handled in this loop have
                            // updated settingsInstance, but nothing has been saved yet.
                            skinTabControl1.SelectedIndex = 2;
                            MessageBoxEx.Show("所选择的" + changName + "声音文件大于100KB！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    switch (i)
                    {
                        case 0:
                            settingsInstance.PersonPath = fileName;
                            settingsInstance.PersonEnable = changEnable;
                            break;
                        case 1:
                            settingsInstance.GroupPath = fileName;
                            settingsInstance.GroupEnable = changEnable;
                            break;
                        case 2:
                            settingsInstance.SystemPath = fileName;
                            settingsInstance.SystemEnable = changEnable;
                            break;
                        case 3:
                            settingsInstance.AudioVideoPath = fileName;
                            settingsInstance.AudioVideoEnable = changEnable;
                            break;
                        default:
                            break;
                    }

                }
                // The master switch is saved separately, and each row keeps its own flag whatever
                // this box says.
                settingsInstance.AllEnable = chk_All.Checked;

                int fileSize = 0;
                // Leading zeros are refused whenever there is more than one character, so "05"
                // fails while "0" alone parses and is stored as 0. Otherwise the text must parse
                // as an int, or the same message is shown.
                if (txtSendFileSize.SkinTxt.Text.Length > 1 && txtSendFileSize.SkinTxt.Text.StartsWith("0"))
                {
                    MessageBoxEx.Show("保存失败，自动接收文件大小必须为正整数！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtSendFileSize.Focus();
                    return;
                }
                else if (!int.TryParse(txtSendFileSize.SkinTxt.Text, out fileSize))
                {
                    MessageBoxEx.Show("保存失败，自动接收文件大小必须为正整数！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtSendFileSize.Focus();
                    return;
                }
                else
                {
                    settingsInstance.SendFileSize = fileSize;
                }
                settingsInstance.SendFileConf = cBoxSendFileConf.Checked;
                settingsInstance.MicVolume = trackMic.Value;
                settingsInstance.SpeakerVolume = trackSpeaker.Value;
                //音视频设置
                if ("没有安装摄像头".Equals(cmbCameraDevice.Text))
                {
                    settingsInstance.CameraDevice = -3;
                }
                else if ("禁用".Equals(cmbCameraDevice.Text))
                {
                    settingsInstance.CameraDevice = -2;
                }
                else
                {
                    settingsInstance.CameraDevice = cmbCameraDevice.SelectedIndex;
                }
                // MediaWorker is told to refresh its default camera after CameraDevice has been
                // set on the settings object and before the settings are written out.
                MediaWorker.Instance.UpdateDefaultCam();//更新默认摄像头
                // The settings are written here, after every check above has passed. Login options
                // are saved separately through ConfigUtility.
                ConfigSystemManager.SaveSettings(settingsInstance, true);

                LoginInfo loginInfo = ConfigUtility.LoginInfo;
                loginInfo.AutoLogin = cBoxAutoLogin.Checked;
                // Turning auto-login on forces KeepRiddle to true. Turning it off leaves
                // KeepRiddle at its stored value.
                if (loginInfo.AutoLogin)
                {
                    loginInfo.KeepRiddle = true;
                }
                // SelectedItem is dereferenced directly. If nothing is selected, the resulting
                // exception goes to the catch below, after settings have already been saved.
                loginInfo.Status = coboxEnterState.SelectedItem.ToString();
                ConfigUtility.SaveLoginInfo(loginInfo, true);
                (new Thread(() => { SavePersontExpansionInfo(this); })).Start();
                // The assistant toggle is handled only when the checkbox exists and the assistant
                // is configured and enabled in BaseConfig.
                if (cBoxReloginShowRaldeRia != null && !string.IsNullOrEmpty(ConfigUtility.BaseConfig.RaldeRiaAssistant()) && ConfigUtility.BaseConfig.RaldeRiaAssistantEnable())
                {
                    //保存智能精灵开关
                    bool IsRelease = !cBoxReloginShowRaldeRia.Checked;
                    // The registry stores the inverse of the checkbox. The registry write and the
                    // background worker run only when that value actually changes.
                    if (IsRelease != RaldeRiaManage.ReadRaldeRiaReportRegistry())
                    {
                        RaldeRiaManage.SetRaldeRiaReportRegistry(IsRelease.ToString());
                        _ralderiaStatusWorker.RunWorkerAsync(IsRelease);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                var exMessage = ex.Message;
                // Only an exact match of this English message text is replaced by the Chinese
                // explanation about user permissions or antivirus blocking. Any other text is
                // shown as is, after being logged.
                if (ex.Message.Equals("Attempted to perform an unauthorized operation."))
                {
                    exMessage = "试图在未经授权的情况下操作，请检查当前用户权限或是否被杀毒软件阻止。";
                }
                MessageBoxEx.Show("保存失败！\n" + exMessage, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        /// <summary>
        /// The signature matches a System.Timers.Timer Elapsed handler. It hides labMessage once
        /// the timer fires.
        /// </summary>
        private void infoUnVisible(object source, System.Timers.ElapsedEventArgs e)
        {
            labMessage.Visible = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Before closing, the _star thread is aborted if one was started.
            if (_star != null)
            {
                _star.Abort();
            }
            this.Close();
        }

        /// <summary>
        /// Only the text box changes here. The new directory reaches the settings when Save copies
        /// txtSendFilePath into SendFilePath.
        /// </summary>
        private void btnChangeDirectory_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            FolderBrowserDialog1.ShowNewFolderButton = true;
            FolderBrowserDialog1.Description = "请选择传输文件的目录：";

            if (FolderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string name = FolderBrowserDialog1.SelectedPath;

                txtSendFilePath.Text = name;
            }
        }

        private void btnManageDirectory_Click(object sender, EventArgs e)
        {
            string path = txtSendFilePath.Text;
            // Nothing happens when the path is empty or the directory does not exist; no message
            // is shown.
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                ShowManageDirectory(path);
            }
        }

        /// <summary>
        /// The enabled state mirrors the checkbox, matching btnSave, which reads these two controls
        /// only when it is checked.
        /// </summary>
        private void cBoxLeaveStatusEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cBoxLeaveStatusEnable.Checked)
            {
                txtLeaveStatusTime.Enabled = true;
                coboxState.Enabled = true;
            }
            else
            {
                txtLeaveStatusTime.Enabled = false;
                coboxState.Enabled = false;
            }
        }

        /// <summary>
        /// This panel, the tab control and the other two panels all pass mouse-down to
        /// MouseDownUpdateForm with this form.
        /// </summary>
        private void skinPanel_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void SkinWaterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, Enter (13) and Backspace (8) are let through. Char.IsNumber also accepts
            // other Unicode numeric characters, so btnSave's int.TryParse remains the final check.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 13&& e.KeyChar != (char) 8 )
            {
                e.Handled = true;
                return;
            }
        }

        private void skinTabControl_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        private void skinPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        /// <summary>
        /// Checking the master box disables the four toggle buttons and gives them "unusable"
        /// images that still show each row's own on or off flag. Unchecking it re-enables them with
        /// normal, hover and down images. The row flags in _dt are never changed here.
        /// </summary>
        private void chk_All_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_All.Checked)
            {
                skinButton4.Enabled = false;
                skinButton5.Enabled = false;
                skinButton6.Enabled = false;
                skinButton12.Enabled = false;

                // The flag is read as text and converted, so it works whether the cell holds a
                // bool or the string "True"/"False"; any other text throws a FormatException.
                if (Convert.ToBoolean(_dt.Rows[0][1].ToString()))
                {
                    skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                }
                else
                {
                    skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                }

                if (Convert.ToBoolean(_dt.Rows[1][1].ToString()))
                {
                    skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                }
                else
                {
                    skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                }

                if (Convert.ToBoolean(_dt.Rows[2][1].ToString()))
                {
                    skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                }
                else
                {
                    skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                }

                if (Convert.ToBoolean(_dt.Rows[3][1].ToString()))
                {
                    skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                    skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_open_unusable");
                }
                else
                {
                    skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                    skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_close_unusable");
                }
            }
            else
            {
                skinButton4.Enabled = true;
                skinButton5.Enabled = true;
                skinButton6.Enabled = true;
                skinButton12.Enabled = true;

                if (Convert.ToBoolean(_dt.Rows[0][1].ToString()))
                {
                    skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                    skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                    skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                }
                else
                {
                    skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                    skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                    skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                }

                if (Convert.ToBoolean(_dt.Rows[1][1].ToString()))
                {
                    skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                    skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                    skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                }
                else
                {
                    skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                    skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                    skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                }

                if (Convert.ToBoolean(_dt.Rows[2][1].ToString()))
                {
                    skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                    skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                    skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                }
                else
                {
                    skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                    skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                    skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                }

                if (Convert.ToBoolean(_dt.Rows[3][1].ToString()))
                {
                    skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                    skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                    skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                }
                else
                {
                    skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                    skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                    skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                }
            }

        }

        /// <summary>
        /// The four play buttons each play the path in column 2 of one row: rows 0, 1, 2 and 3 in
        /// turn. Background threads are used so playback does not hold up the UI or keep the
        /// process alive.
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            //播放声音
            new Thread(PlaySound) { IsBackground = true }.Start(_dt.Rows[0][2].ToString());
        }

        private void skinButton2_Click(object sender, EventArgs e)
        {
            //播放声音
            new Thread(PlaySound) { IsBackground = true }.Start(_dt.Rows[1][2].ToString());
        }

        private void skinButton3_Click(object sender, EventArgs e)
        {
            //播放声音
            new Thread(PlaySound) { IsBackground = true }.Start(_dt.Rows[2][2].ToString());
        }

        private void skinButton10_Click(object sender, EventArgs e)
        {
            //播放声音
            new Thread(PlaySound) { IsBackground = true }.Start(_dt.Rows[3][2].ToString());
        }


        /// <summary>
        /// The four toggle buttons each flip the enable flag of one row (0, 1, 2 and 3) and swap
        /// the button images to match. The new value is written as a bool into column 1, where
        /// btnSave reads it.
        /// </summary>
        private void skinButton4_Click(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(_dt.Rows[0][1].ToString()))
            {
                skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                _dt.Rows[0][1] = false;
            }
            else
            {
                skinButton4.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                skinButton4.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                skinButton4.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                _dt.Rows[0][1] = true;
            }
        }

        private void skinButton5_Click(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(_dt.Rows[1][1].ToString()))
            {
                skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                _dt.Rows[1][1] = false;
            }
            else
            {
                skinButton5.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                skinButton5.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                skinButton5.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                _dt.Rows[1][1] = true;
            }
        }

        private void skinButton6_Click(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(_dt.Rows[2][1].ToString()))
            {
                skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                _dt.Rows[2][1] = false;
            }
            else
            {
                skinButton6.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                skinButton6.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                skinButton6.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                _dt.Rows[2][1] = true;
            }
        }

        private void skinButton12_Click(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(_dt.Rows[3][1].ToString()))
            {
                skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_close_normal");
                skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_close_hover");
                skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_close_down");
                _dt.Rows[3][1] = false;
            }
            else
            {
                skinButton12.NormlBack = ResManager<Image>.Resource("systemsetting_open_normal");
                skinButton12.MouseBack = ResManager<Image>.Resource("systemsetting_open_hover");
                skinButton12.DownBack = ResManager<Image>.Resource("systemsetting_open_down");
                _dt.Rows[3][1] = true;
            }
        }

        /// <summary>
        /// The three browse handlers set person, group and audio-video sounds in rows 0, 1 and 3.
        /// The dialog starts in a folder chosen by wavFileExist from the path last saved in
        /// settings, not from the unsaved path in _dt.
        /// </summary>
        private void skinPersonSound_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "音频文件(*.wav)|*.wav;";
            ConfigSystemModel settingsInstance = ConfigSystemManager.GetSettingsInstance;
            fileDialog.InitialDirectory = wavFileExist(settingsInstance.PersonPath, fileDialog);
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(fileDialog.FileName);
                // A file over the size limit (same integer-KB rule as btnSave) shows a message and
                // reopens the dialog by calling this handler again. Each refusal adds one nested
                // call until a file is accepted or the dialog is cancelled.
                if (file.Length / 1024 > 100)
                {
                    MessageBoxEx.Show("所选择的声音文件大于100KB！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    skinPersonSound_Click(sender, e);
                    return;
                }
                else
                {
                    // An accepted file is written to four places: the full path in column 2, the
                    // display path in column 3, the visible text box, and the hidden label that
                    // keeps the full path.
                    _dt.Rows[0][2] = fileDialog.FileName;
                    _dt.Rows[0][3] = GetShowPath(fileDialog.FileName);
                    skinTxtPerson.Text = GetShowPath(fileDialog.FileName);
                    lblHidePerson.Text = fileDialog.FileName;
                }

            }
        }
        /// <summary>
        /// Handles the group sound in row 1. The initial folder comes from the saved GroupPath, and
        /// an oversized file reopens the dialog.
        /// </summary>
        private void skinGroupSound_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "音频文件(*.wav)|*.wav;";
            ConfigSystemModel settingsInstance = ConfigSystemManager.GetSettingsInstance;
            fileDialog.InitialDirectory = wavFileExist(settingsInstance.GroupPath, fileDialog);
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(fileDialog.FileName);
                if (file.Length / 1024 > 100)
                {
                    MessageBoxEx.Show("所选择的声音文件大于100KB！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    skinGroupSound_Click(sender, e);
                    return;
                }
                else
                {
                    _dt.Rows[1][2] = fileDialog.FileName;
                    _dt.Rows[1][3] = GetShowPath(fileDialog.FileName);
                    skinTxtGroup.Text = GetShowPath(fileDialog.FileName);
                    lblHideGroup.Text = fileDialog.FileName;
                }

            }
        }
        /// <summary>
        /// Handles the audio-video sound in row 3, the row btnSave copies into AudioVideoPath and
        /// AudioVideoEnable.
        /// </summary>
        private void skinAudioVideoSound_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "音频文件(*.wav)|*.wav;";
            ConfigSystemModel settingsInstance = ConfigSystemManager.GetSettingsInstance;
            fileDialog.InitialDirectory = wavFileExist(settingsInstance.AudioVideoPath, fileDialog);
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(fileDialog.FileName);
                if (file.Length / 1024 > 100)
                {
                    MessageBoxEx.Show("所选择的声音文件大于100KB！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    skinAudioVideoSound_Click(sender, e);
                    return;
                }
                else
                {
                    _dt.Rows[3][2] = fileDialog.FileName;
                    _dt.Rows[3][3] = GetShowPath(fileDialog.FileName);
                    skinTxtAudioVideo.Text = GetShowPath(fileDialog.FileName);
                    lblHideAudioVideo.Text = fileDialog.FileName;
                }
            }
        }
    }
}
