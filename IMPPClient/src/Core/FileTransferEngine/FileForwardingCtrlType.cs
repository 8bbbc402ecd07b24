namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 转发联系人控件右侧显示的图标：无、关闭（删除）、发送结果提示、两者都有；Hide 不显示关闭图标。
    /// </summary>
    public enum FileForwardingCtrlType
    {
        None,
        Close,
        Prompt,
        PromptAndClose,
        Hide
    }
}
