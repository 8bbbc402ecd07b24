using IMPP.Common;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// 同步下载文件的回调
    /// </summary>
    /// <param name="fileID">要下载的文件ID</param>
    /// <param name="downloadFilePath">下载保存路径</param>
    public delegate void SyncDownLoadFileHandler(string fileID, string downloadFilePath);

    /// <summary>
    /// 删除文件完成的回调
    /// </summary>
    public delegate void SyncDeleteFileHandler(string fileID);
}
