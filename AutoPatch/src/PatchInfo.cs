namespace AutoPatch
{
  /// <summary>
  /// 一个升级包
  /// </summary>
  public class PatchInfo
  {
    /// <summary>
    /// 下载地址
    /// </summary>
    public string DownloadUrl { get; set; }

    /// <summary>
    /// 下载到本地的完整路径，后缀为exe的直接运行，其余的解压到安装目录
    /// </summary>
    public string LocalFileFullPath { get; set; }

    /// <summary>
    /// 升级说明
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// 版本号
    /// </summary>
    public string Version { get; set; }
  }
}
