/*
 * Stores client settings as XML files, one per kind of data, at paths taken from
 * ConfigPath.Config: config version numbers, connected companies, server endpoints, base
 * properties and a sensitive-word list. Each save method flattens its input into key/value
 * SettingsFiled entries, as a flat list for a single record or a list of lists for a collection,
 * and writes that with XmlSerializer. Each load method reads the same shape back and passes it to
 * a private Get* helper, which maps the keys onto model properties. A save deletes the old file
 * before writing. Any read or write failure is logged and the file is deleted, so the next load
 * returns that method's fallback value. Each save/load pair must agree on the file path, the
 * serialized type and the key names.
 */
using System;
using System.Collections.Generic;
using IMPP.Helper.Config;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using IMPP.Model;
using Utilities.Lib.Base.NLog;
using IMPP.Helper.Utils;
namespace IMPP.Client
{
    /// <summary>
    /// 保存基础配置信息
    /// </summary>
    public class LocalConfig
    {
        #region 配置文件
        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void SaveLocalConfigVersion(string orgaID, ConfigVersion version)
        {
            // LoadLocalConfigVersion reads this same path as List<SettingsFiled>, so this method
            // must keep writing exactly that type.
            string path = ConfigPath.Config.VersionPath;
            string dirPath = Path.GetDirectoryName(path);

            // The parent directory is created first so that the FileStream below can create the
            // file on a first run.
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // The previous file is removed before the new one is written. If serialization later
            // fails and the catch deletes the partial file, no copy of the old settings remains,
            // and the next load returns ConfigVersion.Default.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            List<DictionaryEntry> list = new List<DictionaryEntry>() ;


            // With a null version the list stays empty and an empty XML list is written. Loading
            // that gives a ConfigVersion with default property values, not ConfigVersion.Default.
            if (version != null)
            {
                // These key strings must match the case labels in GetVersionModel exactly, or the
                // value is ignored on load. The values are read back with an (int) unboxing cast.
                list.Add(new DictionaryEntry("ORGANIZE_PROPERTY", version.ORGANIZE_PROPERTY));
                list.Add(new DictionaryEntry("BASE_PROPERTY", version.BASE_PROPERTY));
                list.Add(new DictionaryEntry("SERVER_PROPERTY", version.SERVER_PROPERTY));
                list.Add(new DictionaryEntry("ORGA_PROPERTY", version.ORGA_PROPERTY));
                list.Add(new DictionaryEntry("SENSITIVE_PROPERTY", version.SENSITIVE_PROPERTY));
            }
            List<SettingsFiled> ConfigFrameList = new List<SettingsFiled>();

            foreach (DictionaryEntry item in list)
            {
                SettingsFiled filed = new SettingsFiled();
                filed.Key = item.Key;
                // Key and Value accept object, so XmlSerializer records each value's runtime type
                // in the XML. On reading, an int comes back as a boxed int, and that is what lets
                // GetVersionModel unbox it with (int).
                filed.Value = item.Value;
                ConfigFrameList.Add(filed);
            }
                

            //序列化
            try
            {
                XmlSerializer xmlSserializer = new XmlSerializer(typeof(List<SettingsFiled>));
                // FileMode.Create makes a new file. The using block closes it, so a later load can
                // open it with FileShare.Read.
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    xmlSserializer.Serialize(stream, ConfigFrameList);
                }
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                // Deleting a possibly half-written file keeps a truncated XML document from being
                // parsed later. The caller gets no exception and no other sign that the save
                // failed.
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                //删除文件
                UtilsFile.DeleteFile(path, false);
            }
        }

