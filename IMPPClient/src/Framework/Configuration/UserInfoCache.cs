/*
 * Caches UserInfo objects by JID for an hour and refreshes expired entries lazily from the web
 * service. Each AddCache starts a one-hour countdown that a one-second timer decrements. When a
 * countdown reaches zero, the JID moves to a wait list, but the stale object stays readable. A
 * later GetCacheObject for that JID queues it; a background thread started by the constructor
 * drains the queue, calls UtilsPweb.QueryUserInfo and stores the result through AddCache, which
 * restarts the countdown. asyncLock guards the shared collections.
 */
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.Framework.Utils;
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace IMPP.Client.Framework.Configuration
{
    public class UserInfoCache
    {
        /// <summary>
        /// Cache To Store All Client Data
        /// </summary>
        private Dictionary<string, UserInfo> _objectDictionary = new Dictionary<string, UserInfo>();
        /// <summary>
        /// A Dictionary To Control Client Data Cache Time
        /// </summary>
        private Dictionary<string, TimeSpan> _timeDictionary = new Dictionary<string, TimeSpan>();
        /// <summary>
        /// Buffer To Store Client Jid , Which To Be Checked When Do getting
        /// </summary>
        private Queue<string> _getQueue = new Queue<string>();
        /// <summary>
        /// List Of Client Jid , Which To Be Updated When Get Timeout
        /// </summary>
        private List<string> _waitRequestList = new List<string>();
        /// <summary>
        /// A Timer To Control Cache Lifetime
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();

        /// <summary>
        /// Each entry lives for 3600 timer ticks, since the timer fires every 1000 ms and subtracts
        /// one second per tick.
        /// </summary>
        private TimeSpan _cacheTimeSpan = new TimeSpan(1, 0, 0);

        private bool _isApplicationExit = false;

        /// <summary>
        /// Private, so instances come only through GetInstance. Construction also starts the worker
        /// thread, which runs until the application exits.
        /// </summary>
        private UserInfoCache()
        {
            _timer.Interval = 1000;
            _timer.Elapsed += _timer_Elapsed;
            Application.ApplicationExit += Application_ApplicationExit;

            Thread thread = new Thread(RequestWebSerivce);
            thread.Start();
        }

        private object asyncLock = new object();

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (asyncLock)
            {
                List<string> keyList = new List<string>();
                keyList.AddRange(_timeDictionary.Keys);

                foreach (string key in keyList)
                {
                    // A fresh entry at 01:00:00 reaches exactly 00:00:00 after 3600 ticks. The
                    // equality test works because every countdown starts at whole seconds and
                    // drops by exactly one second.
                    _timeDictionary[key] = _timeDictionary[key].Add(new TimeSpan(0, 0, -1));
                    if (_timeDictionary[key] == new TimeSpan(0, 0, 0))
                    {
                        // The object stays in _objectDictionary; only its countdown is dropped,
                        // and the JID waits for a refresh.
                        _timeDictionary.Remove(key);
                        if (!_waitRequestList.Contains(key))
                        {
                            _waitRequestList.Add(key);
                        }
                    }
                }

                // Turns the timer off when nothing is cached; AddCache turns it back on.
                if (_objectDictionary.Count == 0)
                {
                    _timer.Enabled = false;
                }
            }
        }

        private void RequestWebSerivce()
        {
            do
            {
                // When the queue is empty, the loop sleeps 1 ms instead of spinning.
                if (_getQueue.Count > 0)
                {
                    string jid;
                    bool isWaiting;
                    lock (asyncLock)
                    {
                        jid = _getQueue.Dequeue();
                        // JIDs that are no longer waiting, for example ones already refreshed, are
                        // dequeued and dropped without a request.
                        isWaiting = _waitRequestList.Contains(jid);
                    }

                    if (isWaiting)
                    {
                        try
                        {
                            UserInfoDTO userInfoDTO = UtilsPweb.QueryUserInfo(jid);
                            // The reply is stored only when it carries a JID that is already
                            // cached, so unknown JIDs never enter the cache from here.
                            if (userInfoDTO != null && !string.IsNullOrEmpty(userInfoDTO.jid) && _objectDictionary.Keys.Contains(userInfoDTO.jid))
                            {
                                UserInfo userInfo = new UserInfo(userInfoDTO);
                                lock (asyncLock)
                                {
                                    // The JID leaves the wait list before AddCache resets its
                                    // countdown, so the next expiry adds it back.
                                    _waitRequestList.Remove(userInfo.Jid);
                                }
                                AddCache(userInfo.Jid, userInfo);
                            }
                        }
                        catch (Exception ex)
                        {
                            Loger.Error(ex);
                        }
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
            } while (!_isApplicationExit);
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The worker loop ends after its current iteration.
            _isApplicationExit = true;
        }

        private static UserInfoCache _instance;
        public static UserInfoCache GetInstance()
        {
            if (_instance == null)
            {
                _instance = new UserInfoCache();
            }
            return _instance;
        }

        public void AddCache(string cacheKey, IMPP.Common.UserInfo cacheObject)
        {
            // Null or empty keys and null objects are ignored.
            if (string.IsNullOrEmpty(cacheKey) || cacheObject == null)
            {
                return;
            }
            lock (asyncLock)
            {
                if (!_objectDictionary.Keys.Contains(cacheKey))
                {
                    _objectDictionary.Add(cacheKey, cacheObject);
                }
                else
                {
                    _objectDictionary[cacheKey] = cacheObject;
                }
                // By now the key is in _objectDictionary, so the else branch runs, and the indexer
                // assignment adds the countdown if absent or resets it to one hour.
                if (!_objectDictionary.Keys.Contains(cacheKey))
                {
                    _timeDictionary.Add(cacheKey, _cacheTimeSpan);
                }
                else
                {
                    _timeDictionary[cacheKey] = _cacheTimeSpan;
                }
                if (!_timer.Enabled)
                {
                    _timer.Enabled = true;
                }
            }
        }

        public void UpdateCache(string cacheKey, IMPP.Common.UserInfo cacheObject)
        {
            // Unknown keys are ignored; only existing entries are replaced and get a fresh hour.
            if (_objectDictionary.Keys.Contains(cacheKey))
            {
                lock (asyncLock)
                {
                    _objectDictionary[cacheKey] = cacheObject;
                    _timeDictionary[cacheKey] = _cacheTimeSpan;
                }
            }
        }

        public UserInfo GetCacheObject(string cacheKey)
        {
            if (_objectDictionary.Keys.Contains(cacheKey))
            {
                lock (asyncLock)
                {
                    // A refresh is queued only for expired entries that aren't already queued, and
                    // the current, possibly stale, object is still returned at once.
                    if (_waitRequestList.Contains(cacheKey) && !_getQueue.Contains(cacheKey))
                    {
                        _getQueue.Enqueue(cacheKey);
                    }
                }
                return _objectDictionary[cacheKey];
            }
            else
            {
                // Null for keys that were never cached.
                return null;
            }
        }
    }
}
