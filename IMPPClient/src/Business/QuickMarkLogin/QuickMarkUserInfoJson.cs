/*
 * User identity returned inside a quick-mark login status reply.
 */
namespace IMPP.Client.Business.QuickMarkLogin
{
    public class QuickMarkUserInfoJson
    {
        public string cn { get; set; }
        public string longName { get; set; }
    }
}
