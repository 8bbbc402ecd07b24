/*
 * Fetches client configuration from the web service: config version numbers, interconnected
 * companies with their server endpoints, an organization's server list, base system properties and
 * sensitive words. Most calls go through the shared ServiceManager.webService proxy. Two private
 * helpers instead send plain HTTP GETs against WinCommand.WebServiceBaseUrl and read the data
 * field of the parsed JSON. GetConfigVersion uses one helper for the organization version, and
 * GetBaseConfig uses the other as a second source when the per-organization property call throws.
 * Failures in the version and company queries are logged and replaced with default objects instead
 * of being thrown.
 */
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Model.HTTPResult;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    public class ConfigServer
    {
        /// <summary>
        /// Builds a ConfigVersion from one query over all types in ConfigTyper.TypeList, then picks
        /// each known type's version from the returned array, reading a null version as 0.
        /// </summary>
        public ConfigVersion GetConfigVersion(string orgaID)
        {
            try
            {
                ConfigVersionDTO[] list = ServiceManager.webService.queryConfigVersion(ConfigTyper.TypeList);
                ConfigVersion returnValue = new ConfigVersion();
                returnValue.BASE_PROPERTY = list.Where(p => p.versionType == ConfigTyper.BASE_PROPERTY).FirstOrDefault().version ?? 0;
                returnValue.ORGANIZE_PROPERTY = list.Where(p => p.versionType == ConfigTyper.ORGANIZE_PROPERTY).FirstOrDefault().version ?? 0;
                returnValue.SERVER_PROPERTY = list.Where(p => p.versionType == ConfigTyper.SERVER_PROPERTY).FirstOrDefault().version ?? 0;

                // The organization version comes from a separate REST call. A failure here only
                // sets ORGA_PROPERTY to 0 and keeps the three versions already read, whereas a
                // failure before this point returns ConfigVersion.Default.
                try
                {
                    returnValue.ORGA_PROPERTY = GetVersion();
                }
                catch
                {
                    returnValue.ORGA_PROPERTY = 0;

                }

                return returnValue;
            }
            catch (System.Net.WebException webEx)
            {
                Loger.Error("获取配置版本失败", webEx);
                return ConfigVersion.Default;

            }
            catch (Exception ex)
            {
                Loger.Error("获取配置版本失败", ex);
                return ConfigVersion.Default;
            }
            
           
        }

        /// <summary>
        /// Reads the organization version with a GET to
        /// {base}/IMUserServer/v1/api/organize/{Config.OrganizeID}, so it uses the global organize
        /// ID and not the orgaID given to GetConfigVersion. It returns 0 when there is no response
        /// body, when the JSON fails to parse, or when it parses to null, and otherwise returns the
        /// data field.
        /// </summary>
        private int GetVersion()
        {
            string orgainzeId = Config.OrganizeID;
            string WebUrl = WinCommand.WebServiceBaseUrl;
            string URL = string.Format("{0}/IMUserServer/v1/api/organize/{1}", WebUrl, orgainzeId);
            HttpHelper http1 = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = URL,    //URL     必需项    
                Method = "GET",
                Postdata = string.Empty,
                ContentType = "application/x-www-form-urlencoded",
                Encoding = Encoding.UTF8
            };
            HttpResult result = http1.GetHtml(item);
            if (result != null && !string.IsNullOrEmpty(result.Html))
            {
                try
                {
                    VersionModel versionModel = Json.WebScriptDeserializeObject<VersionModel>(result.Html);
                    if (versionModel != null)
                    {
                        return versionModel.data;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取当前节点下的根节点列表（一级部门）
        /// </summary>
        /// <param name="orgaID">当前节点者企业ID</param>
        /// <returns></returns>
        public List<Company> GetFriendsCompany(string orgaID)
        {

            try
            {
                ElveRexService ws = ServiceManager.webService;
                string tmpCnAccount = string.Empty;
                // The cn header on the shared proxy is set before querying, to the pre-login
                // user's jid or to an empty string when there is no such user. This method does
                // not reset it afterwards.
                if (Config.UserInfoBeforeLogin != null)
                {
                    tmpCnAccount = Config.UserInfoBeforeLogin.jid;
                }
                ws.RalderiaHeader.cn = tmpCnAccount;
                RootDeptDTO[] listbj = ws.queryRootDeptsByCompanyID(orgaID);
                List<Company> table = new List<Company>();
                foreach (RootDeptDTO root in listbj)
                {
                    Company company = new Company();
                    company.ID = root.deptid;
                    company.Name = root.deptname;
                    company.UserCount = root.rootUsers;
                    company.Propery = root.deptProperty;
                    company.MessageIP = root.messageserverip;
                    company.MessageDNS = root.messageserverdns;
                    // Each root department gets a second call for its servers, so a result with N
                    // departments costs N+1 service calls.
                    ServerInfoDTO[] listInfo = ws.queryOrgSeverInfo(root.deptid);
                    // Server types map to endpoint groups: APP, HTTP (file server), XMPP (message
                    // server) and STATUS, and other types are ignored. An XMPP entry replaces the
                    // MessageIP and MessageDNS copied from the department, and when two entries
                    // share a type the later one wins.
                    foreach (ServerInfoDTO info in listInfo)
                    {
                        if (info.serverType == "APP")
                        {
                            company.AppServerDNS = info.serverDomain;
                            company.AppServerIP = info.serverIp;
                            company.AppServerPort = info.port;
                        }
                        else if (info.serverType == "HTTP")
                        {
                            company.FileServerDNS = info.serverDomain;
                            company.FileServerIP = info.serverIp;
                            company.FileServerPort = info.port;
                        }
                        else if (info.serverType == "XMPP")
                        {
                            company.MessageDNS = info.serverDomain;
                            company.MessageIP = info.serverIp;
                            company.MessagePort = info.port;
                        }
                        else if (info.serverType == "STATUS")
                        {
                            company.StatusServerDNS = info.serverDomain;
                            company.StatusServerIP = info.serverIp;
                            company.StatusServerPort = info.port;
                        }
                    }
                    table.Add(company);
                }
                return table;
            }
            catch (System.Net.WebException webEx)
            {
                Loger.Error("获取互联公司失败", webEx);
                return Company.Default;

            }
            catch (Exception ex)
            {
                Loger.Error("获取互联公司失败", ex);
                return Company.Default;
            }


        }

        /// <summary>
        /// Maps each ServerInfoDTO for the organization to one Server, keeping the array order.
        /// </summary>
        public List<Server> GetServerInfo(string orgaID)
        {
            ServerInfoDTO[] servers = ServiceManager.webService.queryOrgSeverInfo(orgaID);
            List<Server> table = new List<Server>();
            foreach (ServerInfoDTO server in servers)
            {
                Server item = new Server();
                item.Name = server.serverName;
                item.IP = server.serverIp;
                item.Port = server.port;
                item.Trait = server.serUserName;
                item.Riddle = server.serPassword;
                item.Domain = server.serverDomain;
                item.Protocol = server.protocol;
                item.ServerType = server.serverType;
                table.Add(item);
            }
            return table;
        }



        /// <summary>
        /// Builds a map from property name to value. The first path asks the service for the
        /// organization's properties and keeps the first value when a name repeats.
        /// </summary>
        public Dictionary<string, string> GetBaseConfig(string orgaID)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                SysProperty[] sysProperty = ServiceManager.webService.getAllSysPropertyForOrg(orgaID);
                 foreach (SysProperty entity in sysProperty)
                {
                    if (!result.ContainsKey(entity.propertyName))
                    {
                        result.Add(entity.propertyName, entity.propertyValue);
                    }
                }
            }
            catch (Exception ex)
            {

                //调用旧接口，为了兼容老版本组件不报错
                SysProperty[] sysProperty = ServiceManager.webService.AllSysProperty();
                //调用新接口
                OrgSysProperty[] orgInfo = GetOrgInfo(orgaID);
                // Merges two sources: global properties are loaded first, with the first value
                // winning on duplicate names, and then organization values from GetOrgInfo
                // overwrite or add entries. For example, global a=1 plus organization a=2, b=3
                // yields a=2, b=3. When GetOrgInfo returns null, only the global values remain.
                foreach (SysProperty entity in sysProperty)
                {
                    if (!result.ContainsKey(entity.propertyName))
                    {
                        result.Add(entity.propertyName, entity.propertyValue);
                    }
                }
                //用新数据替换原key中的数据
                if (orgInfo != null)
                {
                    foreach (OrgSysProperty entity in orgInfo)
                    {
                        if (result.ContainsKey(entity.propertyName))
                        {
                            result[entity.propertyName] = entity.propertyValue;
                        }
                        else
                        {
                            result.Add(entity.propertyName, entity.propertyValue);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 调用新接口获取配置值
        /// </summary>
        /// <param name="orgID"></param>
        /// <returns></returns>
        private OrgSysProperty[] GetOrgInfo(string orgID)
        {
            // Fetches organization properties with a GET to
            // {base}/IMUserServer/v1/api/organize/property/{orgID}. It returns null when the body
            // is empty or the JSON cannot be parsed.
            string WebUrl = WinCommand.WebServiceBaseUrl;
            string URL = string.Format("{0}/IMUserServer/v1/api/organize/property/{1}", WebUrl, orgID);
            HttpHelper http1 = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = URL,    //URL     必需项    
                Method = "GET",
                Postdata = string.Empty,
                ContentType = "application/x-www-form-urlencoded",
                Encoding = Encoding.UTF8
            };
            HttpResult result = http1.GetHtml(item);
            if (result != null && !string.IsNullOrEmpty(result.Html))
            {
                OrgSysProperty[] property;
                try
                {
                    OrgSysPropertyModel orgInfoModel = Json.WebScriptDeserializeObject<OrgSysPropertyModel>(result.Html);
                     // If deserialization returns null, reading data throws and the catch sets
                     // property to null, so that case also returns null.
                     property = orgInfoModel.data;
                }
                catch
                {
                    property = null;
                }
                return property;
            }
            else
            {
                return null;
                 
            }
        }

        /// <summary>
        /// 获取敏感词
        /// </summary>
        /// <returns></returns>
        public  List<string> GetSensitiveWord()
        { 
            // Collects each filter's sensitiveWord into a list in service order, keeping
            // duplicates.
            SenFilter[] senfilter = ServiceManager.webService.senFilterList(); 
            List<string> keywordList = new List<string>();
            foreach (SenFilter sen in senfilter)
            { 
                keywordList.Add(sen.sensitiveWord);
            }
            return keywordList; 
        }
    }
}
