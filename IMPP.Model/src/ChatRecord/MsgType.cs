namespace IMPP.Model.ChatRecord
{
    /// <summary>
    /// 消息记录类型
    /// </summary>
    /// <remarks>
    /// Person and Group pick the tables of the local store (IMPPDAL). The other names of a single chat or
    /// a group chat that the client hands to the store share their values.
    /// A room's menu names a work group Reserved and a discussion Discuss: the kinds of their windows, Group and ChatRoom.
    /// </remarks>
    public enum MsgType
    {
        Person = 0,
        Group = 1,

        PERSON = Person,
        SINGLE = Person,
        P2P = Person,
        P2p = Person,
        P2P_CHAT = Person,
        MessageText = Person,
        个人消息 = Person,

        GROUP = Group,
        GroupChat = Group,
        MUC = Group,
        Reserved = Group,
        群聊 = Group,
        工作组消息 = Group,

        Chat = 10,
        Instant,
        PersonMsg,
        USER,
        Friend,
        OTO_FILE,
        OTO_PIC,
        PC_MsgType,
        ChatRoom,
        GC = ChatRoom,
        Discuss = ChatRoom,
        Group_Chat,
        GroupMsg,
        OfflineGroupMsg,
        SessionChat,
        ServiceGroup,
        WORK,
        WorkGroupMsg,
        discussiongroupMsg,
        讨论组消息,
        PC_Groupmsgtype,
        CUSTOMER,
        Broadcast,
        NOTICE,
        SYSTEM,
        Main
    }
}
