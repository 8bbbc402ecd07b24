/*
 * Static logging helpers for the alert module: an on/off flag, a fixed log name and a timestamp
 * formatter.
 */
using com.vision.smack.packet;
using System;

namespace IMPP.Client.Business.MessageAlert
{
    public class MessageLog
    {
        // 是否开启日志记录
        private static bool _assert = false;

        private static string _logFileName
        {
            get
            {
                return "消息提醒";
            }
        }

        /// <summary>
        /// 记录消息处理时模块事件处理报错
        /// </summary>
        public static void MoudleEventHandleError(string moudle, string handle, Exception exc)
        {
           
        }

        /// <summary>
        /// 记录解析数据包错误
        /// </summary>
        public static void ResolveMessageError(XmppMessage message, Exception exc)
        {
           
        }

        /// <summary>
        /// 标准格式的时间
        /// </summary>
        private static string GetDateTimeNow()
        {
            // Uses the current culture's short date and long time formats, each with its own label
            // prefix.
            return "日期：" + DateTime.Now.ToShortDateString() + "时间：" + DateTime.Now.ToLongTimeString();
        }
    }
}
