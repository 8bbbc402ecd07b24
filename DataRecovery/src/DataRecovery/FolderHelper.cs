using System.IO;

namespace DataRecovery
{
    /// <summary>
    /// 文件夹复制
    /// </summary>
    public class FolderHelper
    {
        /// <summary>
        /// 把文件夹 sourceFolder 复制到 destFolder 之下（destFolder\sourceFolder的名称\...）
        /// </summary>
        public static void Copy(string sourceFolder, string destFolder, bool overwrite)
        {
            CopyWithOutDirectory(sourceFolder, Path.Combine(destFolder, new DirectoryInfo(sourceFolder).Name), overwrite);
        }

        /// <summary>
        /// 把文件夹 sourceFolder 里的内容复制到 destFolder 里（不带 sourceFolder 这一层）
        /// </summary>
        public static void CopyWithOutDirectory(string sourceFolder, string destFolder, bool overwrite)
        {
            Directory.CreateDirectory(destFolder);
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                string target = Path.Combine(destFolder, Path.GetFileName(file));
                if (overwrite || !File.Exists(target))
                {
                    File.Copy(file, target, true);
                }
            }
            foreach (string dir in Directory.GetDirectories(sourceFolder))
            {
                CopyWithOutDirectory(dir, Path.Combine(destFolder, Path.GetFileName(dir)), overwrite);
            }
        }
    }
}
