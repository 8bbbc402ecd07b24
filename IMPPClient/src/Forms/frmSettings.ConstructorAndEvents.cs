/*
 * Backs the settings window: construction, the permission, sound, hotkey, device and RaldeRia
 * controls, and saving of three personal permission values. The constructor unpacks the user and
 * main form from its business argument, adjusts the UI, wires the label mouse handlers that
 * FormClosing later removes, and loads the stored permission values into the radio buttons. Saving
 * sends each value to the web service, updates the local user cache only on success, and reports
 * the outcome on the UI thread through labMessage, which a one-shot timer hides after three
 * seconds. The sound picker writes the chosen path into row 2 of _dt and into the visible text
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Media;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Config;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.RaldeRiaAssistant;
using System.ComponentModel;
using Utilities.Lib.Base;
using NLog = Utilities.Lib.Base.NLog;

namespace IMPP.Client.Forms
{
    public partial class frmSettings : CCSkinMain
    {
        #region 私有变量

        /// <summary>
        /// 记录本地声音文件所在路径
        /// </summary>
        private string _wavFilePath = string.Empty;

        /// <summary>
        /// Sound settings table; the system sound handler writes the full path to column 2 and the
        /// shortened display path to column 3 of row 2, so the table must already hold at least
        /// three rows and four columns by then.
        /// </summary>
        private DataTable _dt = new DataTable();

        /// <summary>
        /// Worker whose DoWork starts RaldeRia when handed false; it is only wired here, and
        /// RunWorkerAsync must pass a bool argument or the cast in DoWork throws.
        /// </summary>
        private BackgroundWorker _ralderiaStatusWorker = new BackgroundWorker();
        #endregion

        #region 构造函数,初始化

        /// <summary>
        /// BusinessID must be a List&lt;object&gt; holding the UserInfo at index 0 and the frmMain
        /// at index 1; any other shape throws on the casts.
        /// </summary>
        public frmSettings(OpenFormLocation frmLocation, string title, object BusinessID)
        {

            InitializeComponent();

            // Runs before the fields below are set, so it reads the main form from IMPPManager
            // rather than from _frmmain.
            ModifyUIByMVPVersion();
            _frmLocation = frmLocation;
            List<object> businessList = (List<object>)BusinessID;
            _userInfo = (UserInfo)businessList[0];
            _frmmain = (frmMain)businessList[1];
            txtSendFilePath.ReadOnly = true;//文件管理路径
            // Attaches the shared MouseDown handler to the ten labels; RemoveMethod in FormClosing
            // detaches the same set.
            AddMethod();
            // Needs the controls from InitializeComponent, since it sets the permission radio
            // buttons from the cached user expansions.
            GetPermissionSetState();
            _ralderiaStatusWorker = new BackgroundWorker();
            _ralderiaStatusWorker.DoWork += _ralderiaStatusWorker_DoWork;
            
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 选中对应的tabIndex
        /// </summary>
        /// <param name="idx"></param>
        public void SelectTabByIdx(int idx = 3)
        {
            // Any exception from the selection is swallowed, so a failed selection leaves the
            // current tab in place.
            try
            {
                // Indexes outside 0..TabCount-1 are ignored; with the default of 3 the fourth tab
                // is chosen if it exists.
                if (this.skinTabControl1.TabCount > idx && idx >= 0)
                {
                    this.skinTabControl1.SelectTab(idx);
                }
            }
            catch (Exception)
            {
            } 
        }

        /// <summary>
        /// 保存个人扩展属性
        /// </summary>
        private void SavePersontExpansionInfo(frmSettings frm)
        {
            try
            {
                #region 一对一权限设置
                // "1" means a request needs checking and "0" means anybody may add;
                // GetPermissionSetState reads the same codes back.
                string sType = "0";
                if (this.BtnNeedChecking.Checked)
                {
                    sType = "1";
                }
                //修改个人扩展属性
                bool? IsOk = ServiceManager.webService.updateExpansionAttr
                    (_userInfo.Id, sType, UserInfoExpansionType.BUDDY_CHECK_REQ_TYPE.ToString());
                // The local cache is changed only when the server accepted the value, so a
                // rejected update leaves the old setting in place.
                if (IsOk.Value)
                {
                    IMPPManager.Instance.UserInfo.SetExpansion
                        (UserInfoExpansionType.BUDDY_CHECK_REQ_TYPE, sType);
                }
                #endregion
                #region 批量添加权限设置
                string checkReqMulti = "0";
                if (this.BtnNeedCheckingGroup.Checked)
                {
                    checkReqMulti = "1";
                }
                //修改个人扩展属性
                bool? IsOkMulti =
                    ServiceManager.webService.updateExpansionAttr(_userInfo.Id, checkReqMulti,
                        UserInfoExpansionType.BUDDY_CHECK_REQ_MULTI.ToString());
                if (IsOkMulti.Value)
                {
                    IMPPManager.Instance.UserInfo.SetExpansion
                        (UserInfoExpansionType.BUDDY_CHECK_REQ_MULTI, checkReqMulti);
                }
                #endregion
                #region 个人接收消息权限设置
                // Codes: 0 popup, 1 reminder, 2 show count. Reminder is the default, so with
                // neither popup nor show-count checked "1" is sent.
                string iSMessageShow = "1";
                if (this.BtnRecMsgPopup.Checked)
                {
                    iSMessageShow = "0";
                }
                if (this.BtnRecMsgShowNum.Checked)
                {
                    iSMessageShow = "2";
                }
                bool? IsOk3 = ServiceManager.webService.updateExpansionAttr
                    (_userInfo.Id, iSMessageShow, UserInfoExpansionType.BUDDY_MESSAGE_SHOW.ToString());
                if (IsOk3.Value)
                {
                    IMPPManager.Instance.UserInfo.SetExpansion
                        (UserInfoExpansionType.BUDDY_MESSAGE_SHOW, iSMessageShow);
                }
                #endregion
                // The label turns to success only when all three updates succeed; one failure
                // shows the failure message although the others were stored.
                if (IsOkMulti.Value && IsOk3.Value && IsOk.Value)
                {
                    // Invoke moves the label update onto the UI thread, since this method may run
                    // off it; the disposed check skips a form that closed meanwhile.
                    frm.Invoke(new Action(() =>
                    {
                        if (frm != null && !frm.IsDisposed)
                        {
                            ShowSucceedOrFail(true);
                        }
                    }
                    ));
                }
                else
                {
                    frm.Invoke(new Action(() =>
                    {
                        if (frm != null && !frm.IsDisposed)
                        {
                            ShowSucceedOrFail(false);
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // A ticket validation failure counts a retry in Tickets.StCount and fetches a new
                // service ticket. Once the count exceeds the configured CAS request count, the
                // user is told to log in again, whether or not the fetch succeeded.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    //重新获取服务票据
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }

                // The failure message is shown only while the form is alive, and marshalled
                // through Invoke when called from another thread.
                if (!frm.IsDisposed && !frm.Disposing)
                {
                    if (this.InvokeRequired)
                    {
                        frm.Invoke(new Action(() =>
                        {
                            ShowSucceedOrFail(false);
                        }));
                    }
                    else
                    {
                        ShowSucceedOrFail(false);
                    }
                }
            }
        }

        /// <summary>
        /// 显示成功或者失败
        /// </summary>
        private void ShowSucceedOrFail(bool btype)
        {
            try
            {
                if (btype)
                {
                    // Success uses the receipt_success image in dark grey (51,51,51); failure uses
                    // receipt_cancel in red (224,76,69).
                    this.labMessage.Image = ResManager<System.Drawing.Image>.Resource("receipt_success");
                    this.labMessage.ForeColor = Color.FromArgb(51, 51, 51);
                    this.labMessage.Text = ("保存成功");
                }
                else
                {
                     this.labMessage.Image = ResManager<System.Drawing.Image>.Resource("receipt_cancel");
                     this.labMessage.ForeColor = Color.FromArgb(224, 76, 69);
                    this.labMessage.Text = ("保存失败");
                }
                this.labMessage.Visible = true;
                // Each call schedules its own three-second timer to hide the label, so quick
                // repeated saves start several timers.
                setTimer();
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("ShowSucceedOrFail", ex);
            }
        }

        /// <summary>
        /// 获得权限设置异界面
        /// </summary>
        private void GetPermissionSetState()
        {
            string sAddContactState = string.Empty;
            //获取个人添加好友提醒权限
            sAddContactState = IMPPManager.Instance.UserInfo.GetExpansion(UserInfoExpansionType.BUDDY_CHECK_REQ_TYPE);
            string checkReqMulti = string.Empty;
            //获取获取群组关系提醒类型权限
            checkReqMulti = IMPPManager.Instance.UserInfo.GetExpansion(UserInfoExpansionType.BUDDY_CHECK_REQ_MULTI);
            string sMessageShow = string.Empty;
            sMessageShow = IMPPManager.Instance.UserInfo.GetExpansion(UserInfoExpansionType.BUDDY_MESSAGE_SHOW);
            // Missing values fall back to 0 for both add-contact types and 1 (reminder) for
            // message display; a non-numeric stored value makes int.Parse throw.
            _addContactType = string.IsNullOrEmpty(sAddContactState) ? 0 : int.Parse(sAddContactState);
            _addGroupType = string.IsNullOrEmpty(checkReqMulti) ? 0 : int.Parse(checkReqMulti);
            _personMsgShow = string.IsNullOrEmpty(sMessageShow) ? 1 : int.Parse(sMessageShow);

            // The default button is checked first, so it stays selected unless the stored value
            // picks the alternative.
            this.BtnPermitAnybody.Checked = true;
            if (_addContactType == 1)
            {
                this.BtnNeedChecking.Checked = true;
            }

            this.BtnPermitAny.Checked = true;
            if (_addGroupType == 1)
            {
                this.BtnNeedCheckingGroup.Checked = true;
            }

            this.BtnRecMsgPopup.Checked = true;
            if (_personMsgShow == 1)
            {
                this.BtnRecMsgReminder.Checked = true;
            }

            // Value 0 leaves the popup button selected; 1 selects reminder and 2 selects
            // show-count.
            if (_personMsgShow == 2)
            {
                this.BtnRecMsgShowNum.Checked = true;
            }
        }

        /// <summary>
        /// 设置定时器的事件和间隔时间
        /// </summary>
        private void setTimer()
        {
            //设置定时间隔(毫秒为单位)
            System.Timers.Timer t = new System.Timers.Timer(3000);
            // System.Timers.Timer raises Elapsed on a thread pool thread, so infoUnVisible runs
            // off the UI thread.
            t.Elapsed += new ElapsedEventHandler(infoUnVisible);//到达时间的时候执行事件
            // AutoReset false fires Elapsed once, 3000 ms after Enabled is set.
            t.AutoReset = false;//设置是执行一次（false）还是一直执行(true)
            t.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件
        }
        #region 快捷键设定
        /// <summary>
        /// 快捷键重复检测
        /// </summary>
        private bool RepeatHotkey(string[] strKey)
        {
            // Compares each entry with every earlier one, returning true at the first equal pair;
            // ["Ctrl+A","Alt+B","Ctrl+A"] returns true at i=2, j=0. Arrays of zero or one entry
            // return false, and the string comparison is ordinal and case-sensitive.
            for (int i = 1; i < strKey.Length; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    if (strKey[j] == strKey[i])
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region 其它方法

        #region 系统文件管理

        /// <summary>
        /// Replaces every '&amp;' with a space, then passes the result to explorer.exe as its
        /// command-line argument.
        /// </summary>
        private void ShowManageDirectory(string para)
        {
            if (para.Contains('&'))
            {
                para = para.Replace('&', ' ');
            }
            System.Diagnostics.Process.Start("explorer.exe", para);//启动系统的explorer.exe程序
        }


        /// <summary>
        /// 修改系统默认提示声音
        /// </summary>
        /// <param name="obj"></param>
        private void PlaySound(object soundPath)
        {
            try
            {
                // A non-string argument becomes null, File.Exists then returns false, and the
                // missing-file warning is shown.
                var str_file = soundPath as string;
                if (File.Exists(str_file))
                {
                    var sp = new SoundPlayer(str_file);
                    // SoundPlayer.Play loads and plays the file asynchronously, so this returns
                    // before the sound ends; load or format errors are logged by the catch.
                    sp.Play();
                }
                else
                {
                    MessageBoxEx.Show("未检测到音频文件！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error(ex);
            }
        }
        #endregion
        /// <summary>
        /// 返回文件的展示路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetShowPath(string filePath)
        {
            // Shortens a path for display by dropping the folders between root and file name:
            // C:\a\b\x.wav gives C:\...\x.wav, while C:\x.wav, already at the root, is returned
            // unchanged.
            FileInfo fi = new FileInfo(filePath);
            string driveName = Path.GetPathRoot(filePath);
            if (filePath != driveName + fi.Name)
            {
                return driveName + "...\\" + fi.Name;
            }
            return filePath;
        }

        /// <summary>
        /// 添加标题栏鼠标按下事件
        /// </summary>
        private void AddMethod()
        {
            // All ten labels share one handler that forwards to MouseDownUpdateForm with this
            // form.
            this.skinlblCutScreen.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblEnterSet.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblGetMessage.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblLockSystem.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblPanelSet.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblScreen.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSetFile.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSound.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSoundSet.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblStateSet.MouseDown += new MouseEventHandler(skinlbl_MouseDown);
        }

        /// <summary>
        /// 移除标题栏鼠标按下事件
        /// </summary>
        private void RemoveMethod()
        {
            // Removing with a new delegate works because delegates compare equal when target and
            // method match.
            this.skinlblCutScreen.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblEnterSet.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblGetMessage.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblLockSystem.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblPanelSet.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblScreen.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSetFile.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSound.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblSoundSet.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
            this.skinlblStateSet.MouseDown -= new MouseEventHandler(skinlbl_MouseDown);
        }


        /// <summary>
        /// 根据MVP版本的不同动态修改UI
        /// </summary>
        private void ModifyUIByMVPVersion()
        {
            // The workbench checkbox is hidden only when CheckMVPVersion returns true; otherwise
            // it keeps its designer visibility.
            if (!IMPPManager.Instance.frmMain.CheckMVPVersion())
            {
                return;
            }
            this.cBoxShowWorkbench.Visible = false;
        }

        /// <summary>
        /// 检查是否有文件的写权限
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool HasWriteRights(string path)
        {
            bool result = false;
            try
            {
                // Reads the folder ACL with explicit and inherited rules translated to NTAccount
                // names, and returns true at the first rule whose rights include every Write bit.
                var directorySecurity = new DirectoryInfo(path).GetAccessControl();
                var accessRules =
                    directorySecurity.GetAccessRules(true, true, typeof (System.Security.Principal.NTAccount));
                foreach (System.Security.AccessControl.FileSystemAccessRule accessRule in accessRules)
                {
                    if ((accessRule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Write) ==
                        System.Security.AccessControl.FileSystemRights.Write)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // When reading the ACL throws, the folder is reported as writable.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// raldeRia相关界面控制
        /// </summary>
        /// <param name="isEnable"></param>
        private void SetRaldeRiaEnable(bool isEnable)
        {
            try
            {
                // Scrolling on the tab panel follows the RaldeRia section, which adds rows to the
                // panel when shown.
                pnlTabpage.AutoScroll = isEnable;
                if (isEnable)//显示RaldeRia
                {
                    this.skinlblRaldeRiaSet.Visible = true;
                    this.cBoxReloginShowRaldeRia.Visible = true;
                    // The section labels are 432 pixels wide when RaldeRia is shown and 442 when
                    // hidden.
                    this.skinlblRaldeRiaSet.Size = new Size(432, 28);
                    this.skinlblEnterSet.Size = new Size(432, 28);
                    this.skinlblPanelSet.Size = new Size(432, 28);
                    this.skinlblStateSet.Size = new Size(432, 28);
                    // A new ScrollBarHelper is created on the panel handle each time the section
                    // is enabled.
                    this._scrollBarHelper = new ScrollBarHelper(this.pnlTabpage.Handle);
                    // The relogin checkbox is the inverse of the registry flag: true from
                    // ReadRaldeRiaReportRegistry leaves it unchecked.
                    if (RaldeRiaManage.ReadRaldeRiaReportRegistry())
                        this.cBoxReloginShowRaldeRia.Checked = false;
                    else
                        this.cBoxReloginShowRaldeRia.Checked = true;
                }
                else
                {
                    this.skinlblRaldeRiaSet.Visible = false;
                    this.cBoxReloginShowRaldeRia.Visible = false;
                    this.skinlblRaldeRiaSet.Size = new Size(442, 28);
                    this.skinlblEnterSet.Size = new Size(442, 28);
                    this.skinlblPanelSet.Size = new Size(442, 28);
                    this.skinlblStateSet.Size = new Size(442, 28);
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("SetRaldeRiaEnable", ex);
            }
        }
        #endregion

        #endregion

        #region 控件事件

        #region 系统提示声音设置
        /// <summary>
        /// 选择系统提示声音文件
        /// </summary>
        private void skinSystemSound_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "音频文件(*.wav)|*.wav;";
            // The dialog opens in the folder of the configured system sound when that file exists,
            // else in the common sound folder.
            var configInfo = ConfigSystemManager.GetSettingsInstance;

            dialog.InitialDirectory = wavFileExist(configInfo.SystemPath, dialog);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var fileInfo = new FileInfo(dialog.FileName);
                // Integer division by 1024 lets files up to 103423 bytes through; 103424 bytes
                // (101 KB) is rejected.
                if (fileInfo.Length / 1024 > 100)
                {
                    MessageBoxEx.Show("所选择的声音文件大于100KB！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After the warning the handler calls itself to reopen the dialog, and returns
                    // so the rejected file is not stored.
                    skinSystemSound_Click(sender, e);
                    return;
                }
                // The full path goes to the table and the hidden label, while the visible text box
                // gets the shortened form from GetShowPath.
                _dt.Rows[2][2] = dialog.FileName;
                _dt.Rows[2][3] = GetShowPath(dialog.FileName);
                skinTxtSystem.Text = GetShowPath(dialog.FileName);
                this.lblHideSystem.Text = dialog.FileName;
            }
        }
        #endregion

        /// <summary>
        /// 判断声音所在文件是否存在
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="ofdDialog"></param>
        /// <returns></returns>
        private string wavFileExist(string fileName, OpenFileDialog ofdDialog)
        {
            // Defaults to the common sound folder; for an existing file it keeps the folder with
            // its trailing backslash, so D:\snd\ding.wav gives D:\snd\. The result is also stored
            // in _wavFilePath.
            this._wavFilePath = ConfigPath.Common.SoundPath;
            if (File.Exists(fileName))
            {
                this._wavFilePath = fileName.Substring(0, fileName.LastIndexOf("\\") + 1);
            }
            return this._wavFilePath;
        }

        /// <summary>
        /// 快捷键复选框
        /// </summary>
        private void rbtnHotKey_CheckedChanged(object sender, EventArgs e)
        {
            SkinRadioButton rbtn = sender as SkinRadioButton;
            if (rbtn != null)
            {
                string name = rbtn.Name;
                // Each hotkey combo box is enabled only while its second radio button is checked;
                // other senders fall through the switch unchanged.
                switch (name)
                  {
                    case "rbtnScreenShotHotKey2":
                        this.comBoxScreenShotHotKey.Enabled = this.rbtnScreenShotHotKey2.Checked;
                        break;
                    case "rbtnMegShotHotKey2":
                        this.comBoxMegShotHotKey.Enabled = this.rbtnMegShotHotKey2.Checked;
                        break;
                    case "rbtnLockShotHotKey2":
                        this.comBoxLockShotHotKey.Enabled = this.rbtnLockShotHotKey2.Checked;
                        break;
                }
            }
        }
        /// <summary>
        /// 最小化隐藏选项点击
        /// </summary>
        private void cBoxMinHide_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the taskbar setting itself is applied elsewhere.
            _showInTaskbarFlag = true;
        }

        /// <summary>
        /// 摄像头设置，禁用摄像头键盘输入事件
        /// </summary>
        private void cmbCameraDevice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled stops typed characters from reaching the combo box, so a
            // device can only be picked from the list.
            e.Handled = true;
        }

        /// <summary>
        /// Same suppression for text boxes, keeping their contents limited to what the code sets.
        /// </summary>
        private void skinTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 话筒调节条值改变时相应UI变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackMic_MouseUp(object sender, MouseEventArgs e)
        {
            // A value of 0 shows the muted images; the microphone uses the nouse1 icon while the
            // speaker uses nouse.
            if (this.trackMic.Value == 0)
            {
                this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse1");
                this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
            }
            else
            {
                this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_use");
                this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
                this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
            }
        }
        /// <summary>
        /// 扬声器调节条值改变时相应UI变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackSpeaker_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.trackSpeaker.Value == 0)
            {
                this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse");
                this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
            }
            else
            {
                this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust");
                this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
                this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
            }
        }

        /// <summary>
        /// 话筒音量图标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinPictureBox1_Click(object sender, EventArgs e)
        {
            // Toggles mute: a nonzero value drops to 0 with muted images, and 0 restores a fixed
            // 50 rather than the earlier level.
            if (this.trackMic.Value > 0)
            {
                this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse1");
                this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
                this.trackMic.Value = 0;
            }
            else
            {
                this.skinPictureBox1.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_use");
                this.trackMic.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
                this.trackMic.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
                this.trackMic.Value = 50;
            }
        }

        /// <summary>
        /// 扬声器音量图标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinPictureBox2_Click(object sender, EventArgs e)
        {
            // Same toggle for the speaker: nonzero goes to 0, and 0 goes back to 50.
            if (this.trackSpeaker.Value > 0)
            {
                this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust_nouse");
                this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_nouse");
                this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_nouse");
                this.trackSpeaker.Value = 0;
            }
            else
            {
                this.skinPictureBox2.Image = ResManager<Image>.Resource("systemsetting_mic_adjust");
                this.trackSpeaker.Bar = ResManager<Image>.Resource("systemsetting_track_button_use");
                this.trackSpeaker.Track = ResManager<Image>.Resource("systemsetting_track_bar_use");
                this.trackSpeaker.Value = 50;
            }
        }

        #region 鼠标移动取得焦点事件

        private void skinlbl_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownUpdateForm(this, e);
        }

        #endregion

        /// <summary>
        /// 窗体彻底关闭时才执行
        /// </summary>
        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the label MouseDown handlers attached by AddMethod in the constructor.
            RemoveMethod();
        }

        #endregion

        private void skinTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides any save result message when the user moves to another tab.
            this.labMessage.Visible = false;
        }

        void _ralderiaStatusWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument must be a bool; only false starts RaldeRia, passing the main form's
                // title, and true does nothing.
                bool arg = (bool)e.Argument;
                if (!arg)
                {
                    RaldeRiaManage.StartRaldeRia(IMPPManager.Instance.frmMain.Text);
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("_ralderiaStatusWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container when disposing managed resources, then
            // lets the base form release its own.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
