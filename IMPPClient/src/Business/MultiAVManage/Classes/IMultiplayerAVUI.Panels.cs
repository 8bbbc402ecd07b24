/*
 * Declares three panel properties on IMultiplayerAVUI. Only MultiAudioChatPanel has a setter.
 */
using IMPP.Client.AudioChat.ui;

namespace IMPP.Client.Business.MultiAVManage.Classes
{
    public partial interface IMultiplayerAVUI
    {
        frmMultiVideoPanel MultiVideoPanel { get; }

        /// <summary>
        /// Typed as the audio chat panel form, not frmMultiVideoPanel.
        /// </summary>
        FrmMultiAudioChatPanel VideoWaitForJoinPanel { get; }

        FrmMultiAudioChatPanel MultiAudioChatPanel { get; set; }
    }
}
