using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 系统最近使用的文件和文件夹（发送文件菜单的“最近使用文件”“最近使用文件夹”），最近的在前。
    /// Windows 下是“最近使用的项目”文件夹里快捷方式所指的文件和文件夹；没有这个文件夹时（Mono），
    /// 是文件对话框记下的 ~/.recently-used。最近使用文件所在的文件夹也算最近使用的文件夹。
    /// </summary>
    public static class RecentlyFileHelper
    {
        public static List<string> Files { get; private set; }

        public static List<string> Dirs { get; private set; }

        /// <summary>
        /// 重新读取最近使用的文件列表；已不存在的文件和文件夹不列出。
        /// </summary>
        public static void InitRecentlyFiles()
        {
            List<string> files = new List<string>();
            List<string> dirs = new List<string>();
            try
            {
                foreach (string path in ReadRecentTargets())
                {
                    if (File.Exists(path))
                    {
                        files.Add(path);
                        dirs.Add(Path.GetDirectoryName(path));
                    }
                    else if (Directory.Exists(path))
                    {
                        dirs.Add(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("RecentlyFileHelper-InitRecentlyFiles", ex);
            }
            Files = files.Distinct().ToList();
            Dirs = dirs.Distinct().ToList();
        }

        private static IEnumerable<string> ReadRecentTargets()
        {
            string recentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            if (!string.IsNullOrEmpty(recentFolder) && Directory.Exists(recentFolder))
            {
                Type shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                {
                    yield break;
                }
                dynamic shell = Activator.CreateInstance(shellType);
                foreach (FileInfo link in new DirectoryInfo(recentFolder).GetFiles("*.lnk").OrderByDescending(f => f.LastWriteTime))
                {
                    string target = null;
                    try
                    {
                        target = shell.CreateShortcut(link.FullName).TargetPath;
                    }
                    catch (Exception ex)
                    {
                        Loger.Error("RecentlyFileHelper-ReadRecentTargets", ex);
                    }
                    if (!string.IsNullOrEmpty(target))
                    {
                        yield return target;
                    }
                }
                yield break;
            }

            string recentlyUsed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".recently-used");
            if (!File.Exists(recentlyUsed))
            {
                yield break;
            }
            var items = XDocument.Load(recentlyUsed).Root.Elements("RecentItem")
                .Select(item => new { Uri = (string)item.Element("URI"), Time = (long?)item.Element("Timestamp") ?? 0 })
                .Where(item => !string.IsNullOrEmpty(item.Uri))
                .OrderByDescending(item => item.Time)
                .ToList();
            foreach (var item in items)
            {
                Uri uri;
                if (Uri.TryCreate(item.Uri, UriKind.Absolute, out uri) && uri.IsFile)
                {
                    yield return uri.LocalPath;
                }
            }
        }
    }
}
