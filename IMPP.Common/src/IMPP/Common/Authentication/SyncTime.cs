namespace IMPP.Common.Authentication
{
    /// <summary>
    /// 服务器时间：/auth_sync_time 返回的 JSON，sync_time 为毫秒时间戳
    /// </summary>
    public class SyncTime
    {
        public string sync_time { get; set; }
    }
}
