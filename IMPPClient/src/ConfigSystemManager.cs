/*
 * Loads, defaults, caches and saves the user's client settings, and manages an autostart value in
 * the current user's Run registry key. Settings live at ConfigPath.User.UserConfigFilePath as an
 * XML list of SettingsFiled key/value pairs. SaveSettings flattens a ConfigSystemModel into that
 * list. GetSettings reads the list back through GetModel, builds and saves defaults when the file
 * is missing, and tries text decoded by Security.DES_Decode when XML reading fails. The parsed
 * model is cached in one static field that GetSettingsInstance fills lazily and GetSettingsInit
 * patches with defaults before saving. upRegistryKey uses registryKeyExist to decide whether to
 * add, replace or keep the Run value.
 */
#region using...
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Utilities.Lib.Base.NLog;
using System.Drawing;
#endregion
namespace IMPP.Client
{
    /// <summary>
    /// Holds only static members that share the config field, so every caller in the process sees
    /// the same ConfigSystemModel instance until a reload replaces it.
    /// </summary>
    public class ConfigSystemManager
    {
        /// <summary>
        /// Outcome of registryKeyExist. AddKey means the Run key or the value is absent. ReplaceKey
        /// means the value exists but holds null or a different path. ReturnKey means it already
        /// equals Application.ExecutablePath, compared ignoring case.
        /// </summary>
        private enum RegistryKeyState
        {
            AddKey, ReplaceKey, ReturnKey
        }

        /// <summary>
        /// Cached settings shared by all members. GetSettingsInit and GetSettingsInstance assign it
        /// on first use. GetSettings assigns it in its fallback and no-file branches. SaveSettings
        /// replaces it with a freshly parsed copy when isUpdateBuffer is true.
        /// </summary>
        private static ConfigSystemModel config;

