using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Utilities.Lib.Base.NLog;

namespace Utilities.Lib.Base.NStruct
{
    /// <summary>
    /// 异步队列：入队的项由队列自己的后台线程依次交给ProcessAction处理
    /// （枚举队列中等待的项时先锁SyncRoot）
    /// </summary>
    /// <typeparam name="T">项类型</typeparam>
    public class AsynQueue<T> : IEnumerable<T>, IDisposable
    {
        /// <summary>
        /// 等待处理的项
        /// </summary>
        private readonly Queue<T> _queue = new Queue<T>();

        /// <summary>
        /// 处理线程
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 是否已释放
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 队列名称（也是处理线程的名称）
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="name">队列名称（也是处理线程的名称）</param>
        public AsynQueue(string name)
        {
            _name = name;
            this.SyncRoot = new object();
        }

        /// <summary>
        /// 同步对象
        /// </summary>
        public object SyncRoot { get; private set; }

        /// <summary>
        /// 处理项的方法
        /// </summary>
        public Action<T> ProcessAction { get; set; }

        /// <summary>
        /// 启动处理线程（已启动时不再启动）
        /// </summary>
        public void Start()
        {
            lock (SyncRoot)
            {
                if (_thread != null)
                {
                    return;
                }

                _thread = new Thread(Process) { Name = _name, IsBackground = true };
                _thread.Start();
            }
        }

        /// <summary>
        /// 入队
        /// </summary>
        /// <param name="item">项</param>
        public void Enqueue(T item)
        {
            lock (SyncRoot)
            {
                _queue.Enqueue(item);
                Monitor.PulseAll(SyncRoot);
            }
        }

        /// <summary>
        /// 清空等待处理的项
        /// </summary>
        public void Clear()
        {
            lock (SyncRoot)
            {
                _queue.Clear();
            }
        }

        /// <summary>
        /// 等待处理的项（调用者锁SyncRoot后枚举）
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _queue.GetEnumerator();
        }

        /// <summary>
        /// 等待处理的项
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// 停止处理线程，丢弃未处理的项
        /// </summary>
        public void Dispose()
        {
            lock (SyncRoot)
            {
                _disposed = true;
                _queue.Clear();
                Monitor.PulseAll(SyncRoot);
            }
        }

        /// <summary>
        /// 处理线程
        /// </summary>
        private void Process()
        {
            while (true)
            {
                T item;
                lock (SyncRoot)
                {
                    while (_queue.Count == 0 && !_disposed)
                    {
                        Monitor.Wait(SyncRoot);
                    }

                    if (_disposed)
                    {
                        return;
                    }

                    item = _queue.Dequeue();
                }

                try
                {
                    Action<T> action = ProcessAction;
                    if (action != null)
                    {
                        action(item);
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error(_name, ex);
                }
            }
        }
    }
}
