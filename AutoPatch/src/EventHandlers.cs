namespace AutoPatch
{
  public delegate void DataResolveErrorEventHandler(object sender, DataResolveErrorEventArgs args);

  public delegate void DownloadErrorEventHandler(object sender, DownloadErrorEventArgs args);

  public delegate void DownLoadProgressEventHandler(object sender, DownLoadProgressEventArgs args);

  public delegate void UpdateCompleteEventHandler(object sender, UpdateCompleteEventArgs args);

  public delegate void UnzipErrorEventHandler(object sender, UnzipErrorEventArgs args);
}
