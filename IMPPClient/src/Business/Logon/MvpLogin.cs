/*
 * Lets a later launch that carries credentials find a running instance logged into the same
 * account and hand control to it through Windows messages. ProcessCmdArgs must run first: it fills
 * UserName, UserRiddle and _isMvpLogin from a user/password pair, an imppralderia: link or a
 * DES-encoded meeting argument. IsAccountLoggedIn sends WM_GETACCOUNT, with its own handle, to
 * each marked window titled Config.OrganizeName. It then waits for the WM_COPYDATA reply, which
 * DefWndProc turns into _isSame through SetReceiveEvent. DefWndProc serves both sides of this
 * exchange and also opens reserved meeting rooms on request.
 */
using IMPP.Client.Business.Ecosphere;
using IMPP.Client.Business.RaldeRiaAssistant;
using IMPP.Client.utils;
using IMPP.Client.Framework.Utils;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Helper.Utils;
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.SafetyProtection;

namespace IMPP.Client.Business.Logon
{
    /// <summary>
    /// 精神文明工具登陆帮助类
    /// </summary>
    public class MvpLogin
    {
        #region 变量

        /// <summary>
        /// Set only by ProcessCmdArgs when the launch arguments carried credentials;
        /// IsAccountLoggedIn and IsMvpLogin both return false while it is false.
        /// </summary>
        private static bool _isMvpLogin = false;
        /// <summary>
        /// Signalled by SetReceiveEvent when an account reply arrives, so the one-second wait in
        /// IsAccountLoggedIn can end early; it is manual-reset and is cleared after each wait.
        /// </summary>
        private static ManualResetEvent _event = new ManualResetEvent(false);
        /// <summary>
        /// Outcome of the latest account reply: true when the replying instance's account name
        /// equals UserName.
        /// </summary>
        private static bool _isSame = false;
        /// <summary>
        /// Decoded meeting JSON from a launch argument; it stays empty for the other argument
        /// forms, and when non-empty DefWndProc forwards it to the running instance that matched.
        /// </summary>
        static string _strJson = string.Empty;
        #endregion

        #region 属性

        /// <summary>
        /// 用户名称
        /// </summary>
        public static string UserName { get; set; }

        /// <summary>
        /// 用户口令
        /// </summary>
        public static string UserRiddle { get; set; }

        /// <summary>
        /// 是否不检测升级
        /// </summary>
        public static bool NotCheckVersion { get; set; }

        /// <summary>
        /// 是否显示客服按钮
        /// </summary>
        public static bool IsShowServeBtn { get; set; }

        /// <summary>
        /// 是否为调试模式
        /// </summary>
        public static bool IsDebugMode { get; set; }

        /// <summary>
        /// 组织ID
        /// </summary>
        public static string UserOrgID { get; set; }

        /// <summary>
        /// 是否为商务咨询
        /// </summary>
        public static bool IsBusinessConsult { get; set; }
        #endregion

        #region 引用

