/*
 * Holds one log record: the level, account, location text, message text and exception given to the
 * constructor, plus the moment it was created. LogHelper builds one per logging call and reads its
 * properties to format the entry. Every property is a plain read/write wrapper over a private
 * field with no validation, and the class is internal to this assembly.
 */
using System;


namespace IMPP.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    class Msg
    {
        /// <summary>
        /// Any argument may be null; the timestamp comes from the local clock, not from
        /// ServiceManager's server-adjusted time.
        /// </summary>
        public Msg(LogType _logType, string _jid, String _logLocation, string _logText, Exception _ex)
        {
            this.jid = _jid;
            this.datetime = DateTime.Now;
            this.type = _logType;
            this.location = _logLocation;
            this.text = _logText;
            this.ex = _ex;
        }

        /// <summary>
        /// Set once in the constructor; the Datetime setter can still overwrite it afterwards.
        /// </summary>
        private DateTime datetime;

        private LogType type;

        private string location;

        private String text;

        private string jid;

        private Exception ex;

        /// <summary>
        /// Not set by the constructor, so it stays null unless assigned through LogFileName, as
        /// WriteDebug does with an object initializer.
        /// </summary>
        private string logFileName;
        /// <summary>
        /// 当前操作用户，如果为空则默认为系统
        /// </summary>
        public string Jid
        {
            get
            {
                return this.jid;
            }
            set
            {
                this.jid = value;
            }
        }
        /// <summary>
        /// 当前时间
        /// </summary>
        public DateTime Datetime
        {
            get
            {
                return this.datetime;
            }
            set
            {
                this.datetime = value;
            }
        }
        /// <summary>
        /// 异常错误所在堆栈
        /// </summary>
        public string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }


        /// <summary>
        /// 日志信息类型。
        /// </summary>
        public LogType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        /// <summary>
        /// 日志信息。
        /// </summary>
        public String Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// 异常消息详细信息.
        /// </summary>
        public System.Exception Ex
        {
            get
            {
                return this.ex;
            }
            set
            {
                this.ex = value;
            }
        }

        /// <summary>
        /// 文件名，不带时间、扩展名、debug等前缀后缀
        /// </summary>
        public string LogFileName
        {
            get
            {
                return this.logFileName;
            }
            set
            {
                this.logFileName = value;
            }
        }
    }
}
