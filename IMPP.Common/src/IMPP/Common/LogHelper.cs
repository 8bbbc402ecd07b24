/*
 * Builds multi-line log records and hands them to the NLog wrapper's Loger.Error. The Write
 * overloads and WriteDebug wrap their arguments in a Msg and pass it to WriteMsgToFile, which
 * formats every log record. Callers can use GetMethodLocation to produce the location string they
 * pass in. WriteMsgToFile also reads ServiceManager.connTest.
 */
using System;
using System.Text;

namespace IMPP.Common
{
    /// <summary>
    /// 日志辅助类。
    /// </summary>
    public class LogHelper
    {


        public static bool IsDebugMode { get; set; }



        /// <summary>
        /// 获取当前方法位置。
        /// </summary>
        /// <returns>返回包含Class及Mehtod位置的字符串</returns>
        public static string GetMethodLocation()
        {
            // 这里都加1，因为这个方法不是直接被调用的，直接调用方需要添加这个方法的栈深度
            int Level = 1;
            string location = String.Empty;
            // Frame 0 of this trace is GetMethodLocation itself and frame 1 is its caller, so
            // Level 1 picks whoever asked for the location.
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(true);

            if (st.FrameCount < Level)
            {
                Level = st.FrameCount;
            }

            System.Reflection.MethodBase m = st.GetFrame(Level).GetMethod();

            // A call from method Bar of class IMPP.Common.Foo yields "IMPP.Common.Foo.Bar()";
            // parameters are not listed, so overloads look alike.
            location += m.DeclaringType.FullName + ".";

            location += m.Name + "()";

            return location;
        }

        /// <summary>
        /// 调试日志
        /// </summary>
        /// <param name="logFileName">文件名</param>
        /// <param name="logText">文本</param>
        public static void WriteDebug(string logFileName, string logText)
        {
            // Logged as Information with no account, location or exception, so only the time,
            // server address and text lines can appear.
            var msg = new Msg(LogType.Information, null, null, logText, null) { LogFileName = logFileName };
            WriteMsgToFile(msg, false);
        }

        /// <summary>
        /// 记录Exception。
        /// </summary>
        /// <param name="logType">LogType</param>
        /// <param name="logLocation">日志所在函数位置</param>
        /// <param name="ex">Exception</param>
        public static void Write(LogType logType, string jid, string logLocation,
            Exception ex, bool isWriteDatabase)
        {
            // Passes an empty text, which the blank check in WriteMsgToFile drops, so no content
            // line is written.
            Msg msg = new Msg(logType, jid, logLocation, "", ex);
            WriteMsgToFile(msg, isWriteDatabase);
        }

        /// <summary>
        /// 记录文字和Exception。
        /// </summary>
        /// <param name="logType">LogType</param>
        /// <param name="logLocation">函数所在文件及行数</param>
        /// <param name="logText">文字</param>
        /// <param name="ex">Exception对象</param>
        public static void Write(LogType logType, string jid, string logLocation,
            string logText, Exception ex, bool isWriteDatabase)
        {
            Msg msg = new Msg(logType, jid, logLocation, logText, ex);
            WriteMsgToFile(msg, isWriteDatabase);
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isWriteDatabase">是否写入数据库</param>
        private static void WriteMsgToFile(Msg msg, bool isWriteDatabase)
        {
            StringBuilder content = new StringBuilder();
            content.AppendLine("时间：" + msg.Datetime);
            // Each labelled line is appended only when its value is non-blank, so null or
            // whitespace fields leave no empty labels.
            if (!string.IsNullOrWhiteSpace(ServiceManager.connTest))
            {
                content.AppendLine("服务器地址：" + ServiceManager.connTest);
            }
            if (!String.IsNullOrWhiteSpace(msg.Jid))
            {
                content.AppendLine("帐号：" + msg.Jid);
            }
            if (!String.IsNullOrWhiteSpace(msg.Location))
            {
                content.AppendLine("位置：" + msg.Location);
            }

            if (!String.IsNullOrWhiteSpace(msg.Text))
            {
                content.AppendLine("内容：" + msg.Text);
            }

            if (msg.Ex != null)
            {
                var ex = msg.Ex;
                content.AppendLine("出现应用程序未处理的异常：");
                content.AppendLine("异常类型：" + ex.GetType().Name);
                content.AppendLine("异常消息：" + ex.Message);
                content.AppendLine("堆栈信息：" + ex.StackTrace);
                content.AppendLine("异常方法:" + ex.TargetSite);
                content.AppendLine("异常来源:" + ex.Source);
                // The last line appends ex.ToString(), which in .NET also includes the type,
                // message, stack trace and any inner exceptions.
                content.AppendLine("应用程序线程错误:" + ex);
            }
            // The whole record goes out as one multi-line entry through a single Loger.Error call.
            Utilities.Lib.Base.NLog.Loger.Error(content.ToString());

        }
    }
}
