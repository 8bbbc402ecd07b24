using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace AutoPatch
{
  /// <summary>
  /// 更新管理器：解析启动参数，向服务器查询新版本的升级包，交给更新服务下载安装
  /// </summary>
  public class UpdateManager
  {
    /// <summary>
    /// 新方式启动参数的命令
    /// </summary>
    private const string _newCommand = "pre_down";

    /// <summary>
    /// 新方式启动参数的个数
    /// </summary>
    private const int _newArgumentCount = 6;

    /// <summary>
    /// 应用ID，与客户端检查版本时的相同
    /// </summary>
    private const string _appID = "ElveRex";

    /// <summary>
    /// 文件服务器的下载接口
    /// </summary>
    private const string _downloadApi = "/FS/resource/download?fileInfo['{0}']=filename&tonken=&show=0";

    private UpdateServer _updateServer;

    /// <summary>
    /// 主程序启动参数
    /// </summary>
    private string _mainStartArgs = "";

    /// <summary>
    /// 更新内部完成（没有升级包，或查询失败），窗口关闭
    /// </summary>
    public event EventHandler UpdateCompleted;

    /// <summary>
    /// 请求显示更新界面，在下载安装开始之前触发
    /// </summary>
    public event EventHandler RequestShowUI;

    public UpdateManager(UpdateServer updateServer)
    {
      _updateServer = updateServer;
    }

    /// <summary>
    /// 是否有升级：有则完成后显示说明或启动主程序，没有则直接关闭
    /// </summary>
    public bool UpdateFlag { get; set; }

    /// <summary>
    /// 校验启动参数
    /// </summary>
    public static bool ValidateArguments(string[] args)
    {
      return args != null && args.Length > 0 && args.All(p => p != null);
    }

    /// <summary>
    /// 是否为新方式的启动参数
    /// </summary>
    public bool CheckNewArguments(string[] args)
    {
      return args.Length == _newArgumentCount && args[0] == _newCommand;
    }

    /// <summary>
    /// 在后台查询升级包，有则显示界面并下载安装
    /// </summary>
    public void CheckUpdate(ArgumentsInfo info)
    {
      _mainStartArgs = QuoteArgument(info.UserJid) + " " + QuoteArgument(info.Password);

      BackgroundWorker worker = new BackgroundWorker();
      worker.DoWork += (sender, e) =>
      {
        UpdateInfo updateInfo = GetUpdateInfo(info);
        if (updateInfo.PatchInfoList.Count == 0)
        {
          e.Result = false;
          return;
        }
        UpdateFlag = true;
        PublishRequestShowUI();
        _updateServer.BeginUpdate(updateInfo);
        e.Result = true;
      };
      worker.RunWorkerCompleted += (sender, e) =>
      {
        if (e.Error != null)
        {
          var logger = new ErrorLog();
          logger.WriteErrorLog(e.Error);
        }
        if (e.Error == null && (bool)e.Result)
        {
          _updateServer.TriggerUpdateCompleteEvent();
        }
        else
        {
          PublishUpdateCompleted();
        }
      };
      worker.RunWorkerAsync();
    }

    /// <summary>
    /// 向服务器查询比本地版本新的升级包，按补丁号排序
    /// </summary>
    public UpdateInfo GetUpdateInfo(ArgumentsInfo info)
    {
      var updateInfo = new UpdateInfo();
      var service = new ElveRexService(GetServiceUrl());
      UpgradeProgram[] programs = service.checkVersionByAuthorize(_appID, info.Version, info.UserJid, info.DeptId);
      if (programs == null)
      {
        return updateInfo;
      }
      foreach (var program in programs.Where(p => p != null && p.status == "1").OrderBy(p => PatchNumber(p.patch)))
      {
        updateInfo.PatchInfoList.Add(new PatchInfo
        {
          DownloadUrl = info.FileServerUrl.TrimEnd('/') + string.Format(_downloadApi, program.fileName),
          LocalFileFullPath = UpdateInfo.GetLocalFileFullPath(program.fileName),
          Description = program.description,
          Version = program.version + "." + program.patch
        });
      }
      return updateInfo;
    }

    /// <summary>
    /// 旧方式启动时，主程序的启动参数取第一组参数中的用户名和密码
    /// </summary>
    public void SetMainStartArgsWithOldArgs(string[] args)
    {
      if (args.Length >= UpdateInfo.OldArgumentCount)
      {
        _mainStartArgs = QuoteArgument(args[5]) + " " + QuoteArgument(args[6]);
      }
    }

    /// <summary>
    /// 主程序启动参数：用户名 密码
    /// </summary>
    public string GetMainStartArgs()
    {
      return _mainStartArgs;
    }

    /// <summary>
    /// 服务地址，读自 AutoPatch.exe.config 的 AutoPatchSection/conn
    /// </summary>
    private static string GetServiceUrl()
    {
      string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoPatch.exe.config");
      XmlDocument doc = new XmlDocument();
      doc.Load(configPath);
      XmlElement conn = doc.SelectSingleNode("//AutoPatchSection/add[@key='conn']") as XmlElement;
      if (conn == null)
      {
        throw new InvalidOperationException("AutoPatchSection/conn is missing in " + configPath);
      }
      return conn.GetAttribute("value");
    }

    private static int PatchNumber(string patch)
    {
      int number;
      int.TryParse(patch, out number);
      return number;
    }

    /// <summary>
    /// 将值转为单个命令行参数
    /// </summary>
    private static string QuoteArgument(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return "\"\"";
      }
      StringBuilder sb = new StringBuilder("\"");
      int backslashes = 0;
      foreach (char ch in value)
      {
        if (ch == '\\')
        {
          backslashes++;
          continue;
        }
        sb.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
        backslashes = 0;
        sb.Append(ch);
      }
      sb.Append('\\', backslashes * 2);
      sb.Append('"');
      return sb.ToString();
    }

    private void PublishUpdateCompleted()
    {
      if (UpdateCompleted != null)
      {
        UpdateCompleted(this, EventArgs.Empty);
      }
    }

    private void PublishRequestShowUI()
    {
      if (RequestShowUI != null)
      {
        RequestShowUI(this, EventArgs.Empty);
      }
    }
  }
}
