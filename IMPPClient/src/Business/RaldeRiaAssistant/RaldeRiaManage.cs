using IMPP.Client.Business.Logon;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using NLog = Utilities.Lib.Base.NLog;
using File = System.IO.File;

namespace IMPP.Client.Business.RaldeRiaAssistant
{
    /// <summary>
    /// Starts, finds, configures and closes the floating assistant process. It also stores the
    /// user's "closed for good" choice under HKEY_CURRENT_USER. Every member is static, and errors
    /// are logged rather than thrown, except where a method returns a fallback value.
    /// </summary>
    public class RaldeRiaManage
    {
        #region 常量

        /// <summary>
        /// 转交人工客服欢迎语接口
        /// </summary>
        private const string _welcomeMsgPath = "/v1/intelligent/reply/welcome/";

        /// <summary>
        /// 客户问题列表
        /// </summary>
        private const string _clientProblemPath =
            "/pc/common-question.html?jid={0}&otherJid={1}&stratTime={2}&endTime={3}";

        /// <summary>
        /// 历史消息
        /// </summary>
        private const string _msgHistoryPath = "/pc/chat-record.html?jid={0}&otherJid={1}&stratTime={2}&endTime={3}";

        /// <summary>
        /// 提交问题反馈接口
        /// </summary>
        private const string ToProblemPath = "/pc/client/suspensionAdd";

        /// <summary>
        /// 从文件id获取视频文件路径接口url
        /// </summary>
        private const string _httpServerUrl = "/FS/resource/download?fileInfo['{0}']=filename&tonken=&show=0";

        private const string _ralderiaReport = "ralderiaReport";
        private const string _isCloseForever = "isCloseForever";

        /// <summary>
        /// This is the process name without .exe, as Process.GetProcessesByName expects.
        /// </summary>
        private const string _ralderiaProcess = "IMPP.RaldeRia";

        #endregion

        #region 属性

        public static string WelcomeMsgPath { get; set; }

        public static string ClientProblemPath { get; set; }

        public static string MsgHistoryPath { get; set; }

        #endregion

        #region 常量

        public const string RaldeRiaProcess = "IMPP.RaldeRia.exe";
        public const string RaldeRiaFormName = "合创圈悬浮球";
        public const string IMPPRaldeRia = "imppralderia:";

        /// <summary> 一键报障 </summary>
        public const string OneKeyReport = "OneKeyReport";

        /// <summary> 一键截图 </summary>
        public const string OneKeyScreenShot = "OneKeyScreenShot";

        /// <summary> 屏幕录制 </summary>
        public const string ScreenRecording = "ScreenRecording";

        public const string BusinessConsulting = "BusinessConsulting";
        public const string TransferMsgHint = "【客服助手】转交人工客服消息。";

        #endregion

        /// <summary>
        /// 查找并显示IMPP合创圈悬浮球小助手窗口
        /// </summary>
        public static void FindIMPPRaldeRia(string elverexName, bool isStartRaldeRia = false)
        {
            try
            {
                if (!Config.BaseConfig.RaldeRiaAssistantEnable())
                {
                    return;
                }

                var ralderia = Config.BaseConfig.RaldeRiaAssistant();
                if (!string.IsNullOrEmpty(ralderia))
                {
                    // These static paths are only set once FindIMPPRaldeRia or StartRaldeRia has run
                    // with the feature enabled. SendWelcomeMsg depends on WelcomeMsgPath, so it
                    // relies on one of them having run first.
                    WelcomeMsgPath = ralderia + _welcomeMsgPath;
                    ClientProblemPath = ralderia + _clientProblemPath;
                    MsgHistoryPath = ralderia + _msgHistoryPath;

                    var orgCode = Config.OrganizeID;
                    var api = IMPPManager.Instance;
                    // Trait from the logon user wins when it is present, and the user Id is the
                    // fallback.
                    var account = api.LogonUser != null && !string.IsNullOrEmpty(api.LogonUser.Trait)
                        ? api.LogonUser.Trait
                        : api.UserInfo.Id;
                    var token = api.UserInfo.PassWord;
                    var authUrl = ServiceManager.GetAuthUrl();
                    var plugpath = ConfigPath.Plugins.PluginsPath.TrimEnd('\\')
                        .Replace(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "");

                    // This is the ARGB value as a signed decimal, so opaque red is sent as -65536.
                    var skinColor = Config.GetSkinColor().ToArgb().ToString();
                    // This check only logs a missing file-server setting. The lines after it still
                    // read Config.ServerInfo.HTTPFileServer, and any exception they raise goes to
                    // the catch below.
                    if (Config.ServerInfo == null || Config.ServerInfo.HTTPFileServer == null ||
                        string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.Protocol) ||
                        string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.IP) ||
                        string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.Port))
                    {
                        NLog.Loger.Info("FindIMPPRaldeRia：文件服务器信息缺失");
                    }

