/*
 * Loads and stores the list of ChatRoomExtendInfo group settings as XML at the current user's
 * group config path. Both methods resolve the path through GroupPath on every access, so they
 * follow whichever user path ConfigPath reports at call time. On any read or write failure, IO or
 * otherwise, the path is passed to UtilsFile.DeleteFile. ConfigBase does this only for non-IO
 * failures.
 */
using com.vision.smack.muc;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace IMPP.Client.Framework.Config
{
    public class ConfigGroupManager
    {
        #region 属性
        private static string groupPath;

        private static string GroupPath
        {
            get
            {
                if (groupPath != ConfigPath.User.GroupConfigFilePath)
                {
                    // Re-resolved whenever the user path changes, so a later change of user path is
                    // picked up.
                    groupPath = ConfigPath.User.GroupConfigFilePath;
                }
                return groupPath;
            }
        }
        #endregion

        #region 读取群组配置
        /// <summary>
        /// 读取群组配置
        /// </summary>
        public static List<ChatRoomExtendInfo> ReadLocalConfig()
        {
            List<ChatRoomExtendInfo> extendInfoList = null;
            // Returns null, not an empty list, when the file is missing or can't be read, so
            // callers must handle null.
            if (File.Exists(GroupPath))
            {
                try
                {
                    var xs = new XmlSerializer(typeof(List<ChatRoomExtendInfo>));

                    using (Stream stream = new FileStream(GroupPath,
                        FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The as cast yields null instead of throwing if the deserialized root is
                        // some other type.
                        extendInfoList = xs.Deserialize(stream) as List<ChatRoomExtendInfo>;
                    }
                }
                catch (IOException ioEx)
                {
                    Loger.Error(ioEx);
                    UtilsFile.DeleteFile(GroupPath);
                }
                catch (Exception ex)
                {
                    if (File.Exists(GroupPath))
                    {
                        UtilsFile.DeleteFile(GroupPath);
                    }
                    Loger.Error(ex);
                }
            }
            return extendInfoList;
        }
        #endregion

        #region 保存群组配置
        /// <summary>
        /// 保存群组配置
        /// </summary>
        /// <param name="extendInfoList"></param>
        public static void SaveLocalGroup(List<ChatRoomExtendInfo> extendInfoList)
        {
            try
            {
                var xs = new XmlSerializer(typeof(List<ChatRoomExtendInfo>));

                // FileMode.Create replaces the whole file with the given list on every save.
                using (Stream stream = new FileStream(GroupPath,
                    FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    xs.Serialize(stream, extendInfoList);
                }
            }
            catch (IOException ioEx)
            {
                Loger.Error(ioEx);
                // An IO failure here, such as the file being held open elsewhere, also passes the
                // path to UtilsFile.DeleteFile.
                UtilsFile.DeleteFile(GroupPath);
            }
            catch (Exception ex)
            {
                if (File.Exists(GroupPath))
                {
                    UtilsFile.DeleteFile(GroupPath);
                }
                Loger.Error(ex);
            }
        }
        #endregion
    }
}
