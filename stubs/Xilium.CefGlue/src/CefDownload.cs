// Stand-in for Xilium.CefGlue's download objects: the item a browser's download handler reports and the
// callbacks that go on with, pause, resume or cancel its download. The stand-in engine keeps what it is told;
// it starts no download of its own.
using System;

namespace Xilium.CefGlue
{
    public sealed class CefDownloadItem : IDisposable
    {
        public uint Id { get; internal set; }
        public string Url { get; internal set; }
        public long TotalBytes { get; internal set; }
        public long ReceivedBytes { get; internal set; }
        public long CurrentSpeed { get; internal set; }
        public bool IsComplete { get; internal set; }

        /// <summary>-1 while the total size is unknown.</summary>
        public int PercentComplete
        {
            get { return TotalBytes > 0 ? (int)(ReceivedBytes * 100 / TotalBytes) : -1; }
        }

        public void Dispose()
        {
        }
    }

    public sealed class CefBeforeDownloadCallback : IDisposable
    {
        /// <summary>The path the download goes to, once the client has given it.</summary>
        internal string DownloadPath { get; private set; }

        public void Continue(string downloadPath, bool showDialog)
        {
            DownloadPath = downloadPath;
        }

        public void Dispose()
        {
        }
    }

    public sealed class CefDownloadItemCallback : IDisposable
    {
        internal bool IsPaused { get; private set; }
        internal bool IsCanceled { get; private set; }

        public void Pause() { IsPaused = true; }

        public void Resume() { IsPaused = false; }

        public void Cancel() { IsCanceled = true; }

        public void Dispose()
        {
        }
    }
}
