/*
 * Keeps group information in memory keyed by group JID, each entry with a one-hour countdown. A
 * one-second timer counts every entry down; at zero the key is marked as waiting, and the next
 * read of that key queues it for a refresh. A separate thread polls the queue, fetches fresh data
 * from the MUC web service and stores it through AddCache, which restarts the countdown. Reads
 * return the cached object at once, even when it has expired. The shared collections are changed
 * under asyncLock.
 */
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Common;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace IMPP.Client.Business.VirtualGroup
{
    /// <summary>
    /// 单例群组缓存管理
    /// </summary>
    public class MucInfoCache
    {
        private Dictionary<string, MucInfoDTO> _objectDictionary = new Dictionary<string, MucInfoDTO>();
        /// <summary>
        /// Remaining lifetime per key; the entry is removed once it reaches zero.
        /// </summary>
        private Dictionary<string, System.TimeSpan> _timeDictionary = new Dictionary<string, System.TimeSpan>();
        /// <summary>
        /// Keys handed to the worker thread; a key is never enqueued while it is already in the
        /// queue.
        /// </summary>
        private Queue<string> _getQueue = new Queue<string>();
        /// <summary>
        /// Keys whose lifetime ran out and that still need a refresh; a key leaves this list only
        /// after a successful fetch.
        /// </summary>
        private List<string> _waitRequestList = new List<string>();
        private System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Lifetime set on each add or update: one hour, which takes 3600 timer ticks to reach
        /// zero.
        /// </summary>
        System.TimeSpan _cacheTimeSpan = new System.TimeSpan(1, 0, 0);
        private object asyncLock = new object();

        static MucInfoCache _instance;
        bool _isApplicationExit = false;
        private MucInfoCache()
        {
            _timer.Interval = 1000;
            _timer.Elapsed += _timer_Elapsed;
            Application.ApplicationExit += Application_ApplicationExit;
            //开启缓存数据发送请求线程
            var thread = new System.Threading.Thread(RequestWebSerivce);
            thread.Start();
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static MucInfoCache GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MucInfoCache();
            }
            return _instance;
        }

        public void AddCache(string cacheKey, MucInfoDTO cacheObject)
        {
            if (string.IsNullOrEmpty(cacheKey)
                || cacheObject == null)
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
                if (!_objectDictionary.Keys.Contains(cacheKey))
                {
                    _timeDictionary.Add(cacheKey, _cacheTimeSpan);
                }
                else
                {
                    // Adding or updating leaves the key's countdown at a full hour and restarts
                    // the timer if it was stopped.
                    _timeDictionary[cacheKey] = _cacheTimeSpan;
                }
                if (!_timer.Enabled)
                {
                    _timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Replaces only an existing entry and resets its countdown; unknown keys are ignored.
        /// </summary>
        public void UpdateCache(string cacheKey, MucInfoDTO cacheObject)
        {
            if (_objectDictionary.Keys.Contains(cacheKey))
            {
                lock (asyncLock)
                {
                    _objectDictionary[cacheKey] = cacheObject;
                    _timeDictionary[cacheKey] = _cacheTimeSpan;
                }
            }
        }

        public MucInfoDTO GetCacheObject(string cacheKey)
        {
            if (_objectDictionary.Keys.Contains(cacheKey))
            {
                lock (asyncLock)
                {
                    // An expired key is queued on read until the worker refreshes it; further
                    // reads while it sits in the queue add nothing.
                    if (_waitRequestList.Contains(cacheKey)
                            && !_getQueue.Contains(cacheKey))
                    {
                        _getQueue.Enqueue(cacheKey);
                    }
                }
                // Returns the current object, possibly expired, without waiting for the refresh.
                return _objectDictionary[cacheKey];
            }
            else
            {
                return null;
            }
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (asyncLock)
            {

                List<string> keys = new List<string>();
                keys.AddRange(_timeDictionary.Keys);
                foreach (string key in keys)
                {
                    // Each tick subtracts one second; after 3600 ticks the countdown is zero, so
                    // it is dropped and the key joins the waiting list.
                    _timeDictionary[key] = _timeDictionary[key].Add(new System.TimeSpan(0, 0, -1));
                    if (_timeDictionary[key] == new System.TimeSpan(0, 0, 0))
                    {
                        _timeDictionary.Remove(key);
                        if (!_waitRequestList.Contains(key))
                        {
                            _waitRequestList.Add(key);
                        }
                    }
                }
                // The timer stops only when no objects are cached; AddCache starts it again.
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
                string jid = null;
                bool waiting = false;
                lock (asyncLock)
                {
                    if (_getQueue.Count > 0)
                    {
                        jid = _getQueue.Dequeue();
                        // Checked again at dequeue time so a key that is no longer waiting is
                        // skipped.
                        waiting = _waitRequestList.Contains(jid);
                    }
                }
                if (jid != null)
                {
                    if (waiting)
                    {
                        try
                        {
                            var oldInfo = ServiceManager.MUCWService.queryMucInforByJID(jid);
                            var info = WorkGroupExtendManager.GetInstance().ConvertOldType(oldInfo);
                            // Stored only if the key is still cached; on a null result or an
                            // exception the key stays waiting and a later read queues it again.
                            if (info != null && _objectDictionary.Keys.Contains(jid))
                            {
                                lock (asyncLock)
                                {
                                    _waitRequestList.Remove(jid);
                                }
                                // AddCache takes the lock again and resets the countdown to one
                                // hour.
                                AddCache(jid, info);
                            }
                        }
                        catch (System.Exception excp)
                        {
                            Utilities.Lib.Base.NLog.Loger.Error(excp);
                        }
                    }
                }
                else
                {
                    // With nothing queued the loop sleeps 1 ms and polls again until
                    // ApplicationExit sets the exit flag.
                    System.Threading.Thread.Sleep(1);
                }


            } while (!_isApplicationExit);
        }

        private void Application_ApplicationExit(object sender, System.EventArgs e)
        {
            _isApplicationExit = true;
        }
    }
}
