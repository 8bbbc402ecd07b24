/*
 * Parameterless callbacks for quick-mark file download completion and download error.
 */
namespace IMPP.Client.Business.QuickMark.Classes
{
    /// <summary>
    /// 下载二维码文件完成的回调
    /// </summary>
    public delegate void QuickMarkDownloadCompletedHandler();

    public delegate void QuickMarkDownloadErrorHandler();
}
