/*
 * Keeps the client's process-wide configuration in static state and fills it from cached local
 * files and the remote configuration server. InitConfig asks the server for the config version and
 * the friend-company list in parallel. It compares the version numbers with the cached ones,
 * refetches server and base settings when they are stale or missing, and saves the new version
 * last. LoadLocalConfig and InitLocal rebuild the same fields from cached files alone. A changed
 * logo is downloaded on a background task to a "_tmp" file and then moved into place; UpdateLogo
 * can redo that move later. Login info and the company ID are stored as XML-serialized key/value
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.SafetyProtection;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System.Xml.Serialization;
using System.IO;
using IMPP.UI;
using System.Threading.Tasks;
using System.Text;
using IMPP.Helper;

namespace IMPP.Client
{
    /// <summary>
    /// Config 用户配置信息
    /// </summary>
    public class Config
    {
        #region 全局变量

        /// <summary>
        /// CEF进程运行模式:
        /// true ..独立模式
        /// false..共用模式
        /// </summary>
        private static Boolean _cefProcesMode = false;

        /// <summary>
        /// 远程配置操作对象
        /// </summary>
        public static ConfigServer Server = new ConfigServer();

        /// <summary>
        /// 本地配置操作对象
        /// </summary>
        public static LocalConfig Local = new LocalConfig();

        /// <summary>
        /// Logo
        /// </summary>
        public static System.Drawing.Image Logo = ResManager<Image>.LocalImage("sys_Logo_BackImg");

        /// <summary>
        /// Logo图片本地路径
        /// </summary>
        static String _logoPath { get; set; } = "";

        /// <summary>
        /// Logo下载完成动作
        /// </summary>
        public static Action<Image> LogoLoaded;

        /// <summary>
        /// Logo加载失败事件
        /// </summary>
        public static event LogoDownCompletedHandler LogoDownCompletedEvent;

        /// <summary>
        /// 替换Logo文件前的清理动作
        /// </summary>
        public static Action ClearLog;

        /// <summary>
        /// 是否是多CEF模式
        /// </summary>
        public static Boolean CEFProcesMode
        {
            // _cefProcesMode is only given its initial value of false in this class, so this
            // property reports false unless the field is set from elsewhere.
            get{ return _cefProcesMode;}
        }

        /// <summary>
        /// 默认的组织机构ID
        /// </summary>
        public static String OrganizeID { get; set; } = "";

        /// <summary>
        /// 默认的组织机构名称
        /// </summary>
        public static String OrganizeName { get; set; }

        /// <summary>
        /// 组织机构DNS
        /// </summary>
        public static String DNS { get; set; }

        /// <summary>
        /// 企业好友机构列表
        /// </summary>
        public static List<Company> Companys { get; set; } = new List<Company>();

        /// <summary>
        /// 服务器配置信息
        /// </summary>
        public static IMPP.Client.ServerInfo ServerInfo { get; set; }

        /// <summary>
        /// 本地缓存的登录信息
        /// </summary>
        public static IMPP.Client.LoginInfo LoginInfo { get; set; }

        /// <summary>
        /// 登录页面底部随机文字
        /// </summary>
        public static String LoadingWord { get; set; } = new IMPP.Client.LoadingWords()[new Random(DateTime.Now.Second + DateTime.Now.Minute).Next(0, 63)];

        /// <summary>
        /// 基本配置属性集合 
        /// </summary>
        public static BaseConfig BaseConfig { get; set; }

        /// <summary>
        /// 敏感词列表
        /// </summary>
        public static List<string> SensitiveWords { get; set; }

        /// <summary>
        /// 当前用户信息
        /// </summary>
        public static IMPP.Common.UserInfo UserInfo { get; set; }

        /// <summary>
        /// 服务器配置版本
        /// </summary>
        public static ConfigVersion ServerVersion { get; set; }

        /// <summary>
        /// 是否是单企业
        /// </summary>
        public static bool IsSingleOrg { get; set; }

        /// <summary>
        /// 工作组、讨论组搜索每页条数
        /// </summary>
        public const int PageSize = 20;

        /// <summary>
        /// 搜索结果分类：工作组
        /// </summary>
        public const string WorkGroup = "workgroup";

        /// <summary>
        /// 搜索结果分类：讨论组（工作组以外的群）
        /// </summary>
        public const string ConferenceGroup = "discussion";

        /// <summary>
        /// 最近一次群搜索的条件
        /// </summary>
        public static string SearchGroupKey { get; set; }

        /// <summary>
        /// 最近一次工作组搜索的条件
        /// </summary>
        public static string SearchWorkGroupKey { get; set; }

        /// <summary>
        /// 已加入的工作组（申请加群页面加载后的列表）
        /// </summary>
        public static List<com.vision.smack.muc.ChildGroup> JoinWorkGroups { get; set; } = new List<com.vision.smack.muc.ChildGroup>();

        /// <summary>
        /// 当前配置中用户编号的键
        /// </summary>
        public const string USERID = "USERID";

        #endregion

        /// <summary>
        /// 获取远程配置版本
        /// </summary>
        /// <param name="orgaID"></param>
        /// <returns></returns>
        static ConfigVersion QueryConfigVersion(object orgaID)
        {
            // Takes object rather than String so it fits the Task.Factory.StartNew overload that
            // passes orgaID as task state; the cast throws if a non-string is passed.
            return Server.GetConfigVersion((String)orgaID);
        }
        
        /// <summary>
        /// 获取企业相关信息
        /// </summary>
        /// <param name="orgaID">企业Id</param>
        /// <returns></returns>
        static List<Company> QueryRootDeptsInfo(object orgaID)
        {
            // Same shape as QueryConfigVersion, so InitConfig can start both server queries side
            // by side with the same state argument.
            return Server.GetFriendsCompany((String)orgaID);
        }


        /// <summary>
        /// 未登录情况下初始化本地配置 
        /// </summary>
        /// <param name="orgaID">企业Id</param>
        /// <returns></returns>
        public static void InitLocal(String orgaID)
        {
            // Reads only cached files and makes no server calls. The organization directory is set
            // up first, before any of the local loads below run.
            ConfigPath.InitOrganizationDirectory(orgaID);
            Companys = Local.LoadFriendCompany();
            // When the cached list has no entry for orgaID, the identity fields are reset to empty
            // strings instead of keeping values from an earlier call.
            Company company = Companys.Find(p => p.ID == orgaID);
            if (company!=null)
            {
                OrganizeID = company.ID;
                OrganizeName = company.Name;
                DNS = company.MessageDNS;
            }else
            {
                OrganizeID = "";
                OrganizeName = "";
                DNS = "";
            }
            

            // BaseConfig is rebuilt from the cached dictionary, and the safe-mode flag is pushed
            // to ServiceManager at once so services see the setting for this organization.
            BaseConfig = new IMPP.Client.BaseConfig(Local.LoadBaseInfo());

            ServiceManager.IsSafeMode = BaseConfig.IsSafeMode();

            //加载logo
            if (!string.IsNullOrEmpty(BaseConfig.CompanyLOGOServerUrl()))
            {
                // Only an already downloaded logo file is loaded here; no download starts. If the
                // file is missing, LoadImg leaves Logo as the built-in default image.
                LoadImg(ConfigPath.Common.LogoFilePath);
            }
        }

        /// <summary>
        /// 获取本地配置 
        /// </summary>
        /// <param name="orgaID">企业Id</param>
        /// <returns></returns>
        public static void LoadLocalConfig(String orgaID)
        {
            // A missing version file means the cached server files cannot be matched to a version,
            // so they are deleted before anything is loaded.
            if (!File.Exists(ConfigPath.Config.VersionPath))
            {
                //如果配置版本对象不存在则清除本地文件
                ClearConfig();
            }

            Companys = Local.LoadFriendCompany();
            // Tags each company: the one whose ID equals orgaID gets "Local" and every other one
            // gets "Remote".
            foreach (Company com in Companys)
            {
                if (com.ID == orgaID)
                {
                    com.Propery = "Local";
                }
                else
                {
                    com.Propery = "Remote";
                }
            }

            Company company = Companys.Find(p => p.ID == orgaID);
            // When the cache lacks this organization, the list is fetched from the server
            // synchronously, saved, and read back from disk, so Companys holds what was stored.
            if (company == null)
            {
                var companies = Server.GetFriendsCompany(orgaID);
                Local.SaveFriendCompany(orgaID, companies);
                Companys = Local.LoadFriendCompany();
                company = Companys.Find(p => p.ID == orgaID);
            }
            if (company != null)
            {
                OrganizeID = company.ID;
                OrganizeName = company.Name;
                DNS = company.MessageDNS;
            }
            else
            {
                OrganizeID = "";
                OrganizeName = "";
                DNS = "";
            }
            // Before login there may be no connection yet, so the company ID is passed to it only
            // when one exists.
            if(IMPPManager.Instance.Connection!=null)
                IMPPManager.Instance.Connection.CompanyID = OrganizeID;


            ServerInfo = Local.LoadServerInfo(orgaID);

            BaseConfig = new IMPP.Client.BaseConfig(Local.LoadBaseInfo());

            ServiceManager.IsSafeMode = BaseConfig.IsSafeMode();

            // OrganizeName is overwritten with the product brief name, so the company name set
            // above lasts only until this point.
            OrganizeName = BaseConfig.ProductBriefName();

            // Sensitive words are loaded only when filtering is on; otherwise SensitiveWords and
            // KeywordsManager.Keywords keep whatever they held before, which may be null.
            if (BaseConfig.IsFilterSensitiveWords())//判断是否开启了敏感词过滤
            {
                List<string> words = Local.LoadSensitiveWord();
                SensitiveWords = words;
                KeywordsManager.Keywords = words;
            }
        }

        /// <summary>
        /// 初始化配置信息
        /// </summary>
        /// <param name="orgaID">企业Id</param>
        /// <param name="isCache">是否利用缓存</param>
        /// <returns></returns>
        public static bool InitConfig(String orgaID,bool isCache=true)
        {
            // Starts true and turns false when server info or base info cannot be loaded, or when
            // any exception is caught. Static fields set before a failure keep their new values.
            bool result = true;

            try
            {
                Loger.Debug("当前登录企业："+ orgaID);

                if (!File.Exists(ConfigPath.Config.VersionPath))
                {
                    //如果配置版本对象不存在则清除本地文件
                    ClearConfig();
                }

                // Both server queries run at the same time. Waiting on both before reading Result
                // means an exception inside either task surfaces here and reaches the general
                // catch, which returns false.
                Task<ConfigVersion> taskNewVersion = Task<ConfigVersion>.Factory.StartNew(QueryConfigVersion, orgaID);
                Task<List<Company>> taskNewComs = Task<List<Company>>.Factory.StartNew(QueryRootDeptsInfo, orgaID);

                taskNewVersion.Wait();
                taskNewComs.Wait();

                ConfigVersion versionNew = taskNewVersion.Result; 
                ConfigVersion versionLocal = Local.LoadLocalConfigVersion(orgaID);
                // The new version takes the local sensitive-word number. Saving versionNew at the
                // end therefore never advances that number, and nothing in this method refreshes
                // the word list.
                versionNew.SENSITIVE_PROPERTY = versionLocal.SENSITIVE_PROPERTY;



                //加载企业列表
                Companys = taskNewComs.Result;
                // The fresh list is cached at once, so LoadLocalConfig and InitLocal can later
                // work from it without the server.
                Local.SaveFriendCompany(orgaID, Companys);
                foreach (Company com in Companys)
                {
                    if (com.ID == orgaID)
                    {
                        com.Propery = "Local";
                    }
                    else
                    {
                        com.Propery = "Remote";
                    }
                }

                // Same fallback as in LoadLocalConfig: refetch, save and reload from disk when
                // orgaID is not in the server's list.
                Company company = Companys.Find(p => p.ID == orgaID);
                if (company == null)
                {
                    var companies = Server.GetFriendsCompany(orgaID);
                    Local.SaveFriendCompany(orgaID, companies);
                    Companys = Local.LoadFriendCompany();
                    company = Companys.Find(p => p.ID == orgaID);
                }
                // company is used here without a null check. If it is still null, the
                // NullReferenceException handler below logs it and the method returns false.
                OrganizeID = company.ID;
                OrganizeName = company.Name;
                DNS = company.MessageDNS;
                if (IMPPManager.Instance.Connection != null)
                    IMPPManager.Instance.Connection.CompanyID = OrganizeID;


                //加载服务器配置
                ServerInfo = Local.LoadServerInfo(orgaID);
                // The server list is refetched when the remote SERVER_PROPERTY is newer (for
                // example local 3, remote 4), when nothing is cached, or when any cached server
                // entry is null.
                if (versionLocal.SERVER_PROPERTY < versionNew.SERVER_PROPERTY || ServerInfo == null || ServerInfo.HasNullServer())
                {
                    List<Server> servers = Server.GetServerInfo(orgaID);
                    Local.SaveServerInfo(orgaID, servers);
                }
                else
                {
                    // With isCache false the server list is refetched even when the versions match
                    // and the cache is complete.
                    if (!isCache)
                    {
                        List<Server> servers = Server.GetServerInfo(orgaID);
                        Local.SaveServerInfo(orgaID, servers);
                    }
                }
                // Read back from disk after any save, so ServerInfo matches the stored file. A
                // null result marks the call as failed, but the base config is still processed.
                ServerInfo = Local.LoadServerInfo(orgaID);
                if (ServerInfo == null)
                {
                    result = false;
                }

                // Captures the logo URL from the previous BaseConfig before it is replaced. On a
                // first run it stays empty, so any non-empty new URL later counts as a change.
                string logo = string.Empty;
                if (BaseConfig != null)
                {
                    logo = BaseConfig.CompanyLOGOServerUrl();
                }

                //加载基本配置
                Dictionary<string, string> baseInfionfo = Local.LoadBaseInfo();
                // Base settings are refetched when BASE_PROPERTY or ORGA_PROPERTY is newer on the
                // server, or when the cached dictionary is null or empty.
                if (versionLocal.BASE_PROPERTY < versionNew.BASE_PROPERTY
                    || versionLocal.ORGA_PROPERTY < versionNew.ORGA_PROPERTY
                    ||  baseInfionfo==null
                    || baseInfionfo.Count<=0)
                {
                    Dictionary<string, string> data = Server.GetBaseConfig(orgaID);
                    Local.SaveBaseInfo(orgaID, data);
                }
                else
                {
                    if (!isCache)
                    {
                       Dictionary<string, string> data = Server.GetBaseConfig(orgaID);
                       Local.SaveBaseInfo(orgaID, data);
                    }
                }
                // Reloaded from disk after any save; a null dictionary marks the call as failed.
                Dictionary<string, string> baseInfo = Local.LoadBaseInfo();
                if (baseInfo == null)
                {
                    result = false;
                    
                }
                BaseConfig = new IMPP.Client.BaseConfig(baseInfo);

                ServiceManager.IsSafeMode = BaseConfig.IsSafeMode();

                // As in LoadLocalConfig, the product brief name replaces the company name set
                // earlier in this method.
                OrganizeName = BaseConfig.ProductBriefName();

                //满足下载Logo的条件下开辟线程下载logo
                string baseLogo = BaseConfig.CompanyLOGOServerUrl();
                // The logo is downloaded only when the new URL is non-empty and differs from the
                // previous one. It runs on a background task, so InitConfig returns without
                // waiting for it.
                if (!string.IsNullOrEmpty(baseLogo) &&  !baseLogo.Equals(logo))
                {
                    Task.Factory.StartNew(DownLogo);
                }

                // The version is saved last, so any exception earlier leaves the old version on
                // disk and the next call compares against it again.
                Local.SaveLocalConfigVersion(orgaID, versionNew);
            }
            catch (NullReferenceException ex)
            {
                //服务器上该企业未进行本地化配置
                Loger.Error(ex);
                result = false;
            }
            catch (Exception)
            {
                //服务器上该企业未进行本地化配置
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 下载Logo
        /// </summary>
        private static void DownLogo()
        {
            try
            {
                // Builds the temp target in the same directory with "_tmp.png" added to the base
                // name; for example "logo.png" becomes "logo_tmp.png".
                string logoFilePath = ConfigPath.Common.LogoFilePath;
                String dir = Path.GetDirectoryName(logoFilePath);
                String fileName = Path.GetFileNameWithoutExtension(logoFilePath) + "_tmp.png";
                logoFilePath = Path.Combine(dir, fileName);

                // The current logo file is deleted before the download starts. If the download
                // does not complete, GetLogo later finds no file and downloads it again.
                UtilsFile.DeleteFile(ConfigPath.Common.LogoFilePath, false);

                String fileName2 = BaseConfig.CompanyLOGOServerUrl();
                String domain = ServerInfo.MessageServer.Domain;
                // Host and port come from the friend company whose MessageDNS equals this
                // company's message domain, or from this company's HTTP file server if none
                // matches.
                Tuple<string, string> tupleUrlPort = GetDownloadAddressAndPort(domain);
                // The remote path is "file/" plus the configured logo URL. FileURLDomain returns
                // null here because domain is this company's own message domain. The expression 60
                // * 60 * 1000 evaluates to 3,600,000.
                FileDownPara fileDownPara = new FileDownPara(tupleUrlPort.Item1, Convert.ToUInt16(tupleUrlPort.Item2), FileURLDomain(domain), logoFilePath, @"file/"  + fileName2, 4096, (60 * 60 * 1000), 0);

                FileDownloadResult fileDownloadResult = IMPPManager.Instance.Service.FileTransfer.FileDownload(fileDownPara);

                // Only a Completed status leads to the file swap; any other status ends the method
                // without logging or raising an event.
                if (fileDownloadResult.Status == FileTransferStatus.Completed)
                {
                    _trans_DownloadCompletedEvent(fileDownloadResult.TransferPara.LocalFilePath);
                }
            }
            catch (NullReferenceException ex)
            {
                //服务器上该企业未进行本地化配置
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Logo下载完成事件
        /// </summary>
        /// <param name="path"></param>
        private static void _trans_DownloadCompletedEvent(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                // Keeps the temp path so UpdateLogo can redo the swap if this attempt fails.
                _logoPath = path.Clone().ToString();
              
                string path_tmp = path;
                int index = path_tmp.IndexOf("_tmp");
                string extName = Path.GetExtension(path);
                // Cuts the path at the first "_tmp" and puts the extension back; for example
                // "dir/logo_tmp.png" gives "dir/logo" + ".png".
                string path2 = path.Substring(0, index) + extName;
                // Runs before the old logo file is deleted and replaced, so subscribers can act
                // while that file is still in place.
                if (ClearLog != null)
                {
                    ClearLog.Invoke();
                }
                UtilsFile.DeleteFile(path2, false);
                System.IO.File.Move(path_tmp, path2);
                LoadImg(path2);
                if (LogoLoaded != null)
                {
                    // Subscribers receive the Logo that LoadImg just set. If the load failed, it
                    // is still the earlier image.
                    LogoLoaded.Invoke(Logo);
                }
                // Success clears the retry flag. Either failure branch sets it and raises
                // LogoDownCompletedEvent with a new object as sender.
                needToChangeLogo = false;
            }
            catch (NullReferenceException ex)
            {
                needToChangeLogo = true;
                Loger.Error(ex);
                if (LogoDownCompletedEvent != null)
                {
                    LogoDownCompletedEvent(new object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {
                needToChangeLogo = true;
                Loger.Error(ex);
                if (LogoDownCompletedEvent != null)
                {
                    LogoDownCompletedEvent(new object(), new EventArgs());
                }
            }
        }
        /// <summary>
        /// Set by the download-completion handler and read by UpdateLogo to decide whether to retry
        /// the swap.
        /// </summary>
        public static bool needToChangeLogo { get; set; } = false;

        /// <summary>
        /// Retries the temp-to-final logo move recorded in _logoPath. It returns true only when the
        /// move and the load both ran without an exception.
        /// </summary>
        public static bool UpdateLogo()
        {
            bool result = false;
            try
            {
                // Acts only when a previous swap failed and the temp file still exists. Unlike the
                // completion handler, it does not call ClearLog or LogoLoaded.
                if (needToChangeLogo && !String.IsNullOrEmpty(_logoPath)&&File.Exists(_logoPath))
                {
                    string path_tmp = _logoPath;
                    int index = path_tmp.IndexOf("_tmp");
                    string extName = Path.GetExtension(_logoPath);
                    string path2 = _logoPath.Substring(0, index) + extName;
                    UtilsFile.DeleteFile(path2, false);
                    System.IO.File.Move(path_tmp, path2);
                    LoadImg(path2);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }


            return result;
        }

        /// <summary>
        /// 从本地库获取企业皮肤色信息
        /// </summary>
        /// <returns></returns>
        public static Color GetSkinColor()
        {
            // Expects "r,g,b" in decimal. For example "12,34,56" gives Color(12,34,56). Fewer than
            // three parts throws IndexOutOfRangeException, non-numbers throw FormatException, and
            // values outside 0–255 make FromArgb throw.
            String[] colors = BaseConfig.CompanySkin().Split(',');
            int r = Int32.Parse(colors[0]);
            int g = Int32.Parse(colors[1]);
            int b = Int32.Parse(colors[2]);
            // Also stores the colour in SkinFormColorTable._back as a side effect, not only in the
            // return value.
            SkinFormColorTable._back = Color.FromArgb(r, g, b);
            return SkinFormColorTable._back;
        }

       /// <summary>
       /// 图片受win7系统影响不能实时更新目前要删除文件重新生成
       /// </summary>
       /// <returns></returns>
        public static Image GetLogo()
        {
            // There are three outcomes: a download when a logo URL is set and no file exists, a
            // read of the existing file, or the built-in default when no URL is configured.
            String filePath = ConfigPath.Common.LogoFilePath;

            if (!String.IsNullOrEmpty(BaseConfig.CompanyLOGOServerUrl()))
            {
                // The download runs synchronously on the caller's thread. If the file still does
                // not exist afterwards, the built-in default image is returned.
                if (!File.Exists(filePath))
                {
                    string domain = ServerInfo.MessageServer.Domain;
                    Tuple<string, string> tupleUrlPort = GetDownloadAddressAndPort(domain);
                    FileDownPara fileDownPara = new FileDownPara(tupleUrlPort.Item1, Convert.ToUInt16(tupleUrlPort.Item2), FileURLDomain(domain), filePath, @"file/" + BaseConfig.CompanyLOGOServerUrl(), 4096, (60 * 60 * 1000), 0);
                    IMPPManager.Instance.Service.FileTransfer.FileDownload(fileDownPara);
                    if (File.Exists(filePath))
                    {
                        LoadImg(filePath);
                        return Logo;
                    }
                    else
                    {
                        return ResManager<Image>.LocalImage("sys_Logo_BackImg");
                    }

                }
                else
                {
                    return UtilsFile.GetBytesImage(filePath);
                }
            }
            else
            {
                // With no logo URL configured, any old logo file is removed so it is not shown
                // later.
                UtilsFile.DeleteFile(filePath, false);
                return ResManager<Image>.LocalImage("sys_Logo_BackImg");
            }
        }

        /// <summary>
        /// 保存登录信息到文件
        /// </summary>
        /// <param name="isUpdateBuffer">是否更新缓存</param>
        /// <returns></returns>
        public static void SaveLoginInfo(LoginInfo info, bool isUpdateBuffer)
        {
            // The old file is deleted first. When info is null, an empty list is written, so a
            // later LoadLoginInfo gets a LoginInfo with default field values.
            string path = ConfigPath.LoginConfigFilePath;

            if (File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            List<DictionaryEntry> data = new List<DictionaryEntry>();
            if (info!=null)
            {
                // Trait and Riddle are stored through CipherText.Encrypt; GetLoginModel applies
                // CipherText.Decrypt to them when the file is read.
                string trait = CipherText.Encrypt(info.Trait);
                string riddle = CipherText.Encrypt(info.Riddle);

                data.Add(new DictionaryEntry("Trait", trait));
                data.Add(new DictionaryEntry("TrueTraid", info.TrueTraid));
                data.Add(new DictionaryEntry("Riddle", riddle));
                data.Add(new DictionaryEntry("KeepRiddle", info.KeepRiddle));
                data.Add(new DictionaryEntry("AutoLogin", info.AutoLogin));
                data.Add(new DictionaryEntry("Status", info.Status));
                // "VER" is written as "3.0", but GetLoginModel ignores this key through its
                // default branch.
                data.Add(new DictionaryEntry("VER", "3.0"));
                data.Add(new DictionaryEntry("Organize", info.Organize));
                data.Add(new DictionaryEntry("ProductName", info.ProductName));
                data.Add(new DictionaryEntry("UUKey", info.UUKey));
            }


            // Converted to the same List<SettingsFiled> XML format that LoadLoginInfo and
            // GetLocalCompanyID deserialize.
            List<SettingsFiled> serialFiledList = new List<SettingsFiled>();
            foreach (DictionaryEntry item in data)
            {
                SettingsFiled serialFiled = new SettingsFiled();
                serialFiled.Key = item.Key;
                serialFiled.Value = item.Value;
                serialFiledList.Add(serialFiled);
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<SettingsFiled>));
                using (Stream stream
                    = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    serializer.Serialize(stream, serialFiledList);
                }
                // Reading the file back fills the static LoginInfo with the decrypted values, not
                // the encrypted strings written above.
                if (isUpdateBuffer)
                {
                    LoginInfo =  LoadLoginInfo();
                }
            }
            catch (IOException ex)
            {
                // A failed write deletes the file, so the next LoadLoginInfo falls back to
                // LoginInfo.Default.
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }
        }


        /// <summary>
        /// 读取登录用户配置
        /// </summary>
        /// <returns></returns>
        public static LoginInfo LoadLoginInfo()
        {
            string path = ConfigPath.LoginConfigFilePath;
            try
            {
                String path2 = "";
                try
                {
                    // Companion path with the same directory and base name and a ".dll" extension;
                    // for example "dir\login.xml" maps to "dir\login.dll".
                    path2 = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + ".dll";
                }
                catch (Exception)
                { }

                try
                {
                    if (!String.IsNullOrEmpty(path2) && File.Exists(path2))
                    {
                        // File.Copy does not overwrite. When both files exist, the copy throws,
                        // the empty catch swallows it, and the ".dll" file stays in place.
                        File.Copy(path2, path);
                        File.Delete(path2);
                    }
                }
                catch (Exception)
                { }


                LoginInfo info = new LoginInfo();
                if (File.Exists(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<SettingsFiled>));
                    using (FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // GetLoginModel also decrypts Trait and Riddle; a decryption exception
                        // ends in the handlers below.
                        info = GetLoginModel(serializer.Deserialize(reader) as List<SettingsFiled>);
                    }
                }
                else
                {
                    // No stored file means no saved login, so the shared default object is
                    // returned.
                    return LoginInfo.Default;
                }
                return info;
            }
            catch (IOException ex)
            {
                Loger.Error("LoadLoginInfo", ex);
                // A file that cannot be read or parsed is deleted, a message box is shown, and the
                // default is returned, so the same failure does not repeat on the next start.
                UtilsFile.DeleteFile(path, false);
                System.Windows.MessageBox.Show("读取登录信息失败！", ex.Message);
                return LoginInfo.Default;
            }
            catch (Exception ex)
            {
                Loger.Error("LoadLoginInfo", ex);
                UtilsFile.DeleteFile(path, false);
                System.Windows.MessageBox.Show("读取登录信息失败！", ex.Message);
                return LoginInfo.Default;
            }
        }

        /// <summary>
        /// 获取敏感字词
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string CheckSensitiveWord(string text)
        {
            StringBuilder temp = new StringBuilder();
            // Each word found anywhere in text is appended with a full-width comma in front. For
            // example, words ["a","b","c"] with a and c present give "，a，c", and removing the
            // first character leaves "a，c".
            foreach (string word in SensitiveWords)
            {
                if (text.Contains(word))
                {
                    temp.Append("，" + word);
                }
            }
            // With no match the builder stays empty and "" is returned.
            if (temp.Length > 0)
            {
                temp = temp.Remove(0, 1);
            }
            return temp.ToString();
        }
        /// <summary>
        /// 获取本地文件服务器
        /// </summary>
        /// <returns></returns>
        public static string GetLocalFileServerUrl()
        {
            Server server = ServerInfo.HTTPFileServer;
            if (String.IsNullOrWhiteSpace(server.Protocol) || String.IsNullOrWhiteSpace(server.IP) || String.IsNullOrWhiteSpace(server.Port))
            {
                return String.Empty;
            }
            return server.Protocol + "://" + server.IP + ":" + server.Port;
        }

        /// <summary>
        /// 获取其他企业文件服务器
        /// </summary>
        /// <param name="domain">dns或ip</param>
        /// <returns></returns>
        public static string GetRemoteFileServerUrl(string domain)
        {
            // The protocol is always this company's; only IP and port can come from the matched
            // friend company.
            string protocol = ServerInfo.HTTPFileServer.Protocol;
            string port = ServerInfo.HTTPFileServer.Port;
            // A matching domain returns that company's file-server address (each empty field falls
            // back to this company's, as in GetDownloadAddressAndPort); no match gives "".
            foreach (Company company in Companys)
            {
                if (company.MessageDNS == domain)
                {
                    string ip = !string.IsNullOrEmpty(company.FileServerIP) ? company.FileServerIP : ServerInfo.HTTPFileServer.IP;
                    port = !string.IsNullOrEmpty(company.FileServerPort) ? company.FileServerPort : port;
                    return protocol + "://" + ip + ":" + port;
                }
            }
            return "";
        }

        /// <summary>
        /// 文件下载地址和端口
        /// </summary>
        /// <param name="domain">域名</param>
        /// <returns></returns>
        public static Tuple<string, string> GetDownloadAddressAndPort(string domain)
        {
            // The first company whose MessageDNS equals domain wins. With no match, this company's
            // HTTP file server IP and port are returned.
            foreach (Company company in Companys)
            {
                if (company.MessageDNS == domain)
                {
                    string ip = !string.IsNullOrEmpty(company.FileServerIP) ? company.FileServerIP : ServerInfo.HTTPFileServer.IP;
                    string port = !string.IsNullOrEmpty(company.FileServerPort) ? company.FileServerPort : ServerInfo.HTTPFileServer.Port;
                    return new Tuple<string, string>(ip, port);
                }
            }
            return new Tuple<string, string>(ServerInfo.HTTPFileServer.IP, ServerInfo.HTTPFileServer.Port);
        }

        /// <summary>
        /// 获取上传文件的URL
        /// </summary>
        /// <param name="domain">域名  域名 为空或DNS则向本企业上传，否则向其它企业服务器上传</param>
        /// <returns></returns>
        public static string GetUploadFilePath(string domain)
        {
            // Builds "<server>/<context>/httpUpload/upload.action". When domain matches no
            // company, the server part is "", so the result starts with "/".
            string path = GetRemoteFileServerUrl(domain)
             + "/" + BaseConfig.HttpTransportContext()
             + "/httpUpload/upload.action";
            return path;
        }

        /// <summary>
        /// 得到当前使用的文件服务器ip和端口
        /// </summary>
        /// <param name="domain">域名 为空或DNS则向本企业上传，否则向其它企业服务器上传</param>
        /// <returns></returns>
        public static List<string> GetFileServerIPAddress(string domain)
        {
            // Returns this company's HTTP file server IP and then its port; domain is not read.
            List<string> list = new List<string>();
            list.Add(ServerInfo.HTTPFileServer.IP);
            list.Add(ServerInfo.HTTPFileServer.Port);
            return list;
        }

        /// <summary>
        /// 获取文件下载的路径
        /// </summary>
        /// <returns></returns>
        public static string GetDownloadFilePath()
        {
            // Gives a relative path with a trailing slash; for example context "ctx" gives
            // "/ctx/ftp/".
            string context = BaseConfig.HttpTransportContext();
            string share = "/ftp";
            string path = "/" + context + share + @"/";
            return path;
        }

        /// <summary>
        /// 是否是单企业【用于 登录窗体】
        /// </summary>
        /// <returns></returns>
        public static bool IsSingleCompany()
        {
            // Decides single or multi company from a cached company ID. A cached "-1" means not
            // single; a blank value or no file leads to a server query through QueryCompanyID.
            String org = "";
            String path = ConfigPath.UserCompanyID;
            bool isSingle = false;
            String path2 = "";
            try
            {
                // Same ".dll" companion-path rule as in LoadLoginInfo; a failure leaves path2
                // empty, which skips the second branch.
                path2 = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + ".dll";
            }
            catch (Exception)
            { }

            if (File.Exists(path))
            {
                org = GetLocalCompanyID(path);
                // The cached value goes into OrganizeID as it is, so "-1" is stored here, whereas
                // QueryCompanyID maps "-1" to an empty string.
                OrganizeID = org;
                if (String.IsNullOrWhiteSpace(org))
                {
                    isSingle = QueryCompanyID();
                }
                else
                {
                    // For example, a cached "-1" gives false and any other non-blank ID gives
                    // true.
                    isSingle = !org.Equals("-1");
                }
            }else if (!String.IsNullOrEmpty(path2) && File.Exists(path2))
            {
                org = GetLocalCompanyID(path);
                OrganizeID = org;
                if (String.IsNullOrWhiteSpace(org))
                {
                    isSingle = QueryCompanyID();
                }
                else
                {
                    isSingle = !org.Equals("-1");
                }
                // Moves the ".dll" companion to the expected file name if it still exists; any
                // failure is ignored.
                try
                {
                    if (File.Exists(path2))
                    {
                        File.Copy(path2, path);
                        File.Delete(path2);
                    }
                }
                catch (Exception)
                { }
            }
            else
            {
                isSingle = QueryCompanyID();
            }
            return isSingle;
        }

        /// <summary>
        /// 返回文件服务器访问地址后跟域名
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static string FileURLDomain(string domain)
        {
            // Returns null for this company's own domain or an empty one, and "/" + domain
            // otherwise; for example "d" gives "/d". The result is passed to FileDownPara.
            if (ServerInfo.MessageServer.Domain == domain || String.IsNullOrEmpty(domain))
            {
                return null;
            }
            return "/" + domain;
        }
        #region private

        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="logoImgFilePath"></param>
        private static void LoadImg(String logoImgFilePath)
        {
            try
            {
                // A missing file leaves Logo unchanged. Image.FromFile keeps the file open while
                // the image is in use, which matters when the file is later deleted or replaced.
                if (File.Exists(logoImgFilePath))
                {
                    Logo = System.Drawing.Image.FromFile(logoImgFilePath);
                }
            }
            catch (BadImageFormatException ex)
            {
                Loger.Error(ex);
                // A file that cannot be loaded is deleted, so GetLogo finds no file and downloads
                // it again.
                UtilsFile.DeleteFile(logoImgFilePath, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(logoImgFilePath, false);
            }
        }

        /// <summary>
        /// 获取某个节点值
        /// </summary>
        /// <param name="configList"></param>
        /// <returns></returns>
        private static LoginInfo GetLoginModel(List<SettingsFiled> configList)
        {
            LoginInfo info = new LoginInfo();
            foreach (SettingsFiled serialFiled in configList)
            {
                // Keys not listed below, such as "VER", fall through to default and are ignored.
                string key = serialFiled.Key.ToString();
                switch (key)
                {
                    case "Trait":
                        info.Trait = (String)serialFiled.Value;
                        break;
                    case "TrueTraid":
                        info.TrueTraid = (String)serialFiled.Value;
                        break;
                    case "Riddle":
                        info.Riddle = (String)serialFiled.Value;
                        break;
                    case "KeepRiddle":
                        // KeepRiddle and AutoLogin are unboxed as Boolean and fail with an
                        // exception if the stored value has another type. LoadLoginInfo then
                        // deletes the file and returns the default.
                        info.KeepRiddle = (Boolean)serialFiled.Value;
                        break;
                    case "AutoLogin":
                        info.AutoLogin = (Boolean)serialFiled.Value;
                        break;
                    case "Status":
                        // A blank status is kept as it is, "上线" is mapped to "在线", and any other
                        // value is kept unchanged.
                        string st = string.IsNullOrWhiteSpace((String)serialFiled.Value) ? (String)serialFiled.Value : ((String)serialFiled.Value).Equals("上线") ? "在线" : (String)serialFiled.Value;
                        info.Status = st;
                        break;
                    case "Organize":
                        info.Organize = (String)serialFiled.Value;
                        break;
                    case "ProductName":
                        info.ProductName = (String)serialFiled.Value;
                        break;
                    case "UUKey":
                        info.UUKey = (String)serialFiled.Value;
                        break;
                    default:
                        break;
                }
            }
            try
            {
                // After decryption, an "_" + Organize suffix is removed; for example, decrypted
                // "name_O" with Organize "O" becomes "name".
                string oldtraid = CipherText.Decrypt(info.Trait);
                if (!String.IsNullOrEmpty(info.Organize) && oldtraid.Contains("_" + info.Organize))
                {
                    info.Trait = oldtraid.Replace("_" + info.Organize, "");
                }
                else
                {
                    info.Trait = oldtraid;
                }
            }
            catch (Exception)
            {
                // If decryption or the suffix check throws, Trait is decrypted again without
                // suffix handling; an exception here goes on to LoadLoginInfo.
                info.Trait = CipherText.Decrypt(info.Trait);
            }
            // An exception from decrypting Riddle reaches LoadLoginInfo, which deletes the file
            // and returns the default.
            info.Riddle = CipherText.Decrypt(info.Riddle);

            return info;
        }

        /// <summary>
        /// 清除本地配置内容
        /// </summary>
        private static void ClearConfig()
        {
            // Only these four paths are removed; files for companies, base info and login stay in
            // place.
            UtilsFile.DeleteFile(
                new string[]{
                        ConfigPath.Config.VersionPath,
                        ConfigPath.Config.ServerRootPath,
                        ConfigPath.Config.ServerInfoPath,
                        ConfigPath.Config.ServerPropertyPath
                },
                false
                );
        }

        /// <summary>
        /// 保存企业ID
        /// </summary>
        /// <param name="companyID"></param>
        private static void SaveCompanyID(String companyID)
        {
            // Uses the same ".dll" companion-path rule as IsSingleCompany.
            String path = ConfigPath.UserCompanyID;
            String path2 = "";
            try
            {
                path2 = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + ".dll";
            }
            catch (Exception)
            { }

            // The existing file is deleted; otherwise a ".dll" companion is first moved to the
            // expected name and then overwritten below by FileMode.Create.
            if (File.Exists(path))
            {
                File.Delete(path);
            }else if (!String.IsNullOrEmpty(path2) && File.Exists(path2))
            {
                try
                {
                    File.Copy(path2, path);
                    File.Delete(path2);
                }
                catch (Exception)
                { }
            }


            List<DictionaryEntry> data = new List<DictionaryEntry>();

            // A blank ID writes an empty list, so GetLocalCompanyID later returns "" and
            // IsSingleCompany queries the server again.
            if (!String.IsNullOrWhiteSpace(companyID))
            {
                data.Add(new DictionaryEntry("CompanyID", companyID));
            }


            List<SettingsFiled> serialFiledList = new List<SettingsFiled>();
            foreach (DictionaryEntry item in data)
            {
                SettingsFiled serialFiled = new SettingsFiled();
                serialFiled.Key = item.Key;
                serialFiled.Value = item.Value;
                serialFiledList.Add(serialFiled);
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<SettingsFiled>));
                using (Stream stream
                    = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    serializer.Serialize(stream, serialFiledList);
                }
            }
            catch (IOException ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }
        }

        /// <summary>
        /// 获取本地企业ID
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static String GetLocalCompanyID(String path)
        {
            // Returns "" when the file has no "CompanyID" entry or cannot be read. An unreadable
            // file is also deleted. If several entries match, the last one wins.
            String org = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<SettingsFiled>));
                List<SettingsFiled> list;
                using (FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    list = serializer.Deserialize(reader) as List<SettingsFiled>;
                }

                foreach (SettingsFiled serialFiled in list)
                {
                    string key = serialFiled.Key.ToString();
                    if (key == "CompanyID")
                    {
                        org = (String)serialFiled.Value;
                    }
                }
            }
            catch (IOException ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                UtilsFile.DeleteFile(path, false);
            }

            return org;
        }

        /// <summary>
        /// 查询云端的企业ID  false 不存在
        /// </summary>
        /// <returns></returns>
        private static bool QueryCompanyID()
        {
            try
            {
                // "-1" leaves OrganizeID empty but is still saved and gives false. A blank or null
                // ID, or any exception, shows a message and calls ImppEnvironment.Instance.Exit.
                // If Exit returns, the method ends with false.
                String id = ServiceManager.webService.queryOrgIdMultiOrg();
                OrganizeID = id == "-1" ? string.Empty : id;
                if (String.IsNullOrWhiteSpace(id))
                {
                    MessageBoxEx.Show("企业信息获取失败，请重启客户端！", "信息提示");
                    ImppEnvironment.Instance.Exit();
                }
                else
                {
                    SaveCompanyID(id);
                    return !id.Equals("-1");
                }
            }
            catch (System.Net.WebException ex)
            {
                Loger.Faltal(ex);
                MessageBoxEx.Show("企业信息获取失败，请重启客户端！", "信息提示");
                ImppEnvironment.Instance.Exit();
            }
            catch (Exception ex)
            {
                Loger.Faltal(ex);
                MessageBoxEx.Show("企业信息获取失败，请重启客户端！", "信息提示");
                ImppEnvironment.Instance.Exit();
            }
            return false;
        }

        /// <summary>
        /// 登录前的要获取的组织机构Id及产品Id
        /// </summary>
        public static UserInfoDTO UserInfoBeforeLogin { get; set; }
        #endregion

        public static string GetGateWayAddress()
        {
            if (ServerInfo!= null && ServerInfo.GateWayServer != null)
                return string.Format("{0}://{1}:{2}",ServerInfo.GateWayServer.GetProtocol(),ServerInfo.GateWayServer.IP, ServerInfo.GateWayServer.Port);
            else
                return string.Empty;
        }
    }
}
