/*
 * The alert-side MessageType list and a three-value NotifyType.
 */
namespace IMPP.Client.Business.MessageAlert
{
    public enum MessageType
    {
        RTF_TEXT,
        FILE_TRANS,
        FILE_SUCESS,
        FILE_CANCEL,
        VOICE_TRANS,
        VOICE_SUCESS,
        RECEIPT_FEEDBACK,
        GROUP_NOTICE,
        PLUGIN_NOTICE,
        SYSTEM_MESSAGE,
        WORKGROUP_EVENT,
        BURN_MESSAGE,
        /// <summary>
        /// NULL is an ordinary member with value 12, not a null reference.
        /// </summary>
        NULL,
        RALDERIA_TRANSFER
    }

    public enum NotifyType
    {
        Ignore,
        CountOnly,
        Default
    }
}
