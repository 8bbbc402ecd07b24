/*
 * Provides XML-file persistence for configuration types and holds static configuration caches
 * shared by every derived manager class. Derived classes pass a path and a serializable type to
 * ReadLocalConfigList or SaveLocalConfig. The cached fields below are static, so all subclasses
 * share them, and ClearConfig resets all four at once.
 */
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// 配置文件基类
    /// </summary>
    public class ConfigBase
    {
        protected static List<ConfigRootModel> _configRootList;

        protected static ConfigRootModel _configLocalRootModel;

        protected static List<ConfigServerModel> _configLocalServerList;

        protected static List<ConfigServerPropertyModel> _configLocalServerPropertyList;

        /// <summary>
        /// 清空缓存
        /// </summary>
        public static void ClearConfig()
        {
            // After this call, code reading these fields sees null; for example,
            // ConfigPropertyManager.GetLocalServerProperty then returns null.
            _configRootList = null;
            _configLocalRootModel = null;
            _configLocalServerList = null;
            _configLocalServerPropertyList = null;
        }

        #region 读取文件
        /// <summary>
        /// 读取文件
        /// </summary>
        protected static T ReadLocalConfigList<T>(string readPath) where T : new()
        {
            var retObject = new T();
            if (File.Exists(readPath))
            {
                Stream stream = null;
                try
                {
                    stream = new FileStream(readPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                    var xs = new XmlSerializer(typeof(T));
                    retObject = default(T);
                    retObject = (T)xs.Deserialize(stream);
                }
                catch (IOException ioEx)
                {
                    Loger.Error(ioEx);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    // Non-IO failures, such as XML that no longer matches T, pass the file to
                    // UtilsFile.DeleteFile, and the caller gets default(T).
                    UtilsFile.DeleteFile(readPath);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            return retObject;
        }
        #endregion

        #region 保存文件
        /// <summary>
        /// 保存文件
        /// </summary>
        protected static bool SaveLocalConfig<T>(string savePath, T saveList)
        {
            bool ret = false;
            try
            {
                // A null object or a blank path returns false without touching the disk.
                if (saveList != null && !string.IsNullOrWhiteSpace(savePath))
                {
                    var xs = new XmlSerializer(typeof(T));
                    // FileMode.Create truncates an existing file, so earlier content is replaced
                    // rather than appended to.
                    using (Stream stream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        xs.Serialize(stream, saveList);
                    }

                    ret = true;
                }
            }
            catch (IOException ioEx)
            {
                Loger.Error(ioEx);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                // Non-IO failures, for example from the serializer partway through writing, pass
                // the path to UtilsFile.DeleteFile and return false.
                UtilsFile.DeleteFile(savePath);
            }
            return ret;
        }
        #endregion
    }
}
