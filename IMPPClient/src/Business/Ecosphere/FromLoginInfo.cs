/*
 * Holds three string values with plain get and set accessors and no checks, so any of them may be
 * null or empty: a user name, a riddle and a reserver ID.
 */
namespace IMPP.Client.Business.Ecosphere
{
    public class FromLoginInfo
    {
        private string _username;
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        
        private string _riddle;
        public string riddle
        {
            get { return _riddle; }
            set { _riddle = value; }
        }
        
        private string _reserverID;
        public string reserverID
        {
            get { return _reserverID; }
            set { _reserverID = value; }
        }
    }
}
