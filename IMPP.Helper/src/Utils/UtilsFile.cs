/*
 * Provides static file helpers for a Windows Forms client. They cover zip packing and unpacking
 * through SharpCompress, occupancy checks through the kernel32 _lopen call, size totals and size
 * text, image loading, grayscale conversion, JPEG re-encoding, duplicate-free naming, and shell
 * actions. Packing first walks the folder with the occupancy checks and stops with a warning box
 * if any file is held. Unpacking can switch the target to a fresh name through GetNewPathForDupes
 * and filters every entry through IsPathInDirectory. DeleteFile runs the same occupancy probe
 * before deleting, and GetBytesImage both feeds CompressedImage and deletes empty image files.
 * Many methods log failures and return false, null or zero instead of throwing, while the
 * user-facing ones report problems in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using IMPP.UI;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using SharpCompress.Common;
using SharpCompress.Archives;
using System.Drawing;
using SharpCompress.Readers;
using SharpCompress.Writers;
using System.Drawing.Imaging;
using Utilities.Lib.Base;

namespace IMPP.Helper.Utils
{
    /// <summary>
    /// 文件相关封装
    /// 注：
    /// 1、压缩包文件名请使用英文或数字，不需要加扩展名，如[.zip、.rar]；
    /// </summary>
    public class UtilsFile
    {
        #region Fields
        /// <summary>
        /// Flags passed to _lopen: read-write access combined with a share mode that refuses no
        /// other holder.
        /// </summary>
        private const int _ReadWrite = 2;
        private const int _ShareDenyNone = 0x40;
        /// <summary>
        /// Value _lopen returns when the open fails; the occupancy checks treat it as "occupied".
        /// </summary>
        private static readonly IntPtr HfileError = new IntPtr(-1);

        #region 读写锁
        /// <summary>
        /// Serializes GetBytesImage, so concurrent callers read, and possibly delete, the same file
        /// one at a time.
        /// </summary>
        private static object _lockFileOption = new object();
        #endregion
        #endregion

        #region DLLImport
        /// <summary>
        /// Win32 _lopen opens a file and returns a handle; here it serves only as a probe of
        /// whether a file can be opened.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr _lopen(string pathName, int readWrite);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr intPtrObject);
        #endregion

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="directory">要压缩的文件夹</param>
        /// <param name="zipPathName">压缩文件的磁盘名成，需要用磁盘文件名，如：d:\\abc.zip</param>
        /// <param name="isOutException">是否外面捕获异常，默认方法内部处理</param>
        /// <returns>返回压缩是否成功</returns>
        public static bool CompressedFilesDirectory(string directory, string zipPathName, bool isOutException = false)
        {
            bool isSucess = false;
            // Empty or whitespace arguments skip all work and return false.
            if (!string.IsNullOrWhiteSpace(directory) && !string.IsNullOrWhiteSpace(zipPathName))
            {
                try
                {
                    #region 检查文件夹下文件是否被占用
                    // The whole tree is probed before anything is written, so a held file produces
                    // a warning and no partial archive.
                    if (UtilsFile.CheckFolderFileOccupy(directory))
                    {
                        MessageBoxEx.Show("文件夹中有文件被占用，请关闭打开的文件！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    #endregion

                    // Only a missing extension is filled in: "D:\pack" becomes "D:\pack.zip",
                    // while "D:\pack.dat" keeps its name.
                    if (string.IsNullOrWhiteSpace(Path.GetExtension(zipPathName)))
                        zipPathName += ".zip";

                    // File.Create truncates an existing file of the same name.
                    using (Stream stream = System.IO.File.Create(zipPathName))
                    {
                        // CompressionType.None stores the files in the zip container without
                        // compressing them.
                        using (var writer = SharpCompress.Writers.WriterFactory.Open(stream, SharpCompress.Common.ArchiveType.Zip, new WriterOptions(SharpCompress.Common.CompressionType.None)))
                        {
                            Stopwatch sWatch = new Stopwatch();
                            sWatch.Start();
                            // Every file in every subfolder is written, matched by the "*"
                            // pattern.
                            writer.WriteAll(directory, "*", SearchOption.AllDirectories);
                            sWatch.Stop();
                            System.Console.WriteLine("---------------------------------------文件夹传输，压缩时长：【" + sWatch.Elapsed + "】");
                        }
                    }

                    isSucess = true;
                }
                catch (Exception ex)
                {
                    // With isOutException the exception goes to the caller; otherwise it is logged
                    // and the method returns false.
                    if (isOutException)
                        throw;
                    else
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
            }
            return isSucess;
        }

        /// <summary>
        /// 解压文件到指定目录
        /// </summary>
        /// <param name="zipPathName">zip或rar包的路径</param>
        /// <param name="unpackPath">解压路径</param>
        /// <param name="isOutException">是否外面捕获异常，默认方法内部处理</param>
        /// <param name="isOverwriteRename">是否覆盖并且重命名，默认覆盖（true:改名，false:覆盖）</param>
        /// <returns></returns>
        public static bool UncompressFiles(string zipPathName, string unpackPath, bool isOutException = false, bool isOverwriteRename = false)
        {
            bool isSucees = false;
            // A missing archive path or target path returns false without touching the disk.
            if (string.IsNullOrWhiteSpace(zipPathName) || string.IsNullOrWhiteSpace(unpackPath))
                return isSucees;
            // With isOverwriteRename an existing target folder is left alone and extraction goes
            // to the next free name, e.g. "D:\out" becomes "D:\out(1)", then "D:\out(2)".
            if (isOverwriteRename) //是否覆盖并且重命名，默认覆盖
                unpackPath = UtilsFile.GetNewPathForDupes(unpackPath);

            // A missing archive file returns false with nothing logged.
            if (System.IO.File.Exists(zipPathName))//本地存在
            {
                #region 解压
                try
                {
                    // ArchiveFactory.Open detects the archive type from the file itself, so zip
                    // and rar packages both go through this path.
                    using (var archive = ArchiveFactory.Open(zipPathName))
                    {
                        foreach (var entry in archive.Entries)
                        {
                            // Directory entries are skipped; their folders appear when a file
                            // inside them is written with ExtractFullPath.
                            if (!entry.IsDirectory)
                            {
                                Console.WriteLine(entry.Key);
                                // Entries whose names would resolve outside unpackPath, such as
                                // "..\a.txt", are skipped without any message.
                                if (!IsPathInDirectory(unpackPath, entry.Key))
                                    continue;
                                // The target folder is created only when there is a file to write,
                                // so an archive with no extractable files leaves no new folder.
                                CreateDirectory(unpackPath);
                                // ExtractFullPath keeps each entry's inner folders under
                                // unpackPath, and Overwrite replaces files already there.
                                entry.WriteToDirectory(unpackPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                            }
                        }
                    }

                    isSucees = true;
                }
                catch (NullReferenceException ex) //当系统出现异常，文件不存在时捕获的异常
                {
                    // A NullReferenceException is only logged and never rethrown, even with
                    // isOutException; other exceptions are logged and then rethrown when
                    // isOutException is set. Either way the method otherwise returns false.
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                    if (isOutException)
                        throw;
                }
                #endregion
            }

            return isSucees;
        }

        /// <summary>
        /// Resolves the entry against the base folder and accepts it only when the result stays
        /// inside. Example: with base "D:\out", the entry "sub\a.txt" gives "D:\out\sub\a.txt",
        /// which starts with "D:\out\" and passes; the entry "..\a.txt" gives "D:\a.txt" and fails.
        /// </summary>
        private static bool IsPathInDirectory(string baseDirectory, string entryPath)
        {
            // An entry with no name is rejected.
            if (string.IsNullOrEmpty(entryPath))
                return false;
            // The trailing separator keeps a sibling such as "D:\out2\a.txt" from matching the
            // base "D:\out"; the prefix test ignores case, as Windows paths do.
            string fullBase = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(fullBase, entryPath));
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 检查文件是否被占用
        /// </summary>
        /// <param name="fileName">文件夹全名</param>
        /// <returns>是否被占用，true:被占用</returns>
        public static bool CheckFileOccupy(string fileName)
        {
            // A file that does not exist counts as not occupied.
            bool psOccpied = false;
            if (System.IO.File.Exists(fileName))
            {
                // Any failure of the read-write open is reported as occupied, whether another
                // process holds the file or the open is refused for some other reason.
                IntPtr vHandle = _lopen(fileName, _ReadWrite | _ShareDenyNone);
                if (vHandle == HfileError)
                {
                    psOccpied = true;
                }
                CloseHandle(vHandle);
            }
            return psOccpied;
        }
        /// <summary>
        /// 检查文件是否只读
        /// </summary>
        /// <param name="fileName">文件完整名称</param>
        /// <returns>是否只读，true：只读</returns>
        public static bool CheckFileIsRead(string fileName)
        {
            // Returns true when the file can be opened for reading while others may still read and
            // write it. Returns false when that open throws, e.g. for a missing file, and logs the
            // exception. The stream is closed straight away.
            bool psOccpied = false;
            FileStream outFile = null;
            try
            {
                outFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                //强制打开文件，如果能打开说明文件没有被其它进程占用
                outFile.Close();
                psOccpied = true;
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);

                if (outFile != null)
                {
                    outFile.Dispose();
                    outFile = null;
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                if (outFile != null)
                {
                    outFile.Dispose();
                    outFile = null;
                }
            }
            return psOccpied;
        }
        /// <summary>
        /// 检查文件夹下文件是否被占用
        /// </summary>
        /// <param name="directory">指定路径</param>
        /// <returns>文件夹中任何一个文件被占用都返回true，只有全部文件都没有被占用才返回false</returns>
        public static bool CheckFolderFileOccupy(string directory)
        {
            // A missing directory counts as not occupied.
            bool isOccupy = false;
            if (System.IO.Directory.Exists(directory))
            {
                //初始化文件夹下文件是否有文件被占用状态
                isOccupy = CheckFileOccupy(System.IO.Directory.GetFiles(directory).ToList());
                if (!isOccupy)
                {
                    //获取该文件夹下面的所有文件夹
                    List<string> dirs = System.IO.Directory.GetDirectories(directory).ToList();
                    foreach (string d in dirs)
                    {
                        //递归该文件夹下的每个子文件夹
                        isOccupy = CheckFolderFileOccupy(d);
                        if (isOccupy)
                            break;
                    }
                }
            }

            return isOccupy;
        }

        /// <summary>
        /// 检查多个文件是否被占用
        /// </summary>
        /// <param name="files">文件完整名称列表</param>
        /// <returns>文件中任何一个文件被占用都返回true，只有全部文件都没有被占用才返回false</returns>
        public static bool CheckFileOccupy(List<string> files)
        {
            // A null or empty list returns false, and listed files that do not exist are skipped.
            bool psOccpied = false;
            if (files != null && files.Count > 0)
            {
                //循环检查文件是否被占用
                foreach (string filepath in files)
                {
                    if (System.IO.File.Exists(filepath))
                    {
                        IntPtr vHandle = _lopen(filepath, _ReadWrite | _ShareDenyNone);
                        if (vHandle == HfileError)
                        {
                            psOccpied = true;
                            // Stops at the first file that cannot be opened.
                            break;
                        }
                        CloseHandle(vHandle);
                    }
                }
            }
            return psOccpied;
        }

        #region Others


        /// <summary>
        /// 获取指定文件夹下所有文件大小（不含子文件夹）
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static long GetFolderFileSize(string folderPath)
        {
            // Sums only the files directly in folderPath. Any error, such as a missing folder, is
            // logged and the total gathered so far is returned, which is 0 for a missing folder.
            long size = 0;
            try
            {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(folderPath);

                System.IO.FileInfo[] fil = dir.GetFiles();
                foreach (System.IO.FileInfo f in fil)
                {
                    size += f.Length;
                }
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            return size;
        }

        /// <summary>
        /// 获取指定文件夹大小（含子文件夹）
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static long GetFolderSize(string folderPath)
        {
            long size = 0;
            try
            {
                // Starts from the folder's own files, then adds each subfolder recursively.
                size = GetFolderFileSize(folderPath);
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(folderPath);
                System.IO.DirectoryInfo[] dii = dir.GetDirectories();

                //获取子文件夹内的文件列表，递归遍历  
                foreach (System.IO.DirectoryInfo d in dii)
                {
                    // Each recursive call has its own catch, so an unreadable subfolder is logged
                    // and contributes only what it managed to count, while the rest of the tree is
                    // still summed.
                    size += GetFolderSize(d.FullName);
                }
            }
            catch (NullReferenceException ex)//文件夹不存在
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            return size;
        }

        /// <summary>
        /// Picks the unit from the number of characters in fileSize's text, not by comparing
        /// against powers of 1024. 999 ("999", 3 characters) gives "999字节", 2048 (4 characters)
        /// gives 2048/1024 = "2KB", and 1536000 (7 characters) gives 1536000/1048576 rounded to two
        /// places = "1.46MB".
        /// </summary>
        public static string GetFileSize(double fileSize)
        {
            string strFileSize = "0KB";
            // The length counts every character of the default text, so 1000 bytes already reads
            // 0.98KB.
            int num = fileSize.ToString().Length;
            if (num < 4)
            {
                strFileSize = fileSize + "字节";
            }
            else if (num >= 4 && num < 7)
            {
                strFileSize = Math.Round(Convert.ToDouble(fileSize / (float)1024), 2) + "KB";
            }
            else if (num >= 7 && num < 10)
            {
                strFileSize = Math.Round(Convert.ToDouble(fileSize / (float)1024 / (float)1024), 2) + "MB";
            }
            else if (num >= 10 && num < 13)
            {
                // The GB branch truncates through GetRound instead of rounding, so 1.999 GB shows
                // as "1.99GB"; values of 13 or more characters fall through to TB.
                strFileSize = GetRound(Convert.ToDouble(fileSize / (float)1024 / (float)1024 / (float)1024), 2) + "GB";
            }
            else
            {
                strFileSize = Math.Round(Convert.ToDouble(fileSize / (float)1024 / (float)1024 / (float)1024 / (float)1024), 2) + "TB";
            }
            return strFileSize;
        }
        /// <summary>
        /// 获取图片文件（验证是否被其他进程占用）
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Image GetBytesImage(string filePath)
        {
            try
            {
                // Reading the whole file into memory and decoding from a MemoryStream leaves no
                // handle on the file, which loading the Image straight from the path would keep
                // open.
                lock (_lockFileOption)
                {

                    if (System.IO.File.Exists(filePath))
                    {

                        byte[] src = File.ReadAllBytes(filePath);
                        // A zero-length file is treated as broken: it is deleted if not occupied,
                        // and null is returned.
                        if (src.Length == 0)
                        {
                            DeleteFile(filePath);
                            return null;
                        }

                        // The stream is left open because an Image decoded from a stream needs
                        // that stream for its whole lifetime.
                        MemoryStream stream1 = new MemoryStream(src);
                        // Passing true applies any colour profile embedded in the file. Bytes that
                        // are not a valid image throw ArgumentException, which the catch logs
                        // before returning null.
                        Image fileImage = Image.FromStream(stream1, true);

                        return fileImage;
                    }
                }
                return null;
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the path unchanged when nothing exists there; otherwise it appends "(1)", "(2)"
        /// and so on until the name is free. Example: if "D:\docs\a.txt" and "D:\docs\a(1).txt"
        /// both exist, the result is "D:\docs\a(2).txt"; for an existing folder "D:\out" it is
        /// "D:\out(1)".
        /// </summary>
        public static string GetNewPathForDupes(string path)
        {
            string newPath = path;

            int i = 1;
            string directory = null;
            FileInfo info = new FileInfo(path);

            // The folder branch is taken only when the attributes equal Directory exactly. A path
            // that does not exist goes to the file branch, where File.Exists is false, so the path
            // comes back as is.
            if (info.Attributes == FileAttributes.Directory)
            {
                // This branch splits on backslashes only, so it expects a backslash-separated path
                // without a trailing separator.
                directory = path.Remove(path.LastIndexOf('\\'));
                var directoryName = path.Split('\\').Last();

                while (Directory.Exists(newPath))
                {
                    string tempFileName = string.Format("{0}\\{1}({2})", directory.TrimEnd('\\'), directoryName, i);
                    // tempFileName is already rooted in directory, so Path.Combine returns it
                    // unchanged.
                    newPath = System.IO.Path.Combine(directory, tempFileName);
                    i++;
                }
                return newPath;
            }
            else
            {
                directory = System.IO.Path.GetDirectoryName(path);
                var fileName = System.IO.Path.GetFileNameWithoutExtension(path);
                var fileExtension = System.IO.Path.GetExtension(path);
                while (File.Exists(newPath))
                {
                    string tempFileName = string.Format("{0}\\{1}({2}){3}", directory.TrimEnd('\\'), fileName, i, fileExtension);
                    newPath = System.IO.Path.Combine(directory, tempFileName);
                    i++;
                }
                return newPath;
            }
        }
        /// <summary>
        /// 删除文件列表
        /// </summary>
        /// <param name="filePathList"></param>
        /// <param name="isDeleteFolder"></param>
        public static void DeleteFile(string[] filePathList, bool? isDeleteFolder = false)
        {
            // Deletes each path in turn and discards the individual results; a null array throws
            // NullReferenceException.
            foreach (var path in filePathList)
            {
                DeleteFile(path, isDeleteFolder);
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath">文件路径名</param>
        /// <param name="isDeleteFolder">删除文件夹：true-删除，false-保留</param>
        public static bool DeleteFile(string filePath, bool? isDeleteFolder = false)
        {
            bool isSuccess = false;
            // A blank or missing path returns false with nothing logged.
            if (!string.IsNullOrWhiteSpace(filePath) && System.IO.File.Exists(filePath))
            {
                try
                {
                    // An occupied file is left in place, and the method returns false without
                    // logging.
                    if (!CheckFileOccupy(filePath))//文件没有被占用
                    {
                        System.IO.File.Delete(filePath);
                        // isDeleteFolder must hold a value here. When it is true, the containing
                        // folder is removed only if no files remain directly in it, and
                        // Directory.Delete is called without the recursive flag.
                        if (isDeleteFolder.Value)
                        {
                            var directory = Path.GetDirectoryName(filePath);
                            //删除文件夹
                            if (Directory.Exists(directory) && Directory.GetFiles(directory).Length == 0)
                            {
                                Directory.Delete(directory);
                            }
                        }
                        isSuccess = true;
                    }
                }
                catch (NullReferenceException ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
                catch (Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
            }
            return isSuccess;
        }

        public static void CreateDirectory(string createPath)
        {
            try
            {
                // Any failure, such as an invalid path or missing rights, reaches the caller; in
                // UncompressFiles it lands in that method's own catch.
                if (!Directory.Exists(createPath))//创建文件存放位置
                {
                    System.IO.Directory.CreateDirectory(createPath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="openFilePath"></param>
        public static void OpenFile(string openFilePath)
        {
            if (!File.Exists(openFilePath))//文件不存在则提示
            {
                MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // These extensions run code or scripts when opened through the shell. Matching ignores
            // case, so "SETUP.EXE" also asks for confirmation.
            List<string> ls = new List<string>();
            ls.AddRange(new string[] { ".bat", ".chm", ".com", ".exe", ".hlp" });
            ls.AddRange(new string[] { ".htm", ".html", ".js", ".msi", ".reg" });
            ls.AddRange(new string[] { ".scr", ".vbs" });

            string ext = Path.GetExtension(openFilePath);

            if (ls.Exists(p => string.Equals(p, ext, StringComparison.OrdinalIgnoreCase)))
            {
                if (MessageBoxEx.Show("该类型文件可能损坏您的计算机，确定要打开？", "信息提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
            }

            try
            {
                // Starting a document path opens it with the program associated with its
                // extension.
                Process.Start(openFilePath);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                MessageBoxEx.Show("不支持的文件格式或错误的文件！", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 打开文件夹
        /// </summary>
        /// <param name="folderPath">文件夹路径</param>
        /// <param name="isSelect">选中文件</param>
        public static void OpenFolder(string folderPath, bool isSelect)
        {
            if (!Directory.Exists(folderPath))//文件夹不存在则提示
            {
                MessageBoxEx.Show("此文件夹已不存在，可能被删除或被移动到其他位置。", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ProcessStartInfo psInfo = new ProcessStartInfo();
            psInfo.FileName = "explorer.exe";
            if (isSelect)
            {
                // Explorer's "/select," switch opens the parent folder with folderPath
                // highlighted; without it Explorer opens folderPath itself.
                folderPath = "/select," + folderPath;
            }
            psInfo.Arguments = folderPath;

            try
            {
                Process.Start(psInfo);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                MessageBoxEx.Show("Error", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 打开文件夹帮助选中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isSelect"></param>
        public static void OpenFolderSelectFile(string filePath, bool isSelect)
        {
            if (!File.Exists(filePath))//文件不存在则提示
            {
                MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ProcessStartInfo psInfo = new ProcessStartInfo();
            psInfo.FileName = "explorer.exe";
            if (isSelect)
            {
                // The path is wrapped in quotes so that a name with spaces or commas stays one
                // argument after "/select,".
                filePath = "/select,\"" + filePath + "\"";
            }
            psInfo.Arguments = filePath;

            try
            {
                Process.Start(psInfo);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                MessageBoxEx.Show("Error", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 文件另存为
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="filter"></param>
        public static void FileSaveAs(string filePath, string filter)
        {
            if (!File.Exists(filePath))//文件不存在则提示
            {
                MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "另存为";
            sfd.Filter = filter;
            sfd.FileName = Path.GetFileName(filePath);
            // The dialog's own overwrite prompt is turned off because an extension may be appended
            // afterwards; the existence check further down runs on the final name.
            sfd.OverwritePrompt = false; //自定义提示
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string sourceExt = Path.GetExtension(filePath);
                string aftFilePath = sfd.FileName;
                // Example: saving "D:\a\report.pdf" as "D:\b\copy" yields "D:\b\copy.pdf"; a name
                // typed with an extension is kept as typed.
                if (string.IsNullOrWhiteSpace(Path.GetExtension(aftFilePath)) && (!string.IsNullOrWhiteSpace(sourceExt)))//如果保存的文件没有扩展名且原文件存在扩展名
                {
                    aftFilePath += sourceExt;
                }
                if (File.Exists(aftFilePath))
                {
                    // Button2 makes Cancel the default, so pressing Enter keeps the existing file.
                    if (MessageBoxEx.Show(Path.GetFileName(sfd.FileName) + " 已存在。\r\n要替换它吗？",
                        "确认另存为", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The paths are compared as exact strings, and copying a file onto its own path is
                // refused with a message.
                if (filePath != aftFilePath) //不是相同文件
                {
                    // Major plus Minor/10 turns the version into one number: 6.3 or 10.0 passes
                    // the > 6.2 test and gets the extension-mismatch prompt, while 6.1 and 6.2
                    // (6.2f widens to just under 6.2) copy straight away.
                    if (Environment.OSVersion.Version.Major + Environment.OSVersion.Version.Minor / 10f > 6.2)//win8.1的高版本才以下方法
                    {
                        string srcExt = Path.GetExtension(filePath);
                        string toExt = Path.GetExtension(aftFilePath);
                        string title = "当前文件扩展名与原文件不一致，请确认是否保存？";
                        if (srcExt != toExt)
                        {
                            if (MessageBoxEx.Show(title, "信息提示", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                // The copy overwrites, because replacing an existing target was
                                // already confirmed above.
                                File.Copy(filePath, aftFilePath, true);
                            }
                        }
                        else
                        {
                            File.Copy(filePath, aftFilePath, true);
                        }
                    }
                    else
                    {
                        File.Copy(filePath, aftFilePath, true);
                    }
                }
                else
                {
                    MessageBoxEx.Show("同一文件无法执行覆盖操作！", "信息提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }


            }
        }

        /// <summary>
        /// 文件复制到剪贴板
        /// </summary>
        /// <param name="filePath"></param>
        public static void FileCopy(string filePath)
        {
            if (!File.Exists(filePath))//文件不存在则提示
            {
                MessageBoxEx.Show("此文件已不存在，可能被删除或被移动到其他位置。", "信息提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string[] filePaths = new string[] { filePath };
            // A FileDrop entry puts the file itself, not its path text, on the clipboard, so
            // pasting in Explorer copies the file.
            DataObject fileData = new DataObject(DataFormats.FileDrop, filePaths);
            Clipboard.SetDataObject(fileData);
        }
        /// <summary>  
        /// 生成缩略图  
        /// </summary>  
        /// <param name="resourceImagePath">源文件地址</param>  
        /// <param name="targetImagePath">目标文件地址</param>  
        /// <param name="compressQuality">压缩质量[1-100]</param>
        /// <returns></returns>  
        public static bool CompressedImage(string resourceImagePath, string targetImagePath, long compressQuality)
        {
            // Loading through GetBytesImage means the source is not held open, and a zero-length
            // source is deleted and yields false.
            Image img = GetBytesImage(resourceImagePath);
            if (img == null)
                return false;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            // Copying into a new Bitmap hands the encoder a plain bitmap whatever the source
            // format was.
            Bitmap bmp = new Bitmap(img);
            foreach (ImageCodecInfo encoder in encoders)
            {
                // Picks the encoder whose format description is "JPEG" in any case, so the target
                // is always written as JPEG, whatever its extension.
                if (encoder.FormatDescription.ToLower() == "jpeg")
                {
                    EncoderParameters eps = new EncoderParameters(1);
                    // The quality parameter runs from 0 to 100, and lower values give smaller,
                    // coarser files.
                    eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, compressQuality);

                    try
                    {
                        bmp.Save(targetImagePath, encoder, eps);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ex.Source += "\r\nCompressedImage()出错: " + ex.Message;
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                        return false;
                    }
                    finally
                    {
                        // The bitmap is released whether the save succeeds or throws.
                        bmp.Dispose();
                    }
                }
            }
            // Reached only when no JPEG encoder is installed.
            return false;
        }

        /// <summary>
        /// 获取离线图片
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Image GetOffLineImage(Image img)
        {
            Image newImg = null;
            if (img != null)
            {
                // The clone is cast to Bitmap below, so a source that is not a bitmap, such as a
                // metafile, throws InvalidCastException.
                newImg = img.Clone() as Image;

                int height = newImg.Height;
                int width = newImg.Width;

                // The new bitmap starts fully transparent, so pixels with alpha 0 stay transparent
                // and the result keeps the original's outline.
                Bitmap bitMap = new Bitmap(width, height);

                Bitmap oldBitmap = (Bitmap)newImg;
                Color pixel;
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        pixel = oldBitmap.GetPixel(x, y);

                        if (pixel.A != 0)
                        {
                            int r, g, b, Result = 0;

                            r = pixel.R;
                            g = pixel.G;
                            b = pixel.B;
                            //加权平均值法        
                            //将红绿蓝三色分别乘以0.7,0.2,0.1然后再求和。        
                            Result = (int)(0.7 * r) + (int)(0.2 * g) + (int)(0.1 * b);

                            // The weights 0.7, 0.2 and 0.1 sum to 1, so Result stays within 0 to
                            // 255; e.g. (200, 100, 50) gives 140 + 20 + 5 = 165. FromArgb with
                            // three values makes the pixel fully opaque, so partly transparent
                            // source pixels become solid gray.
                            bitMap.SetPixel(x, y, Color.FromArgb(Result, Result, Result));
                        }
                    }
                }

                newImg = bitMap;
            }
            return newImg;
        }

        // 有效数字位数(保留/舍弃 数字)
        public static double GetRound(double res, int n)
        {
            try
            {
                // Truncates toward zero instead of rounding: GetRound(1.2389, 2) scales to 123.89,
                // the int cast keeps 123, and dividing by 100 gives 1.23, while -1.239 gives
                // -1.23.
                return (float)((int)(res * Math.Pow(10, n) * 1)) / Math.Pow(10, n);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("UtilsFile-GetRound", ex);
                return Math.Round(res, n);
            }
        }


        #endregion
    }
}
