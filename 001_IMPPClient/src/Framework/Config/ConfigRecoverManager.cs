using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// The user's window settings kept between sessions, each an XML file in the user's folder: the
    /// chat windows to open again, the size of each chat window, the discussion groups the user
    /// keeps, and the main window's place.
    /// </summary>
    public static class ConfigRecoverManager
    {
        /// <summary>The chat windows to open again at the next start; null when none are kept.</summary>
        public static List<ConfigRecover> GetRecoverList()
        {
            return Read<List<ConfigRecover>>(ConfigPath.User.ChatRecoverPath);
        }

        public static bool SaveRecoverList(List<ConfigRecover> list)
        {
            return Write(ConfigPath.User.ChatRecoverPath, list);
        }

        /// <summary>The saved chat window sizes; null when none are kept.</summary>
        public static List<ConfigChatSizeModel> GetChatSizeList()
        {
            return Read<List<ConfigChatSizeModel>>(ConfigPath.User.ChatSizePath);
        }

        public static bool SaveChatSizeList(List<ConfigChatSizeModel> list)
        {
            return Write(ConfigPath.User.ChatSizePath, list);
        }

        /// <summary>The discussion groups the user keeps in the list; null when none are kept.</summary>
        public static List<ConfigDiscussModel> GetDiscussConfigure()
        {
            return Read<List<ConfigDiscussModel>>(ConfigPath.User.DiscussConfigurePath);
        }

        public static bool SaveDiscussConfigure(List<ConfigDiscussModel> list)
        {
            return Write(ConfigPath.User.DiscussConfigurePath, list);
        }

        /// <summary>The main window's saved place and size; null when none is kept.</summary>
        public static ConfigFrmMainRecover GetFrmMainRecover()
        {
            return Read<ConfigFrmMainRecover>(ConfigPath.User.FrmMainRecoverPath);
        }

        public static bool SaveFrmMainRecover(ConfigFrmMainRecover recover)
        {
            return Write(ConfigPath.User.FrmMainRecoverPath, recover);
        }

        /// <summary>Reads a settings file; a file that can't be read is deleted and counts as none.</summary>
        private static T Read<T>(string path) where T : class
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            try
            {
                using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(stream) as T;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path);
                return null;
            }
        }

        private static bool Write<T>(string path, T value)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return false;
            }
        }
    }
}
