/*
 * Gives the client one place to read user and group records through process-wide caches. It falls
 * back to web-service calls when an entry is missing or a fresh copy is requested. User lookups go
 * through UserInfoCache and group lookups through MucInfoCache, and each successful remote fetch
 * is written back so later cached reads can hit. Single lookups log failures and return null,
 * while the batch user lookup rethrows. SetCache and CreatePolicy wrap MemoryCache.Default for any
 * keyed value that has an expiration policy.
 */
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Framework.Configuration;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 内存缓存静态助手类
    /// </summary>
    public static class MemoryCacheHelper
    {
        /// <summary>
        /// 锁对象
        /// </summary>
        private static readonly object _Locker = new object();

        /// <summary>
        /// 返回用户详细信息(实时接口调用获取用户详细信息)
        /// </summary>
        /// <param name="jid">用户jid</param>
        /// <param name="isCache">是否缓存 true 如果缓存中有值，直接从缓存中取出来，并刷新缓存时间 
        ///                                false 每次都获取最新实时的.</param>
        /// <returns></returns>
        public static UserInfo GetUserInfo(string jid, bool isCache)
        {
            // A blank jid is rejected before any cache or service access; the caller gets null and
            // the failure appears only in the log.
            if (string.IsNullOrWhiteSpace(jid))
            {
                Loger.Error("GetUserInfo参数jid为空值，参数jid：" + jid);
                return null;
            }

            UserInfo user = null;

            //是否缓存，直接从本地缓存中取出来
            if (isCache)
            {
                // With isCache true a cache hit returns at once and no service call is made; a
                // miss falls through to the remote query exactly as isCache false does.
                user = UserInfoCache.GetInstance().GetCacheObject(jid);
                if (user != null)
                {
                    return user;
                }
            }

            // Any exception from the query or the UserInfo conversion is logged and becomes a null
            // result, so callers cannot tell a failed call from an unknown user.
            try
            {
                //根据jid获取用户详细信息
                UserInfoDTO result = UtilsPweb.QueryUserInfo(jid);

                if (result != null)
                {
                    user = new UserInfo(result);
                    // Only a non-null service result is cached, so a miss is not remembered and is
                    // queried again on the next call.
                    UserInfoCache.GetInstance().AddCache(jid, user);
                }
                else
                {
                    Loger.Error("queryUserInfo服务返回null，参数jid：" + jid);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                user = null;
            }

            return user;
        }

        /// <summary>
        /// 重新返回用户详细信息(从本地缓存取出最新的用户信息)
        /// </summary>
        /// <param name="oldUserInfo">旧用户详细信息</param>
        /// <returns></returns>
        public static UserInfo GetUserInfoAnew(UserInfo oldUserInfo)
        {
            // Passing false forces a remote query even when the jid is already cached, and the
            // fetched result goes back through AddCache; oldUserInfo must not be null.
            return GetUserInfo(oldUserInfo.Jid, false);
        }

        /// <summary>
        /// 从缓存中获取用户信息
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static UserInfo GetUserInfoCache(string jid)
        {
            // Unlike GetUserInfo, this never calls the service and logs nothing; a miss is simply
            // null.
            if (string.IsNullOrWhiteSpace(jid))
            {
                return null;
            }
            //直接从位于内存中的缓存中取出来
            return UserInfoCache.GetInstance().GetCacheObject(jid);
        }

        /// <summary>
        /// 获取UserInfo列表
        /// </summary>
        /// <param name="companyId">公司Id</param>
        /// <param name="jids">jids(arr)类型为字符串数组</param>
        /// <returns></returns>
        public static List<UserInfo> GetUserInfoList(string companyId, List<string> jids)
        {
            // Missing or empty input returns null rather than an empty list, so callers must check
            // for null.
            if (string.IsNullOrWhiteSpace(companyId) || jids == null || jids.Count == 0)
            {
                return null;
            }

            List<UserInfo> results = new List<UserInfo>();

            //要查询的JIDS
            var queryJids = new StringBuilder();

            // Splits the jids into cache hits, added to results at once, and misses, joined with
            // commas for one batch query. For jids a, b, c with only b cached, results starts as
            // [b] and queryJids becomes "a,c". Hits therefore come before fetched users, not in
            // input order.
            foreach (string item in jids)
            {
                UserInfo user = UserInfoCache.GetInstance().GetCacheObject(item);
                if (user == null)
                {
                    if (!string.IsNullOrWhiteSpace(queryJids.ToString()))
                    {
                        queryJids.Append(',');
                    }

                    queryJids.Append(item);
                }
                else
                {
                    results.Add(user);
                }
            }

            try
            {
                // Without a web service, or when every jid was cached, no call is made and only
                // the cached users are returned.
                if (ServiceManager.webService != null && queryJids.Length > 0)
                {
                    Loger.Debug("MemoryCacheHelper", "WebLogic地址：" + ServiceManager.webService.Url);

                    Loger.Debug("MemoryCacheHelper", "组织机构编号：" + companyId + " --- 要获取Jid:" + queryJids.ToString());

                    var userInfoDTOArray = UtilsPweb.AllUserByIds(queryJids.ToString());
                    //用户启用标识enable过滤 0禁用  1启用  
                    if (userInfoDTOArray != null)
                    {
                        // Users whose enable flag is "0" are dropped, so they are neither cached
                        // nor returned, and the result can be shorter than the jid list.
                        userInfoDTOArray = userInfoDTOArray.Where(c => c.enable != "0").ToArray();
                    }

                    var count = "null";
                    if (userInfoDTOArray != null)
                    {
                        count = userInfoDTOArray.Length.ToString();
                    }
                    Loger.Debug("MemoryCacheHelper", "组织机构编号：" + companyId + " --- 调用WebService接口后返回数量:" + count + "\r\n\r\n\r\n");

                    if (userInfoDTOArray != null && userInfoDTOArray.Length > 0)
                    {
                        foreach (UserInfoDTO item in userInfoDTOArray)
                        {
                            UserInfo user = new UserInfo(item);
                            // Fetched users are cached under the Jid on the returned entity, not
                            // under the requested string.
                            UserInfoCache.GetInstance().AddCache(user.Jid, user);
                            results.Add(user);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike GetUserInfo, failures here are not swallowed: the company id and queried
                // jids are appended to the exception's Source and the exception is thrown on to
                // the caller.
                ex.Source = ex.Source + "\r\nCompanyId:" + companyId;
                ex.Source = ex.Source + "\r\nJids:" + queryJids.ToString();
                throw ex;
            }

            return results;
        }

        /// <summary>
        /// 更新用户信息缓存(外部调用可用此方法)
        /// </summary>
        /// <param name="userInfo">用户详细信息 UserInfo实体</param>
        public static void UpdateUserInfoCache(UserInfo userInfo)
        {
            // Delegates to UpdateCache keyed by the entity's own Jid; userInfo must not be null.
            UserInfoCache.GetInstance().UpdateCache(userInfo.Jid, userInfo);
        }

        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <typeparam name="T">缓存对象的类型</typeparam>
        /// <param name="key">缓存键值</param>
        /// <param name="value">缓存对象</param>
        /// <param name="slidingExpiration">滑动过期时间，设置该值之后对一段时期之内没有使用过的Cache进行回收</param>
        /// <param name="absoluteExpiration">绝对过期时间，设置该值之后在经历一段指定的时期之后对Cache进行回收</param>
        /// <returns>返回当前的缓存对象</returns>
        public static T SetCache<T>(string key, T value, TimeSpan? slidingExpiration = null, DateTime? absoluteExpiration = null)
        {
            // A blank key or a null value stores nothing and returns default(T).
            if (string.IsNullOrWhiteSpace(key) || value == null)
            {
                return default(T);
            }

            // At least one expiration must be given; with neither, nothing is stored, so this
            // helper never creates an entry that does not expire.
            if ((slidingExpiration == null) && (absoluteExpiration == null))
            {
                return default(T);
            }

            // Removing and then adding under the lock replaces any existing entry and its old
            // policy. Because the key was just removed, the null check passes whenever every
            // writer goes through this method.
            lock (_Locker)
            {
                MemoryCache.Default.Remove(key);

                if (MemoryCache.Default[key] == null)
                {
                    var item = new CacheItem(key, value);
                    CacheItemPolicy policy = CreatePolicy(slidingExpiration, absoluteExpiration);

                    MemoryCache.Default.Add(item, policy);
                }
            }

            // The value is read back from the cache after the lock has been released.
            return (T)MemoryCache.Default[key];
        }

        /// <summary>
        /// 获取某工作组或讨论组的信息
        /// </summary>
        /// <param name="jid">群组中的jid</param>
        /// <param name="isCache">是否缓存 true 如果缓存中有值，直接从缓存中取出来，并刷新缓存时间
        ///                                false 每次都获取最新实时的.</param>
        /// <returns></returns>
        public static MucInfoDTO GetMucInfo(string jid, bool isCache)
        {
            // Same contract as GetUserInfo: a blank jid is logged and returns null.
            if (string.IsNullOrWhiteSpace(jid))
            {
                Loger.Error("GetMucInfo参数jid为空值，参数jid：" + jid);
                return null;
            }

            MucInfoDTO info = null;

            //是否缓存，直接从本地缓存中取出来
            if (isCache)
            {
                // A cache hit returns without contacting the group service.
                info = MucInfoCache.GetInstance().GetCacheObject(jid);
                if (info != null)
                {
                    return info;
                }
            }

            try
            {
                //根据jid获取讨论组信息
                MucInforDTO mucInfo = ServiceManager.MUCWService.queryMucInforByJID(jid);

                // The service's MucInforDTO is converted to MucInfoDTO before caching; if the
                // conversion gives null, that is logged and nothing is cached.
                MucInfoDTO newMucInfo = WorkGroupExtendManager.GetInstance().ConvertOldType(mucInfo);
                if (newMucInfo != null)
                {
                    MucInfoCache.GetInstance().AddCache(jid, newMucInfo);
                    info = newMucInfo;
                }
                else
                {
                    Loger.Error("queryMucInforByJID服务返回null，参数jid：" + jid);
                }
            }
            catch (Exception ex)
            {
                // Errors from the service call or the conversion are logged and yield null.
                Loger.Error(ex);
                info = null;
            }

            return info;
        }

        /// <summary>
        /// 创建缓存项的策略
        /// </summary>
        /// <param name="slidingExpiration">滑动过期时间，设置该值之后对一段时期之内没有使用过的Cache进行回收</param>
        /// <param name="absoluteExpiration">绝对过期时间，设置该值之后在经历一段指定的时期之后对Cache进行回收</param>
        /// <returns>返回当前缓存项的策略</returns>
        private static CacheItemPolicy CreatePolicy(TimeSpan? slidingExpiration, DateTime? absoluteExpiration)
        {
            var policy = new CacheItemPolicy();

            // Absolute expiration takes precedence, so when both are supplied only the absolute
            // time is set; MemoryCache does not accept a policy that carries both.
            if (absoluteExpiration != null)
            {
                policy.AbsoluteExpiration = absoluteExpiration.Value;
            }
            else if (slidingExpiration != null)
            {
                policy.SlidingExpiration = slidingExpiration.Value;
            }

            policy.Priority = CacheItemPriority.Default;

            return policy;
        }
    }
}
