using System;
using IMPP.Common;

namespace IMPP.Client.Business.CustomEffigy
{
    /// <summary>
    /// 自定义头像控件下载参数
    /// </summary>
    public class CustomEffigyDownloadEventArgs : System.EventArgs
    {
        /// <summary>
        /// 下载人
        /// </summary>
        public UserInfo DownloadUserInfo { get; set; }

        /// <summary>
        /// 下载文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 下载文件类型
        /// </summary>
        public CustomEffigyType CustomType { get; set; }
    }
}
