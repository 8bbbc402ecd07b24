namespace IMPP.Client.Business.MultiAVManage
{
    /// <summary>
    /// 成员视频（MemberInfo.Camera）的取值：无视频、摄像头、共享桌面
    /// </summary>
    public enum VideoMode
    {
        None = 0,
        Camera = 1,
        DeskTop = 2
    }
}
