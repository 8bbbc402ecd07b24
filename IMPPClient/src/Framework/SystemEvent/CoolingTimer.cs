using System;

namespace IMPP.Client.Framework.SystemEvent
{
    /// <summary>
    /// 冷却计时：一次放行之后，冷却期内的再次请求都不放行
    /// </summary>
    public class CoolingTimer
    {
        private readonly TimeSpan _coolingTime;

        private DateTime _lastPass = DateTime.MinValue;

        private readonly object _lock = new object();

        public CoolingTimer() : this(TimeSpan.FromSeconds(30))
        {
        }

        public CoolingTimer(TimeSpan coolingTime)
        {
            _coolingTime = coolingTime;
        }

        /// <summary>
        /// 是否已冷却；已冷却时放行并重新开始冷却
        /// </summary>
        public bool IsCooled()
        {
            lock (_lock)
            {
                DateTime now = DateTime.Now;
                if (now - _lastPass < _coolingTime && now >= _lastPass)
                {
                    return false;
                }
                _lastPass = now;
                return true;
            }
        }
    }
}
