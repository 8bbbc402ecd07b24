namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 消息撤回状态(tblPersonMsg.MsgRecaptionState)
    /// </summary>
    public enum MsgRecaptionState
    {
        None = 0
    }

    /// <summary>
    /// 消息回执状态(tblPersonMsg.MsgReceiptState)
    /// </summary>
    public enum MsgReceiptState
    {
        None = 0
    }

    /// <summary>
    /// 阅后即焚消息的焚毁状态(tblPersonMsg.IsBurned)
    /// </summary>
    public enum MsgIsBurnedState
    {
        None = 0
    }
}
