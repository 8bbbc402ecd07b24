/*
 * Work-group enums: group kind, member affiliation, extension payload kind, and the states of join
 * requests, invitations and one-to-one invitations.
 */
namespace IMPP.Client.Business.WorkGroupManage
{
    public enum ChatGroupType
    {
        work,
        discussion
    }

    /// <summary>
    /// owner is 0, admin 1 and member 2, so an unset value reads as owner.
    /// </summary>
    public enum ChatRoomAffiliation
    {
        owner,
        admin,
        member
    }

    public enum ExtendType
    {
        IMAGE,
        MSGINFO,
        JOININFO,
        MEMBERLIMIT,
        TWODIMENPIC,
        AUTOMATICRECEIVEDOCUMENTINFO,
        STOPDOCUMENTINFO,
        PERSONNELCHANGES,
        INTERCONN
    }

    /// <summary>
    /// Ask-for states are 0 to 6, invite states 7 to 13, P2P invite states 14 to 19 and None 20.
    /// </summary>
    public enum GroupAuthType
    {
        AskforSend,
        AskforUntreated,
        AskforAgree,
        AskforRefuse,
        AskForElide,
        AskforAlreadyRefuse,
        AskforAlreadyAddIng,
        InviteSend,
        InviteUntreated,
        InviteAgree,
        InviteRefuse,
        InviteElide,
        InviteAlreadyRefuse,
        InviteAlreadyAddIng,
        P2PInvite,
        P2PInviteAgree,
        P2PInviteAlreadyAgree,
        P2PInviteRefuse,
        P2PInviteAlreadyRefuse,
        P2PInviteUntreated,
        None
    }
}
