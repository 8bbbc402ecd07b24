/*
 * Saves the locally remembered login accounts to an XML file and loads them back, keeping the
 * loaded list in a static cache. SaveLocalLogin passes each model's account and password through
 * CipherText.Encrypt, turns each model into a row of key/value SettingsFiled entries, and
 * serializes the list of rows to LoginPath. GetLoginInstance loads lazily through ReadLocalLogin,
 * which deserializes the rows; GetLoginModel then rebuilds and decrypts the models. A failed write
 * or read deletes the file, so the next read finds no file and returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Client.Business.SafetyProtection;

namespace IMPP.Client
{
    /// <summary>
    /// 基础文件管理
    /// 本地登录缓存
    /// </summary>
    public class ConfigLoginManager
    {
        #region 字段属性
        /// <summary>
        /// Shared cache, null until GetLoginInstance is first read or a save runs with
        /// isUpdateBuffer true.
        /// </summary>
        private static List<ConfigLoginModel> config;

        private static string loginPath;
        /// <summary>
        /// 获取当前登录用的帐号和密码
        /// </summary>
        private static string LoginPath
        {
            get
            {
                // The path is taken from ConfigPath once and reused on later calls.
                if (loginPath == null)
                {
                    loginPath = ConfigPath.LoginConfigFilePath;
                }
                return loginPath;
            }
        }
        #endregion 字段属性

        /// <summary>
        /// 保存本地登录账号
        /// </summary>
        /// <param name="modelList">model列表</param>
        /// <param name="isUpdateBuffer"></param>
        public static void SaveLocalLogin(List<ConfigLoginModel> modelList, bool isUpdateBuffer)
        {
            List<List<System.Collections.DictionaryEntry>> keyValueList = new List<List<System.Collections.DictionaryEntry>>();
            List<List<SettingsFiled>> configList = new List<List<SettingsFiled>>();

            #region model转键值对

            // A null modelList still reaches the serializer with an empty list, so the file is
            // overwritten with no accounts.
            if (modelList != null)
            {
                foreach (var item in modelList)
                {
                    List<System.Collections.DictionaryEntry> dictionaryLstLogin = new List<System.Collections.DictionaryEntry>();
                    // GetLoginModel reverses these two values with CipherText.Decrypt, because
                    // this method always writes a non-blank VER.
                    string logintrait = CipherText.Encrypt(item.LoginTrait);//账户
                    string loginpassword = CipherText.Encrypt(item.LoginRiddle);//密码
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("LoginName", logintrait));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("LoginPwd", loginpassword));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("IsKeepPwd", item.IsKeepRiddle));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("IsAutoLogin", item.IsAutoLogin));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("LoginState", item.LoginState));
                    // On read, a non-blank VER selects CipherText decryption. A blank or missing
                    // VER selects EncryptUtils instead, so this value must stay non-blank.
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("VER", "3.0"));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("Organize", item.Organize));
                    dictionaryLstLogin.Add(new System.Collections.DictionaryEntry("ProductName", item.ProductName));
                    keyValueList.Add(dictionaryLstLogin);
                }
            }

            // The DictionaryEntry rows are copied into SettingsFiled rows, the type the
            // XmlSerializer below is built for.
            foreach (var item in keyValueList)
            {
                List<SettingsFiled> settingFiledList = new List<SettingsFiled>();
                foreach (var settings in item)
                {
                    SettingsFiled filed = new SettingsFiled();
                    filed.Key = settings.Key;
                    filed.Value = settings.Value;
                    settingFiledList.Add(filed);
                }
                configList.Add(settingFiledList);
            }
            #endregion

            try
            {
                //创建一个 XmlSerializer 对象，要求提供 Type 。
                XmlSerializer serializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));

                // FileMode.Create truncates any existing file, so the saved list replaces the
                // previous accounts rather than adding to them.
                using (Stream fs = new FileStream(LoginPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    //序列化对象，并将结果输出到文件称
                    serializer.Serialize(fs, configList);
                }
                //是否更新缓存
                if (isUpdateBuffer)
                {
                    // The cache is reloaded from disk rather than set to modelList, so it holds
                    // models after a full decrypt round trip and LoginState normalization.
                    config = ReadLocalLogin();
                }
            }
            catch (System.IO.IOException)
            {
                // When the write fails, the partly written file is deleted and the cache keeps its
                // previous value.
                UtilsFile.DeleteFile(LoginPath, false);
            }
            catch (Exception)
            {
                UtilsFile.DeleteFile(LoginPath, false);
            }
        }

        /// <summary>
        /// 获取登录历史配置文件
        /// </summary>
        public static List<ConfigLoginModel> GetLoginInstance
        {
            get
            {
                if (config == null)
                {
                    config = ReadLocalLogin();
                }
                return config;
            }
        }

        /// <summary>
        /// 读取本地登录账号
        /// </summary>
        private static List<ConfigLoginModel> ReadLocalLogin()
        {
            List<ConfigLoginModel> list = new List<ConfigLoginModel>();
            // A missing file gives an empty list, not null.
            if (!File.Exists(LoginPath))
            {
                return list;
            }
            try
            {
                XmlSerializer _xmlSerializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                using (FileStream rfs = new FileStream(LoginPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var configList = _xmlSerializer.Deserialize(rfs) as List<List<SettingsFiled>>;
                    list = GetLoginModel(configList);
                }
            }
            catch (System.IO.IOException)
            {
                // On failure, list is still the empty list created above, because it is only
                // reassigned after GetLoginModel returns; deleting the file stops the same failure
                // on the next read.
                UtilsFile.DeleteFile(LoginPath, false);
            }
            catch (Exception)
            {
                UtilsFile.DeleteFile(LoginPath, false);
            }
            return list;
        }


        /// <summary>
        /// 由键值对转换成ConfigLoginModel
        /// </summary>
        private static List<ConfigLoginModel> GetLoginModel(List<List<SettingsFiled>> configList)
        {
            List<ConfigLoginModel> list = new List<ConfigLoginModel>();
            foreach (var item in configList)
            {
                ConfigLoginModel model = new ConfigLoginModel();
                foreach (var column in item)
                {
                    // Unknown keys are ignored, and a key repeated in one row lets its last value
                    // win. A value of an unexpected type makes the cast throw, which
                    // ReadLocalLogin catches.
                    switch (column.Key.ToString())
                    {
                        case "LoginName":
                            model.LoginTrait = (string)column.Value;
                            break;
                        case "LoginPwd":
                            model.LoginRiddle = (string)column.Value;
                            break;
                        case "IsKeepPwd":
                            model.IsKeepRiddle = (bool)column.Value;
                            break;
                        case "IsAutoLogin":
                            model.IsAutoLogin = (bool)column.Value;
                            break;
                        case "LoginState":
                            // Only the stored value "上线" is rewritten, becoming "在线"; any other
                            // state, such as "离开", is kept as it is.
                            model.LoginState = ((string)column.Value).Equals("上线") ? "在线" : (string)column.Value;
                            break;
                        case "VER":
                            model.VER = (string)column.Value;
                            break;
                        case "Organize":
                            model.Organize = (string)column.Value;
                            break;
                        case "ProductName":
                            model.ProductName = (string)column.Value;
                            break;
                    }
                }
                // Rows without VER go through EncryptUtils.Decrypt, while rows saved by
                // SaveLocalLogin with VER "3.0" go through CipherText.Decrypt.
                if (string.IsNullOrWhiteSpace(model.VER))
                {
                    model.LoginTrait = utils.EncryptUtils.Decrypt(model.LoginTrait);
                    model.LoginRiddle = utils.EncryptUtils.Decrypt(model.LoginRiddle);
                }
                else
                {
                    model.LoginTrait = CipherText.Decrypt(model.LoginTrait);
                    model.LoginRiddle = CipherText.Decrypt(model.LoginRiddle);
                }
                list.Add(model);
            }
            return list;
        }
    }
}
