using System;
using System.IO;

namespace DataRecovery
{
    /// <summary>
    /// 快捷方式(.lnk)：通过 Windows 的 WScript.Shell 创建和读取
    /// </summary>
    public class ShortCut
    {
        /// <summary>
        /// 桌面目录
        /// </summary>
        public static string GetDeskDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        /// <summary>
        /// 开始菜单的程序目录
        /// </summary>
        public static string GetProgramsDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Programs);
        }

        /// <summary>
        /// 在桌面创建快捷方式 name.lnk
        /// </summary>
        public static void CreateDesktopShortcut(string targetPath, string name, string workingDirectory, string iconLocation)
        {
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            dynamic link = shell.CreateShortcut(Path.Combine(GetDeskDir(), name + ".lnk"));
            link.TargetPath = targetPath;
            link.WorkingDirectory = workingDirectory;
            if (!string.IsNullOrEmpty(iconLocation))
            {
                link.IconLocation = iconLocation;
            }
            link.Save();
        }

        /// <summary>
        /// 快捷方式指向的目标路径
        /// </summary>
        public static string GetTargetPath(string linkPath)
        {
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            dynamic link = shell.CreateShortcut(linkPath);
            return (string)link.TargetPath;
        }
    }
}
