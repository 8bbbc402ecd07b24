namespace IMPP.Client.Business.WorkGroupManage.Classes
{
    /// <summary>
    /// default(CheckLimit) equals the first member 已到上限, not the failure state.
    /// </summary>
    public enum CheckLimit
    {
        已到上限,
        未到上限,
        状态获取失败,
        // the names the callers use for the reached limit
        达到上限 = 已到上限,
        数量达到上限 = 已到上限,
        工作组上限 = 已到上限
    }
}