                    var fileServer = Config.ServerInfo.HTTPFileServer;
                    var serverUrl = fileServer.Protocol + "://" + fileServer.IP + ":" + fileServer.Port +
                                    _httpServerUrl;

                    // The assistant gets one comma-separated string in a fixed order:
                    // organisation, account, token, auth URL, portal name, Jid, assistant base
                    // URL, file download URL, file IP, file port, plugin path, skin colour. No
                    // field is escaped, so a value containing a comma shifts every field after it.
                    // A running assistant gets the whole string as WM_COPYDATA; a started one gets it
                    // as its command-line argument with the token's place empty, and the token on
                    // its standard input, since other local processes can read a command line.
                    var strData = IMPPRaldeRia + orgCode + "," + account + "," + token + "," + authUrl + "," +
                                  elverexName + "," + api.UserInfo.Jid + "," + ralderia + "," + serverUrl + "," +
                                  fileServer.IP + "," + fileServer.Port + "," + plugpath + "," + skinColor;

                    // Nothing is sent or started unless organisation, account, token and auth URL
                    // are all non-empty. Otherwise only a log line is written, with the token
                    // shown as asterisks.
                    if (!string.IsNullOrEmpty(orgCode) && !string.IsNullOrEmpty(account) &&
                        !string.IsNullOrEmpty(token) && !string.IsNullOrEmpty(authUrl))
                    {
                        var exists = false;
                        var ptr = IntPtr.Zero;
                        // Walks every top-level window titled with RaldeRiaFormName, passing the
                        // previous handle back in so each search resumes after it. The loop ends
                        // when FindWindowEx returns IntPtr.Zero, so every matching window gets the
                        // data, not just the first.
                        while ((ptr = Native.FindWindowEx(IntPtr.Zero, ptr, null, RaldeRiaFormName)) != IntPtr.Zero)
                        {
                            // Another program could use the same window title, so a window only
                            // counts if its process runs the IMPP.RaldeRia.exe beside this client.
                            // Other windows are skipped and do not set exists.
                            if (!IsRaldeRiaWindow(ptr))
                            {
                                continue;
                            }

                            exists = true;

                            //通道要修改启动参数
                            byte[] sarr = Encoding.UTF8.GetBytes(strData);
                            Native.COPYDATASTRUCT cd;
                            // The receiving window reads dwData 100 as the tag for this
                            // launch-data message, so it has to stay in step with the assistant's
                            // WM_COPYDATA handler.
                            cd.dwData = (IntPtr)100;
                            cd.cbData = sarr.Length;
                            cd.lpData = Marshal.AllocHGlobal(sarr.Length);
                            Marshal.Copy(sarr, 0, cd.lpData, sarr.Length);
                            // SendMessage blocks until the assistant has handled the message, so
                            // the copied buffer is still in place while the receiver reads it.
                            Native.SendMessage(ptr, Native.WM_COPYDATA, 0, ref cd);
                        }

                        if (!exists)
                        {
                            var argData = strData.Remove((IMPPRaldeRia + orgCode + "," + account + ",").Length, token.Length);
                            // When the caller asks for a start, the assistant launches even if the
                            // user chose "closed for good". Without that flag, the registry
                            // setting decides.
                            if (isStartRaldeRia)
                            {
                                var psi = new ProcessStartInfo();
                                var p = new Process();

                                psi.FileName = System.IO.Path.Combine(Application.StartupPath, RaldeRiaProcess);
                                psi.Arguments = "\"" + argData + "\"";
                                psi.UseShellExecute = false;
                                psi.RedirectStandardInput = true;
                                p.StartInfo = psi;
                                p.Start();
                                p.StandardInput.WriteLine(token);
                                p.StandardInput.Close();
                            }
                            else
                            {
                                // A true result means the user closed the assistant for good, so
                                // it is not started automatically.
                                if (!ReadRaldeRiaReportRegistry())
                                {
                                    var psi = new ProcessStartInfo();
                                    var p = new Process();

                                    psi.FileName = System.IO.Path.Combine(Application.StartupPath, RaldeRiaProcess);
                                    psi.Arguments = "\"" + argData + "\"";
                                    psi.UseShellExecute = false;
                                    psi.RedirectStandardInput = true;
                                    p.StartInfo = psi;
                                    p.Start();
                                    p.StandardInput.WriteLine(token);
                                    p.StandardInput.Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        NLog.Loger.Info("FindIMPPRaldeRia参数异常：orgID：" + orgCode + ", account:" + account + ", riddle" +
                                   (string.IsNullOrEmpty(token) ? "" : "******") + ", authParam" + authUrl);
                    }
                }
                else
                {
                    NLog.Loger.Info("合创圈悬浮球功能未开启");
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("FindIMPPRaldeRia", ex);
            }
        }

        /// <summary>
        /// 业务咨询
        /// </summary>
        public static frmChatBase BusinessConsult()
        {
            try
            {
                if (!Config.BaseConfig.RaldeRiaAssistantEnable())
                {
                    return null;
                }

                var customerCN = Config.BaseConfig.CustomerCN();
                if (!string.IsNullOrEmpty(customerCN))
                {
                    // Opens a single chat with the configured customer-service account. The method
                    // returns null when the feature is off, the account is not set, or opening
                    // fails.
                    var frmChatBase = UtilsForm.ShowChatFrmAll(customerCN, UtilsEnum.ChatType.Single, null, "");
                    return frmChatBase;
                }

                return null;
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("BusinessConsult", ex);
                return null;
            }
        }

        /// <summary>
        /// 发送欢迎语
        /// </summary>
        public static void SendWelcomeMsg(string receiverJid)
        {
            try
            {
                var customerCN = Config.BaseConfig.CustomerCN();
                // The URL is built as base welcome path, then customer, then receiver, joined with
                // backslashes, and sent with GET. The result of the call is ignored.
                var strUrl = WelcomeMsgPath.TrimEnd('\\') + "\\" + customerCN + "\\" + receiverJid;
                UtilsHttp.Get(strUrl, -1);
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("SendWelcomeMsg", ex);
            }
        }

        public static string DESEncrypt(string content)
        {
            try
            {
                var sKey = UtilsText.GetRandomString(8);
                return Encryption.Encode(content, "<DESKEY>", sKey);
            }
            catch (Exception )
            {
                return content;
            }
        }

        public static string DESdecrypt(string content)
        {
            try
            {
                var sKey = UtilsText.GetRandomString(8);
                return Encryption.Decode(content, "<DESKEY>", sKey);
            }
            catch (Exception )
            {
                return content;
            }
        }


        /// <summary>
        /// 在HKEY_CURRENT_USER写注册表
        /// </summary>
        public static void WriteRaldeRiaReportRegistry()
        {
            var rk = Registry.CurrentUser;
            try
            {
                if (!(rk.GetSubKeyNames().Contains(_ralderiaReport, StringComparer.OrdinalIgnoreCase)))
                {
                    // Creates HKCU\ralderiaReport\isCloseForever with the value isCloseForever set
                    // to "false". This only happens when ralderiaReport does not exist yet, so an
                    // existing choice is never reset.
                    rk.CreateSubKey(_ralderiaReport).CreateSubKey(_isCloseForever).SetValue(_isCloseForever, "false");
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("WriteRaldeRiaReportRegistry", ex);
            }
        }

        /// <summary>
        /// 在HKEY_CURRENT_USER读注册表
        /// </summary>
        /// <returns></returns>
        public static bool ReadRaldeRiaReportRegistry()
        {
            var rk = Registry.CurrentUser;
            try
            {
                if (rk.GetSubKeyNames().Contains(_ralderiaReport, StringComparer.OrdinalIgnoreCase))
                {
                    var clientRk = rk.OpenSubKey(_ralderiaReport);
                    // When ralderiaReport exists but the isCloseForever subkey does not, the result
                    // is false and nothing is created.
                    if (clientRk.GetSubKeyNames().Contains(_isCloseForever, StringComparer.OrdinalIgnoreCase))
                    {
                        var version = clientRk.OpenSubKey(_isCloseForever).GetValue(_isCloseForever);
                        // Only the text "true", in any letter case, counts as closed for good. A
                        // missing value or any other text reads as not closed.
                        if (version != null && version.ToString().ToLower() == "true")
                        {
                            return true;
                        }
                        return false;
                    }
                }
                else
                {
                    // The first read creates the keys with "false", so later calls to
                    // SetRaldeRiaReportRegistry find them.
                    WriteRaldeRiaReportRegistry();
                }
                return false;
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("ReadRaldeRiaReportRegistry", ex);
                return false;
            }
        }

        /// <summary>
        /// Stores isClosed as text. ReadRaldeRiaReportRegistry treats only "true", in any case, as
        /// closed for good. The subkey is opened writable here because OpenSubKey without the flag
        /// is read-only.
        /// </summary>
        public static void SetRaldeRiaReportRegistry(string isClosed)
        {
            var rk = Registry.CurrentUser;
            try
            {
                if (rk.GetSubKeyNames().Contains(_ralderiaReport, StringComparer.OrdinalIgnoreCase))
                {
                    var clientRk = rk.OpenSubKey(_ralderiaReport);
                    if (clientRk.GetSubKeyNames().Contains(_isCloseForever, StringComparer.OrdinalIgnoreCase))
                    {
                        clientRk.OpenSubKey(_isCloseForever, true).SetValue(_isCloseForever, isClosed);
                    }
                }
                else
                {
                    // Makes sure the key tree exists before writing. If ralderiaReport was missing,
                    // the new value replaces the default "false" written just above.
                    WriteRaldeRiaReportRegistry();
                    var clientRk = rk.OpenSubKey(_ralderiaReport);
                    if (clientRk.GetSubKeyNames().Contains(_isCloseForever, StringComparer.OrdinalIgnoreCase))
                    {
                        clientRk.OpenSubKey(_isCloseForever, true).SetValue(_isCloseForever, isClosed);
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("SetRaldeRiaReportRegistry", ex);
            }
        }

        /// <summary>
        /// 启动IMPP合创圈悬浮球小助手窗口
        /// </summary>
        public static void StartRaldeRia(string elverexName)
        {
            try
            {
                if (!Config.BaseConfig.RaldeRiaAssistantEnable())
                {
                    return;
                }

                var ralderia = Config.BaseConfig.RaldeRiaAssistant();
                WelcomeMsgPath = ralderia + _welcomeMsgPath;
                ClientProblemPath = ralderia + _clientProblemPath;
                MsgHistoryPath = ralderia + _msgHistoryPath;

                var orgCode = Config.OrganizeID;
                var api = IMPPManager.Instance;
                var account = api.LogonUser != null && !string.IsNullOrEmpty(api.LogonUser.Trait)
                    ? api.LogonUser.Trait
                    : api.UserInfo.Id;
                var token = api.UserInfo.PassWord;
                var authUrl = ServiceManager.GetAuthUrl();
                var plugpath = ConfigPath.Plugins.PluginsPath.TrimEnd('\\')
                    .Replace(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "");
                var skinColor = Config.GetSkinColor().ToArgb().ToString();
                if (Config.ServerInfo == null || Config.ServerInfo.HTTPFileServer == null ||
                    string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.Protocol) ||
                    string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.IP) ||
                    string.IsNullOrEmpty(Config.ServerInfo.HTTPFileServer.Port))
                {
                    NLog.Loger.Info("StartRaldeRia：文件服务器信息缺失");
                }

                var fileServer = Config.ServerInfo.HTTPFileServer;
                var serverUrl = fileServer.Protocol + "://" + fileServer.IP + ":" + fileServer.Port + _httpServerUrl;

                var strData = IMPPRaldeRia + orgCode + "," + account + "," + token + "," + authUrl + "," + elverexName +
                              "," + api.UserInfo.Jid + "," + ralderia + "," + serverUrl + "," + fileServer.IP + "," +
                              fileServer.Port + "," + plugpath + "," + skinColor;

                if (!string.IsNullOrEmpty(orgCode) && !string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token) &&
                    !string.IsNullOrEmpty(authUrl))
                {
                    bool exists = false;
                    var ptr = IntPtr.Zero;
                    // Here any window with the assistant's title counts as a running instance,
                    // without the process check used in FindIMPPRaldeRia. An existing instance also
                    // does not receive the new launch data.
                    while ((ptr = Native.FindWindowEx(IntPtr.Zero, ptr, null, RaldeRiaFormName)) != IntPtr.Zero)
                    {
                        exists = true;
                    }

                    if (!exists)
                    {
                        // The token's place is left empty, as in FindIMPPRaldeRia; the token goes to
                        // the assistant's standard input.
                        var argData = strData.Remove((IMPPRaldeRia + orgCode + "," + account + ",").Length, token.Length);
                        var psi = new ProcessStartInfo();
                        var p = new Process();

                        psi.FileName = System.IO.Path.Combine(Application.StartupPath, RaldeRiaProcess);
                        psi.Arguments = "\"" + argData + "\"";
                        psi.UseShellExecute = false;
                        psi.RedirectStandardInput = true;
                        p.StartInfo = psi;
                        p.Start();
                        p.StandardInput.WriteLine(token);
                        p.StandardInput.Close();
                    }
                }
                else
                {
                    NLog.Loger.Info("StartRaldeRia参数异常：orgID：" + orgCode + ", account:" + account + ", riddle" +
                               (string.IsNullOrEmpty(token) ? "" : "******") + ", authParam" + authUrl);
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("StartRaldeRia", ex);
            }
        }

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Returns true only when the window's owning process runs from the same full path as this
        /// client's IMPP.RaldeRia.exe, compared case-insensitively. Any failure returns false, such
        /// as a process that has exited or access denied on MainModule.
        /// </summary>
        private static bool IsRaldeRiaWindow(IntPtr hWnd)
        {
            try
            {
                uint pid;
                GetWindowThreadProcessId(hWnd, out pid);
                // A pid of 0 means the handle no longer names a live window.
                if (pid == 0)
                {
                    return false;
                }

                using (var process = Process.GetProcessById((int)pid))
                {
                    var expected = System.IO.Path.GetFullPath(Application.StartupPath.TrimEnd('\\') + "\\" + RaldeRiaProcess);
                    var actual = System.IO.Path.GetFullPath(process.MainModule.FileName);
                    return string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void CloseRaldeRia()
        {
            try
            {
                // Kills every process named IMPP.RaldeRia, whatever folder it runs from. If one
                // Kill throws, the remaining processes are left running.
                var allProcess = Process.GetProcessesByName(_ralderiaProcess);
                foreach (var myProcess in allProcess)
                {
                    myProcess.Kill();
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("CloseRaldeRia", ex);
            }
        }
    }
}
