/*
 * Gives message data kinds explicit int values from 0 to 9, so each member keeps a fixed number.
 */
namespace IMPP.Model.DistMessage
{
    public enum MessageDataType : int
    {
        chat = 0,
        PERSON = 1,
        OFFLINE_FILE_RECV_OK = 2,
        OFFLINE_FILE = 3,
        FILE_INFO = 4,
        FILE_SEND_OK = 5,
        FILE_RECV_OK = 6,
        OFFLINE_VOICE = 7,
        VOICE_RECV_OK = 8,
        VOICE_SEND_OK = 9,
    }
}
