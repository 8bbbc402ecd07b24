/*
 * Hooks the Windows system time-change event to a static handler that asks the shared connection
 * to query the server time, gated by one static cooling timer; nothing is hooked until
 * InitSystemEvents runs, and each call adds another handler.
 */
using IMPP.Client.Framework;
using System;
using Microsoft.Win32;

namespace IMPP.Client.Framework.SystemEvent
{
    /// <summary>
    /// 系统事件帮助者
    /// </summary>
    public class SystemEventHelper
    {
        private static CoolingTimer timer = new CoolingTimer();

    
        /// <summary>
        /// 初始化SystemEvents相关事件
        /// </summary>
        public static void InitSystemEvents()
        {
            //注册系统时间发送改变的事件处理方法
            Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);
        }

        /// <summary>
        /// 系统时间改变事件
        /// </summary>
        private static void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            // A burst of time changes reaches the query only while the timer reports itself
            // cooled.
            if(timer.IsCooled())
            {
            IMPPManager.Instance.Connection.QueryJabberIqTime();
        }
            
        }

    }

  
}
