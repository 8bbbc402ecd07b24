using System;
using System.Collections.Concurrent;
using System.Text;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog.Model;

namespace Utilities.Lib.Base.NLog.Layout
{
    /// <summary>
    /// 日志布局：按配置的布局把日志项排成文本
    /// </summary>
    public static class LayoutManager
    {
        /// <summary>
        /// 默认布局
        /// </summary>
        private const string DefaultLayout = "%d [%l] %n %c %m";

        /// <summary>
        /// 安全策略实例（按类型名缓存）
        /// </summary>
        private static readonly ConcurrentDictionary<string, ILogSecurityPolicy> _securityPolicies = new ConcurrentDictionary<string, ILogSecurityPolicy>();

        /// <summary>
        /// 排版日志
        /// </summary>
        /// <param name="item">日志项</param>
        /// <param name="config">记录器配置</param>
        /// <param name="isSecurity">是否按配置的安全策略加密</param>
        /// <returns>日志文本</returns>
        public static string LayoutLog(LogItem item, IConfig config, bool isSecurity)
        {
            string layout = config == null || string.IsNullOrEmpty(config.Layout) ? DefaultLayout : config.Layout;
            bool isRecordStack = config == null || config.IsRecordExceptionStackInfo;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < layout.Length; i++)
            {
                char c = layout[i];
                if (c != '%' || i + 1 >= layout.Length)
                {
                    sb.Append(c);
                    continue;
                }

                i++;
                switch (layout[i])
                {
                    case 'd':
                        sb.Append(item.Time.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        break;
                    case 'l':
                        sb.Append(item.Level);
                        break;
                    case 'n':
                        sb.Append(item.Name);
                        break;
                    case 'c':
                        sb.Append(GetContent(item, isRecordStack));
                        break;
                    case 'm':
                        if (item.ExtendInfo != null)
                        {
                            sb.Append(item.ExtendInfo);
                        }
                        break;
                    case '%':
                        sb.Append('%');
                        break;
                    default:
                        sb.Append('%').Append(layout[i]);
                        break;
                }
            }

            string text = sb.ToString();
            if (isSecurity && config != null && !string.IsNullOrEmpty(config.SecurityPolicy))
            {
                text = GetSecurityPolicy(config.SecurityPolicy).Encryption(text);
            }

            return text;
        }

        /// <summary>
        /// 日志内容（信息与异常）
        /// </summary>
        private static string GetContent(LogItem item, bool isRecordStack)
        {
            if (item.Exception == null)
            {
                return item.Message;
            }

            string exText = isRecordStack ? item.Exception.ToString() : item.Exception.GetType().FullName + ": " + item.Exception.Message;
            return string.IsNullOrEmpty(item.Message) ? exText : item.Message + Environment.NewLine + exText;
        }

        /// <summary>
        /// 取安全策略实例
        /// </summary>
        private static ILogSecurityPolicy GetSecurityPolicy(string typeName)
        {
            return _securityPolicies.GetOrAdd(typeName, name => (ILogSecurityPolicy)Activator.CreateInstance(Type.GetType(name, true)));
        }
    }
}
