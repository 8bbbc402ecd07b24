using System;

namespace IMPP.Client.Core.FileTransferEngine
{   
    /// <summary>
    /// 文件发送参数
    /// </summary>
    public class FileTransferArgs
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public string LocalFilePath { get; set; }

        /// <summary>
        /// 发送文件的文件名
        /// </summary>
        public string RemoteFileName { get; set; }

        /// <summary>
        /// 发送文件的目录
        /// </summary>
        public string RemoteFolder { get; set; }

        /// <summary>
        /// 用于区分服务器存储文件的时候，图片和文件不会重复
        /// </summary>
        public string FileGuid { get; set; }

        /// <summary>
        /// 类型，文件，表情，截屏
        /// </summary>
        public com.vision.smack.packet.FileTransferType FileType { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public Int64 FileSize { get; set; }

        /// <summary>
        /// 域
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 文件转发群
        /// </summary>
        public RosterContactsGroupArgs FileSendGroupArgs { get; set; }
    }
}
