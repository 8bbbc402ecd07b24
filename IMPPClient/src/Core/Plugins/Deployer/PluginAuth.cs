/*
 * Builds and keeps the in-memory list of plugin authorization entries from the records returned by
 * PluginService.RequestPluginAuthList. InitPluginAuthList drops records whose pcversion exceeds
 * the local client version, subscribes unsubscribed records where allowed, and converts each
 * remaining record into a PluginAuthInfo. The other methods read or edit that one list by plugin
 * ID, compared case-insensitively and taking the first match. Lookups that find nothing return
 * false or null instead of throwing.
 */
using IMPP.Client.Business.Update;
using IMPP.Common;
using IMPP.Helper.Config;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IMPP.Client.Core.Plugins.Deployer
{
    public class PluginAuth
    {
        private List<PluginAuthInfo> _pluginAuthInfoList = new List<PluginAuthInfo>();

        /// <summary>
        /// Returns the live list itself, so changes made by callers affect every lookup below.
        /// </summary>
        public List<PluginAuthInfo> PluginAuthInfoList
        {
            get { return _pluginAuthInfoList; }
        }
        public void InitPluginAuthList()
        {
            //获取该账号对应的插件列表
            PluginService svc = new PluginService();
            AppInfoDTO[] appDtoArr = svc.RequestPluginAuthList();
            // Local client version as a number, e.g. 6001; a non-numeric stored version makes
            // Convert.ToInt32 throw and ends the whole call.
            int version = Convert.ToInt32(UpdateServer.LoadLocalVersion());
            //过滤申请时的主版本限制
            AppInfoDTO[] appDtoArrOk = appDtoArr.Where(p => string.IsNullOrWhiteSpace(p.pcversion) || Convert.ToInt32(p.pcversion) <= version).ToArray();
            PluginLog.AppInfoDTOList(appDtoArrOk);
            foreach (AppInfoDTO dto in appDtoArrOk)
            {
                // Created before the try so the catch blocks can log its PluginID, which is still
                // the constructor's empty string if the failure happens before it is assigned.
                PluginAuthInfo pluginAuthInfo = new PluginAuthInfo();
                try
                {
                    // Unsubscribed records flagged Extended or Overrun are skipped without trying
                    // to subscribe.
                    if (IsPluginExtendOrOverrunWithoutSubscribe(dto))
                    {
                        continue;
                    }
                    if (dto.isSubscribe == SubscribeFlag.No)
                    {
                        // Other unsubscribed records are subscribed on the spot; any reply other
                        // than "0" drops the record.
                        if (svc.SubscribePlugin(dto.appMark) != "0")
                        {
                            continue;
                        }
                    }
                    #region 插件权限信息

                    pluginAuthInfo.PluginID = dto.appMark;
                    // Uses the patch number when present and higher than the base version: version
                    // "6001" with patch "6003" gives 6003, with patch "6000" gives 6001.
                    // Non-numeric values throw, and the record is logged and skipped.
                    if (dto.patch != null && Convert.ToInt32(dto.patch) > Convert.ToInt32(dto.version))
                    {
                        pluginAuthInfo.Version = Convert.ToInt32(dto.patch);
                    }
                    else
                    {
                        pluginAuthInfo.Version = Convert.ToInt32(dto.version);
                    }
                    pluginAuthInfo.IsDefaultPlugin = dto.installstatus == PluginDefaultValue.DefaultPluginCode ? true : false;

                    pluginAuthInfo.DownloadPath = dto.url;
                    // A missing file size falls back to PluginDefaultValue.DownLoadFileSize, i.e.
                    // 10000.
                    pluginAuthInfo.DownloadFileSize = dto.filesize ?? PluginDefaultValue.DownLoadFileSize;
                    // Plain concatenation: the install folder is the plugins path followed
                    // directly by the appMark.
                    pluginAuthInfo.SetupPath = ConfigPath.Plugins.PluginsPath + dto.appMark;
                    pluginAuthInfo.IsExtended = dto.isLimit == LimitFlag.Extended;


                    if (dto.parameters != null)
                    {
                        foreach (AppParameterDTO p in dto.parameters)
                        {
                            // With duplicate parameter names the first value wins, which also
                            // keeps Add from throwing on a repeated key.
                            if (!pluginAuthInfo.Parameters.ContainsKey(p.name))
                            {
                                pluginAuthInfo.Parameters.Add(p.name, p.value);
                            }
                        }
                    }
                    pluginAuthInfo.Enable = dto.enable;
                    #endregion
                }
                catch (NullReferenceException exc)
                {
                    PluginLog.LoadPluginAuthInfoError(pluginAuthInfo.PluginID, exc);
                    continue;
                }
                catch (Exception exc)
                {
                    PluginLog.LoadPluginAuthInfoError(pluginAuthInfo.PluginID, exc);
                    continue;
                }
                // Reached only for fully converted records. The list is not cleared first, so a
                // second call appends another entry per plugin and lookups return whichever was
                // added first.
                _pluginAuthInfoList.Add(pluginAuthInfo);
            }
            PluginLog.PluginAuthList(_pluginAuthInfoList);
        }

        //检查该应用Auth信息是否存在
        public bool CheckPluginAuth(string PluginID)
        {
            if (_pluginAuthInfoList.Where(p => p.PluginID.Equals(PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() == null)
            {
                return false;
            }
            return true;
        }

        public void AddPluginAuth(PluginAuthInfo info)
        {
            // Entries without a download path are ignored, leaving any existing entry for that ID
            // unchanged.
            if (string.IsNullOrWhiteSpace(info.DownloadPath))
            {
                return;
            }
            // Replaces the first entry with the same ID; the new one is appended at the end, so
            // its position in the list changes.
            PluginAuthInfo old = _pluginAuthInfoList.Find((p) => p.PluginID.Equals(info.PluginID, StringComparison.OrdinalIgnoreCase));
            if (old != null)
            {
                _pluginAuthInfoList.Remove(old);
            }
            _pluginAuthInfoList.Add(info);
            PluginLog.AddLocalPluginAuth(info);
        }

        public void RemovePluginAuth(string pluginID)
        {
            // When nothing matches, info is null and Remove changes nothing; only the first match
            // is removed, and the log hook is called either way.
            PluginAuthInfo info = _pluginAuthInfoList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            _pluginAuthInfoList.Remove(info);
            PluginLog.RemoveLocalPluginAuth(pluginID);
        }

        public PluginAuthInfo GetPluginAuthInfo(string pluginID)
        {
            // Returns the stored object itself, so edits through it show in later lookups; null
            // when absent.
            return _pluginAuthInfoList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }
        public bool IsDefaultPlugin(string pluginID)
        {
            // False both when the ID is unknown and when the entry is not a default plugin.
            PluginAuthInfo info = _pluginAuthInfoList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (info == null)
            {
                return false;
            }
            if (info.IsDefaultPlugin)
            {
                return true;
            }
            return false;
        }
        public System.Collections.Generic.Dictionary<string, string> GetAppParameters(string pluginID)
        {
            PluginAuthInfo info = _pluginAuthInfoList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (info != null)
            {
                // The stored dictionary is returned, not a copy, so callers editing it change the
                // entry's parameters.
                return info.Parameters;
            }
            return null;
        }
        //无需订阅，但是需要延期或者超额
        private bool IsPluginExtendOrOverrunWithoutSubscribe(AppInfoDTO dto)
        {
            // True only when isSubscribe is "0" and isLimit is "1" or "2"; subscribed records
            // never match.
            if (dto.isSubscribe == SubscribeFlag.No)
            {
                if (dto.isLimit == LimitFlag.Extended || dto.isLimit == LimitFlag.Overrun)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
