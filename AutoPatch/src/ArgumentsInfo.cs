namespace AutoPatch
{
  /// <summary>
  /// 新方式的启动参数：pre_down 文件服务器地址 本地版本 用户JID 密码 部门ID
  /// （密码为空时从标准输入读一行：客户端不把密码放在命令行上）
  /// </summary>
  public class ArgumentsInfo
  {
    public ArgumentsInfo(string[] args)
    {
      FileServerUrl = args[1];
      Version = args[2];
      UserJid = args[3];
      Password = string.IsNullOrEmpty(args[4]) ? System.Console.ReadLine() : args[4];
      DeptId = args[5];
    }

    /// <summary>
    /// 文件服务器地址，如 http://host:port
    /// </summary>
    public string FileServerUrl { get; set; }

    /// <summary>
    /// 本地版本号
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// 用户JID
    /// </summary>
    public string UserJid { get; set; }

    /// <summary>
    /// 密码
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// 部门ID
    /// </summary>
    public string DeptId { get; set; }
  }
}
