/*
 * Authority names, and whether an authority is a checkbox or an input value.
 */
namespace IMPP.Client.Business.UserAuthority
{
    public enum AuthorityName
    {
        Signature,
        EnterConsole,
        FileTransfer,
        AudioAndVideo,
        CreateDiscussion,
        WorkGroupCount,
        MultiAudio,
        MultiVideo,
        ShowWeather,
        ShowBurnMode,
        MsgBack,
        /// <summary>
        /// None sits last at 11; a default AuthorityName is Signature.
        /// </summary>
        None
    }

    public enum AuthorityType
    {
        CheckBox,
        InputValue
    }
}
