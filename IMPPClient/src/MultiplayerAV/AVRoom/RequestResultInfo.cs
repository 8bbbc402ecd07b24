/*
 * Carries the outcome of a request. The parameterless constructor means success, while the message
 * constructor leaves Result at its default false and keeps the message.
 */
namespace IMPP.Client.MultiplayerAV.AVRoom
{
    public class RequestResultInfo
    {
        private bool _result;
        private string _message = string.Empty;

        public bool Result
        {
            get { return _result; }
        }
        public string Message
        {
            get { return _message; }
        }

        public RequestResultInfo()
        {
            _result = true;
        }
        public RequestResultInfo(string message)
        {
            _message = message;
        }
    }
}
