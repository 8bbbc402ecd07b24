/*
 * JSON shape holding two strings, data and state.
 */
namespace IMPP.Client.Business.QuickMarkLogin
{
    public class QuickMarkUserRiddleJson
    {
        public string data { get; set; }
        public string state { get; set; }
    }
}
