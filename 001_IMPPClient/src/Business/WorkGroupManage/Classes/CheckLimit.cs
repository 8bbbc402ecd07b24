namespace IMPP.Client.Business.WorkGroupManage.Classes
{
    /// <summary>
    /// default(CheckLimit) equals the first member 已到上限, not the failure state.
    /// </summary>
    public enum CheckLimit
    {
        已到上限,
        未到上限,
        状态获取失败
    }
}
