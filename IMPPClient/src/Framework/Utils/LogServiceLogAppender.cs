/*
 * Sends log items to the remote log service through a background queue instead of writing them on
 * the caller's thread. WriteLog drops items whose level fails FilterValidate and queues each
 * remaining item together with the current BaseConfig. The queue worker, ErrorLog, formats each
 * item and sends it with the client source, version, local IP and the logged-in user's JID.
 * InitExtendLogRecorder has to run first: it fills version and IP, empties the queue, installs the
 * worker and starts it. The queue and the client details are static, so every instance shares
 * them.
 */
namespace IMPP.Client.Framework.Utils  
{    
    using System;    
    using System.Collections.Generic;
    using System.Linq;    
    using System.Text; 
    using Utilities.Lib.Base.NBase;
    using Utilities.Lib.Base.NLog;    
    using Utilities.Lib.Base.NLog.Config.Interface;
    using Utilities.Lib.Base.NLog.LogRecorder;    
    using Utilities.Lib.Base.NLog.Model;   
    using Utilities.Lib.Base.NLog.Layout;
    using IMPP.Model;
    using IMPP.Common;
    using IMPP.ServiceBase.ModelBase;
    using Utilities.Lib.Base.NStruct;

    /// <summary>    
    /// 桌面端日志服务日志记录器    
    /// </summary>    
    public class LogServiceLogAppender : BaseLogRecorder
    {
        /// <summary>
        /// 扩展日志服务异步队列
        /// </summary>
        private static readonly AsynQueue<NKeyValue<LogItem, IConfig>> _logServiceAsynQueue = new AsynQueue<NKeyValue<LogItem, IConfig>>("扩展日志记录");

        /// <summary>
        /// 客户端类型
        /// </summary>
        private static string _source = "PC";

        /// <summary>
        /// 客户端版本
        /// </summary>
        private static string _version = null;

        /// <summary>
        /// 登录者IP
        /// </summary>
        private static string _ip = null;

        #region 公有静态方法

        /// <summary>
        /// 初始化扩展日志记录器
        /// </summary>
        public static void InitExtendLogRecorder()
        {
            // Version and IP are read once here and reused for every item, so both stay null until
            // this has run.
            _version = CommMethod.GetVersion();
            _ip = CommUtils.GetLocalIPAddress();
            // Anything queued earlier is dropped, and the worker is assigned before Start so the
            // queue has an action to run from the beginning.
            _logServiceAsynQueue.Clear();
            _logServiceAsynQueue.ProcessAction = ErrorLog;
            _logServiceAsynQueue.Start();
        }

        /// <summary>
        /// 日志记录（扩展记录器）
        /// </summary>
        /// <param name="item">日志项</param>
        private static void ErrorLog(NKeyValue<LogItem, IConfig> item)
        {
            try
            {
                string userJid = null;
                // The connection's JID is used only when a connection and its JID both exist.
                // Otherwise a fixed placeholder text marks the sender as not logged in.
                if (IMPPManager.Instance.Connection != null && IMPPManager.Instance.Connection.Jid != null)
                {
                    userJid = IMPPManager.Instance.Connection.Jid.ToString();
                }
                if (string.IsNullOrWhiteSpace(userJid))
                {
                    userJid = "未成功登录帐号";
                }

                // The config queued with the item is used for formatting, so each entry follows
                // the config that was current when it was queued.
                string message = LayoutManager.LayoutLog(item.Key, item.Value, true);

                ServiceManager.LogService.sysErrorLogAsync(_source, _version, userJid, _ip, Encoding.UTF8.ToString(), message);
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine(ex.ToString());
            }
            catch (Exception ex)
            {
                LogSysInnerLog.OnRaiseLog(null, ex);
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion

        #region 实现接口部分

        /// <summary>      
        /// 多条日志信息记录
        /// </summary>      
        /// <param name="items">日志项集</param>   
        public override void WriteLog(List<LogItem> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }

            try
            {
                // Grouping lets FilterValidate run once per level, and items of rejected levels
                // are dropped. Order is kept within a level but not across levels: Info, Error,
                // Info is queued as Info, Info, Error.
                var groups = items.GroupBy(item => item.Level);
                foreach (var group in groups)
                {
                    if (FilterValidate(group.Key))
                    {
                        foreach (var item in group)
                        {
                            _logServiceAsynQueue.Enqueue(new NKeyValue<LogItem, IConfig>(item, BaseConfig));
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine(ex.ToString());
            }
            catch (Exception ex)
            {
                LogSysInnerLog.OnRaiseLog(this, ex);
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>      
        /// 单个日志信息记录
        /// </summary>      
        /// <param name="item">日志项</param>  
        public override void WriteLog(LogItem item)
        {
            // Only this overload checks BaseConfig before passing the item on to the list
            // overload.
            if (item == null || BaseConfig == null)
            {
                return;
            }

            WriteLog(new List<LogItem>() { item });
        }

        /// <summary>    
        /// 配置对象 
        /// </summary>  
        public override IConfig BaseConfig { get; set; }

        #endregion
    }
}
