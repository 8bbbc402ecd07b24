using System;

namespace IMPP.Interface
{
    public delegate void UploadProgressHandler(int percent, long totalSize, long sentSize);

    public delegate void UploadCompletedHandler();

    public delegate void UploadErrorHandler(Exception ex);

    public delegate void UploadCancelHandler();

    /// <summary>Progress of one chunk: its size, not the running total.</summary>
    public delegate void BatchUploadProgressHandler(int percent, long totalSize, long chunkSize);

    public delegate void DownloadProgressHandler(int percent, long totalSize, long receivedSize);

    public delegate void DownloadCompletedHandler(string savedFileName);

    public delegate void DownloadErrorHandler(Exception ex, string localFileName);

    public delegate void DownloadCancelHandler();

    /// <summary>A file transfer with the client's file server (AppContextManager.CreateProtocol).</summary>
    public interface ITransportProtocol
    {
        event DownloadCompletedHandler DownloadCompletedEvent;

        /// <summary>Downloads a file of the file server of the domain to a local path.</summary>
        void DownloadFile(string domain, string remotePathName, string localFileName, string fileSize = null);
    }

    public static class FavoriteNum
    {
        private static readonly Random _random = new Random();

        /// <summary>A random number from min up to max (inclusive).</summary>
        public static int GetNum(int min, int max)
        {
            lock (_random)
                return _random.Next(min, max + 1);
        }
    }
}
