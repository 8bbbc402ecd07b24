/*
 * Loads organisation, server and property settings from three local config files into the static
 * lists it inherits from ConfigBase, turning each serialized key/value dictionary into a typed
 * model. InitLocalConfig drives the sequence: it checks the version file, reads organisations
 * unless already loaded, then servers, then properties, and each step runs only if the one before
 * succeeded. Servers are attached to their organisation by matching orgId to deptid, and the
 * organisation marked Local also becomes the local root and local server list. Each reader reports
 * success as a bool; exceptions inside a reader are logged and turn into false rather than
 * reaching the caller.
 */
using IMPP.Helper.Config;
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// ConfigInitLocalManager 服务器信息本地管理
    /// 初始化本地机构/服务器信息时，调用此Class，读取机构/服务器信息到内存中
    /// </summary>
    public class ConfigInitLocalManager : ConfigBase
    {
        #region 初始化机构/服务器信息
        /// <summary>
        /// 初始化本地配置
        /// </summary>
        public static bool InitLocalConfig()
        {
            // Starts as false, so the early return below reports that nothing was initialised.
            bool ret = false;
            // Without the version file the client counts as logged out, so any cached organisation
            // and server data is dropped.
            if (!File.Exists(ConfigPath.Config.VersionPath))//非登陆状态，清除内存中数据
            {
                ConfigBase.ClearConfig();
                return ret;
            }

            // The organisation list is read from disk only once; later calls reuse it, while
            // servers and properties are reread every time.
            if (_configRootList == null || _configRootList.Count == 0)
            {
                // Its result gates the two later steps, so a missing or empty organisation file
                // ends initialisation here.
                ret = ReadLocalRootInfo();
            }
            else
            {
                ret = true;
            }


            if (ret)
            {
                // Server reading looks up organisations in _configRootList, so it must run after
                // the organisation list has been filled.
                ret = ReadLocalServerInfo();
            }

            if (ret)
            {
                // Runs only after servers were attached; properties do not depend on
                // organisations, but keeping the chain means any earlier failure skips this read.
                ret = ReadLocalProperty();
            }

            // Any failed step clears everything, so callers never see a half-initialised set of
            // lists.
            if (!ret) //初始化失败，则清除内存中数据 
            {
                ConfigBase.ClearConfig();
            }
            // True only when organisations, servers and properties all loaded in this call or, for
            // organisations, in an earlier one.
            return ret;
        }
        #endregion

        #region 读取机构
        /// <summary>
        /// 读取机构
        /// </summary>
        public static bool ReadLocalRootInfo()
        {
            bool ret = false;
            // Each element of the outer list is one organisation stored as a dictionary; keys are
            // matched below through ToString.
            var rootList = ReadLocalConfigList<List<SerializableDictionary<object, object>>>
                            ((ConfigPath.Config.ServerRootPath));

            // An empty or missing file returns false and leaves any earlier _configRootList
            // untouched.
            if (rootList != null && rootList.Count > 0)
            {
                // A fresh list is assigned before parsing, so an exception partway leaves only the
                // organisations parsed so far and the method returns false; InitLocalConfig then
                // clears them.
                _configRootList = new List<ConfigRootModel>();
                try
                {
                    foreach (var rootDict in rootList)
                    {
                        ConfigRootModel rootInfo = new ConfigRootModel();
                        foreach (var rootItem in rootDict)
                        {
                            // Entries with a null value are skipped, so the model field keeps its
                            // default; unknown keys are ignored.
                            if (rootItem.Value != null)
                            {
                                // Only the value is null-checked here; a null key throws on
                                // ToString, is caught below and fails the whole read.
                                var rootKey = rootItem.Key.ToString();
                                // Matching is case-sensitive, so a key such as "DeptId" falls to
                                // default and the field keeps its default value.
                                switch (rootKey)
                                {
                                    case "deptid":
                                        rootInfo.deptid = rootItem.Value.ToString();
                                        break;
                                    case "deptname":
                                        rootInfo.deptname = rootItem.Value.ToString();
                                        break;
                                    case "deptProperty":
                                        rootInfo.deptProperty = rootItem.Value.ToString();
                                        break;
                                    case "fileserverip":
                                        rootInfo.fileserverip = rootItem.Value.ToString();
                                        break;
                                    case "fileserverdns":
                                        rootInfo.fileserverdns = rootItem.Value.ToString();
                                        break;
                                    case "messageserverip":
                                        rootInfo.messageserverip = rootItem.Value.ToString();
                                        break;
                                    case "messageserverdns":
                                        rootInfo.messageserverdns = rootItem.Value.ToString();
                                        break;
                                    case "rootUsers":
                                        rootInfo.rootUsers = rootItem.Value.ToString();
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Every dictionary yields a model, so an entry with no recognised keys
                        // still adds an organisation whose fields are all defaults.
                        _configRootList.Add(rootInfo);
                    }
                    ret = true;
                }
                catch (NullReferenceException nullEx)
                {
                    Loger.Error(nullEx);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
            }
            // True only when the file held at least one organisation and every entry was converted
            // without an exception.
            return ret;
        }
        #endregion

        #region 读取服务器
        /// <summary>
        /// 读取服务器
        /// </summary>
        public static bool ReadLocalServerInfo()
        {
            bool ret = false;
            // Three levels: the outer list holds one group per organisation, each group is a list
            // of servers, and each server is a key/value dictionary.
            var serverList = ReadLocalConfigList<List<List<SerializableDictionary<object, object>>>>
                            (ConfigPath.Config.ServerInfoPath);

            // Unlike the organisation reader, an empty outer list still counts as success and
            // attaches no servers; only null returns false.
            if (serverList != null)
            {
                try
                {
                    foreach (var groupDictList in serverList)
                    {
                        // Each inner list is one organisation's servers; the first entry's orgId
                        // picks the organisation. An empty inner list or a missing orgId throws,
                        // is caught below and fails the whole read.
                        var groupOrgId = groupDictList[0]["orgId"].ToString();

                        // If no organisation has this deptid, rootModel is null and the
                        // deptProperty test below throws, failing the read.
                        ConfigRootModel rootModel = _configRootList.Find(p => p.deptid == groupOrgId);

                        // Collects this group's servers in file order, so the list attached to the
                        // organisation keeps the order of the file.
                        var serverGroups = new List<ConfigServerModel>();
                        foreach (var serverDict in groupDictList)
                        {
                            var serverInfo = new ConfigServerModel();
                            foreach (var serverItem in serverDict)
                            {
                                // Key and value are both null-checked here, so a null entry is
                                // skipped instead of failing the read.
                                if (serverItem.Key != null && serverItem.Value != null)
                                {
                                    var serverKey = serverItem.Key.ToString();
                                    switch (serverKey)
                                    {
                                        case "serverId":
                                            serverInfo.serverId = serverItem.Value.ToString();
                                            break;
                                        case "serverName":
                                            serverInfo.serverName = serverItem.Value.ToString();
                                            break;
                                        case "serverIp":
                                            serverInfo.serverIp = serverItem.Value.ToString();
                                            break;
                                        case "serverDomain":
                                            serverInfo.serverDomain = serverItem.Value.ToString();
                                            break;
                                        case "orgId":
                                            serverInfo.orgId = serverItem.Value.ToString();
                                            break;
                                        case "orgName":
                                            serverInfo.orgName = serverItem.Value.ToString();
                                            break;
                                        case "serverType":
                                            // Server type is stored upper-case so comparisons
                                            // elsewhere can ignore case.
                                            serverInfo.serverType = serverItem.Value.ToString().ToUpper();
                                            break;
                                        case "serUserName":
                                            serverInfo.serUserName = serverItem.Value.ToString();
                                            break;
                                        case "serPassword":
                                            // The stored key serPassword is mapped to the field
                                            // serRiddle.
                                            serverInfo.serRiddle = serverItem.Value.ToString();
                                            break;
                                        case "port":
                                            int port = 0;
                                            // A port that does not parse as an integer leaves port
                                            // at its default.
                                            if (int.TryParse(serverItem.Value.ToString(), out port))
                                                serverInfo.port = port;
                                            break;
                                        case "protocol":
                                            serverInfo.protocol = serverItem.Value.ToString();
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // A server with no recognised keys is still added with default fields,
                            // so the group's count always equals its dictionary count.
                            serverGroups.Add(serverInfo);
                        }

                        //若该机构为“本部门”
                        if (rootModel.deptProperty.ToUpper() == "Local".ToUpper())
                        {
                            // Compared upper-cased, so "local" and "LOCAL" both match; if several
                            // organisations are Local, the one processed last wins. A null
                            // deptProperty throws and fails the read.
                            _configLocalRootModel = rootModel;
                            // The local server list is the same list object attached to the
                            // organisation below, so a change through one is seen through the
                            // other.
                            _configLocalServerList = serverGroups;
                        }

                        rootModel.ServerInfoList = new List<ConfigServerModel>();
                        // Replaces any list from an earlier call, so rereading the file does not
                        // append duplicate servers. Example: a group whose first server has orgId
                        // "A01" ends up on the organisation with deptid "A01".
                        rootModel.ServerInfoList = serverGroups;
                    }
                    // Reached only after every group is processed; if a later group fails, the
                    // local root and server list may already hold values set by earlier groups.
                    ret = true;
                }
                catch (NullReferenceException nullEx)
                {
                    // A null orgId value, a missing organisation or a null deptProperty lands here
                    // and the method returns false.
                    Loger.Error(nullEx);
                }
                catch (Exception ex)
                {
                    // An empty group or a missing "orgId" key lands here, so one malformed group
                    // fails the whole server read.
                    Loger.Error(ex);
                }
            }
            // On false, InitLocalConfig clears all lists, including any organisations already
            // loaded.
            return ret;
        }
        #endregion

        #region 读取属性
        /// <summary>
        /// 读取系统级服务器属性信息
        /// </summary>
        public static bool ReadLocalProperty()
        {
            // Unlike the other readers, the list is reset even when the read then fails, so
            // callers see an empty list, not a stale one.
            bool ret = false;
            // The list is replaced before reading, so a failed read leaves it empty rather than
            // keeping old values.
            _configLocalServerPropertyList = new List<ConfigServerPropertyModel>();
            try
            {
                // The read sits inside the try, so an exception while reading the file is also
                // logged and returns false.
                var propertyList = ReadLocalConfigList<List<SerializableDictionary<object, object>>>
                                    ((ConfigPath.Config.ServerPropertyPath));

                // ReadLocalConfigList returns a new empty list when the file is missing, so this
                // is true even then and yields an empty property list.
                if (propertyList != null)
                {
                    // Each dictionary becomes one property; PropertyName is the field
                    // ConfigPropertyManager later compares upper-cased.
                    foreach (var propertyDict in propertyList)
                    {
                        ConfigServerPropertyModel propertyInfo = new ConfigServerPropertyModel();
                        foreach (var propertyItem in propertyDict)
                        {
                            // Key and value are both checked, so null entries are skipped and the
                            // matching field keeps its default.
                            if (propertyItem.Key != null && propertyItem.Value != null)
                            {
                                var propertyKey = propertyItem.Key.ToString();
                                // Keys are matched case-sensitively; "propertyname" would be
                                // ignored and leave PropertyName null.
                                switch (propertyKey)
                                {
                                    case "PropertyID":
                                        propertyInfo.PropertyID = propertyItem.Value.ToString();
                                        break;
                                    case "PropertyName":
                                        propertyInfo.PropertyName = propertyItem.Value.ToString();
                                        break;
                                    case "PropertyValue":
                                        propertyInfo.PropertyValue = propertyItem.Value.ToString();
                                        break;
                                    case "PropertyDescription":
                                        propertyInfo.PropertyDescription = propertyItem.Value.ToString();
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Every dictionary is added even if none of its keys matched, so the list
                        // length equals the number of entries in the file.
                        _configLocalServerPropertyList.Add(propertyInfo);
                    }
                    // Set only after every entry is converted; an exception midway leaves the
                    // properties added so far in the list and returns false.
                    ret = true;
                }
            }
            catch (NullReferenceException nullEx)
            {
                Loger.Error(nullEx);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            // A missing file can still return true with an empty list, which later property
            // lookups treat the same as not loaded.
            return ret;
        }
        #endregion
    }
}
