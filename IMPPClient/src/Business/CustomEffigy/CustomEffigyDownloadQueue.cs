/*
 * Runs queued custom avatar download requests one at a time on a single background worker thread.
 * GetThreadQueue creates the instance and starts its thread on the first call. Add enqueues a
 * user, an avatar type and a manager, then signals a shared event to wake the worker. The worker
 * sleeps on that event while the queue is empty; otherwise it dequeues under a lock, asks the
 * request's manager to download, logs any exception and raises ExecuteCompleted with the request.
 * The queue and the event are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.CustomEffigy
{
    public class CustomEffigyDownloadQueue
    {
        public class QueueParameter
        {
            /// <summary>
            /// 下载人
            /// </summary>
            public IMPP.Common.UserInfo CustomUserInfo { get; set; }

            /// <summary>
            /// 下载类型
            /// </summary>
            public CustomEffigyType CustomType { get; set; }

            /// <summary>
            /// 管理类
            /// </summary>
            public CustomEffigyManager CustomManager { get; set; }

            public QueueParameter(IMPP.Common.UserInfo userInfo, CustomEffigyType customType, CustomEffigyManager customManager)
            {
                this.CustomUserInfo = userInfo;
                this.CustomType = customType;
                this.CustomManager = customManager;
            }
        }

        public delegate void ExecuteCompletedHandler(QueueParameter executeResult);

        /// <summary>
        /// 执行队列是否完成
        /// </summary>
        public event ExecuteCompletedHandler ExecuteCompleted;
        private bool _isRead = true;

        private static Queue<QueueParameter> _queue = new Queue<QueueParameter>();
        private static ManualResetEvent _event = new ManualResetEvent(false);

        /// <summary>
        /// Holds the instance created by GetThreadQueue; later calls return it without starting
        /// another thread.
        /// </summary>
        private static CustomEffigyDownloadQueue _downloadThread = null;

        /// <summary>
        /// 获得线程
        /// </summary>
        /// <returns></returns>
        public static CustomEffigyDownloadQueue GetThreadQueue()
        {
            if (_downloadThread == null)
            {
                _downloadThread = new CustomEffigyDownloadQueue();
                _downloadThread.Start();
            }
            return _downloadThread;
        }

        /// <summary>
        /// 添加队列
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="customType"></param>
        /// <param name="customManager"></param>
        public void Add(IMPP.Common.UserInfo userInfo, CustomEffigyType customType, CustomEffigyManager customManager)
        {
            lock (_queue) { _queue.Enqueue(new QueueParameter(userInfo, customType, customManager)); }
            _event.Set();
        }

        private void Start()
        {
            _isRead = true;
            Thread thr = new Thread(new ThreadStart(ProccessThread));
            // As a background thread the worker does not keep the process alive at exit. Nothing
            // in this class sets _isRead to false, so the loop runs for the life of the process.
            thr.IsBackground = true;
            thr.Start();
        }

        /// <summary>
        /// 线程
        /// </summary>
        public void ProccessThread()
        {
            while (_isRead)
            {
                if (_queue.Count < 1)
                {
                    // Blocks until Add signals. The event is then reset so that a later empty
                    // queue blocks again, and the loop goes back to the count check.
                    _event.WaitOne();
                    _event.Reset();
                }
                else
                {
                    QueueParameter para = null;

                    try
                    {
                        lock (_queue) { para = _queue.Dequeue(); }
                        if (para != null)
                        {
                            para.CustomManager.DownloadCustomEffigy(para.CustomUserInfo, para.CustomType);
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        Loger.Error(ex);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        Loger.Error(ex);
                    }

                    // Raised after every attempt, whether it succeeded or failed. para is null if
                    // Dequeue itself threw, so handlers must accept null.
                    if (ExecuteCompleted != null)
                    {
                        this.ExecuteCompleted(para);
                    }
                }
            };
        }
    }
}
