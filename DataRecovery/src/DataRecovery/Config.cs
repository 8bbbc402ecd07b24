/*
 * Stores login settings as an XML list of key/value entries and reads them back into a LoginInfo.
 * SaveLoginInfo encrypts the account and password with CipherText, flattens the fields into
 * SettingsFiled items and serializes them to the path it is given. LoadLoginInfo reads a fixed
 * file in the current directory as a nested list, takes its first inner list and passes it to
 * GetLoginModel. GetLoginModel maps the keys it recognizes onto properties and then decrypts the
 * account and password. Every load failure results in null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using VELNEREL.Client;
using IMPP.Client.Business.SafetyProtection;

namespace DataRecovery
{
    internal class Config
    {
        public static void SaveLoginInfo(LoginInfo info, string ConfigPath)
        {
            var filePath = ConfigPath;

            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            // The old file is removed before writing, so if serialization below fails and its
            // exception is swallowed, no file is left at the path.
            if (File.Exists(filePath))
                File.Delete(filePath);

            List<DictionaryEntry> configList = new List<DictionaryEntry>();
            // A null info still produces a file, holding an empty list.
            if (info != null)
            {
                var Cipher = CipherText.Encrypt(info.Trait);
                var passWord = CipherText.Encrypt(info.Riddle);
                configList.Add(new DictionaryEntry("Trait", Cipher));
                configList.Add(new DictionaryEntry("TrueTraid", info.TrueTraid));
                configList.Add(new DictionaryEntry("Riddle", passWord));
                configList.Add(new DictionaryEntry("KeepRiddle", info.KeepRiddle));
                configList.Add(new DictionaryEntry("AutoLogin", info.AutoLogin));
                configList.Add(new DictionaryEntry("Status", info.Status));
                // The version entry is a constant and does not come from info.
                configList.Add(new DictionaryEntry("VER", "3.0"));
                configList.Add(new DictionaryEntry("Organize", info.Organize));
                configList.Add(new DictionaryEntry("ProductName", info.ProductName));
                configList.Add(new DictionaryEntry("UUKey", info.UUKey));
            }

            List<SettingsFiled> filedList = new List<SettingsFiled>();
            foreach (DictionaryEntry de in configList)
            {
                SettingsFiled meData = new SettingsFiled();
                meData.Key = de.Key;
                meData.Value = de.Value;
                filedList.Add(meData);
            }
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<SettingsFiled>));
                using (Stream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    serializer.Serialize(fs, filedList);
                }
            }
            catch (System.Exception)
            {
            }
        }

        public static LoginInfo LoadLoginInfo()
        {
            // The load path is fixed to a file in the current working directory and does not
            // depend on the path that SaveLoginInfo was given.
            var filePath = System.IO.Path.Combine(Environment.CurrentDirectory, "lspn.dll");

            if (!File.Exists(filePath))
            {
                return null;
            }

            try
            {
                LoginInfo loginInfo = new LoginInfo();
                if (System.IO.File.Exists(filePath))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                        // An empty outer list makes First throw, and a root of another type makes
                        // the cast yield null; both reach the catch blocks below and return null.
                        List<SettingsFiled> list = (deserializer.Deserialize(XmlReader.Create(fs, settings)) as List<List<SettingsFiled>>).First();
                        loginInfo = GetLoginModel(list);
                    }
                }
                else
                {
                    return null;
                }
                return loginInfo;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Keys not named in the switch are skipped. A Value whose runtime type does not match its
        /// cast throws InvalidCastException, which LoadLoginInfo turns into a null result.
        /// </summary>
        private static LoginInfo GetLoginModel(List<SettingsFiled> configList)
        {
            var loginInfo = new LoginInfo();

            foreach (SettingsFiled entry in configList)
            {
                var val = entry.Key.ToString();
                switch (val)
                {
                    case "LoginName":
                        loginInfo.Trait = (string)entry.Value;
                        break;
                    case "TrueTraid":
                        loginInfo.TrueTraid = (string)entry.Value;
                        break;
                    case "LoginPwd":
                        loginInfo.Riddle = (string)entry.Value;
                        break;
                    case "IsKeepPwd":
                        loginInfo.KeepRiddle = (bool)entry.Value;
                        break;
                    case "IsAutoLogin":
                        loginInfo.AutoLogin = (bool)entry.Value;
                        break;
                    case "LoginState":
                        // A null or whitespace status passes through unchanged, the text 上线
                        // becomes 在线, and any other text is kept as is.
                        var LoginState = String.IsNullOrWhiteSpace(((string)entry.Value)) ? (string)entry.Value : ((string)entry.Value).Equals("上线") ? "在线" : ((string)entry.Value);
                        loginInfo.Status = LoginState;
                        break;
                    case "Organize":
                        loginInfo.Organize = (string)entry.Value;
                        break;
                    case "ProductName":
                        loginInfo.ProductName = (string)entry.Value;
                        break;
                    case "UUKey":
                        loginInfo.UUKey = (string)entry.Value;
                        break;
                }
            }
            // Decryption runs once, after all entries are read, so it applies to whatever values
            // the list set for these two properties.
            loginInfo.Trait = CipherText.Decrypt(loginInfo.Trait);
            loginInfo.Riddle = CipherText.Decrypt(loginInfo.Riddle);
            return loginInfo;
        }
    }
}
