/*
 * Delegates for group authority notices, a member leaving or joining a work-group ChatRoom, and
 * system commands.
 */
using com.vision.smack.muc;

namespace IMPP.Client.Business.SystemMessage
{
    public delegate void GroupAuthorityNotifyHandler(object sender, GroupAuthorityNotifyArgs e);

    public delegate void LeaveOrJoinWorkGroupHandler(ChatRoom chat, string memberJid);

    public delegate void SystemCommandHandler(object sender, SystemCommandArgs e);
}
