using System;
using System.Collections.Generic;
using System.Linq;
using Utilities.Lib.Base.NLog;

namespace IMPP.Common
{
    /// <summary>
    /// 用户详细信息管理：按jid从认证服务(ElveRexService.queryUserInfo、allUserByIds)取用户信息，
    /// 取到的信息按裸jid缓存在内存中
    /// </summary>
    public static class UserInfoManager
    {
        /// <summary>
        /// 用户信息缓存，键为裸jid
        /// </summary>
        private static readonly Dictionary<string, UserInfo> _userInfoCache = new Dictionary<string, UserInfo>(StringComparer.OrdinalIgnoreCase);

        private static readonly object _locker = new object();

        private static string BareJid(string jid)
        {
            int slash = jid.IndexOf('/');
            return (slash >= 0 ? jid.Substring(0, slash) : jid).Trim();
        }

        /// <summary>
        /// 返回用户详细信息，缓存中有则直接返回
        /// </summary>
        public static UserInfo getUserInfo(string jid)
        {
            return getUserInfo(jid, true);
        }

        /// <summary>
        /// 返回用户详细信息
        /// </summary>
        /// <param name="jid">用户jid</param>
        /// <param name="isCache">true 缓存中有则直接返回；false 每次从服务获取最新的并更新缓存</param>
        /// <returns>取不到（jid为空、服务返回空或出错）时为 null</returns>
        public static UserInfo getUserInfo(string jid, bool isCache)
        {
            if (string.IsNullOrWhiteSpace(jid))
            {
                Loger.Error("getUserInfo参数jid为空值");
                return null;
            }
            string key = BareJid(jid);
            if (isCache)
            {
                UserInfo cached = GetUserInfoCache(key);
                if (cached != null)
                {
                    return cached;
                }
            }
            try
            {
                UserInfoDTO dto = ServiceManager.webService.queryUserInfo(key);
                if (dto == null)
                {
                    Loger.Error("queryUserInfo服务返回null，参数jid：" + key);
                    return null;
                }
                UserInfo user = new UserInfo(dto);
                AddCache(key, user);
                return user;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取一批用户的信息，缓存中没有的一次从服务获取（停用的用户 enable 为 "0" 不返回）
        /// </summary>
        public static List<UserInfo> GetUserInfoList(List<string> jids)
        {
            return GetUserInfoList(null, jids);
        }

        /// <summary>
        /// 获取一批用户的信息，缓存中没有的一次从服务获取（停用的用户 enable 为 "0" 不返回）
        /// </summary>
        /// <param name="companyId">组织机构编号</param>
        /// <param name="jids">用户jid</param>
        public static List<UserInfo> GetUserInfoList(string companyId, List<string> jids)
        {
            List<UserInfo> results = new List<UserInfo>();
            if (jids == null || jids.Count == 0)
            {
                return results;
            }
            List<string> queryJids = new List<string>();
            foreach (string jid in jids)
            {
                if (string.IsNullOrWhiteSpace(jid))
                {
                    continue;
                }
                string key = BareJid(jid);
                UserInfo cached = GetUserInfoCache(key);
                if (cached != null)
                {
                    results.Add(cached);
                }
                else if (!queryJids.Contains(key, StringComparer.OrdinalIgnoreCase))
                {
                    queryJids.Add(key);
                }
            }
            if (queryJids.Count == 0)
            {
                return results;
            }
            UserInfoDTO[] dtos = ServiceManager.webService.allUserByIds(companyId, string.Join(",", queryJids.ToArray()));
            if (dtos != null)
            {
                foreach (UserInfoDTO dto in dtos.Where(d => d != null && d.enable != "0"))
                {
                    UserInfo user = new UserInfo(dto);
                    AddCache(user.Jid, user);
                    results.Add(user);
                }
            }
            return results;
        }

        /// <summary>
        /// 从缓存中获取用户信息，没有则为 null
        /// </summary>
        public static UserInfo GetUserInfoCache(string jid)
        {
            if (string.IsNullOrWhiteSpace(jid))
            {
                return null;
            }
            lock (_locker)
            {
                UserInfo user;
                return _userInfoCache.TryGetValue(BareJid(jid), out user) ? user : null;
            }
        }

        /// <summary>
        /// 更新缓存中的用户信息
        /// </summary>
        public static void UpdateUserInfoCache(UserInfo userInfo)
        {
            AddCache(userInfo.Jid, userInfo);
        }

        /// <summary>
        /// 已取得信息的联系人列表（缓存中的全部用户）
        /// </summary>
        public static List<UserInfo> GetRosterList()
        {
            lock (_locker)
            {
                return _userInfoCache.Values.ToList();
            }
        }

        private static void AddCache(string jid, UserInfo user)
        {
            if (string.IsNullOrWhiteSpace(jid) || user == null)
            {
                return;
            }
            lock (_locker)
            {
                _userInfoCache[BareJid(jid)] = user;
            }
        }
    }
}
