namespace IMPP.Client.utils
{
    /// <summary>
    /// 全局热键按下（参数为注册时的热键ID）
    /// </summary>
    public delegate void HotkeyEventHandler(int hotKeyID);
}
