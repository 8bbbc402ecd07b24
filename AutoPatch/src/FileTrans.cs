using System;
using System.IO;
using System.Net;

namespace AutoPatch
{
  /// <summary>
  /// 文件传输：HTTP下载升级包
  /// </summary>
  public class FileTrans
  {
    public event DownloadErrorEventHandler DownloadErrorEvent;
    public event DownLoadProgressEventHandler DownLoadProgressEvent;

    /// <summary>
    /// 下载文件，先写到 .tmp 文件，完成后改为目标文件名
    /// </summary>
    /// <param name="url">下载地址</param>
    /// <param name="path">保存路径</param>
    /// <returns>是否下载成功</returns>
    public bool HttpDownload(string url, string path)
    {
      string tmpPath = path + ".tmp";
      try
      {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        using (Stream stream = response.GetResponseStream())
        using (FileStream fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write))
        {
          long allSize = response.ContentLength;
          long receiveSize = 0;
          byte[] buffer = new byte[8192];
          int count;
          while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
          {
            fs.Write(buffer, 0, count);
            receiveSize += count;
            PublishDownLoadProgressEvent(allSize, receiveSize);
          }
          if (allSize >= 0 && receiveSize != allSize)
          {
            throw new IOException("下载不完整：" + receiveSize + "/" + allSize);
          }
        }
        if (File.Exists(path))
        {
          File.Delete(path);
        }
        File.Move(tmpPath, path);
        return true;
      }
      catch (Exception exc)
      {
        var logger = new ErrorLog();
        logger.WriteErrorLog(exc);
        PublishDownloadErrorEvent(exc);
        return false;
      }
    }

    private void PublishDownLoadProgressEvent(long allSize, long receiveSize)
    {
      if (DownLoadProgressEvent == null)
      {
        return;
      }
      var args = new DownLoadProgressEventArgs();
      args.AllSize = allSize;
      args.ReceiveSize = receiveSize;
      DownLoadProgressEvent(this, args);
    }

    private void PublishDownloadErrorEvent(Exception exc)
    {
      if (DownloadErrorEvent == null)
      {
        return;
      }
      var args = new DownloadErrorEventArgs();
      args.Exception = exc;
      DownloadErrorEvent(this, args);
    }
  }
}
