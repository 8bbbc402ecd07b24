/*
 * Runs a patch update in stages, reporting each one through events. It closes the client processes
 * and downloads each patch in list order. Executable patches are run; archive patches are
 * extracted over the application folder. Download and extraction failures do not abort the run:
 * the working thread waits on a ManualResetEvent until DownloadRetry or UnzipRetry is called, so
 * those calls must come from another thread. BeginUpdateOld parses arguments and runs on a
 * BackgroundWorker, while BeginUpdate runs on the calling thread and raises no completion event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Linq;
using SharpCompress;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Archives.Zip;
using System.Collections.Generic;
using System.Reflection;

namespace AutoPatch
{
  public class UpdateServer
  {
    public string Arugment { get; set; }
    private UpdateInfo _updateInfo;
    /// <summary>
    /// Both retry events start unsignaled and are reset after each wait, so one retry call releases
    /// one further attempt.
    /// </summary>
    private ManualResetEvent _downloadRetry = new ManualResetEvent(false);
    private ManualResetEvent _unzipRetry = new ManualResetEvent(false);
    public event DataResolveErrorEventHandler DataResolveErrorEvent;
    public event DownloadErrorEventHandler DownloadErrorEvent;
    public event DownLoadProgressEventHandler DownloadProgressEvent;
    public event UpdateCompleteEventHandler UpdateCompleteEvent;
    public event UnzipErrorEventHandler UnzipErrorEvent;
    public event EventHandler StartDownloadEvent;
    public event EventHandler DownloadCompletedEvent;

    private void worker_DoWork(object sender, DoWorkEventArgs e)
    {
      // A false result marks the run cancelled, so the completion handler skips the
      // update-complete event.
      if (!DownAndUpdate((List<PatchInfo>)e.Argument))
      {
        e.Cancel = true;
      }
    }

    private void trans_DownLoadProgressEvent(object sender, DownLoadProgressEventArgs args)
    {
      PublishDownloadProgressEvent(args);
    }

    private void trans_DownloadErrorEvent(object sender, DownloadErrorEventArgs args)
    {
      PublishDownloadErrorEvent(args.Exception);
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      //非正常停止
      if (e.Cancelled)
      {
        return;
      }
      //有错误发生
      if (e.Error != null)
      {
        return;
      }

      // This line is reached only when every patch was processed without an exception.
      PublishUpdateCompleteEvent();
    }

    public void BeginUpdateOld(string[] args)
    {
      //解析升级包中的信息
      try
      {
        // A parse failure is reported through DataResolveErrorEvent, and no worker is started.
        _updateInfo = new UpdateInfo(args);
      }
      catch (Exception exc)
      {
        PublishDataResolveErrorEvent(exc);
        return;
      }
      BackgroundWorker worker = new BackgroundWorker();
      worker.DoWork += new DoWorkEventHandler(worker_DoWork);
      worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
      worker.RunWorkerAsync(_updateInfo.PatchInfoList);
    }

    public void BeginUpdate(UpdateInfo info)
    {
      _updateInfo = info;
      // The result is discarded; callers raise completion themselves through
      // TriggerUpdateCompleteEvent.
      DownAndUpdate(info.PatchInfoList);
    }

    public bool DownAndUpdate(List<PatchInfo> patchList)
    {
      //关闭客户端相关进程
      ProcessControler processControler = new ProcessControler();
      // Each Close call pauses 200 ms; an exception from killing the CEF or main process ends the
      // update here.
      processControler.CloseCEFProcess();
      processControler.CloseRaldeRiaProcess();
      processControler.CloseMainProcess();
      var trans = new FileTrans();

      //订阅下载的进度事件
      trans.DownloadErrorEvent += trans_DownloadErrorEvent;
      trans.DownLoadProgressEvent += trans_DownLoadProgressEvent;

      foreach (var patch in patchList)
      {
        // Raised once per patch, even when the file already exists locally and nothing is
        // downloaded.
        PublishStartDownloadEvent();
        //如果升级包没有下载完成 继续下载
        if (!File.Exists(patch.LocalFileFullPath))
        {
          while (true)
          {
            // There is no retry limit: each false result blocks until DownloadRetry is called,
            // then downloads to the same path again.
            if (trans.HttpDownload(patch.DownloadUrl, patch.LocalFileFullPath))
            {
              break;
            }
            _downloadRetry.WaitOne(-1);
            _downloadRetry.Reset();
          }
        }

        if (DownloadCompletedEvent != null) { DownloadCompletedEvent(null, null); }
        //文件后缀为exe直接启动
        if (patch.LocalFileFullPath.Substring(patch.LocalFileFullPath.Length - 3) == "exe")
        {
          var exeControler = new ProcessControler();
          exeControler.StartExePatch(patch.LocalFileFullPath);
        }
        else if (!UnZipRarFile(patch.LocalFileFullPath, AppDomain.CurrentDomain.BaseDirectory))
        {
          return false;
        }
      }


      return true;
    }

    public void DownloadRetry()
    {
      // If no download is waiting, the event stays set and the next failure retries at once.
      _downloadRetry.Set();
    }

    public void UnzipRetry()
    {
      _unzipRetry.Set();
    }

    public void TriggerUpdateCompleteEvent()
    {
      PublishUpdateCompleteEvent();
    }

    private void PublishDataResolveErrorEvent(Exception exc)
    {
      if (DataResolveErrorEvent == null)
      {
        return;
      }
      var args = new DataResolveErrorEventArgs();
      args.Exception = exc;
      DataResolveErrorEvent(this, args);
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

    /// <summary>
    /// Description and version come from the last patch, so with three patches index 2 is used;
    /// without update info both stay null.
    /// </summary>
    private void PublishUpdateCompleteEvent()
    {
      if (UpdateCompleteEvent == null)
      {
        return;
      }
      var args = new UpdateCompleteEventArgs();
      if (_updateInfo != null)
      {
        args.Description = _updateInfo.PatchInfoList[_updateInfo.PatchInfoList.Count - 1].Description;
        args.Version = _updateInfo.PatchInfoList[_updateInfo.PatchInfoList.Count - 1].Version;
      }

      UpdateCompleteEvent(this, args);
    }

    /// <summary>
    /// The progress args from FileTrans are passed on unchanged; only the sender becomes this
    /// server.
    /// </summary>
    private void PublishDownloadProgressEvent(DownLoadProgressEventArgs args)
    {
      if (DownloadProgressEvent == null)
      {
        return;
      }
      DownloadProgressEvent(this, args);
    }

    private void PublishUnzipErrorEvent(UnzipErrorEventArgs args)
    {
      if (UnzipErrorEvent == null)
      {
        return;
      }

      UnzipErrorEvent(this, args);
    }
    private void PublishStartDownloadEvent()
    {
      if (StartDownloadEvent == null) return;
      var arg = new EventArgs();
      StartDownloadEvent(this, arg);
    }

    /// <summary>
    /// Extracts every file entry except SharpCompress.dll and writes version.dat last. Only one of
    /// the two helper library variants is installed. A failed entry is retried whenever UnzipRetry
    /// is called.
    /// </summary>
    private bool UnZipRarFile(string zipFile, string unZipPath)
    {
      
      bool isExtra = true;
      try
      {
        // The installed IMPP.Helper.dll is read as bytes, so the file on disk is not locked.
        // isExtra is cleared when the library carries the description attribute "extra". A missing
        // or unloadable file leaves isExtra true.
        if(System.Reflection.Assembly.Load(File.ReadAllBytes(unZipPath+@"\IMPP.Helper.dll")).GetCustomAttributesData().Where(p=>p.ToString().Contains("System.Reflection.AssemblyDescriptionAttribute(\"extra\")")).FirstOrDefault()!=null)
          isExtra = false;
      } 
      catch
      {

      }
      
      using (var archive = ArchiveFactory.Open(zipFile))
      {
        IArchiveEntry version = null;
        foreach (var entry in archive.Entries)
        {
          //skip folders
          if (!entry.IsDirectory)
          {
            if (entry.Key == "version.dat")
            {
              // Held back and written after all other entries, so version.dat appears only once
              // the rest has been extracted.
              version = entry;
              continue;
            }
            //Ignore SharpCompress.dll
            if (entry.Key == "SharpCompress.dll") continue;

            while (true)
            {
              try
              {
                // Helper1 is installed when isExtra is true and Helper2 when it is false; the
                // other variant is skipped. The chosen file replaces IMPP.Helper.dll.
                if (entry.Key.Equals("IMPP.Helper1.dll") || entry.Key.Equals("IMPP.Helper2.dll"))
                {
                  var pathh = unZipPath+"\\IMPP.Helper.dll";
                  if(entry.Key.Equals("IMPP.Helper1.dll")&&(isExtra))
                  {
                    entry.WriteToDirectory(unZipPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    var fil = new FileInfo(unZipPath+"\\IMPP.Helper1.dll");
                    // The existing file is deleted first because MoveTo fails when the destination
                    // exists.
                    File.Delete(pathh);
                    fil.MoveTo(pathh);
                  }
                  if(entry.Key.Equals("IMPP.Helper2.dll")&&(!isExtra))
                  {
                    entry.WriteToDirectory(unZipPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                    var fil = new FileInfo(unZipPath+"\\IMPP.Helper2.dll");
                    File.Delete(pathh);
                    fil.MoveTo(pathh);
                  } 
                  break;
                }
                entry.WriteToDirectory(unZipPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                break;
              }
              catch (Exception exc)
              {
                // The failing entry is reported, and this thread waits for UnzipRetry before
                // writing the same entry again.
                var args = new UnzipErrorEventArgs();
                args.Exception = exc;
                args.FileName = entry.Key;

                PublishUnzipErrorEvent(args);
                _unzipRetry.WaitOne(-1);
                _unzipRetry.Reset();
              }
            }
          }
        }
        if(version!=null)version.WriteToDirectory(unZipPath, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
        return true;
      }
    }
  }
}
