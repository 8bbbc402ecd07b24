using System;
using System.Collections.Generic;
using System.IO;

namespace AutoPatch
{
  /// <summary>
  /// 升级信息：要下载安装的升级包列表
  /// </summary>
  public class UpdateInfo
  {
    /// <summary>
    /// 旧方式的启动参数每个升级包占的个数
    /// </summary>
    public const int OldArgumentCount = 7;

    public UpdateInfo()
    {
      PatchInfoList = new List<PatchInfo>();
    }

    /// <summary>
    /// 解析旧方式的启动参数，每7个一组：下载地址 文件名 版本 补丁号 升级说明 用户名 密码
    /// </summary>
    public UpdateInfo(string[] args)
      : this()
    {
      for (int i = 0; i + OldArgumentCount <= args.Length; i += OldArgumentCount)
      {
        Uri uri;
        if (!Uri.TryCreate(args[i], UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
        {
          throw new FormatException("下载地址错误：" + args[i]);
        }
        string fileName = args[i + 1];
        if (string.IsNullOrWhiteSpace(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
          throw new FormatException("文件名错误：" + fileName);
        }
        PatchInfoList.Add(new PatchInfo
        {
          DownloadUrl = args[i],
          LocalFileFullPath = GetLocalFileFullPath(fileName),
          Version = args[i + 2] + "." + args[i + 3],
          Description = args[i + 4]
        });
      }
    }

    /// <summary>
    /// 升级包列表，按安装顺序
    /// </summary>
    public List<PatchInfo> PatchInfoList { get; set; }

    /// <summary>
    /// 升级包下载到安装目录下的Patch文件夹
    /// </summary>
    public static string GetLocalFileFullPath(string fileName)
    {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Patch", fileName);
    }
  }
}
