namespace IMPP.Client.vnc.ui
{
    /// <summary>
    /// 接受按钮事件回调
    /// </summary>
    public delegate void AcceptHandler();

    /// <summary>
    /// 拒绝按钮事件回调
    /// </summary>
    public delegate void RefuseHandler();

    /// <summary>
    /// 取消按钮事件回调
    /// </summary>
    public delegate void CancelHandler();

    /// <summary>
    /// 断开按钮事件回调
    /// </summary>
    public delegate void DisconnectHandler();
}
