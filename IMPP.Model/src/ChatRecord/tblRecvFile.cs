using System;

namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 传送文件消息记录
    /// </summary>
    public class tblRecvFile
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize { get; set; }

        /// <summary>
        /// 保存路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 人员ID
        /// </summary>
        public string SndPerson { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SndTime { get; set; }

        /// <summary>
        /// 消息ID
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// 人员Jid
        /// </summary>
        public string SndPersonId { get; set; }
    }
}
