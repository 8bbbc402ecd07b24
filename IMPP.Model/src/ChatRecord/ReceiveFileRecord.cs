using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 接收文件消息记录
    /// </summary>
    public class ReceiveFileRecord
    {
        /// <summary>
        /// 收到的消息ID
        /// </summary>
        public string ReceiveMsgGuid { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public decimal FileSize { get; set; }

        /// <summary>
        /// 保存路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 消息来源ID人Jid或工作组Jid或讨论组Jid
        /// </summary>
        public string SourceID { get; set; }

        /// <summary>
        /// 消息来源名称人或工作组或讨论组名称
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// 传送文件类型，NFS点对点 GROUP_FILE工作组文件
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 发送人员Jid
        /// </summary>
        public string SendPersonJid { get; set; }

        /// <summary>
        /// 发送人员名称
        /// </summary>
        public string SendPersonName { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime { get; set; }
    }
}
