/*
 * Static error hooks that PlatformCommandProcessor calls when a command fails and
 * UpdateServer.RunAutoPatch calls when the patch process cannot start, plus a helper that builds a
 * date-and-time stamp under the log name for the upgrade service.
 */
using System;
using com.vision.smack.commandCenter;
using System.ComponentModel;

namespace IMPP.Client.Business.Update
{
    public class UpdateLog
    {
        #region -- 字段 --

        private static bool _assert = true;
        private static string _logFileName
        {
            get { return "升级服务"; }
        }

        #endregion

        #region -- 接口 --

        public static void CommandProcessorError(CommandMessage command, Exception exc)
        {
        }

        public static void RunAutoPatchError(Win32Exception exc)
        {
        }

        #endregion

        #region -- 内部功能函数 --

        private static string GetDateTimeNow()
        {
            // Joins a labelled short date and a labelled long time from the current culture, read
            // by two separate DateTime.Now calls.
            return "日期：" + DateTime.Now.ToShortDateString() + "时间：" + DateTime.Now.ToLongTimeString();
        }

        #endregion
    }
}