        #region GetSettingsInit 初始化配置信息
        /// <summary>
        /// 初始化配置信息
        /// </summary>
        public static void GetSettingsInit()
        {
            //获取不到配置文件中配置项时使用默认值，并保存到配置文件中
            if (config == null)//当配置文件为空
            {
                // GetSettings assigns config itself only in its fallback and no-file branches;
                // this assignment also covers the plain XML read, which leaves the field
                // untouched.
                config = GetSettings(null);
            }
            // Skipped when GetSettings returned null because the file could neither be read nor
            // rebuilt; config then stays null for later callers.
            if (config != null)
            {
                bool flag = false;//判断配置值并赋予默认值，如果为true,重新保存配置文件信息；
                //发送消息默认回车键
                if (string.IsNullOrWhiteSpace(config.SendMsgKeyPress)) { config.SendMsgKeyPress = "Enter"; flag = true; }

                //如果消息字体为空赋予默认值
                if (string.IsNullOrWhiteSpace(config.Font)) { config.Font = "微软雅黑"; flag = true; }
                //如果消息字体的大小为0赋予默认值
                if (config.Size == 0 || float.IsNaN(config.Size)) { config.Size = 16; flag = true; }
                //如果消息字体的样式为空赋予默认值
                if (string.IsNullOrWhiteSpace(config.FontStyle)) { config.FontStyle = "Regular"; flag = true; }
                //如果消息字体的颜色为空赋予默认值
                if (string.IsNullOrWhiteSpace(config.Color)) { config.Color = "WindowText"; flag = true; }
                //自动闲置状态
                if (config.AutoStatus == null) { config.AutoStatus = "1"; flag = true; }
                //如果闲置时间为空或者都为0时
                if (config.AutoStatusTime == null || config.AutoStatusTime <= 0)
                {
                    // Covers both a missing value and a zero or negative one; for example, a
                    // stored -3 becomes 5.
                    config.AutoStatusTime = 5; flag = true;
                }
                //截图热键
                if (string.IsNullOrWhiteSpace(config.ScreenShotHotKey)) { config.ScreenShotHotKey = "P"; flag = true; }
                //留言截图
                if (string.IsNullOrWhiteSpace(config.MegShotHotKey)) { config.MegShotHotKey = "D"; flag = true; }
                //锁定截图
                if (string.IsNullOrWhiteSpace(config.LockShotHotKey)) { config.LockShotHotKey = "K"; flag = true; }

                //普通消息声音
                if (string.IsNullOrWhiteSpace(config.PersonPath))
                {
                    // A blank path is reset to the bundled msg.wav under
                    // ConfigPath.Common.SoundPath, and PersonEnable is forced to true along with
                    // it, so the sound is switched back on.
                    config.PersonPath = ConfigPath.Common.SoundPath + "msg.wav";
                    config.PersonEnable = true;
                    flag = true;
                }
                else if (!string.IsNullOrWhiteSpace(config.PersonPath) && !File.Exists(config.PersonPath))
                {
                    // A path that is set but names a file that no longer exists is reset the same
                    // way. For example, a path to a deleted custom .wav reverts to msg.wav and
                    // re-enables the sound. The group, system and audio/video sounds below repeat
                    // this two-branch pattern with their own file names.
                    config.PersonPath = ConfigPath.Common.SoundPath + "msg.wav";
                    config.PersonEnable = true;
                    flag = true;
                }
                //如果信道为空赋予默认信道路径
                //群消息声音
                if (string.IsNullOrWhiteSpace(config.GroupPath))
                {
                    config.GroupPath = ConfigPath.Common.SoundPath + "group.wav";
                    config.GroupEnable = true;
                    flag = true;
                }
                else if (!string.IsNullOrWhiteSpace(config.GroupPath) && !File.Exists(config.GroupPath))
                {
                    config.GroupPath = ConfigPath.Common.SoundPath + "group.wav";
                    config.GroupEnable = true;
                    flag = true;
                }


                //系统消息声音
                if (string.IsNullOrWhiteSpace(config.SystemPath))
                {
                    config.SystemPath = ConfigPath.Common.SoundPath + "system.wav";
                    config.SystemEnable = true;
                    flag = true;
                }
                else if (!string.IsNullOrWhiteSpace(config.SystemPath) && !File.Exists(config.SystemPath))
                {
                    config.SystemPath = ConfigPath.Common.SoundPath + "system.wav";
                    config.SystemEnable = true;
                    flag = true;
                }

                //音视频消息声音
                if (string.IsNullOrWhiteSpace(config.AudioVideoPath))
                {
                    config.AudioVideoPath = ConfigPath.Common.SoundPath + "ring.wav";
                    config.AudioVideoEnable = true;
                    flag = true;
                }
                else if (!string.IsNullOrWhiteSpace(config.AudioVideoPath) && !File.Exists(config.AudioVideoPath))
                {
                    config.AudioVideoPath = ConfigPath.Common.SoundPath + "ring.wav";
                    config.AudioVideoEnable = true;
                    flag = true;
                }
                //麦克风
                if (config.MicVolume == 0)
                {
                    // A volume of 0 counts as unset, so a stored 0 is raised to 50 on every init;
                    // the speaker volume below follows the same rule.
                    config.MicVolume = 50; flag = true;
                }
                //扬声器
                if (config.SpeakerVolume == 0)
                {
                    config.SpeakerVolume = 50; flag = true;
                }
                // Saving only when some default was applied avoids rewriting the file on every
                // start. Because isUpdateBuffer is true, SaveSettings rereads the file, so config
                // ends up as the reparsed copy rather than the object edited above.
                if (flag)
                {
                    SaveSettings(config, true);
                }
            }
        }
        #endregion

        #region GetSettingsInstance 配置信息
        /// <summary>
        /// 配置信息
        /// </summary>
        public static ConfigSystemModel GetSettingsInstance
        {
            // Loads lazily on first access and otherwise returns the cached object itself. Edits
            // callers make to the returned model therefore stay in memory until SaveSettings
            // writes them. The result is null when GetSettings could not produce settings.
            get
            {
                //读取配置文件信息
                if (config == null)
                {
                    //获取xml文件信息
                    config = GetSettings(null);
                }
                return config;
            }
        }
        #endregion

