namespace com.vision.smack.packet
{
    /// <summary>
    /// 消息类型，写在 &lt;XmppMessageType xmlns='urn:xmpp:extends'&gt; 中（Alert 为默认，不写出）。
    /// </summary>
    public enum XmppMessageType
    {
        Alert,
        None,
        Normal,
        Chat,
        CHAT,
        FileTransfer,
        MessageTypeSendRecv,
        OTR
    }

    /// <summary>
    /// 文件传输类型，写在 &lt;FileTransferType&gt; 中（NotFile 为默认，不写出）。
    /// </summary>
    public enum FileTransferType
    {
        NotFile,
        File,
        file,
        Image,
        Directory,
        directory,
        Folder,
        FOLDER,
        FILE_TRANS,
        Folder_TRANS,
        TCPFile,
        Upload,
        offline
    }

    /// <summary>
    /// 发送设备，写在 &lt;equipment directional=".."&gt; 中（User 为默认，不写出）。
    /// </summary>
    public enum EquipmentType
    {
        User,
        None,
        PC,
        Phone,
        Mac,
        WINDOWS_MOBILE
    }

    /// <summary>
    /// 消息标记，写在 &lt;flags xmlns='urn:xmpp:flags'&gt;&lt;item flagType='..'/&gt; 中。
    /// </summary>
    public enum MessageFlagType
    {
        HelloChat,
        ReadFlagFirstMessage
    }

    /// <summary>
    /// 插件的背景颜色（PluginColor 按序号取颜色）。
    /// </summary>
    public enum BackgroundColor
    {
        Blue_1,
        Blue_2,
        Red,
        OrangeYellow,
        Green,
        YellowGreen,
        Purple
    }

    /// <summary>
    /// 按钮的鼠标状态。
    /// </summary>
    public enum MouseState
    {
        Normal,
        Hover,
        Down,
        Click
    }
}

namespace com.vision.smack.muc.packet
{
    /// <summary>
    /// 工作组系统消息事件，&lt;system xmlns='jabber:message:workgroup'&gt;&lt;event&gt; 的取值（不区分大小写）。
    /// </summary>
    public enum SystemMessageType
    {
        None,
        AdminAgreeMemberJoin, AdminRejectMemberJoin, AdminRemoveMember, Agree, Agree1, Announcement, Authentication,
        DeleteMemberFrom, DisolveRoom, GroupAuthentication, GroupChildApplicationIsConsent, GroupChildApplicationRefuse,
        GroupChildGrantTheAuth, GroupInfoChanged, GroupInvitation, GroupRevoked, GroupRevoked_2, INFO_CC_ACCEPT_INVITATION,
        INFO_CC_ACCEPT_VISIT, INFO_CC_AGREE_INVITATION, INFO_CC_NOTAGREE_INVITATION, INFO_NOT_AGREE_INVITE, INFO_REFUSE,
        INFO_SEND_APPLY_SUC, INFO_SEND_INVITE_SUC, Invitation, Invite, Join, JoinChatRoom, Kick, KickChatRoom, Leave,
        LeaveChatRoom, MU_APPLYJOIN, MU_DISABLE_CHATTING, MU_INVITE, MemberAgreeAdminInvite, MemberDeleteSelf, MemberJoin,
        MemberRejectAdminInvite, NewMember, NickHasChanged, ParentGroupDeleted, Refuse, Refuse1, Revoked, SponsorApplyRefuse,
        TOPIC, User_Self_Quit, directorApprovalPass, directorApprovalRefuse, gr_Agree, gr_Refuse, groupAddNewMember,
        groupNotityApply, groupNotityRefusal
    }
}

namespace com.vision.smack.muc
{
    /// <summary>子群状态变化</summary>
    public enum ChildGroupStatusType
    {
        Create,
        Join,
        Leave,
        Member,
        Admin,
        Authorized,
        Unauthorized,
        DeleteParentGroupUser
    }

    /// <summary>群权限变化</summary>
    public enum AuthStatusType
    {
        Owner,
        Admin,
        SETADMIN_OK,
        CANCELADMIN_OK
    }

    /// <summary>群消息提示设置</summary>
    public enum GroupMessagePrompt
    {
        ReceiveAndPrompt,
        MassageRemindAndShowDetail,
        Not_Prompt,
        CancelTheNews
    }

    /// <summary>群添加方式</summary>
    public enum GroupAddingMethod
    {
        AllowAll,
        Confirmation,
        NoAllow
    }

    /// <summary>群文件上传权限</summary>
    public enum UploadPermissions
    {
        None
    }

    /// <summary>群成员名称显示方式</summary>
    /// <remarks>The group keeps it as "0", "1" or "2" (GroupRoleDisplayHandler); the management window names the same three
    /// values None, Jobtitle and Job.</remarks>
    public enum GroupDisplayType
    {
        None = 0,
        NoneDisplay = None,
        OnlyName = 1,
        Jobtitle = OnlyName,
        WithRole = 2,
        Job = WithRole,
        NameRole,
        NamePosition
    }
}

namespace com.vision.smack.packet.MultiplayerAV
{
    /// <summary>视音频聊天室结果</summary>
    public enum ResultEnum
    {
        Success,
        Error
    }

    /// <summary>视音频聊天室结果消息所答复的消息类型</summary>
    public enum MessageTypeEnum
    {
        CreateRoom,
        JoinRoom,
        OpenCamera,
        OpenDeskShare,
        ChangePattern
    }
}

namespace com.vision.Bind
{
    /// <summary>
    /// 设备绑定校验结果（登录前由 XMPPConnection.ValidateBind 给出）。
    /// </summary>
    public enum EnumBindType
    {
        不绑定,
        未绑定需自主绑定,
        已绑定仍可自主绑定,
        已绑定但不合法,
        未知,
        未绑定需自动绑定,
        NoBind = 不绑定
    }
}
