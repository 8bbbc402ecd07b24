/*
 * Reads client settings from a string dictionary given at construction and exposes each one as a
 * typed accessor with a fallback value. Most accessors lowercase a key literal, look it up, and
 * then either return the raw string, parse an int or long, or compare against a fixed literal.
 * When the key is missing or the value will not convert, they return a default. The dictionary is
 * held by reference and read again on every call, so later changes to it show through, except in
 * the file blacklist, which is built once and cached. The constructor reads the IsAttachHeader
 * flag before any other accessor is called, so the dictionary must already hold its entries when
 * the object is created.
 */
using IMPP.Helper;
using IMPP.Model;
using IMPP.Common;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    public class BaseConfig
    {
        /// <summary>
        /// Settings keyed by name. This class never copies or writes to it, so it stays shared with
        /// whoever built it. Most lookups lowercase the key literal first, so a key stored as
        /// "ShowDepartment" is found only if the dictionary's comparer ignores case.
        /// </summary>
        private Dictionary<string, string> _diclist;

        public BaseConfig(Dictionary<string,string> dic)
        { 
            // The field must be set before the next statement, because the IsAttachHeader getter
            // reads _diclist and cannot run against an unset field.
            _diclist = dic;
            // The flag is copied into the static ElveRexService setting once, at construction. A
            // different BaseConfig built later overwrites it.
            ElveRexService.IsAttachHeader = IsAttachHeader;
        }

        /// <summary>
        /// 统一服务器的地址
        /// </summary>
        /// <returns></returns>
        public string UnifiedAuthenticationAddress()
        {
            // The literal lowercases to "apigateway" before lookup. An empty string, not null, is
            // returned when no gateway is configured.
            if (_diclist.ContainsKey("APIGATEWAY".ToLower()))
            {
                return _diclist["APIGATEWAY".ToLower()];
            }
            return string.Empty;
        }

        /// <summary>
        /// 显示工号
        /// </summary>
        /// <returns></returns>
        public bool IsShowUserTrait()
        {
            // Only the exact value "yes" turns this on. The literal is lowercased but the stored
            // value is not, so "Yes" or "YES" give false, as does a missing key.
            if (_diclist.ContainsKey("showacctno".ToLower()))
            {
                if (_diclist["showacctno".ToLower()] == "yes".ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 显示组织结构下人员部门
        /// </summary>
        /// <returns></returns>
        public bool IsShowUserDepartment()
        {
            // Departments are shown by default. Only the exact value "no" hides them, and because
            // the stored value is not lowercased, "NO" or "No" leave the result true.
            if (_diclist.ContainsKey("ShowDepartment".ToLower()))
            {
                if (_diclist["ShowDepartment".ToLower()] == "NO".ToLower())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 显示组织结构人数
        /// </summary>
        /// <returns></returns>
        public bool IsShowOrgaNodeCount()
        {
            // Unlike the department switch, a missing key hides the count here. A present key
            // shows it for any value except the exact "no": no entry gives false, while "yes" or
            // "" give true.
            if (_diclist.ContainsKey("StrucPPLNo".ToLower()))
            {
                if (_diclist["StrucPPLNo".ToLower()] == "NO".ToLower())
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 多媒体 - 天天直播配置开启项
        /// </summary>
        /// <returns></returns>
        public bool IsShowMultiAV()
        {
            // Compared case-sensitively against "true", so only that exact spelling enables it;
            // "True" or "1" give false.
            if (_diclist.ContainsKey("isenablemultiav".ToLower()))
            {
                if (_diclist["isenablemultiav".ToLower()] == "true".ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 我的设备
        /// </summary>
        /// <returns></returns>
        public bool IsShowMyDevices()
        {
            // Same rule as IsShowUserTrait despite the upper-case literal: only a stored lowercase
            // "yes" returns true.
            if (_diclist.ContainsKey("Client_Devices".ToLower()))
            {
                if (_diclist["Client_Devices".ToLower()] == "YES".ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> 
        /// 文件语音消息敏感词过滤开关
        /// </summary>
        /// <returns></returns>
        public bool IsFilterSensitiveWords()
        {
            // Only the string "1" enables filtering. Lowercasing a digit changes nothing, so
            // "true" or " 1" give false.
            if (_diclist.ContainsKey("IssenFilter_File".ToLower()))
            {
                if (_diclist["IssenFilter_File".ToLower()] == "1".ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 手机客户端下载二维码
        /// </summary>
        public string PCQuickMarkDownloadMobileUrl()
        {
            if (_diclist.ContainsKey("PC_QuickMark_Download_Mobile_Url".ToLower()))
            {
                return _diclist["PC_QuickMark_Download_Mobile_Url".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// js通讯地址
        /// </summary>
        public string MessageSendUrl()
        {
            // Returns the stored address as is, or "" when the key is absent, so callers must
            // treat "" as unset.
            if (_diclist.ContainsKey("MESSAGE_SEND_URL".ToLower()))
            {
                return _diclist["MESSAGE_SEND_URL".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获取配置的合创圈产品名称，如果无配置则返回默认值
        /// </summary>
        /// <returns></returns>
        public string ProductName()
        {
            // A missing key yields the fixed product name. A present but empty value is returned
            // as empty and is not replaced by the default.
            if (_diclist.ContainsKey("ProductName".ToLower()))
            {
                return _diclist["ProductName".ToLower()];
            }
            return "合创圈";
        }

        /// <summary>
        /// 合创圈产品简称(左侧标题栏)
        /// </summary>
        /// <returns></returns>
        public string ProductBriefName()
        {
            // The brief name comes from the key "orgname_s", not from a key named after the
            // method, and shares ProductName's fallback text.
            string key = "ORGNAME_S".ToLower();
            if (_diclist.ContainsKey(key))
            {
                return _diclist[key];
            }
            return "合创圈";
        }

        /// <summary>
        /// 合创圈产品版权中文
        /// </summary>
        /// <returns></returns>
        public string CopyrightCN()
        {
            if (_diclist.ContainsKey("CopyrightCN".ToLower()))
            {
                return _diclist["CopyrightCN".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 合创圈产品版权英文
        /// </summary>
        /// <returns></returns>
        public string CopyrightEN()
        {
            if (_diclist.ContainsKey("CopyrightEN".ToLower()))
            {
                return _diclist["CopyrightEN".ToLower()];
            }
            return "";
        }

        public string CopyrightMore()
        {
            if (_diclist.ContainsKey("CopyrightMore".ToLower()))
            {
                return _diclist["CopyrightMore".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获取消息漫游的漫游天数
        /// </summary>
        /// <returns></returns>
        public int MsgBack()
        {
            // A missing key and any value Convert.ToInt32 rejects both give 2: "abc" or "3.5"
            // throw FormatException, and a number past int range throws OverflowException, which
            // the catch turns into 2. A null value converts to 0 instead of falling back, and
            // negative values pass through unchecked.
            if (_diclist.ContainsKey("MsgBack".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["MsgBack".ToLower()]);
                }
                catch { return 2; }
            }
            return 2;
        }

        /// <summary>
        /// 获取消息漫游的本地存储天数
        /// </summary>
        /// <returns></returns>
        public int MsgRoamingDay()
        {
            // Same parse-or-default pattern as MsgBack with 7 as the fallback. A valid "0" is
            // returned as 0 and is not replaced.
            if (_diclist.ContainsKey("MsgRoaming_Day".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["MsgRoaming_Day".ToLower()]);
                }
                catch { return 7; }
            }
            return 7;
        }

        /// <summary>
        /// 默认城市
        /// </summary>
        /// <returns></returns>
        public string WeatherDefaultCity()
        {
            // The city is returned verbatim; "" stands for no default city.
            if (_diclist.ContainsKey("Weather_Default_City".ToLower()))
            {
                return _diclist["Weather_Default_City".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获得文件上传发送缓冲区大小
        /// </summary>
        /// <returns></returns>
        public int PCUploadFileBufferSize()
        {
            // The default is 4096 when the key is missing or unparseable. The value is not
            // range-checked, so a configured 0 or negative size reaches the caller unchanged.
            if (_diclist.ContainsKey("PC_UploadFileBufferSize".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["PC_UploadFileBufferSize".ToLower()]);
                }
                catch { return 4096; }
            }
            return 4096;
        }

        /// <summary>
        /// 获得文件下载接收缓冲区大小
        /// </summary>
        /// <returns></returns>
        public int PCDownloadFileBufferSize()
        {
            // The download fallback (1024) differs from the upload fallback (4096); both use the
            // same parse-or-default pattern.
            if (_diclist.ContainsKey("PC_DownloadFileBufferSize".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["PC_DownloadFileBufferSize".ToLower()]);
                }
                catch { return 1024; }
            }
            return 1024;
        }

        #region 文件消息

        /// <summary>
        /// 获取文件每次读写字节数
        /// </summary>
        /// <returns></returns>
        public int FileRelayRestriction()
        {
            // Reads the same key as ClientFileRelayRestriction but returns the raw number, with 5
            // as the fallback. For "100" this returns 100, while the other method returns
            // 104857600.
            if (_diclist.ContainsKey("Client_FileRelayRestriction".ToLower()))
            {
                try
                {
                    int value = Convert.ToInt32(_diclist["Client_FileRelayRestriction".ToLower()]);
                    return value;
                }
                catch
                {
                    return 5;
                }
            }
            else
            {
                return 5;
            }
        }

        #endregion

        #region 
        /// <summary>
        /// CAS服务器地址
        /// </summary>
        /// <returns></returns>
        public string CASServerUrl()
        {
            // The server URL is read from the "castoken" key.
            if (_diclist.ContainsKey("CASToken".ToLower()))
            {
                return _diclist["CASToken".ToLower()];
            }
            return "";
        }
        #endregion

        #region 客服号码
        /// <summary>
        /// 客服号码
        /// </summary>
        /// <returns></returns>
        public string CustomerPhone()
        {
            // A missing key gives string.Empty, which equals the "" that the neighbouring methods
            // return.
            if (_diclist.ContainsKey("CustomerPhone".ToLower()))
            {
                return _diclist["CustomerPhone".ToLower()];
            }
            return string.Empty;
        }
        #endregion

        #region 客服GUID
        /// <summary>
        /// 客服GUID
        /// </summary>
        /// <returns></returns>
        public string CustomerCN()
        {
            if (_diclist.ContainsKey("CustomerCN".ToLower()))
            {
                return _diclist["CustomerCN".ToLower()];
            }
            return "";
        }
        #endregion

        #region 文件传输上下文
        /// <summary>
        /// 文件传输上下文  
        /// </summary>
        /// <returns></returns>
        public string HttpTransportContext()
        {
            // Unlike most string settings here, this one has a non-empty fallback, "IMFileServer",
            // used only when the key is missing. An empty stored value is still returned as empty.
            if (_diclist.ContainsKey("Http_Transport_Context".ToLower()))
            {
                return _diclist["Http_Transport_Context".ToLower()];
            }
            return "IMFileServer";
        }
        #endregion

        #region 文件上传下载文件大小
        /// <summary>
        /// 文件上传下载文件大小,  
        /// </summary>
        /// <returns></returns>
        public long ClientFileRelayRestriction()
        {
            // Shares its key with FileRelayRestriction, but the fallbacks differ: with no entry,
            // that method returns 5, while this one returns 2147483648.
            if (_diclist.ContainsKey("Client_FileRelayRestriction".ToLower()))
            {
                try
                {
                    int value = Convert.ToInt32(_diclist["Client_FileRelayRestriction".ToLower()]);
                    // The configured number is scaled by 1024 × 1024. The 1024L literal makes the
                    // product a long, so large inputs do not wrap: "100" gives 104857600, and
                    // "4096" gives 4294967296, which would overflow int.
                    return value * 1024L * 1024;
                }
                catch
                {
                    // The fallback 2147483648 equals 2048 × 1024 × 1024, the same result a
                    // configured "2048" would produce.
                    return 2147483648;
                }
            }
            else
            {
                return 2147483648;
            }
        }
        #endregion

        /// <summary>
        /// 获取单次中继文件允许的最大大小
        /// </summary>
        /// <returns></returns>
        public long GetDialogUploadFileSize()
        {
            // Unlike ClientFileRelayRestriction, the value is parsed as a long and returned
            // unscaled, so "2048" means 2048, not 2048 × 1024 × 1024.
            string key = "DIALOG_TFILESIZE".ToLower();
            if (_diclist.ContainsKey(key))
            {
                try
                {
                    return Convert.ToInt64(_diclist[key]);
                }
                catch (Exception ex)
                {
                    // This is the only accessor that logs a bad value. The exception goes to Loger
                    // and the shared 2147483648 fallback is returned; a missing key is not logged.
                    Loger.Error(ex);
                    return 2147483648;
                }
            }
            return 2147483648;
        }

        #region 获得公司logo
        /// <summary>
        /// 获得公司logo
        /// </summary>
        /// <returns></returns>
        public string CompanyLOGOServerUrl()
        {
            // Returns the full logo value; CompanyLOGOName derives its file name from the same
            // entry.
            if (_diclist.ContainsKey("Company_Logo".ToLower()))
            {
                return _diclist["Company_Logo".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获得公司logo名字
        /// </summary>
        /// <returns></returns>
        public string CompanyLOGOName()
        {
            // Uses the same key as CompanyLOGOServerUrl and keeps the text after the last '/'.
            // "img/brand/logo.png" gives "logo.png", a value without '/' is returned whole, and a
            // value ending in '/' yields "".
            if (_diclist.ContainsKey("Company_Logo".ToLower()))
            {
                string strV = _diclist["Company_Logo".ToLower()];
                int index = strV.LastIndexOf("/");
                if (index != -1)
                {
                    strV = strV.Substring(index + 1);
                }
                return strV;
            }
            return "";
        }
        #endregion

        #region 换肤颜色
        /// <summary>
        /// 换肤
        /// </summary>
        /// <returns></returns>
        public string CompanySkin()
        {
            if (_diclist.ContainsKey("Company_Skin".ToLower()))
            {
                string strV = _diclist["Company_Skin".ToLower()];
                // Empty and missing values both fall back to the same three comma-separated
                // numbers. A whitespace-only value is not caught by IsNullOrEmpty and is returned
                // as is.
                if (string.IsNullOrEmpty(strV))
                {
                    strV = "0, 184, 160";    
                }
                return strV;
            }
            return "0, 184, 160";
        }
        #endregion

        /// <summary>
        /// 越权聊天级别 1-5越权聊天，不限制
        /// </summary>
        /// <returns></returns>
        public int ChatLevelCross()
        {
            // Parse-or-default with 3 as the fallback; the parsed value is not clamped to the 1-5
            // range named in the summary.
            if (_diclist.ContainsKey("Chat_Level_Cross".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["Chat_Level_Cross".ToLower()]);
                }
                catch { return 3; }
            }
            return 3;
        }

        /// <summary>
        /// 管理员，编码员建群上线
        /// </summary>
        /// <returns></returns>
        public int GroupLimit()
        {
            // Fallback of 300 when the key is missing or the value does not parse as an int.
            if (_diclist.ContainsKey("GroupLimit".ToLower()))
            {
                try
                {
                    return Convert.ToInt32(_diclist["GroupLimit".ToLower()]);
                }
                catch { return 300; }
            }
            return 300;
        }

        /// <summary>
        /// 获取找回密码的校验地址
        /// </summary>
        /// <returns></returns>
        public string RiddleRecoverUrl()
        {
            // The recovery URL is read from the "pwd_recover_url" key.
            if (_diclist.ContainsKey("PWD_RECOVER_URL".ToLower()))
            {
                return _diclist["PWD_RECOVER_URL".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获取源码版标识
        /// </summary>
        /// <returns></returns>
        public string IsSign()
        {
            // Returns the raw flag string rather than a bool, so the caller decides which values
            // count as set.
            if (_diclist.ContainsKey("isSign".ToLower()))
            {
                return _diclist["isSign".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 通讯录页面 业务联系人页面
        /// </summary>
        /// <returns></returns>
        public string BusinessContactsURL()
        {
            // The page address is returned verbatim, with "" meaning not configured.
            if (_diclist.ContainsKey("BusinessContactsURL".ToLower()))
            {
                return _diclist["BusinessContactsURL".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 系统维护助手名称
        /// </summary>
        /// <returns></returns>
        public string MaintenanceAssistant()
        {
            // Returns the assistant name, or "" when none is configured.
            if (_diclist.ContainsKey("MaintenanceAssistant".ToLower()))
            {
                return _diclist["MaintenanceAssistant".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 字体颜色
        /// </summary>
        /// <returns></returns>
        public string FontColor()
        {
            // The colour text is passed through without validation.
            if (_diclist.ContainsKey("Font_Color".ToLower()))
            {
                return _diclist["Font_Color".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 公告
        /// </summary>
        /// <returns></returns>
        public string RecordNo()
        {
            if (_diclist.ContainsKey("RecordNo".ToLower()))
            {
                return _diclist["RecordNo".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 是否显示邮件邀请
        /// </summary>
        /// <returns></returns>
        public string IsShowMailInvite()
        {
            // Like IsSign, this flag is handed back as a raw string with "" for a missing key, and
            // no value is interpreted here.
            if (_diclist.ContainsKey("IsShowMailInvite".ToLower()))
            {
                return _diclist["IsShowMailInvite".ToLower()];
            }
            return "";
        }


        /// <summary>
        /// 合创圈切换到前台设值
        /// </summary>
        /// <returns></returns>
        public string PCOnlyActiveIM()
        {
            // Returned as a raw string; any comparison against expected values happens in the
            // caller.
            if (_diclist.ContainsKey("PC_Only_Active_IM".ToLower()))
            {
                return _diclist["PC_Only_Active_IM".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 发文件含有黑名单里的后缀文件将不允许发，还会弹出提示框提示
        /// </summary>
        private List<string> _sendFileBlackList;
        /// <summary>
        /// Built lazily on first read and then cached in _sendFileBlackList for the life of this
        /// object, so later edits to the dictionary are not reflected. The same list instance is
        /// returned every time, so changes a caller makes to it are seen by later callers.
        /// </summary>
        public List<string> SendFileBlackList
        {
            get
            {
                if (_sendFileBlackList == null)
                {
                    // The key is written directly in lowercase instead of through ToLower,
                    // matching the form the other lookups produce.
                    var key = "sendfileblacklist";
                    if (_diclist.ContainsKey(key))
                    {
                        var str = _diclist[key];
                        // A blank or whitespace-only value gives an empty list, as does a missing
                        // key, so this property never returns null.
                        if (string.IsNullOrWhiteSpace(str))
                        {
                            _sendFileBlackList = new List<string>();
                        }
                        else
                        {
                            // The value is split on '|', empty pieces are dropped, and each piece
                            // is lowercased but not trimmed. "EXE|bat||Cmd" gives exe, bat, cmd,
                            // while "exe| bat" keeps the leading space in " bat".
                            var items = str.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            _sendFileBlackList = items.Select(sendFileBlack => sendFileBlack.ToLower()).ToList();
                        }
                    }
                    else
                    {
                        _sendFileBlackList = new List<string>();
                    }
                }
                return _sendFileBlackList;
            }
        }

        #region 工作群，讨论组显示与否

        public bool IsWorkGroupDisplay
        {
            get
            {
                // Tries the upper-case key first and the lowercase key only when the upper-case
                // one is absent. If "MUC_ROOM_DISABLE" exists with any value other than "1", the
                // lowercase entry is never consulted.
                string key = "MUC_ROOM_DISABLE";
                string keyLower = key.ToLower();
                if (_diclist.ContainsKey(key))
                {
                    // Only "1" hides groups; any other value, or a missing key, leaves them
                    // displayed.
                    if (_diclist[key] == "1")
                    {
                        return false;
                    }
                }
                else if (_diclist.ContainsKey(keyLower))
                {
                    if (_diclist[keyLower] == "1")
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Reuses the work-group switch, so both kinds of group are shown or hidden together.
        /// </summary>
        public bool IsDiscussGroupDisplay
        {
            get
            {
                return IsWorkGroupDisplay;
            }
        }

        #endregion

        #region

        /// <summary>
        /// 名称带前缀
        /// </summary>
        public bool IsAttachHeader
        {
            get
            {
                // Uses the same two-step key lookup as IsWorkGroupDisplay with the result
                // inverted: only "1" under the first key found returns true.
                string key = "ORG_PROVIDER";
                string keyLower = key.ToLower();
                if (_diclist.ContainsKey(key))
                {
                    if (_diclist[key] == "1")
                    {
                        return true;
                    }
                }
                else if (_diclist.ContainsKey(keyLower))
                {
                    if (_diclist[keyLower] == "1")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 回退系统是否需要最新数据
        /// </summary>
        /// <returns></returns>
        public string NeedRollBack()
        {
            // Returned as a raw string with "" for a missing key. NeedDataRecovery below follows
            // the same pattern under its own key.
            if (_diclist.ContainsKey("NeedRollBack".ToLower()))
            {
                return _diclist["NeedRollBack".ToLower()];
            }
            return "";
        }


        /// <summary>
        /// 恢复出厂设置是否需要最新数据
        /// </summary>
        /// <returns></returns>
        public string NeedDataRecovery()
        {
            if (_diclist.ContainsKey("NeedDataRecovery".ToLower()))
            {
                return _diclist["NeedDataRecovery".ToLower()];
            }
            return "";
        }

        /// <summary>
        /// 获取音视频最多和人数
        /// </summary>
        /// <returns></returns>
        public int GetMaxJoinedMemeberCount()
        {
            int result = 0;
            // The key "av.roomlimit" is used as written, without ToLower. int.TryParse sets result
            // to 0 on failure, so a missing key, "abc" or an out-of-range number all give 0.
            if (_diclist.ContainsKey("av.roomlimit"))
            {
                int.TryParse(_diclist["av.roomlimit"], out result);
            }
            return result;
        }

        /// <summary>
        /// 获取视频是否开启企业桥
        /// enable 标识配置管理器中 组网模块中是否开启所有业务
        /// </summary>
        /// <returns></returns>
        public bool GetMultiAVEnterprisesSwitch()
        {
            bool result = false;
            // bool.TryParse ignores letter case and surrounding whitespace, so "True" or " TRUE "
            // enable this. "1" or "yes" fail to parse and leave result false.
            if (_diclist.ContainsKey("av.interconnection"))
            {
                bool.TryParse(_diclist["av.interconnection"], out result);
            }
            return result;
        }

        /// <summary>
        /// Returns the path stored under "fontdownloadpath", or "" when the key is absent.
        /// </summary>
        public string GetFontDownLoadPath()
        {
            string key = "FontDownLoadPath".ToLower();
            if (_diclist.ContainsKey(key))
            {
                return _diclist[key];
            }
            return "";
        }

        /// <summary>
        /// 待办中心，二维码登录服务器地址
        /// </summary>
        /// <returns></returns>
        public string QuickMarkLoginServerUrl()
        {
            // The server address is returned verbatim, with "" meaning not configured.
            string key = "QuickMarkLoginServerUrl".ToLower();
            if (_diclist.ContainsKey(key))
            {
                return _diclist[key];
            }
            return "";
        }

        /// <summary>
        /// 根据工号查询密保问题
        /// </summary>
        /// <returns></returns>
        public string QuickMarkQueryRiddleByCN()
        {
            // Returns the stored string only and performs no query itself; "" means the setting is
            // absent.
            string key = "QuickMarkQueryRiddleByCN".ToLower();
            if (_diclist.ContainsKey(key))
            {
                return _diclist[key];
            }
            return "";
        }


        /// <summary>
        /// 在公司网条件下，是否弹出授权扫码登录框
        /// </summary>
        /// <returns></returns>
        public bool QrCodeAuthorizationLogin()
        {
            string key = "QRCODE_AUTHORIZATION_LOGIN".ToLower();
            if (_diclist.ContainsKey(key))
            {
                bool flag = false;
                // The stored value is lowercased before comparison, so "true" in any letter case
                // enables the prompt. AccountEnable, by contrast, needs exact lowercase.
                if (_diclist[key].ToLower() == "true")
                {
                    flag = true;
                }
                return flag;
            }
            return false;
        }

        /// <summary>
        /// 是否开启登录后台的扫码登录功能
        /// </summary>
        /// <returns></returns>
        public bool QrcodeScanQrServer()
        {
            string key = "QRCODE_SCANQR_SERVER".ToLower();
            if (_diclist.ContainsKey(key))
            {
                bool flag = false;
                // This compares against "ralderia" in any letter case; every other value gives
                // false.
                if (_diclist[key].ToLower() == "ralderia")
                {
                    flag = true;
                }
                return flag;
            }
            return false;
        }

        /// <summary>
        /// 工作台收起开关
        /// </summary>
        /// <returns></returns>
        public bool WorkbenchCollapse()
        {
            string key = "WorkbenchCollapseSwitch".ToLower();
            if (_diclist.ContainsKey(key))
            {
                string value = _diclist[key];
                // IsNullOrWhiteSpace guards the ToLower call, so a null or blank value gives false
                // instead of throwing; after that, "true" matches in any letter case.
                if (!string.IsNullOrWhiteSpace(value) && value.ToLower() == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same two-step lookup as IsAttachHeader: the exact key first, then its lowercase form,
        /// with true only for "1".
        /// </summary>
        public bool Winsocket_Repair
        {
            get
            {
                string key = "Winsocket_Repair";
                string keyLower = key.ToLower();
                if (_diclist.ContainsKey(key))
                {
                    if (_diclist[key] == "1")
                    {
                        return true;
                    }
                }
                else if (_diclist.ContainsKey(keyLower))
                {
                    if (_diclist[keyLower] == "1")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 是否显示客服
        /// </summary>
        /// <returns></returns>
        public bool ShowPortalCustomerService()
        {
            string key = "ShowPortalCustomerService".ToLower();
            if (_diclist.ContainsKey(key))
            {
                string value = _diclist[key];
                // Same guarded, case-insensitive "true" check as WorkbenchCollapse.
                if (!string.IsNullOrWhiteSpace(value) && value.ToLower() == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 统一认证
        /// </summary>
        /// <returns></returns>
        public bool OpenUnifiedCertification()
        {
            string key = "OpenUnifiedCertification".ToLower();
            if (_diclist.ContainsKey(key))
            {
                string value = _diclist[key];
                // Same guarded, case-insensitive "true" check as WorkbenchCollapse and
                // ShowPortalCustomerService.
                if (!string.IsNullOrWhiteSpace(value) && value.ToLower() == "true")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 账户是否开启
        /// </summary>
        /// <returns></returns>
        public bool AccountEnable()
        {
            try
            {
                if (_diclist.ContainsKey("ACCOUNT_ENABLE".ToLower()))
                {
                    // The comparison is case-sensitive, so only "true" enables the account; "True"
                    // or "1" give false. Any exception while reading is caught and reported as
                    // false.
                    return _diclist["ACCOUNT_ENABLE".ToLower()] == "true";
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 软加固
        /// </summary>
        /// <returns></returns>
        public bool IsSafeMode()
        {
            try
            {
                if (_diclist.ContainsKey("SECURITY_CONTROL".ToLower()))
                {
                    // Only the exact string "1" turns the mode on; anything else, or a missing
                    // key, gives false.
                    return _diclist["SECURITY_CONTROL".ToLower()] == "1";
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// RaldeRiaAssistant
        /// </summary>
        /// <returns></returns>
        public string RaldeRiaAssistant()
        {
            try
            {
                if (_diclist.ContainsKey("RaldeRiaAssistant".ToLower()))
                {
                    // Returns the stored string, or "" for a missing key. The catch also maps any
                    // exception to "".
                    return _diclist["RaldeRiaAssistant".ToLower()];
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 集成群别名
        /// </summary>
        /// <returns></returns>
        public string RaldeRiaBusinessConsult()
        {
            try
            {
                if (_diclist.ContainsKey("RaldeRiaBusinessConsult".ToLower()))
                {
                    // Same raw-string pattern as RaldeRiaAssistant, read from its own key.
                    return _diclist["RaldeRiaBusinessConsult".ToLower()];
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// RaldeRiaAssistantEnable
        /// </summary>
        /// <returns></returns>
        public bool RaldeRiaAssistantEnable()
        {
            try
            {
                if (_diclist.ContainsKey("RaldeRiaAssistantEnable".ToLower()))
                {
                    // Only the exact lowercase "true" enables this, as in AccountEnable.
                    return _diclist["RaldeRiaAssistantEnable".ToLower()] == "true";
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DeviceBindEnable
        /// </summary>
        /// <returns></returns>
        public bool DeviceBindEnable()
        {
            try
            {
                if (_diclist.ContainsKey("DeviceBindEnablePC".ToLower()))
                {
                    // The key read is "devicebindenablepc", which carries a suffix that the method
                    // name lacks.
                    return _diclist["DeviceBindEnablePC".ToLower()] == "true";
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// WorkbenchEnable
        /// </summary>
        /// <returns></returns>
        public bool WorkbenchEnable()
        {
            try
            {
                if (_diclist.ContainsKey("WorkbenchEnable".ToLower()))
                {
                    var val = _diclist["WorkbenchEnable".ToLower()];
                    if (!string.IsNullOrEmpty(val))
                    {
                        // The value is parsed as JSON into a dynamic object, and the result is
                        // true only when that object is non-null and its CSharp member evaluates
                        // to true. Any exception from parsing or from evaluating the dynamic
                        // member is caught below and gives false.
                        dynamic jsonObj = Common.Json.Json.DynamicParse(val);
                        if (jsonObj != null && jsonObj.CSharp)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// tcp发文件开关
        /// </summary>
        /// <returns></returns>
        public bool TcpSendFileEnable()
        {
            try
            {
                if (_diclist.ContainsKey("TcpSendFileEnable".ToLower()))
                {
                    // Only the exact lowercase "true" enables TCP sending; other spellings give
                    // false.
                    return _diclist["TcpSendFileEnable".ToLower()] == "true";
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 配置客服号的后缀,sphere需校验
        /// </summary>
        /// <returns></returns>
        public string CustomerServiceSuffix()
        {
            try
            {
                if (_diclist.ContainsKey("CustomerServiceSuffix".ToLower()))
                {
                    // No validation happens here; the raw suffix is returned, or "" when the key
                    // is absent or reading it throws.
                    return _diclist["CustomerServiceSuffix".ToLower()];
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
