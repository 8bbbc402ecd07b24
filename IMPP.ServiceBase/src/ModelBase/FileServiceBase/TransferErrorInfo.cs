/*
 * Describes a failed transfer by an exception, a message, or both, and formats them into one
 * description string.
 */
using System;

namespace IMPP.ServiceBase.ModelBase.FileServiceBase
{
    /// <summary>
    /// 描述文件传输出错信息
    /// </summary>
    [Serializable]
    public class TransferErrorInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="exception">错误异常</param>
        public TransferErrorInfo(Exception exception)
            : this(exception, null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="errorInfo">错误信息</param>
        public TransferErrorInfo(string errorInfo)
            : this(null, errorInfo)
        { }

        /// <summary>
        /// Either argument may be null; the single-argument constructors pass null for the other.
        /// </summary>
        public TransferErrorInfo(Exception exception, string errorInfo)
        {
            this.Exception = exception;
            this.ErrorInfo = errorInfo;
        }

        /// <summary>
        /// 获取异常
        /// </summary>
        public Exception Exception { get; private set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo { get; private set; }

        /// <summary>
        /// 获取错误描述
        /// </summary>
        public override string ToString()
        {
            string result;
            // A message made only of whitespace counts as missing, so its text is dropped.
            if (string.IsNullOrWhiteSpace(ErrorInfo))//不存在错误信息
            {
                if (Exception == null)//异常为null
                {
                    // With neither message nor exception the description is the empty string, not
                    // null.
                    result = string.Empty;
                }
                else//异常不为null
                {
                    result = Exception.ToString();
                }
            }
            else
            {
                result = ErrorInfo;
                if (Exception != null)
                {
                    // With both present the result is the message, a semicolon, then the exception
                    // text, e.g. message "timeout" gives "timeout;" followed by the exception's
                    // ToString output.
                    result = string.Format("{0};{1}", result, Exception.ToString());
                }
            }
            return result;
        }
    }
}
