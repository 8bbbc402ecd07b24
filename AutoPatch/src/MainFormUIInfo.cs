using System;
using System.Collections.Generic;

namespace AutoPatch
{
  /// <summary>
  /// 主窗口显示的信息
  /// </summary>
  public class MainFormUIInfo
  {
    private long _allSize;
    private long _receiveSize;

    public MainFormUIInfo()
    {
      Status = UpdateStatus.Normal;
      UpdateDesc = "正在下载更新文件，请稍候……";
      DataErrorDesc = new List<string>
      {
        "升级程序的启动参数不完整或已损坏。",
        "点击“立即修复”修复客户端，",
        "或点击“跳过升级”直接启动客户端。"
      };
    }

    /// <summary>
    /// 界面状态
    /// </summary>
    public UpdateStatus Status { get; set; }

    /// <summary>
    /// 正常状态下的提示信息
    /// </summary>
    public string UpdateDesc { get; set; }

    /// <summary>
    /// 数据错误状态下的说明，每项一行
    /// </summary>
    public List<string> DataErrorDesc { get; private set; }

    /// <summary>
    /// 设置下载进度
    /// </summary>
    /// <param name="allSize">总大小</param>
    /// <param name="receiveSize">已接收大小</param>
    public void SetDownloadProgress(long allSize, long receiveSize)
    {
      _allSize = allSize;
      _receiveSize = receiveSize;
    }

    /// <summary>
    /// 进度比例，0到1
    /// </summary>
    public float ProgressPercent
    {
      get
      {
        if (_allSize <= 0) return 0;
        return Math.Min(1f, Math.Max(0f, (float)_receiveSize / _allSize));
      }
    }

    /// <summary>
    /// 百分比文字
    /// </summary>
    public string Percent
    {
      get { return (int)(ProgressPercent * 100) + "%"; }
    }

    /// <summary>
    /// 进度文字：已接收/总大小
    /// </summary>
    public string Progress
    {
      get { return FormatSize(_receiveSize) + "/" + FormatSize(Math.Max(_allSize, 0)); }
    }

    private static string FormatSize(long size)
    {
      if (size >= 1024 * 1024) return (size / 1024.0 / 1024.0).ToString("0.00") + "MB";
      if (size >= 1024) return (size / 1024.0).ToString("0.00") + "KB";
      return size + "B";
    }
  }
}
