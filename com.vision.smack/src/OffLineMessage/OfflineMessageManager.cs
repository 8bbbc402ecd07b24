using System;
using System.Globalization;
using System.IO;
using com.vision.smack;
using Utilities.Lib.Base.NLog;

namespace com.OffLineMessage
{
    /// <summary>离线消息的处理状态</summary>
    public enum OfflineProcessState
    {
        未处理
    }

    /// <summary>
    /// 登录时取离线消息所用的参数。
    /// </summary>
    public static class WebContent
    {
        /// <summary>距上次活动的毫秒数（登录时写入，"0" 表示未知）。</summary>
        public static string LastActivitySeconds = "0";
    }

    /// <summary>
    /// 离线消息管理：记录已收到消息的最新版本（消息的 sendtime，即 ralderia 的 msgVersion），
    /// 断线重连和修复时按此版本向服务器取其后的消息。版本保存在用户目录，重启后接着用。
    /// </summary>
    public class OfflineMessageManager
    {
        private const string VersionFileName = "MessageVersion.dat";
        private readonly object _lock = new object();
        private double _messageVersion;
        private string _versionFile;

        /// <summary>群列表已加载（离线的群消息要在群加载后才能归属）。</summary>
        public static bool IsGroupLoaded { get; set; }

        public OfflineProcessState ProcessState { get; set; }

        /// <summary>
        /// 登录成功后调用：读出该用户（用户目录 p_userPath）上次保存的消息版本。
        /// </summary>
        public void Init(string p_trueTraid, string p_imProtocol, string p_userPath, XMPPConnection p_conn)
        {
            lock (_lock)
            {
                _versionFile = string.IsNullOrEmpty(p_userPath) ? null : Path.Combine(p_userPath, VersionFileName);
                double saved;
                if (_versionFile != null && File.Exists(_versionFile)
                    && double.TryParse(File.ReadAllText(_versionFile).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out saved)
                    && saved > _messageVersion)
                {
                    _messageVersion = saved;
                }
            }
        }

        /// <summary>
        /// 最新的消息版本（"0" 表示还没有）。
        /// </summary>
        public string GetMessageVersion()
        {
            lock (_lock)
            {
                return _messageVersion.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 收到一条消息：版本比已知的新时记下并保存。
        /// </summary>
        public void UpdateMessageVersion(string p_version)
        {
            double version;
            if (string.IsNullOrEmpty(p_version) || !double.TryParse(p_version, NumberStyles.Float, CultureInfo.InvariantCulture, out version))
            {
                return;
            }
            lock (_lock)
            {
                if (version <= _messageVersion)
                {
                    return;
                }
                _messageVersion = version;
                if (_versionFile != null)
                {
                    try
                    {
                        File.WriteAllText(_versionFile, GetMessageVersion());
                    }
                    catch (IOException ex)
                    {
                        Loger.Error("OfflineMessageManager.UpdateMessageVersion", ex);
                    }
                }
            }
        }
    }
}