        /// <summary>
        /// 返回查询的结果
        /// </summary>
        public ConfigVersion LoadLocalConfigVersion(string orgaID)
        {
            // There are three outcomes. With no file, ConfigVersion.Default is returned. With a
            // readable file, the values from GetVersionModel are returned. If the file fails to
            // parse or cast, it is deleted and the freshly constructed ConfigVersion below is
            // returned.
            string path = ConfigPath.Config.VersionPath;

            if (!File.Exists(path))
            {
                return ConfigVersion.Default;
            }

            ConfigVersion version = new ConfigVersion();
            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(List<SettingsFiled>));
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // If the XML does not match the serialized type, Deserialize throws
                        // InvalidOperationException. That falls into the general catch, which
                        // deletes the file.
                        List<SettingsFiled> configList = xml.Deserialize(fs) as List<SettingsFiled>;
                        // An entry whose Value is not a boxed int makes the cast in
                        // GetVersionModel throw InvalidCastException. That also reaches the catch,
                        // so one bad value discards the whole file.
                        version = GetVersionModel(configList);
                    }
                }
                catch (IOException ioe)
                {
                    Loger.Error(ioe);
                    UtilsFile.DeleteFile(path, false);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    //删除文件
                    UtilsFile.DeleteFile(path, false);
                }
            }
            else
            {
                return ConfigVersion.Default;
            }
            return version;
        }



        /// <summary>
        /// 保存互联公司
        /// </summary>
        public void SaveFriendCompany(string orgaID, List<Company> companys)
        {
            // All companies share one file. Each Company becomes its own inner list, so the file
            // holds List<List<SettingsFiled>>, the type LoadFriendCompany deserializes.
            string path = ConfigPath.Config.CompanyFilePath;
            string dirPath = Path.GetDirectoryName(path);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            if (File.Exists(path))
            {
                File.Delete(path);
            }


            List<List<DictionaryEntry>> DicArray = new List<List<DictionaryEntry>>();


            List<List<SettingsFiled>> ConfigFrameListArray = new List<List<SettingsFiled>>();

            // A null list writes an empty outer list. LoadFriendCompany then returns an empty list
            // rather than Company.Default, which it returns only when the file is missing.
            if (companys != null)
            {
                foreach (Company item in companys)
                {
                    List<DictionaryEntry> DArray = new List<DictionaryEntry>();

                    // These sixteen key names must match the cases in GetCompanys. Every value is
                    // read back with a (string) cast, so a value stored as another type fails the
                    // whole load and gets the file deleted.
                    DArray.Add(new DictionaryEntry("ID", item.ID));
                    DArray.Add(new DictionaryEntry("MessageDNS", item.MessageDNS));
                    DArray.Add(new DictionaryEntry("MessageIP", item.MessageIP));
                    DArray.Add(new DictionaryEntry("MessagePort", item.MessagePort));
                    DArray.Add(new DictionaryEntry("Name", item.Name));
                    DArray.Add(new DictionaryEntry("Propery", item.Propery));
                    DArray.Add(new DictionaryEntry("UserCount", item.UserCount));

                    DArray.Add(new DictionaryEntry("FileServerIP", item.FileServerIP));
                    DArray.Add(new DictionaryEntry("FileServerDNS", item.FileServerDNS));
                    DArray.Add(new DictionaryEntry("FileServerPort", item.FileServerPort));

                    DArray.Add(new DictionaryEntry("AppServerDNS", item.AppServerDNS));
                    DArray.Add(new DictionaryEntry("AppServerIP", item.AppServerIP));
                    DArray.Add(new DictionaryEntry("AppServerPort", item.AppServerPort));

                    DArray.Add(new DictionaryEntry("StatusServerDNS", item.StatusServerDNS));
                    DArray.Add(new DictionaryEntry("StatusServerIP", item.StatusServerIP));
                    DArray.Add(new DictionaryEntry("StatusServerPort", item.StatusServerPort));
                    DicArray.Add(DArray);
                }
            }

            
            // This second pass turns each company's entries into SettingsFiled records. For two
            // companies the result is two inner lists of sixteen entries each, in the same order
            // as the input.
            foreach (List<DictionaryEntry> item in DicArray)
            {
                List<SettingsFiled> ConfigFrameList = new List<SettingsFiled>();
                
                
                foreach (DictionaryEntry node in item)
                {
                    SettingsFiled NewNode = new SettingsFiled();
                    NewNode.Key = node.Key;
                    NewNode.Value = node.Value;
                    ConfigFrameList.Add(NewNode);
                }

                ConfigFrameListArray.Add(ConfigFrameList);
            }

            //序列化
            try
            {
                XmlSerializer xmlSserializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    xmlSserializer.Serialize(stream, ConfigFrameListArray);
                }
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                //删除文件
                UtilsFile.DeleteFile(path, false);
            }
        }

        /// <summary>
        /// 返回查询的结果
        /// </summary>
        public List<Company> LoadFriendCompany()
        {
            // A missing file returns Company.Default. A file that fails to load is deleted, and
            // the empty list created below is returned instead.
            string path = ConfigPath.Config.CompanyFilePath;
            List<Company> companys = new List<Company>();

            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var configList = xml.Deserialize(fs) as List<List<SettingsFiled>>;
                        companys = GetCompanys(configList);
                    }
                }
                catch (IOException ioe)
                {
                    Loger.Error(ioe);
                    UtilsFile.DeleteFile(path, false);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    //删除文件
                    UtilsFile.DeleteFile(path, false);
                }
            }
            else
            {
                return Company.Default;
            }

            return companys;
        }


        /// <summary>
        /// Reads the server list written by SaveServerInfo and sorts it by server type into one
        /// ServerInfo. Read and parse failures in the inner block are logged, the file is deleted
        /// and an empty ServerInfo is returned. Anything that escapes to the outer handlers shows a
        /// message box and returns null. Callers must therefore handle both a null result and an
        /// empty one.
        /// </summary>
        public ServerInfo LoadServerInfo(string orgaID)
        {
            try
            {
                string path = ConfigPath.Config.ServerInfoPath;

                // This object is returned unchanged when the file is missing, so every server slot
                // keeps its default.
                ServerInfo info = new ServerInfo();
                if (File.Exists(path))
                {
                    try
                    {
                        XmlSerializer xml = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var configList = xml.Deserialize(fs) as List<List<SettingsFiled>>;
                            info = GetServerInfo(configList);
                        }
                    }
                    catch (IOException ioe)
                    {
                        Loger.Error(ioe);
                        UtilsFile.DeleteFile(path, false);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        //删除文件
                        UtilsFile.DeleteFile(path, false);
                    }
                }
                return info;
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                // Unlike the other loaders, this path tells the user about the failure through a
                // modal message box, and returns null instead of a fallback value.
                System.Windows.MessageBox.Show(ioe.Message, "获取本地互联公司失败");
                return null;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                System.Windows.MessageBox.Show(ex.Message, "获取本地互联公司失败");
                return null;
            }

        }


        /// <summary>
        /// 保存服务器信息
        /// </summary>
        public void SaveServerInfo(string orgaID, List<Server> info)
        {
            // Each Server becomes one inner list of eight entries, written to the path
            // LoadServerInfo reads.
            string path = ConfigPath.Config.ServerInfoPath;
            string dirPath = Path.GetDirectoryName(path);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            List<List<DictionaryEntry>> DicArray = new List<List<DictionaryEntry>>();
            List<List<SettingsFiled>> ConfigFrameListArray = new List<List<SettingsFiled>>();
            if (info != null)
            {
                foreach (Server item in info)
                {
                    List<DictionaryEntry> DArray = new List<DictionaryEntry>();

                    DArray.Add(new DictionaryEntry("Name", item.Name));
                    DArray.Add(new DictionaryEntry("IP", item.IP));
                    DArray.Add(new DictionaryEntry("Port", item.Port));
                    DArray.Add(new DictionaryEntry("Protocol", item.Protocol));
                    DArray.Add(new DictionaryEntry("Riddle", item.Riddle));
                    DArray.Add(new DictionaryEntry("Trait", item.Trait));
                    DArray.Add(new DictionaryEntry("Domain", item.Domain));
                    // ServerType decides which ServerInfo slot GetServerInfo fills on load. It is
                    // compared case-sensitively against a fixed set of names such as "APP" and
                    // "XMPP", and a server with any other value is dropped on load.
                    DArray.Add(new DictionaryEntry("ServerType", item.ServerType));

                    DicArray.Add(DArray);
                }
            }

            foreach (List<DictionaryEntry> item in DicArray)
            {
                List<SettingsFiled> ConfigFrameList = new List<SettingsFiled>();

                foreach (DictionaryEntry node in item)
                {
                    SettingsFiled NewNode = new SettingsFiled();
                    NewNode.Key = node.Key;
                    NewNode.Value = node.Value;
                    ConfigFrameList.Add(NewNode);
                }

                ConfigFrameListArray.Add(ConfigFrameList);
            }


            //序列化
            try
            {
                XmlSerializer xmlSserializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    xmlSserializer.Serialize(stream, ConfigFrameListArray);
                }
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                //删除文件
                UtilsFile.DeleteFile(path, false);
            }
        }


        /// <summary>
        /// 保存基础信息
        /// </summary>
        public void SaveBaseInfo(string orgaID, Dictionary<string, string> dic)
        {
            // Base properties go to the ServerPropertyPath file as a flat List<SettingsFiled>, the
            // type LoadBaseInfo reads back.
            string path = ConfigPath.Config.ServerPropertyPath;
            string dirPath = Path.GetDirectoryName(path);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            List<DictionaryEntry> array = new List<DictionaryEntry>();
            List<SettingsFiled> ConfigFrameList = new List<SettingsFiled>();

            if (dic != null)
            {
                foreach (KeyValuePair<string, string> item in dic)
                {
                    // Keys are lowercased on save, so callers of LoadBaseInfo must look up
                    // lowercase keys. Two keys that differ only in case, such as "Port" and
                    // "port", are both written as "port". On load, Dictionary.Add in GetBaseInfo
                    // then throws, the file is deleted and an empty dictionary is returned.
                    DictionaryEntry dickey = new DictionaryEntry(item.Key.ToLower(), item.Value);
                    array.Add(dickey);
                }
            }

            foreach (DictionaryEntry item in array)
            {
                SettingsFiled filed = new SettingsFiled();
                filed.Key = item.Key;
                filed.Value = item.Value;
                ConfigFrameList.Add(filed);
            }


            //序列化
            try
            {
                XmlSerializer xmlSserializer = new XmlSerializer(typeof(List<SettingsFiled>));
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    xmlSserializer.Serialize(stream, ConfigFrameList);
                }
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }

        }

        /// <summary>
        /// SERVER_PROPERTY
        /// </summary>
        public Dictionary<string, string> LoadBaseInfo()
        {
            // A missing file and a failed load both end with an empty dictionary, so callers
            // cannot tell a lost file from one that was never written.
            string path = ConfigPath.Config.ServerPropertyPath;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(List<SettingsFiled>));
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var configList = xml.Deserialize(fs) as List<SettingsFiled>;
                        dic = GetBaseInfo(configList);
                    }
                }
                catch (IOException ioe)
                {
                    Loger.Error(ioe);
                    UtilsFile.DeleteFile(path, false);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    UtilsFile.DeleteFile(path, false);
                }
            }
            else
            {
                return new Dictionary<string, string>();
            }
            return dic;
        }



        //敏感词汇
        public void SaveSensitiveWord(List<string> words)
        {
            // Each word is stored as its own one-entry inner list, giving the file the same
            // List<List<SettingsFiled>> shape as the company and server files.
            string path = ConfigPath.Config.KeyWordsFilePath;
            string dirPath = Path.GetDirectoryName(path);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            List<List<DictionaryEntry>> DicArray = new List<List<DictionaryEntry>>();
            List<List<SettingsFiled>> ConfigFrameListArray = new List<List<SettingsFiled>>();
            if (words != null)
            {
                foreach (string item in words)
                {
                    List<DictionaryEntry> DArray = new List<DictionaryEntry>();

                    DArray.Add(new DictionaryEntry("value", item));
                    DicArray.Add(DArray);
                }
            }

            foreach (List<DictionaryEntry> item in DicArray)
            {
                List<SettingsFiled> ConfigFrameList = new List<SettingsFiled>();
                foreach (DictionaryEntry node in item)
                {
                    SettingsFiled NewNode = new SettingsFiled();
                    // Only Value is set here. GetSensitiveWord reads nothing but Value, so the
                    // load side does not depend on Key.
                    NewNode.Value = node.Value;
                    ConfigFrameList.Add(NewNode);
                }

                ConfigFrameListArray.Add(ConfigFrameList);
            }
            //序列化
            try
            {
                XmlSerializer xmlSserializer = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                var stream=new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                xmlSserializer.Serialize(stream, ConfigFrameListArray);
                stream.Close();
            }
            catch (IOException ioe)
            {
                Loger.Error(ioe);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                //删除文件
                UtilsFile.DeleteFile(path, false);
            }
        }

        /// <summary>
        /// Returns the words from the KeyWordsFilePath file in their saved order. If the file is
        /// missing it returns an empty list. If the file fails to load, it is deleted and an empty
        /// list is returned.
        /// </summary>
        public List<string> LoadSensitiveWord()
        {
            List<string> strs = new List<string>();
            //敏感词
            string Sensitive_file = ConfigPath.Config.KeyWordsFilePath;
            if (File.Exists(Sensitive_file))
            {
                try
                {
                    XmlSerializer xml = new XmlSerializer(typeof(List<List<SettingsFiled>>));
                    using (Stream fs = new FileStream(Sensitive_file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The result is held as IEnumerable and cast back to List for
                        // GetSensitiveWord. If Deserialize produced anything else, the as cast
                        // gives null and the foreach in GetSensitiveWord throws, which the catch
                        // treats as a bad file.
                        IEnumerable<IEnumerable<SettingsFiled>> configList = xml.Deserialize(fs) as List<List<SettingsFiled>>;
                        strs = GetSensitiveWord(configList as List<List<SettingsFiled>>);
                    }
                }
                catch (IOException ioe)
                {
                    Loger.Error(ioe);
                    UtilsFile.DeleteFile(Sensitive_file, false);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                    //删除文件
                    UtilsFile.DeleteFile(Sensitive_file, false);
                }

            }


            return strs;
        }
        #endregion

        #region helpMethod
        /// <summary>
        /// Maps version keys onto ConfigVersion properties. Unknown keys are ignored, and missing
        /// ones keep the default from the constructor. A null list or a null Key throws, and the
        /// caller's catch handles that by deleting the file.
        /// </summary>
        private ConfigVersion GetVersionModel(List<SettingsFiled> configList)
        {
            ConfigVersion version = new ConfigVersion();
            foreach (var item in configList)
            {
                switch (item.Key.ToString())
                {
                    case "BASE_PROPERTY":
                        // (int) is an unboxing cast: it succeeds only when Value holds a boxed
                        // int, so a value stored as a string or long throws InvalidCastException.
                        version.BASE_PROPERTY = (int)item.Value;
                        break;
                    case "ORGANIZE_PROPERTY":
                        version.ORGANIZE_PROPERTY = (int)item.Value;
                        break;
                    case "ORGA_PROPERTY":
                        version.ORGA_PROPERTY = (int)item.Value;
                        break;
                    case "SENSITIVE_PROPERTY":
                        version.SENSITIVE_PROPERTY = (int)item.Value;
                        break;
                    case "SERVER_PROPERTY":
                        version.SERVER_PROPERTY = (int)item.Value;
                        break;
                }
            }

            return version;
        }

        /// <summary>
        /// Builds one Company per inner list, in file order. Unlisted keys are skipped and absent
        /// ones leave their property at its default. An empty inner list still produces a Company,
        /// with every property at its default.
        /// </summary>
        private List<Company> GetCompanys(List<List<SettingsFiled>> configList)
        {
            List<Company> companys =new List<Company>();
            foreach (var item in configList)
            {
                Company model = new Company();
                foreach (var i in item)
                {

                    switch (i.Key.ToString())
                    {
                        case "ID":
                            model.ID = (string)i.Value;
                            break;
                        case "Name":
                            model.Name = (string)i.Value;
                            break;
                        case "Propery":
                            model.Propery = (string)i.Value;
                            break;
                        case "UserCount":
                            model.UserCount = (string)i.Value;
                            break;
                        case "MessageDNS":
                            model.MessageDNS = (string)i.Value;
                            break;
                        case "MessageIP":
                            model.MessageIP = (string)i.Value;
                            break;
                        case "MessagePort":
                            model.MessagePort = (string)i.Value;
                            break;
                        case "FileServerIP":
                            model.FileServerIP = (string)i.Value;
                            break;
                        case "FileServerDNS":
                            model.FileServerDNS = (string)i.Value;
                            break;
                        case "FileServerPort":
                            model.FileServerPort = (string)i.Value;
                            break;
                        case "AppServerDNS":
                            model.AppServerDNS = (string)i.Value;
                            break;
                        case "AppServerIP":
                            model.AppServerIP = (string)i.Value;
                            break;
                        case "AppServerPort":
                            model.AppServerPort = (string)i.Value;
                            break;
                        case "StatusServerDNS":
                            model.StatusServerDNS = (string)i.Value;
                            break;
                        case "StatusServerIP":
                            model.StatusServerIP = (string)i.Value;
                            break;
                        case "StatusServerPort":
                            model.StatusServerPort = (string)i.Value;
                            break;
                    }

                }
                companys.Add(model);
            }
            return companys;
        }


        /// <summary>
        /// Builds a Server from each inner list, then assigns it to the ServerInfo slot named by
        /// its ServerType. The result is one object holding at most one server per type.
        /// </summary>
        private ServerInfo GetServerInfo(List<List<SettingsFiled>> configList)
        {
            ServerInfo info = new ServerInfo();

            foreach (var item in configList)
            {
                Server model = new Server();
                foreach (var i in item)
                {

                    switch (i.Key.ToString())
                    {
                        case "Name":
                            model.Name = (string)i.Value;
                            break;
                        case "Domain":
                            model.Domain = (string)i.Value;
                            break;
                        case "IP":
                            model.IP = (string)i.Value;
                            break;
                        case "Port":
                            model.Port = (string)i.Value;
                            break;
                        case "Protocol":
                            model.Protocol = (string)i.Value;
                            break;
                        case "Riddle":
                            model.Riddle = (string)i.Value;
                            break;
                        case "Trait":
                            model.Trait = (string)i.Value;
                            break;
                        case "ServerType":
                            model.ServerType = (string)i.Value;
                            break;
                    }

                }

                // The match is exact and case-sensitive. If two entries share a type, the later
                // one replaces the earlier. A null or unknown ServerType leaves the Server unused.
                // For example, entries typed "APP", "app" and "XMPP" fill only APPServer and
                // MessageServer.
                if (model.ServerType == "APP")
                {
                    info.APPServer = model;
                }
                else if (model.ServerType == "HTTP")
                {
                    info.HTTPFileServer = model;
                }
                else if (model.ServerType == "MULTIAV")
                {
                    info.MultiAVServer = model;
                }
                else if (model.ServerType == "XMPP")
                {
                    info.MessageServer = model;
                }
                else if (model.ServerType == "VERSION")
                {
                    info.VersionServer = model;
                }
                else if (model.ServerType == "STATUS")
                {
                    info.StatusServer = model;
                }
                else if (model.ServerType == "TURN")
                {
                    info.AVTurnServer = model;
                }
                else if (model.ServerType == "APIGATEWAY")
                {
                    info.GateWayServer = model;
                }
                else if (model.ServerType == "APIGATEWAY_HTTP")
                {
                    info.GateWayServer_HTTP = model;
                }
            }

            return info;
        }

        /// <summary>
        /// Rebuilds the dictionary from the flat list. A repeated key makes Add throw
        /// ArgumentException, and a null Key makes it throw ArgumentNullException. The caller
        /// treats either as a broken file and deletes it.
        /// </summary>
        private Dictionary<string, string> GetBaseInfo(List<SettingsFiled> configList)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (var i in configList)
            {
                // A null Value passes the (string) cast and is stored as a null value rather than
                // being skipped.
                dic.Add((string)i.Key, (string)i.Value);
            }
            return dic;
        }


        /// <summary>
        /// Extracts one word per inner list. If an inner list holds several entries, the last Value
        /// wins. An empty inner list yields "" rather than being skipped, so the number of words
        /// always equals the number of inner lists.
        /// </summary>
        private List<string> GetSensitiveWord(List<List<SettingsFiled>> configList)
        {
            List<string> strs = new List<string>();
            foreach (var item in configList)
            {
                string str = "";
                foreach (var i in item)
                {
                    str = (string)i.Value;
                }
                strs.Add(str);
            }

            return strs;
        }
        #endregion
    }
}
