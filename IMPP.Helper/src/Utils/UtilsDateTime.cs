/*
 * Formats message and chat timestamps and estimates the chat server's clock from the local one.
 * OpenfireTimeSpan holds the offset between PC time and server time. It starts as TimeSpan.Zero,
 * so until a value is assigned the server-time getters return plain local time. The display
 * helpers pick a shorter form for dates in the current year and a full date otherwise. The string
 * overloads parse with DateTime.Parse, which follows the current culture and throws
 * FormatException on unreadable text.
 */
using System;

namespace IMPP.Helper.Utils
{
    /// <summary>
    /// 时间帮助类
    /// </summary>
    public class UtilsDateTime
    {
        #region OpenFire时间与PC之间的时间差
        /// <summary>
        /// OpenFire时间与PC之间的时间差。
        /// </summary>
        public static TimeSpan OpenfireTimeSpan { get; set; }

        /// <summary>
        /// 获取OpenFire的时间，DateTime格式。
        /// </summary>
        /// <returns></returns>
        public static DateTime GetOpenfireDateTime()
        {
            // Subtracting the offset maps PC time onto server time: a PC at 10:00:05 with an
            // offset of 5 seconds yields 10:00:00, and a negative offset moves the result forward.
            return DateTime.Now.Subtract(OpenfireTimeSpan);
        }

        /// <summary>
        /// 获取OpenFire的时间，用于消息显示。
        /// </summary>
        /// <returns></returns>
        public static string GetOpenfireTime()
        {
            //PC本地时间减去时间差
            DateTime openFireDateTime = GetOpenfireDateTime();
            // The fff specifier appends milliseconds, giving a fixed 23-character text with a
            // four-digit year.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", openFireDateTime);
        }

        #endregion

        #region static
        /// <summary>
        /// 消息时间显示格式
        /// </summary>
        public static string getDTime(string time)
        {
            return getDTime(DateTime.Parse(time));
        }
        /// <summary>
        /// 消息时间显示格式
        /// </summary>
        public static string getDTime(DateTime dateTime)
        {
            string strTime = string.Empty;
            // Only the year is compared, so any earlier day of this year still shows month and day
            // without the year, while a date from a previous year goes through getDTimeAll and
            // shows the year.
            if (dateTime.Year == DateTime.Now.Year)
            {
                strTime = string.Format("{0:MM-dd HH:mm:ss}", dateTime);
            }
            else
            {
                strTime = getDTimeAll(dateTime);
            }
            return strTime;
        }
        public static string GetTime(string time)
        {
            return GetTime(DateTime.Parse(time));
        }
        public static string GetTime(DateTime dateTime)
        {
            // HH is the 24-hour clock, so 3 PM is shown as 15.
            return string.Format("{0:HH:mm:ss}", dateTime);
        }

        /// <summary>
        /// 聊天界面时间格式(当日)
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetHourAndMin(DateTime dateTime)
        {
            return string.Format("{0:HH:mm}", dateTime);
        }
        /// <summary>
        ///  聊天界面时间格式(当年)
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetMonthAndDay(DateTime dateTime)
        {
            // Same year rule as getDTime: the year is dropped only for dates in the current
            // calendar year.
            if (dateTime.Year == DateTime.Now.Year)
            {
                return string.Format("{0:MM-dd}", dateTime);
            }
            else
            {
                return string.Format("{0:yyyy-MM-dd}", dateTime);
            }
        }
        /// <summary>
        /// 聊天界面时间格式
        /// </summary>
        public static string getDTimeAll(DateTime dateTime)
        {
            return string.Format("{0:yyyy-MM-dd HH:mm:ss}", dateTime);
        }
        #endregion
    }
}
