/*
 * Checks and saves the server connection, draws the login logo and footer text, and shows a
 * reconnection popup over the tray icon. It also launches an external database repair program and
 * starts a local HTTP service. testConn probes the server and then, on the UI thread, does one of
 * two things: it writes the address to the connection XML and the AutoPatch config, or it puts the
 * service back on the previous address. RepairDatabase builds a space-separated argument string
 * from gateway, authentication and user state and starts RepairDatabase.exe. DbDamaged asks the
 * user first, then hides the form, starts the repair and closes the form. StartWinServer takes the
 * first free port from a fixed list and runs HttpService on its own thread, passing a
 * brace-wrapped parameter string built from the current user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ReConnection.Classes;
using IMPP.Client.Business.ReConnection.WindowForm;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.SafetyProtection;
using IMPP.Model.ChatRecord;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Helper.Config;
using IMPP.Helper;

namespace IMPP.Client
{
    /// <summary>
    /// ElveRex登录窗体
    /// </summary>
    public partial class frmLogin : CCSkinMain
    {
        #region 单点登录

        /// <summary>
        /// 测试链接
        /// </summary>
        private void testConn()
        {
            // success starts true and is cleared only when a step of the probe throws; the finally
            // block reads it to choose which outcome to show.
            bool success = true;
            try
            {
                // Points the shared service at the address under test. On failure it is set back
                // to _oldconnStr below, so the address must be swapped before the service is
                // created.
                ServiceManager.connTest = _connStr;
                ServiceManager.webService = new ElveRexService();
                // The config-version query serves only as a connectivity probe: its result is
                // discarded, and only whether it throws matters.
                ServiceManager.webService.queryConfigVersion("ORGANIZE_PROPERTY");
            }
            catch
            {
                success = false;
            }
            finally
            {
                // The result handling is passed to the UI thread through Invoke, which blocks this
                // thread until the handling finishes; the block runs only when InvokeRequired is
                // true.
                if (this.InvokeRequired)
                    this.Invoke(new Action(() =>
                    {
                        // The confirm button is re-enabled and the busy picture hidden whatever
                        // the outcome.
                        btnIPOK.Enabled = true;
                        picIP.Visible = false;
                        if (success) //链接成功
                        {
                            // Reloads configuration for the logged-in organize; its result decides
                            // between the error text and saving the connection.
                            bool changeOrg = Config.InitConfig(Config.LoginInfo.Organize, true);
                            picCompanyLogo.Image = Config.GetLogo();
                            if (null != null || !changeOrg)
                            {
                                // Reached when InitConfig returns false, even though the probe
                                // call itself did not throw.
                                labError.Text = "服务器连接失败，请检查地址和端口！";
                            }
                            else
                            {
                                if (changeOrg)
                                {
                                    try
                                    {
                                        // Failures of the local config sync are swallowed so that
                                        // saving the connection still goes ahead.
                                        this.SynchronizeInitLocalConfig();
                                    }
                                    catch { }
                                }
                                this.Text = Config.OrganizeName;
                                //保存链接方式
                                XmlDocument doc = new XmlDocument();
                                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

                                doc.AppendChild(dec);
                                XmlElement element = doc.CreateElement("Section");
                                doc.AppendChild(element);

                                XmlElement linktypelement = doc.CreateElement("conn");
                                linktypelement.SetAttribute("linktype", IMPP.Common.WinCommand.LinkType);
                                linktypelement.SetAttribute("str", _connStr);
                                element.AppendChild(linktypelement);

                                // Overwrites the system connection file, which
                                // CheckConnectionConfig requires to exist before login continues.
                                doc.Save(ConfigPath.SystemConnectionFilePath);

                                //更新配置
                                string autoPatchPath = ConfigPath.RootApplicationPath + "AutoPatch.exe.config";
                                // The AutoPatch config is changed only if it exists. The same
                                // XmlDocument is reused, so Load replaces the connection document
                                // that was just saved.
                                if (File.Exists(autoPatchPath))
                                {
                                    XmlReaderSettings xmlSetting = new XmlReaderSettings();
                                    // Comments are skipped while reading, so they are neither
                                    // visited in the loop below nor written back on Save.
                                    xmlSetting.IgnoreComments = true;
                                    XmlReader xmlReader = XmlReader.Create(autoPatchPath, xmlSetting);
                                    doc.Load(xmlReader);
                                    // The reader is closed before Save, so the file is not held
                                    // open while it is overwritten.
                                    xmlReader.Close();
                                    XmlNode node = doc.SelectSingleNode("//AutoPatchSection");
                                    if (node != null)
                                    {
                                        foreach (XmlNode xn1 in node.ChildNodes)
                                        {
                                            XmlElement xe1 = xn1 as XmlElement;
                                            // Only the first child element whose key attribute is
                                            // conn is rewritten; non-element children such as text
                                            // fail the cast and are skipped.
                                            if (xe1 != null && xe1.GetAttribute("key") == "conn")
                                            {
                                                xe1.SetAttribute("value", IMPP.Common.WinCommand.LinkType + "://" + _connStr + "/ElveRexServerP2/service/ElveRexService");
                                                break;
                                            }
                                        }
                                        // Saved whenever an AutoPatchSection node exists, even if
                                        // no conn key was found in it.
                                        doc.Save(autoPatchPath);
                                    }
                                }

                                // Marks the new address as accepted; after that, a failed probe
                                // clears the error text instead of reverting the address.
                                _cancelIPFlag = true;
                                labError.ForeColor = Color.FromArgb(0, 153, 147);
                                labError.Text = "服务器连接设置成功！";
                                panelIP.Visible = false;
                            }
                        }
                        else if (!_cancelIPFlag)
                        {
                            labError.ForeColor = Color.Firebrick;

                            // Restores the previous address and builds a fresh service, so later
                            // calls stop using the address that failed.
                            ServiceManager.connTest = _oldconnStr;
                            ServiceManager.webService = new ElveRexService();
                            labError.Text = "服务器连接失败，请检查地址和端口！";
                        }
                        else
                        {
                            // A failure after an address was accepted only clears the message, and
                            // the current address stays.
                            labError.Text = "";
                        }
                    }));
            }
        }

        #endregion

        /// <summary>
        /// 设置控件颜色
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="name"></param>
        private void lblFont(SkinLabel lbl, string name)
        {
            // Colours are chosen by event name: Enter, Leave or Down. Any other name leaves the
            // colour unchanged.
            if (name == "Enter")
                lbl.ForeColor = Color.FromArgb(28, 113, 186);
            else if (name == "Leave")
                lbl.ForeColor = Color.FromArgb(102, 102, 102);
            else if (name == "Down")
                lbl.ForeColor = Color.FromArgb(16, 74, 122);
        }

        /// <summary>
        /// 验证连接配置
        /// </summary>
        /// <returns></returns>
        private bool CheckConnectionConfig()
        {
            // When the connection file is missing, a ConnSel.xml in the application root is copied
            // in as the default.
            if (!File.Exists(ConfigPath.SystemConnectionFilePath))
            {
                string srcFileName = ConfigPath.RootApplicationPath + "ConnSel.xml";
                if (File.Exists(srcFileName))
                {
                    File.Copy(srcFileName, ConfigPath.SystemConnectionFilePath, true);
                }
            }
            // Checked again because the template may be absent too; in that case the IP panel is
            // shown and the method returns false so login stops.
            if (!File.Exists(ConfigPath.SystemConnectionFilePath))
            {
                panelIP.Visible = true;
                MessageBoxEx.Show("网络连接失败，请输入IP地址和端口号！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAddress.Focus();
                return false;
            }

            return true;
        }

        #region 系统样式绘制

        //链接忘记我的口令
        private void linkFindPassWord_Click(object sender, EventArgs e)
        {
            SkinLabel link = (SkinLabel)sender;
            if (link.Tag != null)
            {
                // The label's Tag is handed to Process.Start, which the shell opens, e.g. a URL in
                // the default browser; a label without a Tag does nothing.
                System.Diagnostics.Process.Start(link.Tag.ToString());
            }
        }

        //登录窗体重绘  
        private void frmLogin_Paint(object sender, PaintEventArgs e)
        {
            // The logo is drawn at 60 by 60 pixels and centred horizontally: for a form 430 wide,
            // X = 215 - 30 = 185, and Y is fixed at 73.
            Point imgPoint = new Point();
            //logo显示位置
            imgPoint.X = this.Width / 2 - 30;
            imgPoint.Y = 73;

            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // If no company logo is loaded, the built-in resource image is drawn instead.
                if (picCompanyLogo.Image != null)
                {
                    g.DrawImage(picCompanyLogo.Image, imgPoint.X, imgPoint.Y, 60, 60);
                }
                else
                {
                    g.DrawImage(IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.LocalImage("sys_Logo_BackImg"), imgPoint.X, imgPoint.Y, 60, 60);
                }
            }
            catch (Exception ex)
            {
                // On a drawing failure the error is logged and the default image is tried once
                // more; a second failure is only logged, so Paint never throws.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                try
                {
                    e.Graphics.DrawImage(IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.LocalImage("sys_Logo_BackImg"), imgPoint.X, imgPoint.Y, 60, 60);
                }
                catch (Exception ex2)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex2);
                }
            }
        }

        /// <summary>
        /// 在登录界面显示客服电话/插播内容
        /// </summary>
        private void ShowTelNum(string phone)
        {
            string recordNo = string.Empty;
            string telnum = string.Empty;
            // Defaults are 9pt text at Y 326; a record number or an explicit phone switches to 8pt
            // at Y 310.
            float size = 9f;
            int top = 326;
            // The text is chosen in this order: a non-blank phone argument, then the record
            // number, then the configured customer phone.
            if (string.IsNullOrWhiteSpace(phone))
            {
                //取备案信息，如果有备案信息则显示备案信息
                recordNo = this.GetRecordNo();
                telnum = !string.IsNullOrWhiteSpace(recordNo) ? recordNo : Config.BaseConfig.CustomerPhone();

                if (!string.IsNullOrWhiteSpace(recordNo))
                {
                    size = 8f;
                    top = 310;
                }
            }
            else
            {
                size = 8f;
                top = 310;
                telnum = phone;
            }

            // If all sources are empty, nothing is added. The same label is reused on later calls,
            // and only its text, font and position are reset.
            if (!string.IsNullOrEmpty(telnum))
            {
                if (lblShowTelNum == null)
                {
                    lblShowTelNum = new System.Windows.Forms.Label();
                }
                lblShowTelNum.AutoSize = true;
                lblShowTelNum.ForeColor = System.Drawing.Color.FromArgb(187, 187, 187);
                lblShowTelNum.BackColor = System.Drawing.Color.Transparent;
                lblShowTelNum.Font = new System.Drawing.Font("微软雅黑", size);
                lblShowTelNum.Text = telnum;
                skinUserPanel.Controls.Add(lblShowTelNum);
                // Placed after the text, font and parent are set, so the AutoSize width is
                // current. For a panel 430 wide and a label 120 wide, X = (430 - 120) / 2 = 155.
                lblShowTelNum.Location = new System.Drawing.Point((skinUserPanel.Width - lblShowTelNum.Width) / 2, top);
                lblShowTelNum.Show();
            }
        }

        /// <summary>
        /// 获取备案信息
        /// </summary>
        /// <returns></returns>
        private string GetRecordNo()
        {
            string num = Config.BaseConfig.RecordNo();
            string recordNo = string.Empty;
            // A null from config becomes an empty string; any other value is returned unchanged.
            if (num!=null)
            {
                recordNo = num;
                if (!string.IsNullOrEmpty(recordNo))
                {
                    recordNo = num;
                }
            }
            return recordNo;
        }

        #endregion 绘制系统用户头像

        #region 重连界面

        /// <summary>
        /// Opens the reconnection popup when the cursor is over the tray icon, the popup is not
        /// already visible and the main form allows it.
        /// </summary>
        private void notifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                IMPP.Client.Business.ReConnection.Classes.GetMousePosition mmgMouse = new IMPP.Client.Business.ReConnection.Classes.GetMousePosition();
                mmgMouse.GetIconInfo();
                IconInfo iconInfo = mmgMouse.MyIcon;
                FrmReConnection frmReConnection = FrmReConnection.GetInstance();

                if (!frmReConnection.IsShow && iconInfo.InIconRect(Cursor.Position) && IMPPManager.Instance.frmMain != null && IMPPManager.Instance.frmMain.CanShowReConnectionForm)
                {
                    // Opens only when the cursor is outside the working area, where the taskbar
                    // lies, and the flag is not yet set; otherwise the flag is cleared so a later
                    // move can open it.
                    if (!SystemInformation.WorkingArea.Contains(Cursor.Position) && !_isShowFrmReConnection) //解决重绘线
                    {
                        _isShowFrmReConnection = true;
                        // The icon rectangle is kept so the timer can tell when the cursor has
                        // left both the icon and the popup.
                        _iconRect = new Rectangle(iconInfo.X, iconInfo.Y, iconInfo.Width, iconInfo.Height);
                        frmReConnection.Show();
                        mmgMouse.SetFormLocation(frmReConnection);
                        // The timer polls and hides the popup; _timer_Tick stops it again.
                        this._timer.Start();
                    }
                    else
                    {
                        _isShowFrmReConnection = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            FrmReConnection frmReConnection = FrmReConnection.GetInstance();
            // Hides the popup only when the cursor is neither over the popup nor inside the saved
            // icon rectangle; while either holds, the timer keeps polling.
            if (!frmReConnection.HoverForm && !_iconRect.Contains(Cursor.Position))
            {
                this._timer.Stop();
                frmReConnection.Hide();
            }
        }


        #endregion

        /// <summary>
        /// 修复
        /// </summary>
        private void RepairDatabase()
        {
            try
            {
                if (Config.ServerInfo.GateWayServer != null && IMPPManager.Instance.UserInfo != null && IMPP.Common.ServiceManager.UnifiedAuthentication != null)
                {
                    //如果未启用统一认证则不修复
                    Server gwServer = Config.ServerInfo.GateWayServer;
                    string apiBigLogUrl = gwServer.GetProtocol() + "://" + gwServer.IP + ":" + gwServer.Port;
                    string messageVersion = IMPPManager.Instance.Connection.offLineMessage.GetMessageVersion();
                    string userId = IMPPManager.Instance.UserInfo.Id;
                    string apiBigLogUrlModel = "{0}/ifim/message?version={1}&user={2}&resource=pc&pageSize=1000";

                    StringBuilder paramsStr = new StringBuilder();

                    // The first argument is the base URL and the full message query URL joined by
                    // a comma; the version passed is moved back one year by GetPreMsgVersion.
                    paramsStr.Append(apiBigLogUrl + "," + string.Format(apiBigLogUrlModel, apiBigLogUrl, GetPreMsgVersion(messageVersion), userId));
                    paramsStr.Append(" ");
                    // Further arguments follow, separated by spaces: comma-joined name,value pairs
                    // of authentication fields, then the Jid, the device flag and the message data
                    // file path.
                    paramsStr.Append("token," + IMPP.Common.ServiceManager.UnifiedAuthentication.token);
                    paramsStr.Append(" ");
                    paramsStr.Append("app_key," + IMPP.Common.ServiceManager.UnifiedAuthentication.app_key);
                    paramsStr.Append(" ");
                    paramsStr.Append("client_secret," + IMPP.Common.ServiceManager.UnifiedAuthentication.client_secret);
                    paramsStr.Append(" ");
                    paramsStr.Append("time," + IMPP.Common.ServiceManager.UnifiedAuthentication.time);
                    paramsStr.Append(" ");
                    paramsStr.Append("user_id," + IMPP.Common.ServiceManager.UnifiedAuthentication.user_id);
                    paramsStr.Append(" ");
                    paramsStr.Append("org_id," + IMPP.Common.ServiceManager.UnifiedAuthentication.org_id);
                    paramsStr.Append(" ");
                    paramsStr.Append(IMPPManager.Instance.UserInfo.Jid);
                    paramsStr.Append(" ");
                    paramsStr.Append(RosterContactsManager.IsClientDevices);
                    paramsStr.Append(" ");
                    paramsStr.Append(ConfigPath.User.MessageDataFilePath);

                    string repairDatabaseDir = ConfigPath.RootApplicationPath;

                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    startInfo.FileName = "RepairDatabase.exe";
                    startInfo.Arguments = paramsStr.ToString();

                    // The working directory is set to the application root only when that path is
                    // non-empty and exists.
                    if (!string.IsNullOrEmpty(repairDatabaseDir) && Directory.Exists(repairDatabaseDir))
                        startInfo.WorkingDirectory = repairDatabaseDir;

                    // The repair program is started without waiting for it to finish; any
                    // exception in this method is swallowed.
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch (Exception) { }
        }

        private string GetPreMsgVersion(string version)
        {
            try
            {
                // The version is read as milliseconds since the epoch; a non-numeric value throws,
                // and the input is returned unchanged.
                long preTimesTamp = Convert.ToInt64(version);
                // The same local-time epoch is used to decode and to re-encode, so mainly the
                // one-year shift changes the number.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                DateTime dtResult = dtStart.AddMilliseconds(preTimesTamp);
                //向前推一年
                DateTime realdt = dtResult.AddYears(-1);
                // The result is the same local clock time one year earlier: about 31536000000 ms
                // less for 365 days, or 31622400000 when a leap day is crossed.
                long preTimesTamp2 = (long)(realdt - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds;
                version = preTimesTamp2.ToString();
            }
            catch
            {

            }
            return version;
        }

        /// <summary>
        /// 检测并修复数据库
        /// </summary>
        /// <returns></returns>
        private bool DbDamaged()
        {
            if (IMPP.UI.MessageBoxEx.Show(this, "检测到数据库已损坏，您是否立即修复？", "信息提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                // Login state is reset before the form hides, so nothing treats the session as
                // active during the repair.
                _isLogined = false;
                _curAuthTime = 0;

                if (notifyIcon != null)
                {
                    notifyIcon.Visible = false;
                }
                this.Hide();
                // The repair is started before Close. Returning true tells the caller the form is
                // closing.
                this.RepairDatabase();
                this.Close();
                return true;
            }
            return false;
        }

        private void CheckOrganize(string orgaID)
        {
            // _checkEvent is reset before the worker starts, so anything waiting on it blocks
            // until it is set again.
            _needCheckOrganize = true;
            _checkEvent.Reset();
            Config.OrganizeID = orgaID;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += Checkorganize_DoWork;
            // The organize ID is passed to the worker as its argument, and also stored in Config
            // above.
            bw.RunWorkerAsync(orgaID);
        }


        #region HTTP Webserver
        /// <summary>
        /// 开启本机服务
        /// </summary>
        private void StartWinServer()
        {
            try
            {
                List<CustomEffigyModel> customEffigyModels = CustomEffigyManager.GetInstance().GetCustomEffigyModel();
                string image = "";
                if (customEffigyModels != null)
                {
                    foreach (CustomEffigyModel item in customEffigyModels)
                    {
                        // Uses the first custom image of the current user whose LocalPath contains
                        // ';', taking the part before the first ';', e.g. "abc.png;thumb" gives
                        // "abc.png".
                        if (item.PersonJid == IMPPManager.Instance.UserInfo.Jid && item.LocalPath.Contains(";"))
                        {
                            image = item.LocalPath.Substring(0, item.LocalPath.IndexOf(";", StringComparison.Ordinal));
                            break;
                        }
                    }
                }
                Tuple<string, string> tp = Config.GetDownloadAddressAndPort(IMPPManager.Instance.UserInfo.Domain);
                // With no custom image, photo is "1" when Sex is "女" and "0" otherwise; with one,
                // it is a download URL on the address and port for the user's domain.
                string photo = string.IsNullOrEmpty(image) ? IMPPManager.Instance.UserInfo.Sex == "女" ? "1" : "0" : string.Format("http://{0}:{1}/FS/resource/download?fileInfo['{2}']=filename&tonken={3}&show=0", tp.Item1, tp.Item2, image, "");
                string name = IMPPManager.Instance.UserInfo.Name; //用户名
                string uid = IMPPManager.Instance.UserInfo.Jid;
                string secret = "xxxxxxxx";
                string pwd = DESEncryptor.Encode(IMPPManager.Instance.UserInfo.PassWord, secret, secret);  //服务器修改用户密码采用的是DES的加密方式
                string token = _token;
                // _param gets placeholders 0 to 4 filled with photo, name, uid, pwd and token; the
                // outer braces are added here, so _param itself does not contain them.
                string param = "{" + string.Format(_param, photo, name, uid, pwd, token) + "}";
                int[] portArray = { 64119, 64120, 64121, 64122, 64123 };
                // -1 means every candidate port has a listener, and then no service is started.
                int port = GetFreePort(portArray);
                if (!port.Equals(-1))
                {
                    // The service binds to the loopback address only and runs on a separate
                    // thread, so login does not block.
                    HttpService service = new HttpService(System.Net.IPAddress.Loopback.ToString(), port, param);
                    Thread thread = new Thread(service.Start);
                    thread.Start();
                }
            }
            catch (Exception e)
            {
                Utilities.Lib.Base.NLog.Loger.Error(e);
            }
        }

        /// <summary>
        /// Candidates are tried in array order and the first without a listener is returned; -1
        /// comes back if all are taken or the lookup throws.
        /// </summary>
        private int GetFreePort(int[] portArray)
        {
            try
            {
                foreach (int port in portArray)
                {
                    if (!PortInUse(port))
                    {
                        return port;
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        private bool PortInUse(int port)
        {
            bool inUse = false;
            // Only active TCP listeners are compared, on any address, by port alone; connections
            // in other states do not count as in use.
            System.Net.NetworkInformation.IPGlobalProperties ipProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            System.Net.IPEndPoint[] ipEndPoints = ipProperties.GetActiveTcpListeners();
            foreach (System.Net.IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }
            return inUse;
        }
        #endregion
    }
}
