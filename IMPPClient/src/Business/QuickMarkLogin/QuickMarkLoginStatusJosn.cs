/*
 * Shape of the JSON status reply in quick-mark login; resultValue carries the user's cn and
 * longName.
 */
namespace IMPP.Client.Business.QuickMarkLogin
{
    /// <summary>
    /// 状态返回类
    /// </summary>
    public class QuickMarkLoginStatusJosn
    {
        public string extMap { get; set; }
        public string errCode { get; set; }
        public string successful { get; set; }
        public QuickMarkUserInfoJson resultValue { get; set; }
        public string resultHint { get; set; }
    }
}
