
/*
 * Delegates for member additions with EventMemberArgs, and parameterless member and roster-remark
 * change notices.
 */
namespace IMPP.Client.Business.MultiAVManage
{
    public delegate void MemberAddHandler(object sender, UCMultiAVChatRoomMember.EventMemberArgs e);

    public delegate void MemberChangeHandler();

    public delegate void RosterRemarksChangeHandler();
}
