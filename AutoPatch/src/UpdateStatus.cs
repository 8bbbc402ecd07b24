namespace AutoPatch
{
  /// <summary>
  /// 更新界面的状态
  /// </summary>
  public enum UpdateStatus
  {
    Normal,
    DownloadError,
    UnZipError,
    DataError,
    Completed
  }
}
