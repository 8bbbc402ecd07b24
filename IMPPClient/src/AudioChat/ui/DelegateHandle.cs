using IMPP.Client.Controls.Audio;
namespace IMPP.Client.AudioChat.ui
{
    /// <summary>
    /// 接听按钮事件回调
    /// </summary>
    public delegate void AcceptHandler();
    /// <summary>
    /// 拒绝点击事件回调
    /// </summary>
    public delegate void RefuseHandler();

    /// <summary>
    /// 取消按钮事件回调
    /// </summary>
    public delegate void CancelHandler();

    /// <summary>
    /// This is a general-purpose callback with no parameters, shaped like the accept, refuse and
    /// cancel handlers above.
    /// </summary>
    public delegate void NoParametersHandler();
    /// <summary>
    /// 挂机按钮事件回调
    /// </summary>
    public delegate void HangupHandler(string timeLong);
}
