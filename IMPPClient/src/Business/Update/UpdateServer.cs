/*
 * Runs the client's upgrade, rollback and data-recovery steps by starting helper executables from
 * the application folder. HasNewVersion asks the web service for upgrade programs and records the
 * newest enabled one in LastServerVersion; RunAutoPatch starts AutoPatch.exe with arguments from
 * GetArguments and the password on standard input. RunFastrollback starts FastRollback.exe. For
 * data recovery, CheckDataRecovery checks a config flag and a count log, DataRecoveryCount.xml,
 * before StartDataRecovery measures old data and starts DataRecovery.exe. LoadXml reads the count
 * from the log's first Date element and WriteDataRecoveryLog raises it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IMPP.Common;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;
using Utilities.Lib.Base;
using NLog = Utilities.Lib.Base.NLog;
using IMPP.Common.Soap;
using System.Management;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;

namespace IMPP.Client.Business.Update
{
    class UpdateServer
    {
        #region -- 字段 --

        /// <summary>
        /// Application identifier sent with every version check to checkVersionByAuthorize.
        /// </summary>
        private static string _appID = "ElveRex";
        /// <summary>
        /// Replaced by each HasNewVersion call with the service's full answer, enabled or not.
        /// </summary>
        private static List<UpgradeProgram> _upgradeList = new List<UpgradeProgram>();
        /// <summary>
        /// Written only when HasNewVersion finds an enabled program, so a later call that finds
        /// none leaves the earlier value in place.
        /// </summary>
        private static string _lastServerVersion;
        public static string LastServerVersion
        {
            get
            {
                return _lastServerVersion;
            }
        }
        #endregion

        #region -- 接口 --

        /// <summary>
        /// 检查是否有新版本
        /// </summary>
        /// <returns></returns>
        public static bool HasNewVersion()
        {
            // These three reads run before the try: a missing version.dat throws out of
            // HasNewVersion, while the two ID helpers already turn a missing user into "".
            string version = LoadLocalVersion();
            string posttoid = GetUserJID();
            string deptId = GetDeptID();

            try
            {
                // A null answer from the service makes ToList throw ArgumentNullException, which
                // the catch below turns into false.
                _upgradeList = ServiceManager.webService.checkVersionByAuthorize(_appID, version, posttoid, deptId).ToList();
                if (_upgradeList.Count() == 0)
                {
                    return false;
                }
                UpgradeProgram nv = null;
                // Keeps the enabled item (status "1") with the largest numeric patch; on a tie the
                // first stays. Example: patches "3", "12", "x" give 3, 12, 0, so the item with
                // "12" wins.
                foreach (var item in _upgradeList)
                {
                    if (item != null && item.status=="1")
                    {
                        if (nv == null)
                        {
                            nv = item;
                        }
                        else
                        {
                            int a;
                            // TryParse leaves 0 for text that is not a number, so such a patch
                            // never beats a positive one.
                            int.TryParse(nv.patch, out a);
                            int b;
                            int.TryParse(item.patch, out b);
                            if (b > a)
                            {
                                nv = item;
                            }
                        }
                    }
                }
                if (nv != null)
                {
                    // Example: version "3.6" with patch "12" stores "3.6.12".
                    _lastServerVersion = nv.version + "." + nv.patch;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                #region         认证控制

                // Only failures whose message contains the ticket-validation text trigger a
                // refresh; the counter grows on each such failure.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    //ticket验证失败时
                    try
                    {
                        //验证获取最新的凭证ST
                        GetTicket.GetSt(Tickets.TokenUrl);
                        // The message box appears only after failures outnumber
                        // ServiceTicket.CASRequestCount(), whether or not the ST refresh itself
                        // succeeded.
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }

                #endregion

                // Every exception, ticket-related or not, ends as "no new version".
                return false;
            }

        }

        /// <summary>
        /// 自动补丁
        /// </summary>
        /// <returns></returns>
        public static bool RunAutoPatch()
        {
            bool result = false;
            string autoPatchFileName = "AutoPatch.exe";
            // The program's folder as the system names it (ConfigPath.RootApplicationPath adds a
            // backslash, which Mono's process start passes on to the system as it is).
            string workingDirectory = System.Windows.Forms.Application.StartupPath;

            try
            {
                string autoPatchFilePath = Path.Combine(workingDirectory, autoPatchFileName);
                if (!File.Exists(autoPatchFilePath))
                {
                    return false;
                }
                // This check runs only after the file is known to exist; its failure path also
                // returns false without starting anything.
                if (FileVersionInfo.GetVersionInfo(autoPatchFilePath) == null)
                {
                    return false;
                }
                string aregument = GetArguments();
                // Win32Exception is the only exception caught; any other error reaches the caller.
                // Started by its full path: a bare name is found in the working directory by
                // Windows' shell only, not by Mono. The password goes to its standard input; this
                // read is not guarded like GetUserJID, so a missing user throws out of here.
                RunProcess(autoPatchFilePath, aregument, workingDirectory, IMPPManager.Instance.UserInfo.PassWord);
                // True means the process was started; RunProcess does not wait for exit, so
                // whether the patch worked is not known here.
                result = true;
            }
            catch (Win32Exception exc)
            {
                UpdateLog.RunAutoPatchError(exc);
            }
            return result;
        }

        /// <summary>
        /// 是否需要回退
        /// </summary>
        /// <returns></returns>
        public static bool NeedFastrollback()
        {
            bool rtn = false;
            // Exact, case-sensitive comparison: "True" or " true" leaves the result false.
            if (Config.BaseConfig.NeedRollBack() == "true")
            {
                rtn = true;
            }
            return rtn;
        }

        /// <summary>
        /// 运行回退
        /// </summary>
        /// <returns></returns>
        public static bool RunFastrollback()
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "FastRollback.exe";

                // The bare file name is checked against the application base directory, which is
                // also set as the working directory below.
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, startInfo.FileName)))
                {
                    return false;
                }

                startInfo.Arguments = "start";
                startInfo.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                // Starts with the single argument "start" and does not wait, so true only means
                // the start call returned.
                Process.Start(startInfo);
                return true;
            }
            catch (Exception exc)
            {
                // Any failure, including a start error, is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// 读取本地版本号
        /// </summary>
        /// <returns></returns>
        public static string LoadLocalVersion()
        {
            // The path is built by string joining, so RootApplicationPath has to end with a
            // separator. Only the first line is returned: an empty file gives null, and a missing
            // file throws to the caller. FileShare.ReadWrite lets the file open while another
            // process has it open for writing.
            using (FileStream fs = new FileStream(ConfigPath.RootApplicationPath + "version.dat", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                StreamReader sr = new StreamReader(fs, Encoding.Default);
                string ver = sr.ReadLine();
                sr.Dispose();

                return ver;
            }
        }

        #region         数据恢复

        /// <summary>
        /// 数据恢复log名称
        /// </summary>
        private const string _dataRecoveryCount = "DataRecoveryCount.xml";
        /// <summary>
        /// 旧文件信息
        /// </summary>
        private const string _oldversioninfo = "oldversioninfo.xml";
        /// <summary>
        /// 数据恢复程序
        /// </summary>
        private const string _dataRecoveryName = "DataRecovery.exe";
        /// <summary>
        /// 是否需要数据恢复
        /// </summary>
        /// <returns></returns>
        public static bool NeedDataRecovery()
        {
            try
            {
                bool rtn = false;
                string dataRecoverApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryName);
                // Both the config flag (exactly "true") and DataRecovery.exe in the base directory
                // are required.
                if (Config.BaseConfig.NeedDataRecovery() == "true" && File.Exists(dataRecoverApp))
                {
                    rtn = true;
                }
                return rtn;
            }
            catch (Exception exc)
            {
                NLog.Loger.Error("UpdateServer-NeedDataRecovery", exc);
                return false;
            }
        }
        /// <summary>
        /// 已恢复
        /// </summary>
        /// <returns></returns>
        public static bool DataRecoveried()
        {
            try
            {
                string countxmlpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                if (File.Exists(countxmlpath))
                {
                    int rrecoveryCount = LoadXml(countxmlpath);
                    // -1 is LoadXml's code for an unreadable log; counting it as recovered means a
                    // damaged log stops further launches instead of retrying them each time.
                    if (rrecoveryCount >= 1 || rrecoveryCount == -1)
                    {                        
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exc)
            {
                NLog.Loger.Error("UpdateServer-DataRecoveried", exc);
                // An error here also counts as recovered, so CheckDataRecovery starts nothing.
                return true;
            }
        }

        /// <summary>
        /// 检查数据恢复
        /// </summary>
        public static void CheckDataRecovery()
        {
            // Starts recovery only when it is enabled and the log shows no earlier start; each
            // start raises the count, so this fires at most once while the log stays readable.
            if (NeedDataRecovery() && !DataRecoveried())
            {
                StartDataRecovery();
            }
        }
        /// <summary>
        /// 启动数据恢复
        /// </summary>
        public static void StartDataRecovery()
        {
            try
            {
                // ProcessName has no ".exe", so the match is against the bare name.
                if (OtherProcessRunning("DataRecovery"))//进程已存在，返回
                {
                    return;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = _dataRecoveryName;
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, startInfo.FileName)))
                {
                    return;
                }
                // When Read36XPath returns null, Path.GetDirectoryName gives null and Path.Combine
                // throws ArgumentNullException; the outer catch logs it and nothing is started.
                string oldPath = Read36XPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _oldversioninfo));
                string oldImusicRoot = Path.Combine(Path.GetDirectoryName(oldPath), "Account");
                string oldEmailRoot = Path.Combine(Path.GetDirectoryName(oldPath), "Plugins", "plugins.emaillib", "Account");//邮件记录根目录
                long dataSize = 0;
                if (Directory.Exists(oldImusicRoot))
                {
                    //IM记录
                    string[] accFolders = Directory.GetDirectories(oldImusicRoot);
                    foreach (var item in accFolders)
                    {
                        try
                        {
                            // Account folder name is the text after the last backslash; a path
                            // without one is skipped.
                            int i = item.LastIndexOf("\\");
                            if (i < 0)
                            {
                                continue;
                            }
                            string jid = item.Substring(i+1);
                            //IM-新消息（非聊天记录）
                            string tmpFile = Path.Combine(item, "cspn.dll");
                            // Three items per IM account are summed when present: cspn.dll,
                            // MsgLib.db and the Images folder, whose size comes from
                            // UtilsFile.GetFolderSize.
                            if (File.Exists(tmpFile))
                            {
                                FileInfo fileInfo = new FileInfo(tmpFile);
                                dataSize += fileInfo.Length;
                            }
                            //IM-聊天记录
                            tmpFile = Path.Combine(item, "MsgLib.db");
                            if (File.Exists(tmpFile))
                            {
                                FileInfo fileInfo = new FileInfo(tmpFile);
                                dataSize += fileInfo.Length;
                            }
                            //IM-表情和截屏
                            tmpFile = Path.Combine(item, "Images");
                            if (Directory.Exists(tmpFile))
                            {
                                dataSize += UtilsFile.GetFolderSize(tmpFile);
                            }
                        }
                        catch
                        { }
                    }
                }
                if (Directory.Exists(oldEmailRoot))
                {
                    //Email记录
                    string[] emailAccounts = Directory.GetDirectories(oldEmailRoot);
                    string emailOutMsgPath = string.Empty;
                    foreach (var item in emailAccounts)
                    {
                        try
                        {
                            string jid = item.Split('\\').LastOrDefault();
                            if (string.IsNullOrWhiteSpace(jid))
                            {
                                continue;
                            }
                            // The folder named "0" is the outbox; its size is not added when it is
                            // met, only stored.
                            if (jid == "0")
                            {
                                emailOutMsgPath = item;
                            }
                            else
                            { 
                                //Email收件箱，已发送数据
                                if (Directory.Exists(item))
                                {
                                    dataSize += UtilsFile.GetFolderSize(item);
                                }
                                //Email发件箱
                                if (Directory.Exists(emailOutMsgPath))
                                {
                                    // The outbox size is added once for each account folder listed
                                    // after "0"; account folders listed before it add nothing for
                                    // it.
                                    dataSize += UtilsFile.GetFolderSize(emailOutMsgPath);
                                }
                            }
                        }
                        catch
                        { }
                    }
                }
                // With no old data found, the log is left as it is and DataRecovery.exe is not
                // started.
                if (dataSize > 0)
                {
                    string sizeSt = UtilsFile.GetFileSize(dataSize);
                    // The count is raised before the start, so the next DataRecoveried call sees
                    // at least 1 even if the process then fails.
                    WriteDataRecoveryLog();
                    StringBuilder sb = new StringBuilder();
                    sb.Append(dataSize.ToString());
                    sb.Append(" ");
                    sb.Append(sizeSt);
                    // Two parts separated by a space: the raw byte count and the text from
                    // UtilsFile.GetFileSize; for 5000 bytes the first part is "5000".
                    startInfo.Arguments = sb.ToString();
                    startInfo.WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
                    Process.Start(startInfo);
                }
            }
            catch (Exception exc)
            {
                NLog.Loger.Error("UpdateServer-StartDataRecovery", exc);
            }

        }
        /// <summary>
        /// 数据是否恢复
        /// </summary>
        /// <returns></returns>
        public static bool IsDataRecoveried()
        {
            try
            {
                string recoverylogpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                if (!File.Exists(recoverylogpath))
                {
                    return false;
                }
                bool isRecovered = false;
                XmlDocument doc = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(recoverylogpath, settings);
                doc.Load(reader);
                reader.Close();

                // A file without a Download root makes root null and the loop throws
                // NullReferenceException, which the catch turns into false.
                XmlNode root = doc.SelectSingleNode("Download");
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Reads only the first child element; its recovery attribute must be exactly
                    // "true". No children leaves false.
                    isRecovered = (node as XmlElement).GetAttribute("recovery") == "true";
                    break;
                }
                return isRecovered;
            }
            catch (Exception exc)
            {
                return false;
            }
        }
        #endregion

        #endregion

        #region -- 内部功能函数 --
        private static string GetUserJID()
        {
            string jid = "";
            try
            {
                // Any exception, such as no logged-in user, gives ""; a null Id is returned as
                // null.
                jid = IMPPManager.Instance.UserInfo.Id;

            }
            catch (NullReferenceException exc1)
            {
                jid = "";
                return jid;
            }
            catch (Exception exc)
            {
                jid = "";
                return jid;
            }
            return jid;
        }

        private static string GetDeptID()
        {
            string jid = "";
            try
            {
                // Same pattern as GetUserJID, applied to the department ID.
                jid = IMPPManager.Instance.UserInfo.DeptID;

            }
            catch (NullReferenceException exc1)
            {
                jid = "";
                return jid;
            }
            catch (Exception exc)
            {
                jid = "";
                return jid;
            }
            return jid;
        }
        /// <summary>
        /// 读取数据恢复的xml日志
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns>恢复次数，-1表示异常情况不启动数据恢复</returns>
        private static int LoadXml(string xmlPath)
        {
            try
            {
                int recoveryCount = 0;
                XmlDocument doc = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(xmlPath, settings);
                doc.Load(reader);
                reader.Close();

                // A missing Download root leads to a NullReferenceException and -1.
                XmlNode root = doc.SelectSingleNode("Download");
                foreach (XmlNode node in root.ChildNodes)//只存在一个Date节点，无论有多少个，都只取第一个
                {
                    // A missing noft attribute reads as "", so int.Parse throws and the method
                    // returns -1; a Download element with no children returns 0.
                    recoveryCount = int.Parse((node as XmlElement).GetAttribute("noft"));
                    break;
                }
                return recoveryCount;
            }
            catch (NullReferenceException exc1)
            {
                return -1;
            }
            catch (Exception exc)
            {
                return -1;
            }
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        private static string GetArguments()
        {
            string serverUrl = Config.GetLocalFileServerUrl();
            StringBuilder builder = new StringBuilder();
            // Fixed order read by position: "pre_down", server URL, local version, user ID, empty
            // password slot, department ID. Example with empty IDs: pre_down "<url>" "3.6" "" ""
            // "".
            builder.Append("pre_down");
            builder.Append(" ");
            builder.Append(QuoteArgument(serverUrl));//1
            builder.Append(" ");
            builder.Append(QuoteArgument(LoadLocalVersion()));//2
            builder.Append(" ");
            builder.Append(QuoteArgument(GetUserJID()));//3
            builder.Append(" ");
            // The password's place stays, empty: other local processes can read a command line,
            // so RunAutoPatch hands the password over standard input and AutoPatch reads it there.
            builder.Append(QuoteArgument(""));//4
            builder.Append(" ");
            builder.Append(QuoteArgument(GetDeptID()));//5

            return builder.ToString();
        }

        /// <summary>
        /// 将值转为单个命令行参数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Null or empty becomes "" in quotes so each position still holds one argument.
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                // Backslashes are only counted here, because how many get written depends on the
                // next character.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Backslashes before a quote are doubled plus one to escape the quote; other
                // backslashes stay literal. Example: a\"b becomes "a\\\"b", which a Windows-style
                // parser reads back as a\"b.
                sb.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(ch);
            }
            // Trailing backslashes are doubled so the closing quote is not escaped: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        private static void RunProcess(string fileName, string arguments = "", string workingDirectory = "", string input = "")
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = fileName;
            // The input is one line on the child's standard input, which needs a direct start.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            // Empty arguments or working directory leave the defaults; a working directory that
            // does not exist is ignored instead of failing the start.
            if (!string.IsNullOrEmpty(arguments))
            {
                startInfo.Arguments = arguments;
            }
            if (!string.IsNullOrEmpty(workingDirectory) && Directory.Exists(workingDirectory))
            {
                startInfo.WorkingDirectory = workingDirectory;
            }
            Process process = Process.Start(startInfo);
            // WriteLine adds a line break; closing standard input then gives the child end of
            // input after that one line. The method does not wait for the child.
            process.StandardInput.WriteLine(input);
            process.StandardInput.Close();
        }

        /// <summary>
        /// 读取3.6.xml的路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string Read36XPath(string path)
        {
            try
            {
                // Returns the deserialized exePath, or null when the file is missing, deserializes
                // to null or throws; a throw is logged.
                if (File.Exists(path))
                {                    
                    XmlSerializer serializer = new XmlSerializer(typeof(PathInfo));
                    Stream fstream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    PathInfo user = (PathInfo)serializer.Deserialize(fstream);
                    fstream.Close();
                    if (user != null)
                    {
                        return user.exePath;
                    }
                    else 
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("UpdateServer-Read36XPath", ex);
                return null;
            }
        }
        /// <summary>
        /// 创建数据恢复日志
        /// </summary>
        private static void CreateDataRecoveryLog()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(dec);
                XmlElement root = doc.CreateElement("Download");
                doc.AppendChild(root);
                string recoverylogpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                // Overwrites any existing file with a declaration and an empty Download root;
                // WriteDataRecoveryLog then adds the Date element.
                doc.Save(recoverylogpath);
            }
            catch (Exception exc)
            {
                NLog.Loger.Error("UpdateServer-CreateDataRecoveryLog", exc);

            }

        }

        /// <summary>
        /// 写入数据恢复日志
        /// </summary>
        private static void WriteDataRecoveryLog()
        {
            try
            {
                string recoverylogpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _dataRecoveryCount);
                if (!File.Exists(recoverylogpath))
                {
                    // CreateDataRecoveryLog logs its own errors, so if it fails the Load below
                    // throws and is logged by this method's catch.
                    CreateDataRecoveryLog();
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(recoverylogpath);
                XmlNodeList list = doc.SelectSingleNode("Download").ChildNodes;
                bool hasDate = false;
                foreach (XmlNode node in list)
                {
                    (node as XmlElement).SetAttribute("noft", (int.Parse((node as XmlElement).GetAttribute("noft")) + 1).ToString());
                    hasDate = true;
                    break;
                }
                if (!hasDate)
                {
                    XmlNodeList rootlist = doc.GetElementsByTagName("Download");
                    XmlElement date = doc.CreateElement("Date");
                    // A new log starts with today's date as yyyyMMdd, count 1 and recovery
                    // "false".
                    date.SetAttribute("today", DateTime.Today.ToString("yyyyMMdd"));
                    date.SetAttribute("noft", "1");
                    date.SetAttribute("recovery", "false");
                    rootlist.Item(0).AppendChild(date);
                }
                doc.Save(recoverylogpath);
            }
            catch (Exception exc)
            {
                NLog.Loger.Error("UpdateServer-WriteDataRecoveryLog", exc);
            }
        }
        
        /// <summary>
        /// 检查其他进程是否在运行
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool OtherProcessRunning(string name = "DataRecovery")
        {
            try
            {
                // Case-sensitive exact match on ProcessName; an error listing processes returns
                // false, so the caller goes on to start the process.
                if (Process.GetProcesses().FirstOrDefault(p => p.ProcessName == name) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                NLog.Loger.Error("OtherProcessRunning", ex);
                return false;
            }
        }
        #endregion
    }
}
