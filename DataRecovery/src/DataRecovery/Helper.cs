/*
 * Utility routines for cleaning up and relocating an installed client. They delete shortcuts and
 * files by name fragment or by shortcut target, repoint an existing per-user autorun registry
 * entry, and save or read an executable path kept in a small XML file through PathInfo. The
 * methods are independent static calls that share no state. Save366Path and Read36XPath use the
 * same PathInfo format, so a path written by the first is returned by the second.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;

namespace DataRecovery
{
    public class Helper
    {

        /// <summary>
        /// 删除快捷方式
        /// </summary>
        public static void deleteFile(string path)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            // Only files directly in the folder are listed, and the extension check is
            // case-sensitive, so a file ending in .LNK is not matched.
            var query = from c in root.GetFiles() where c.Extension.Equals(".lnk") select c;
            foreach (var s in query.ToArray())
            {
                // A shortcut is deleted when its name contains any one of four fixed fragments.
                if (s.Name.Contains("统一协") || s.Name.Contains("即时通") || s.Name.Contains("合创圈") || s.Name.Contains("即时协"))
                {
                    System.IO.File.Delete(s.FullName);
                }
            }

        }

        public static void deleteLnkByTarget(string path, string exeName)
        {
            DirectoryInfo root = new DirectoryInfo(path);
            var query = from c in root.GetFiles() where c.Extension.Equals(".lnk") select c;
            foreach (var s in query.ToArray())
            {
                // The target path from ShortCut must equal exeName exactly, using an ordinal
                // case-sensitive comparison.
                if (ShortCut.GetTargetPath(s.FullName) == exeName)
                {
                    System.IO.File.Delete(s.FullName);
                }
            }

        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public static void deleteFile(string path, string searchPattern)
        {
            // The search pattern filters first, and the name check below then narrows those
            // matches.
            string[] files = System.IO.Directory.GetFiles(path, searchPattern);
            foreach (var s in files)
            {
                // GetFiles yields full paths, so only the file name part is tested.
                string name = Path.GetFileName(s);
                if (name.Contains("统一协") || name.Contains("即时通") || name.Contains("合创圈") || name.Contains("即时协"))
                {
                    System.IO.File.Delete(s);
                }
            }
        }

        public static string WriteXml(string xmlPath)
        {
            try
            {
                return null;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// 修改注册表
        /// </summary>
        public static void UpdateAutoRunRegistryKey(string exePath)
        {
            RegistryKey key = null;
            try
            {
                string strRegPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
                // Opening with write access works only on the current user's Run key.
                key = Registry.CurrentUser.OpenSubKey(strRegPath, true);
                // The value is overwritten only when it already exists, so a missing entry is
                // never created. Exceptions from opening or writing still propagate after the
                // finally block closes the key.
                if (key != null && key.GetValue("IMPlatformClient") != null)
                {
                    key.SetValue("IMPlatformClient", exePath);
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// 写入新366，新391路径
        /// </summary>
        public static void Save366Path(string exePath,string target)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PathInfo));
            PathInfo info = new PathInfo();
            info.exePath = exePath;
            // FileMode.Create truncates any existing file at target before the new content is
            // written.
            Stream fs = new FileStream(target, FileMode.Create, FileAccess.Write, FileShare.None);
            serializer.Serialize(fs, info);
            fs.Close();
        }


        /// <summary>
        /// 读取366配置信息
        /// </summary>
        public static string Read36XPath(string path)
        {
            try
            {
                // A missing file, unreadable XML or any other exception all return null.
                if (File.Exists(path))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(PathInfo));
                    Stream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    PathInfo info = (PathInfo)(deserializer.Deserialize(XmlReader.Create(fs, settings)));
                    fs.Close();
                    if (info != null)
                    {
                        return info.exePath;
                    }
                    return null;
                }
                return null;
            }
            catch (System.Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// 配置信息模型,序列化成xml
        /// </summary>
        [Serializable]
        public class PathInfo
        {
            public string exePath { get; set; }
            /// <summary>
            /// Defaulting to an empty string means a document with no exePath element reads back as
            /// empty text, not null.
            /// </summary>
            public PathInfo()
            {
                exePath = string.Empty;
            }
        }

    }

}
