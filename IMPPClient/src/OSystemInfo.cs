using System;

namespace IMPP.Client
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public class OSystemInfo
    {
        /// <summary>
        /// 操作系统名称，如 "Windows 7"；不是 Windows 时为系统的版本串
        /// </summary>
        public string OSystemName { get; private set; }

        public OSystemInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            OSystemName = os.Platform == PlatformID.Win32NT ? WindowsName(os.Version) : os.VersionString;
        }

        private static string WindowsName(Version v)
        {
            switch (v.Major)
            {
                case 5:
                    return v.Minor == 0 ? "Windows 2000" : "Windows XP";
                case 6:
                    switch (v.Minor)
                    {
                        case 0: return "Windows Vista";
                        case 1: return "Windows 7";
                        case 2: return "Windows 8";
                        default: return "Windows 8.1";
                    }
                case 10:
                    return v.Build >= 22000 ? "Windows 11" : "Windows 10";
                default:
                    return "Windows NT " + v;
            }
        }
    }
}