        #region GetSettings 获取设置信息
        /// <summary>
        /// 获取设置信息
        /// </summary>
        private static ConfigSystemModel GetSettings(string loginUser)
        {

            // A missing file takes the else branch, which builds and saves defaults. An existing
            // file is read as XML first, then as the decoded fallback format.
            if (File.Exists(ConfigPath.User.UserConfigFilePath))//如果配置文件中有内容
            {
                Stream stream = null;
                try
                {
                    ConfigSystemModel ay = new ConfigSystemModel();
                    try
                    {
                        // Key and Value are typed object, so the serializer records each value's
                        // runtime type. A float, int, long or bool therefore comes back as that
                        // same type, which the unboxing casts in GetModel rely on.
                        XmlSerializer xmlFormat = new XmlSerializer(typeof(List<SettingsFiled>));
                        // FileShare.Read admits other readers but blocks writers while this stream
                        // is open.
                        stream = new FileStream(ConfigPath.User.UserConfigFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        List<SettingsFiled> items = xmlFormat.Deserialize(stream) as List<SettingsFiled>;
                        // Closed right after deserializing, so the file is not held while later
                        // calls reopen it for writing.
                        stream.Close();
                        // A failing cast inside GetModel also throws here and sends the read to
                        // the fallback format in the catch below.
                        ay = GetModel(items);
                    }
                    catch
                    {
                        // Releases the handle when Deserialize threw, so the file can be read
                        // again as text and then overwritten by the SaveSettings call below.
                        if (stream != null)
                        {
                            stream.Close();
                        }
                        // The whole file is read as ASCII text and passed through
                        // Security.DES_Decode. The resulting text is deserialized straight into a
                        // ConfigSystemModel by Serialize.DeSerializerObject.
                        string contentJson = Security.DES_Decode(File.ReadAllText(ConfigPath.User.UserConfigFilePath, Encoding.ASCII));
                        ay = (ConfigSystemModel)Serialize.DeSerializerObject<ConfigSystemModel>(contentJson);
                        // Set before saving, so the cache already holds the converted model when
                        // the XML copy is written.
                        config = ay;
                        // Rewrites the file in the XML list format without reloading, so the next
                        // GetSettings takes the first path.
                        SaveSettings(ay, false);
                    }
                    return ay;
                }
                catch (Exception ex)
                {
                    // Reached when the fallback decode, deserialization or rewrite throws; the
                    // error is logged before the file is discarded.
                    Loger.Error(ex);
                    try
                    {
                        // Neither format could be read: the file is deleted so the next load
                        // rebuilds defaults. The result of the recursive call is returned.
                        UtilsFile.DeleteFile(ConfigPath.User.UserConfigFilePath, false);
                        return GetSettings(null);
                    }
                    catch
                    {
                        // If deleting or rebuilding also throws, null is returned, and
                        // GetSettingsInit then skips defaulting.
                        return null;
                    }
                    return null;
                }
            }
            else
            {
                #region 首次还原配置信息
                // No file yet, so a complete default model is built. It covers fields
                // GetSettingsInit never defaults, such as SendFileSize, SendFileConf and the
                // window-behaviour flags.
                ConfigSystemModel ay = new ConfigSystemModel();
                ay.SendMsgKeyPress = "Enter";
                ay.Font = "微软雅黑";
                ay.Size = 16;
                ay.FontStyle = "Regular";
                ay.Color = "WindowText";
                ay.SendFileSize = 5;
                ay.SendFileConf = true;
                ay.AutoStatus = "1";
                ay.AutoStatusTime = 5;
                ay.CutImageHideWindow = false;
                ay.IsExitPromptBox = true;
                ay.IsShowWorkbench = true;
                ay.IsRecoverChat = false;
                ay.IsExitPallet = true;
                ay.MinHideFlag = false;
                ay.ScreenShotHotKey = "P";
                //留言截图
                ay.MegShotHotKey = "D";
                //锁定截图
                ay.LockShotHotKey = "K";

                //声音设置
                ay.PersonPath = ConfigPath.Common.SoundPath + "msg.wav";
                ay.PersonEnable = true;
                ay.GroupPath = ConfigPath.Common.SoundPath + "group.wav";
                ay.GroupEnable = true;
                ay.SystemPath = ConfigPath.Common.SoundPath + "system.wav";
                ay.SystemEnable = true;
                ay.AudioVideoPath = ConfigPath.Common.SoundPath + "ring.wav";
                ay.AudioVideoEnable = true;
                ay.AllEnable = false;
                ay.LineInDevice = 0;
                ay.OutPutDevice = 0;
                ay.MicVolume = 50;
                ay.SpeakerVolume = 50;
                ay.CameraDevice = 0;

                // The user Id with its "_"+CompanyID suffix removed becomes the folder name; for
                // example, Id "u01_7" with CompanyID "7" gives "u01".
                // IMPPManager.Instance.UserInfo must therefore be set before the first load that
                // finds no file.
                string loginName = IMPPManager.Instance.UserInfo.Id.Replace("_" + IMPPManager.Instance.UserInfo.CompanyID, "");
                //本机默认路径
                string filePath = ConfigPath.RootApplicationPath + Path.Combine("Account", loginName, @"Files\");
                if (Directory.Exists(filePath))
                {
                    ay.SendFilePath = filePath;
                }
                #endregion

                // Cached before saving because SaveSettings is called with isUpdateBuffer false
                // and will not reload.
                config = ay;


                SaveSettings(config, false);

                return config;

            }
        }
        #endregion

        #region SaveSettings 保存设置信息
        /// <summary>
        /// 保存设置信息
        /// </summary>
        public static void SaveSettings(ConfigSystemModel configSystemModel, bool isUpdateBuffer)
        {
            // Flattens the model into 35 name/value pairs, each with a matching case in GetModel.
            // A new setting must be added in both places, or it is written but never read back.
            List<DictionaryEntry> listModel = new List<DictionaryEntry>();
            listModel.Add(new DictionaryEntry("SendMsgKeyPress", configSystemModel.SendMsgKeyPress));
            listModel.Add(new DictionaryEntry("UpdateSectionDate", configSystemModel.UpdateSectionDate));
            listModel.Add(new DictionaryEntry("Font", configSystemModel.Font));
            listModel.Add(new DictionaryEntry("Size", configSystemModel.Size));
            listModel.Add(new DictionaryEntry("FontStyle", configSystemModel.FontStyle));
            listModel.Add(new DictionaryEntry("Color", configSystemModel.Color));
            listModel.Add(new DictionaryEntry("SendFilePath", configSystemModel.SendFilePath));
            listModel.Add(new DictionaryEntry("SendFileSize", configSystemModel.SendFileSize));
            listModel.Add(new DictionaryEntry("SendFileConf", configSystemModel.SendFileConf));
            listModel.Add(new DictionaryEntry("AutoStatus", configSystemModel.AutoStatus));
            listModel.Add(new DictionaryEntry("AutoStatusTime", configSystemModel.AutoStatusTime));
            listModel.Add(new DictionaryEntry("CutImageHideWindow", configSystemModel.CutImageHideWindow));
            listModel.Add(new DictionaryEntry("IsWinAutoRun", configSystemModel.IsWinAutoRun));
            listModel.Add(new DictionaryEntry("IsShowWorkbench", configSystemModel.IsShowWorkbench));
            listModel.Add(new DictionaryEntry("IsRecoverChat", configSystemModel.IsRecoverChat));
            listModel.Add(new DictionaryEntry("IsExitPromptBox", configSystemModel.IsExitPromptBox));
            listModel.Add(new DictionaryEntry("IsExitPallet", configSystemModel.IsExitPallet));
            listModel.Add(new DictionaryEntry("MinHideFlag", configSystemModel.MinHideFlag));
            listModel.Add(new DictionaryEntry("ScreenShotHotKey", configSystemModel.ScreenShotHotKey));
            listModel.Add(new DictionaryEntry("MegShotHotKey", configSystemModel.MegShotHotKey));
            listModel.Add(new DictionaryEntry("LockShotHotKey", configSystemModel.LockShotHotKey));
            listModel.Add(new DictionaryEntry("PersonPath", configSystemModel.PersonPath));
            listModel.Add(new DictionaryEntry("PersonEnable", configSystemModel.PersonEnable));
            listModel.Add(new DictionaryEntry("GroupPath", configSystemModel.GroupPath));
            listModel.Add(new DictionaryEntry("GroupEnable", configSystemModel.GroupEnable));
            listModel.Add(new DictionaryEntry("SystemPath", configSystemModel.SystemPath));
            listModel.Add(new DictionaryEntry("SystemEnable", configSystemModel.SystemEnable));
            listModel.Add(new DictionaryEntry("AudioVideoPath", configSystemModel.AudioVideoPath));
            listModel.Add(new DictionaryEntry("AudioVideoEnable", configSystemModel.AudioVideoEnable));
            listModel.Add(new DictionaryEntry("AllEnable", configSystemModel.AllEnable));
            listModel.Add(new DictionaryEntry("LineInDevice", configSystemModel.LineInDevice));
            listModel.Add(new DictionaryEntry("OutPutDevice", configSystemModel.OutPutDevice));
            listModel.Add(new DictionaryEntry("MicVolume", configSystemModel.MicVolume));
            listModel.Add(new DictionaryEntry("SpeakerVolume", configSystemModel.SpeakerVolume));
            listModel.Add(new DictionaryEntry("CameraDevice", configSystemModel.CameraDevice));

            //将数据转换为对象
            List<SettingsFiled> settingsFiledList = new List<SettingsFiled>();
            // Copies each pair into a SettingsFiled so the list can be XML-serialized; the boxed
            // values keep their runtime types.
            foreach (DictionaryEntry item in listModel)
            {
                SettingsFiled settingsFiled = new SettingsFiled();
                settingsFiled.Key = item.Key;
                settingsFiled.Value = item.Value;
                settingsFiledList.Add(settingsFiled);
            }

            try
            {
                XmlSerializer xmlFormat = new XmlSerializer(typeof(List<SettingsFiled>));
                // FileMode.Create truncates any existing file, so the whole settings set is
                // rewritten each time.
                Stream stream = new FileStream(ConfigPath.User.UserConfigFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
                xmlFormat.Serialize(stream, settingsFiledList);
                stream.Close();
                // With isUpdateBuffer set, the cache becomes a new object parsed from the file
                // just written, not the one passed in.
                if (isUpdateBuffer)
                {
                    config = GetSettings(null);
                }
            }
            catch (Exception ex)
            {
                // On a write failure the config path is handed to UtilsFile.DeleteFile, so the
                // next GetSettings rebuilds defaults instead of reading a partly written file.
                UtilsFile.DeleteFile(ConfigPath.User.UserConfigFilePath, false);
                Loger.Error(ex);
            }

        }
        #endregion

        #region GetModel 转换为对象
        /// <summary>
        /// 转换为对象
        /// </summary>
        /// <param name="settingsFiledList">符合类型</param>
        /// <returns>转换后对象</returns>
        private static ConfigSystemModel GetModel(List<SettingsFiled> settingsFiledList)
        {
            // Starts from a fresh ConfigSystemModel, so keys missing from the file keep that
            // type's initial values. Unknown keys are ignored, and for a repeated key the last
            // entry wins.
            ConfigSystemModel ay = new ConfigSystemModel();
            foreach (SettingsFiled item in settingsFiledList)
            {
                // Each cast is an unboxing or reference cast, so the stored value must have
                // exactly the property's type; for example, Size must come back as a float, not a
                // double. A mismatch throws InvalidCastException to the caller.
                switch (item.Key.ToString())
                {
                    case "SendMsgKeyPress":
                        ay.SendMsgKeyPress = (string)item.Value;
                        break;
                    case "UpdateSectionDate":
                        ay.UpdateSectionDate = (string)item.Value;
                        break;
                    case "Font":
                        ay.Font = (string)item.Value;
                        break;
                    case "Size":
                        ay.Size = (float)item.Value;
                        break;
                    case "FontStyle":
                        ay.FontStyle = (string)item.Value;
                        break;
                    case "Color":
                        ay.Color = (string)item.Value;
                        break;
                    case "SendFilePath":
                        ay.SendFilePath = (string)item.Value;
                        break;
                    case "SendFileSize":
                        ay.SendFileSize = (int)item.Value;
                        break;
                    case "SendFileConf":
                        ay.SendFileConf = (bool)item.Value;
                        break;
                    case "AutoStatus":
                        // AutoStatus alone is read through ToString, so any stored value type is
                        // accepted and turned into text.
                        ay.AutoStatus =  item.Value.ToString();
                        break;
                    case "AutoStatusTime":
                        // Unboxed as long, so this entry must have been saved as a long value.
                        ay.AutoStatusTime = (long)item.Value;
                        break;
                    case "CutImageHideWindow":
                        ay.CutImageHideWindow = (bool)item.Value;
                        break;
                    case "IsWinAutoRun":
                        ay.IsWinAutoRun = (bool)item.Value;
                        break;
                    case "IsShowWorkbench":
                        ay.IsShowWorkbench = (bool)item.Value;
                        break;
                    case "IsRecoverChat":
                        ay.IsRecoverChat = (bool)item.Value;
                        break;
                    case "IsExitPromptBox":
                        ay.IsExitPromptBox = (bool)item.Value;
                        break;
                    case "MinHideFlag":
                        ay.MinHideFlag = (bool)item.Value;
                        break;
                    case "IsExitPallet":
                        ay.IsExitPallet = (bool)item.Value;
                        break;
                    case "ScreenShotHotKey":
                        ay.ScreenShotHotKey = (string)item.Value;
                        break;
                    case "MegShotHotKey":
                        ay.MegShotHotKey = (string)item.Value;
                        break;
                    case "LockShotHotKey":
                        ay.LockShotHotKey = (string)item.Value;
                        break;      
                    case "PersonPath":
                        ay.PersonPath = (string)item.Value;
                        break;
                    case "PersonEnable":
                        ay.PersonEnable = (bool)item.Value;
                        break;
                    case "GroupPath":
                        ay.GroupPath = (string)item.Value;
                        break;
                    case "GroupEnable":
                        ay.GroupEnable = (bool)item.Value;
                        break;
                    case "SystemPath":
                        ay.SystemPath = (string)item.Value;
                        break;
                    case "SystemEnable":
                        ay.SystemEnable = (bool)item.Value;
                        break;
                    case "AudioVideoPath":
                        ay.AudioVideoPath = (string)item.Value;
                        break;
                    case "AudioVideoEnable":
                        ay.AudioVideoEnable = (bool)item.Value;
                        break;
                    case "AllEnable":
                        ay.AllEnable = (bool)item.Value;
                        break;
                    case "LineInDevice":
                        ay.LineInDevice = (int)item.Value;
                        break;
                    case "OutPutDevice":
                        ay.OutPutDevice = (int)item.Value;
                        break;
                    case "MicVolume":
                        ay.MicVolume = (int)item.Value;
                        break;
                    case "SpeakerVolume":
                        ay.SpeakerVolume = (int)item.Value;
                        break;
                    case "CameraDevice":
                        ay.CameraDevice = (int)item.Value;
                        break;
                }
            }
            return ay;
        }
        #endregion

        #region GetReceiveFileSavePath 获取接收文件保存路径
        /// <summary>
        /// 获取接收文件保存路径
        /// </summary>
        /// <returns>保存路径</returns>
        public static string GetReceiveFileSavePath()
        {
            string filepath = string.Empty;
            // A blank SendFilePath falls back to ConfigPath.User.FilesPath, used as is. A
            // configured path is normalised to end in exactly one backslash.
            if (string.IsNullOrWhiteSpace(ConfigSystemManager.GetSettingsInstance.SendFilePath))
            {
                //本地默认路径
                filepath = ConfigPath.User.FilesPath;
            }
            else
            {
                //配置文件中的路径
                filepath = ConfigSystemManager.GetSettingsInstance.SendFilePath;
                // For example, D:\Recv\\ and D:\Recv both become D:\Recv\.
                filepath = filepath.TrimEnd('\\') + "\\";
            }
            //如果路径不存在创建
            try
            {
                // Creates the folder when missing. An error while checking or creating is logged
                // and turns the result into an empty string, which callers must treat as no usable
                // path.
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                filepath = string.Empty;

                return filepath;
            }
            return filepath;
        }
        #endregion

        #region  配置信息
        /// <summary>
        /// 字体颜色
        /// </summary>
        public static Color ChatForm_UserName_Color
        {
            // Fixed colour RGB(0, 102, 204), built anew on each read and not taken from the
            // settings file.
            get
            {
                Color colorFormat = Color.FromArgb(0, 102, 204);
                return colorFormat;
            }
        }

        /// <summary>
        /// Fixed colour RGB(0, 128, 64), likewise independent of the saved settings.
        /// </summary>
        public static Color ChatTo_UserName_Color
        {
            get
            {
                Color colorTo = Color.FromArgb(0, 128, 64);
                return colorTo;
            }
        }
        #endregion

        //设置开机启动 iswinAutoRun 参数控制
        //更改软件安装路径时，因为路径改变所以在每次打开软件时 更改启动路径
        /// <summary>
        /// 设置开机启动 iswinAutoRun 参数控制
        /// 更改软件安装路径时，因为路径改变所以在每次打开软件时 更改启动路径
        /// </summary>
        /// <param name="iswinAutoRun"></param>
        public static void upRegistryKey(bool iswinAutoRun)
        {
            string strPath = Application.ExecutablePath;//获取启动路径
            //系统名为IMPlatformClient
            string systemName = "IMPlatformClient";//项目名
            RegistryKey registryCurrentUser = Registry.CurrentUser;//注册程序当前用户
            // CreateSubKey opens the current user's Run key for writing, creating it if absent, so
            // the deletes and SetValue calls below can succeed.
            RegistryKey registryKeyRun = registryCurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            // With false as the second argument, DeleteValue does not throw when the value is
            // absent, so neither this nor the later deletes fail merely because nothing is
            // registered.
            registryKeyRun.DeleteValue(systemName, false);//先删除此项

            if (iswinAutoRun)//开启开机启动
            {
                // The state is read through a separate read-only handle opened inside
                // registryKeyExist.
                RegistryKeyState state = registryKeyExist(systemName);//判断 注册键是否存在

                // The value already points at this executable, so both handles are closed and
                // nothing is written.
                if (state == RegistryKeyState.ReturnKey) //项目名和启动路径存在
                {
                    registryKeyRun.Close();
                    registryCurrentUser.Close();
                    return;
                }
                else if (state == RegistryKeyState.AddKey)//键不存在
                {
                    registryKeyRun.SetValue(systemName, strPath);//创建键值对
                }
                else if (state == RegistryKeyState.ReplaceKey)//替换
                {
                    // The stale value is removed and then written again with the current
                    // executable path.
                    registryKeyRun.DeleteValue(systemName, false);//先删除此项
                    registryKeyRun.SetValue(systemName, strPath);//创建键值对
                }
            }
            else//关闭开机启动
            {
                registryKeyRun.DeleteValue(systemName, false);//先删除此项
            }
            // Both handles are closed here on the add, replace and disable paths.
            registryKeyRun.Close();
            registryCurrentUser.Close();
        }

        /// <summary>
        /// 判断 注册表键是否存在
        /// </summary>
        /// <param name="systemName"></param>
        /// <returns></returns>
        private static RegistryKeyState registryKeyExist(string systemName)
        {
            // AddKey is the default, returned when the Run key cannot be opened or no value
            // carries systemName.
            RegistryKeyState state = RegistryKeyState.AddKey;
            RegistryKey registryCurrentUser = Registry.CurrentUser;
            // OpenSubKey with one argument opens the key read-only and returns null when it does
            // not exist.
            RegistryKey registryKeyRun = registryCurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            if (null == registryKeyRun)
            {
                return state;
            }
            string[] names = registryKeyRun.GetValueNames();
            // Value names are matched to systemName case-sensitively, while the stored path is
            // compared to Application.ExecutablePath ignoring case. A path differing only in
            // letter case therefore still yields ReturnKey.
            foreach (string name in names)
            {
                if (name == systemName)
                {
                    object value = registryKeyRun.GetValue(name);
                    if (null != value && Application.ExecutablePath.Equals(value.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        state = RegistryKeyState.ReturnKey;
                    }
                    else
                    {
                        state = RegistryKeyState.ReplaceKey;
                    }
                }
            }
            registryCurrentUser.Close();
            return state;
        }
    }
}
