/*
 * A one-second ticking timer that sleeps for a random whole number of seconds and raises OnAwaken
 * once when the count is reached, or earlier when Awaken is called. Sleep starts a cycle, the
 * Elapsed handler counts ticks, and Awaken stops the timer, clears the flag and raises the event.
 * Ticks arrive on System.Timers threads, so OnAwaken handlers run there, not on the caller's
 * thread.
 */
using System;
using System.Threading;
using System.Timers;

namespace IMPP.Client.Business.Update
{
    public class RandmWaitTimer
    {
        private static RandmWaitTimer _instance;

        private System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Exclusive upper bound of the random draw in Sleep, in seconds; with 120 the sleep lasts
        /// 1 to 119 seconds.
        /// </summary>
        private int _radomWaitTime = 120;
        
        /// <summary>
        /// 是否处于Sleep状态
        /// </summary>
        private bool _isSleep;
        public bool IsSleep
        {
            get
            {
                return _isSleep;
            }
        }

        /// <summary>
        /// 1-RadomWaitTime个数
        /// </summary>
        private int _sleepTime;
        public int SleepTime
        {
            get
            {
                return _sleepTime;
            }
        }

        /// <summary>
        /// 已消耗
        /// </summary>
        private int _elapsed;
        public int Elapsed
        {
            get
            {
                return _elapsed;
            }
        }

        /// <summary>
        /// 睡眠中将被叫醒触发
        /// </summary>
        public event EventHandler OnAwaken;

        public RandmWaitTimer()
        {
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            // Each tick is one second, so _elapsed counts seconds since Sleep.
            _timer.Interval = 1000;
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _elapsed += 1;
            // An exact match is used; Awaken turns the timer off, so the count stops right after
            // it reaches _sleepTime.
            if (_elapsed == _sleepTime)
            {
                Awaken();
            }
        }

        /// <summary>
        /// 随机休眠
        /// </summary>
        public void Sleep()
        {
            // A call during a sleep is ignored and keeps the current count and target.
            if (!_isSleep)
            {
                // Random.Next excludes its upper bound: 120 gives 1..119; after
                // SetRadomWaitTime(1), Next(1, 1) returns 1.
                _sleepTime = new Random().Next(1, _radomWaitTime);
                _elapsed = 0;
                _isSleep = true;
                _timer.Enabled = true;
            }
        }

        /// <summary>
        /// 在 SleepTime 结束之前将被叫醒
        /// 触发Aweken事件
        /// </summary>
        public void Awaken()
        {
            // Does nothing unless sleeping, so the event fires once per Sleep even if Awaken is
            // called both by hand and by the tick.
            if (_isSleep)
            {
                _timer.Enabled = false;
                _isSleep = false;
                if (OnAwaken != null)
                {
                    OnAwaken.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 设置时延，单位秒
        /// </summary>
        /// <param name="time"></param>
        public void SetRadomWaitTime(int time)
        {
            // Values below 1 are ignored; a new value applies from the next Sleep.
            if (time >= 1)
            {
                _radomWaitTime = time;
            }
        }
    }
}