        [DllImport("USER32.DLL")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region 精神文明工具参数

        #region 常量

        /// <summary>
        /// 精神文明检测升级参数
        /// </summary>
        public const string CHECK_CONFIG_VERSION_PARAM = "/notcheck";
        /// <summary>
        /// 是否显示客服按钮
        /// </summary>
        public const string CHECK_CONFIG_SERVE_PARAM = "/debug";
        /// <summary>
        /// 门户集成功能退出提示语
        /// </summary>
        public const string PORTAL_INTEGRATION_EXITTIP = "因即时通讯门户客服在线为您服务，所以须退出门户后，才能退出即时通讯。";
        /// <summary>
        /// 门户进程
        /// </summary>
        private const string PortalProcessName = "Portal";
        #endregion


        #region 处理启动参数

        /// <summary>
        /// 处理启动参数
        /// </summary>
        /// <param name="args">系统main函数的输入参数</param>
        public static void ProcessCmdArgs(string[] args)
        {
            // Only these three are reset; IsShowServeBtn, IsDebugMode, UserOrgID and
            // IsBusinessConsult keep any value from an earlier call.
            UserName = "";
            UserRiddle = "";
            NotCheckVersion = false;
            //如果输入的参数为用户名和密码，则自动检索Windows句柄，并进行登陆
            if (args != null && args.Length == 2)
            {
                // Two arguments are taken as user name and password; if either is empty nothing is
                // set and the launch stays a normal one.
                if (!String.IsNullOrEmpty(args[0]) && !String.IsNullOrEmpty(args[1]))
                {
                    _isMvpLogin = true;
                    UserName = args[0];
                    UserRiddle = args[1];
                }
            }
            else if (args != null && args.Length == 1 && !String.IsNullOrEmpty(args[0]))
            {
                // The single-argument forms are exclusive: the exact switch strings are checked
                // first, then the imppralderia: prefix, and anything else is treated as an encoded
                // meeting argument.
                if (args[0] == CHECK_CONFIG_VERSION_PARAM)
                {
                    NotCheckVersion = true;
                }
                else if (args[0] == CHECK_CONFIG_SERVE_PARAM)
                {
                    IsShowServeBtn = true;
                    IsDebugMode = true;
                }
                else if (args[0].StartsWith("imppralderia:"))
                {
                    try
                    {
                        // IndexOf finds the colon ending the prefix. Example:
                        // imppralderia:o1,u1,p1,BusinessConsulting gives o1 as UserOrgID, u1 as
                        // UserName and p1 as UserRiddle, and sets IsBusinessConsult; without the
                        // fourth field IsBusinessConsult is left as it was.
                        int index = args[0].IndexOf(":");
                        if (args[0].Length > index + 1)
                        {
                            string str = args[0].Substring(index + 1, args[0].Length - index - 1);
                            if (str.Contains(","))
                            {
                                // With fewer than three comma-separated fields, arr[2] throws; the
                                // catch below logs it, but _isMvpLogin and any fields assigned
                                // before the throw remain set.
                                string[] arr = str.Split(',');
                                _isMvpLogin = true;
                                UserOrgID = arr[0];
                                UserName = arr[1];
                                UserRiddle = arr[2];
                                if (arr.Length == 4 && arr[3] == "BusinessConsulting")
                                {
                                    IsBusinessConsult = true;
                                }
                            }
                            else
                            {
                                Loger.Info("ProcessCmdArgs：" + args[0]);
                            }
                        }
                        else
                        {
                            Loger.Info("ProcessCmdArgs：" + args[0]);
                        }
                    }
                    catch (Exception error)
                    {
                        Loger.Error("ProcessCmdArgs", error);
                    }
                }
                else//视屏会议
                {
                    if (args[0].Contains("ralderia://"))
                    {
                        string str = args[0].Replace("ralderia://", "");
                        args[0] = str.Contains("/") ? str.Substring(0, str.LastIndexOf("/")) : str;
                    }
                    string Key = "KEY_HERE";
                    // The same key string is passed as both key and IV, and the decoded text is
                    // kept in _strJson for later forwarding.
                    _strJson = DESEncryptor.Decode(args[0], Key, Key);
                    IMPPManager.Instance.fromLoginInfo = new FromLoginInfo();
                    IMPPManager.Instance.fromLoginInfo = utils.JSON.JsonToObject(_strJson, IMPPManager.Instance.fromLoginInfo) as FromLoginInfo;
                    // Only a non-null parse result turns on the auto-login flag, with the user
                    // name and password taken from the parsed object.
                    if (IMPPManager.Instance.fromLoginInfo != null)
                    {
                        _isMvpLogin = true;
                        UserName = IMPPManager.Instance.fromLoginInfo.username;
                        UserRiddle = IMPPManager.Instance.fromLoginInfo.riddle;
                    }
                }
            }
        }

        #endregion

        #region 检查窗口是否存在(Native)

        /// <summary>
        /// 检查窗口是否存在
        /// </summary>
        public static bool IsAccountLoggedIn(IntPtr loginHandle)
        {
            // Without credentials from the command line there is nothing to compare, so the window
            // search is skipped.
            if (_isMvpLogin == false)
            {
                return false;
            }
            if (Config.OrganizeName == null)
            {
                return false;
            }

            string controlText = Config.OrganizeName;

            //查找所有同名窗体
            IntPtr tt = IntPtr.Zero;
            // FindWindowEx with a zero parent walks top-level windows; passing the previous match
            // as the second argument resumes after it, so the loop visits each window with this
            // title once.
            while ((tt = Native.FindWindowEx(IntPtr.Zero, tt, null, controlText)) != IntPtr.Zero)
            {
                try
                { 
                    // The marker written by SetMainWindowFlag separates this program's main
                    // windows from other windows that share the title.
                    if (Native.GetWindowLong(tt, Native.GWLP_USERDATA) == Native.WINDOW_FLAG)
                    {
                        // The reply comes back as WM_COPYDATA to loginHandle and is handled by
                        // DefWndProc, which calls SetReceiveEvent. WaitOne allows up to 1000 ms
                        // for it, and Reset rearms the event for the next window in the loop.
                        Native.SendMessage(tt, Native.WM_GETACCOUNT, 0, loginHandle);
                        _event.WaitOne(1000);
                        _event.Reset();
                        if (_isSame)
                        {
                            // A matching instance is restored with SW_SHOWNORMAL and the search
                            // stops; otherwise the next window is asked.
                            Native.ShowWindow(tt, Native.SW_SHOWNORMAL);
                            return _isSame;
                        }
                    }

                }
                catch (NullReferenceException)
                {
                    // Any exception ends the whole search with false instead of trying the
                    // remaining windows.
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        #endregion

        #region MVP是否登录

        /// <summary>
        /// MVP是否登录
        /// </summary>
        public static bool IsMvpLogin()
        {
            // True only when the launch set the flag and supplied a non-blank user name and
            // password; for example, an imppralderia: link with an empty user field gives false.
            if (_isMvpLogin == false)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(UserRiddle))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 消息处理

        /// <summary>
        /// 消息处理
        /// </summary>
        public static bool DefWndProc(ref Message m)
        {
            // Returns true for the two messages handled here so the caller can treat them as
            // consumed, and false for every other message.
            switch (m.Msg)
            {
                case Native.WM_COPYDATA://接收消息
                    Native.COPYDATASTRUCT mystr = new Native.COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    // lParam points to a COPYDATASTRUCT owned by the sender, and the bytes are
                    // copied out at once because that buffer is valid only while the sender's
                    // SendMessage is in progress.
                    mystr = (Native.COPYDATASTRUCT)m.GetLParam(mytype);
                    Byte[] strbyte = new Byte[mystr.cbData];
                    Marshal.Copy(mystr.lpData, strbyte, 0, strbyte.Length);
                    // Every sender in this class encodes with Encoding.Default, so decoding with
                    // it restores the text passed between instances on the same machine.
                    string loginName = Encoding.Default.GetString(strbyte);
                    // An imppralderia:org,user,password[,BusinessConsulting] payload asks this
                    // instance to come forward if it is logged in as that user.
                    if (!string.IsNullOrEmpty(loginName) && loginName.StartsWith("imppralderia:"))
                    {
                        try
                        {
                            int index = loginName.IndexOf(":");
                            if (loginName.Length > index + 1)
                            {
                                string str = loginName.Substring(index + 1, loginName.Length - index - 1);
                                if (str.Contains(","))
                                {
                                    string[] arr = str.Split(',');
                                    // The second field is compared with the logged-on user's Trait
                                    // and with the user's Jid; a match on either one counts.
                                    if ((IMPPManager.Instance.LogonUser != null
                                        && !string.IsNullOrEmpty(IMPPManager.Instance.LogonUser.Trait)
                                        && arr[1] == IMPPManager.Instance.LogonUser.Trait)
                                        || (IMPPManager.Instance.UserInfo != null && arr[1] == IMPPManager.Instance.UserInfo.Jid))
                                    {
                                        // After the main window is shown, the current account is
                                        // sent to every window with the given title, and business
                                        // consulting starts only when the fourth field asks for
                                        // it.
                                        IMPPManager.Instance.frmMain.ShowWindow();
                                        SendCurAccountJid("合创圈悬浮球");
                                        if (arr.Length == 4 && arr[3] == "BusinessConsulting")
                                        {
                                            RaldeRiaManage.BusinessConsult();
                                        }
                                    }
                                }
                                else
                                {
                                    Loger.Info("DefWndProc：" + loginName);
                                }
                            }
                            else
                            {
                                Loger.Info("DefWndProc：" + loginName);
                            }
                        }
                        catch (Exception error)
                        {
                            Loger.Error("DefWndProc", error);
                        }
                    }
                    else if (!string.IsNullOrEmpty(loginName))
                    {
                        // This is the reply to a WM_GETACCOUNT request: the part from '@' on is
                        // dropped, so u1@host is compared as u1 against UserName.
                        var paras = loginName.Split('@');
                        if (paras != null && paras.Length > 1)
                        {
                            loginName = paras[0];
                        }
                        if (loginName.Equals(MvpLogin.UserName))
                        {
                            // Reports a match to the waiting IsAccountLoggedIn.
                            MvpLogin.SetReceiveEvent(true);
                            // If this launch carried a decoded meeting argument, the JSON is
                            // passed on to every marked window so the running instance can open
                            // the meeting.
                            if (!String.IsNullOrWhiteSpace(_strJson))
                            {
                                Byte[] sarr = null;
                                sarr = System.Text.Encoding.Default.GetBytes(_strJson);
                                Native.COPYDATASTRUCT mydata;
                                // The receiving DefWndProc does not read dwData; it decides by the
                                // payload text alone.
                                mydata.dwData = new IntPtr(100);
                                mydata.cbData = sarr.Length;
                                // The unmanaged buffer must outlive every SendMessage below;
                                // because SendMessage returns only after the receiver has handled
                                // the message, freeing it after the loop is enough.
                                mydata.lpData = Marshal.AllocHGlobal(sarr.Length);
                                Marshal.Copy(sarr, 0, mydata.lpData, sarr.Length);

                                //发送消息
                                string controlText = Config.OrganizeName;
                                IntPtr ttt = IntPtr.Zero;
                                //查找所有同名窗体，发送信息
                                while ((ttt = Native.FindWindowEx(IntPtr.Zero, ttt, null, controlText)) != IntPtr.Zero)
                                {
                                    try
                                    {
                                        if (Native.GetWindowLong(ttt, Native.GWLP_USERDATA) == Native.WINDOW_FLAG)
                                        {
                                            Native.SendMessage(ttt, Native.WM_COPYDATA, 0, ref mydata);
                                        }
                                    }
                                    catch (NullReferenceException)
                                    {

                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                Marshal.FreeHGlobal(mydata.lpData);
                            }

                        }
                        else
                        {
                            // This branch is reached both when a reply names a different account
                            // and when another instance forwards meeting JSON. The payload is read
                            // again and parsed as JSON either way, and only a non-null result
                            // replaces the stored fromLoginInfo.
                            Native.COPYDATASTRUCT mystr2 = (Native.COPYDATASTRUCT)m.GetLParam(typeof(Native.COPYDATASTRUCT));
                            Byte[] strbyte2 = new Byte[mystr2.cbData];
                            Marshal.Copy(mystr2.lpData, strbyte2, 0, strbyte2.Length);
                            string loginJson = Encoding.Default.GetString(strbyte2);

                            var currentFromLoginInfo = new FromLoginInfo();
                            currentFromLoginInfo = IMPP.Client.utils.JSON.JsonToObject(loginJson, currentFromLoginInfo) as FromLoginInfo;
                            if (currentFromLoginInfo != null)
                            {
                                IMPPManager.Instance.fromLoginInfo = new FromLoginInfo();
                                IMPPManager.Instance.fromLoginInfo = currentFromLoginInfo;
                            }


                            // A room is opened only when the info has a reservation id, UserInfo
                            // is set, and the info's user name equals this instance's user id.
                            if (IMPPManager.Instance.fromLoginInfo != null && !String.IsNullOrEmpty(IMPPManager.Instance.fromLoginInfo.reserverID))
                            {
                                var checkName = IMPPManager.Instance.UserInfo == null ? MvpLogin.UserName : IMPPManager.Instance.UserInfo.Id;
                                if (IMPPManager.Instance.fromLoginInfo.username.Equals(checkName) && IMPPManager.Instance.UserInfo != null)
                                {
                                    string strMuc= "@conference." + IMPPManager.Instance.UserInfo.Domain;
                                   string  strReserverID   = IMPPManager.Instance.fromLoginInfo.reserverID.Contains("@") ? IMPPManager.Instance.fromLoginInfo.reserverID : IMPPManager.Instance.fromLoginInfo.reserverID + strMuc;
                                    XMPPConnection conn = IMPPManager.Instance.Connection;
                                    if (IMPPManager.Instance.MucManager != null)
                                    {
                                        UtilsForm.ShowChatFrmLevel(
                                            (ChatRoom)IMPPManager.Instance.MucManager.GetChat(conn, strReserverID,
                                                null, "RESERVED"), false);
                                    }

                                }
                            }
                            // Reports no match, which ends a waiting IsAccountLoggedIn's wait with
                            // _isSame false.
                            MvpLogin.SetReceiveEvent(false);
                        }
                    }

                    return true;


                case Native.WM_GETACCOUNT://通知本机器上本程序里，是否存在具有该登陆的帐号的程序实例
                    // This answers IsAccountLoggedIn in another instance: lParam carries the
                    // asker's window handle, and this instance's account is sent back to it as
                    // name@domain with WM_COPYDATA.
                    string user = IMPPManager.Instance.Connection.Jid.Name + "@" + IMPPManager.Instance.Connection.Jid.Domain;
                    Byte[] sarr1 = Encoding.Default.GetBytes(user);
                    Native.COPYDATASTRUCT mydata1;
                    mydata1.dwData = IntPtr.Zero;
                    mydata1.cbData = sarr1.Length;
                    mydata1.lpData = Marshal.AllocHGlobal(sarr1.Length);
                    Marshal.Copy(sarr1, 0, mydata1.lpData, sarr1.Length);
                    Native.SendMessage(m.LParam, Native.WM_COPYDATA, 0, ref mydata1);
                    // SendMessage has returned, so the receiver is done with the buffer and it can
                    // be freed.
                    Marshal.FreeHGlobal(mydata1.lpData);
                    return true;

            }
            return false;

        }
        #endregion

        #region 设置窗口

        /// <summary>
        /// 设置窗口
        /// </summary>
        public static void SetMainWindowFlag(IntPtr handle)
        {
            // Must be called on the main window before other instances search for it, because the
            // marker in GWLP_USERDATA is what IsAccountLoggedIn and the forwarding loop check.
            Native.SetWindowLong(handle, Native.GWLP_USERDATA, Native.WINDOW_FLAG);
        }

        #endregion

        #region 检测进程状态

        /// <summary>
        /// 检测Portal进程是否存在
        /// </summary>
        public static bool PortalProcessExist()
        {
            // Compares against the process name, which has no .exe extension, using an exact,
            // case-sensitive match.
            if (Process.GetProcesses().Where(p => p.ProcessName == PortalProcessName).FirstOrDefault() != null)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 私有

        /// <summary>
        /// Wakes the wait in IsAccountLoggedIn and records whether the reply matched.
        /// </summary>
        private static void SetReceiveEvent(bool flag)
        {
            _event.Set();
            _isSame = flag;
        }

        /// <summary>
        /// 发送当前登录帐号，致合创圈
        /// </summary>
        private static void SendCurAccountJid(string frmName)
        {
            try
            {
                IntPtr t = IntPtr.Zero;
                // Sends this instance's account as name@domain to every top-level window whose
                // title equals frmName; any failure is logged and swallowed.
                var user = IMPPManager.Instance.Connection.Jid.Name + "@" + IMPPManager.Instance.Connection.Jid.Domain;
                Byte[] sarr1 = Encoding.Default.GetBytes(user);
                Native.COPYDATASTRUCT mydata1;
                mydata1.dwData = IntPtr.Zero;
                mydata1.cbData = sarr1.Length;
                mydata1.lpData = Marshal.AllocHGlobal(sarr1.Length);
                Marshal.Copy(sarr1, 0, mydata1.lpData, sarr1.Length);

                //查找所有同名窗体

                while ((t = Native.FindWindowEx(IntPtr.Zero, t, null, frmName)) != IntPtr.Zero)
                {
                    Native.SendMessage(t, Native.WM_COPYDATA, 0, ref mydata1);
                }
                Marshal.FreeHGlobal(mydata1.lpData);
            }
            catch (Exception e)
            {
                Loger.Error("SendCurAccountJid", e);
            }
        }

        #endregion

        #endregion
    }
}
