/*
 * Client-wide enums for chat kinds, configuration sections, form targets and placement, receive
 * paths, selection modes, server properties and server kinds. It also holds loading states, an
 * exception kind and user-info extension keys. Each is a plain int-backed enum numbered from 0 in
 * declaration order.
 */
namespace IMPP.Client
{
    public enum ChatType
    {
        P2PChat,
        GroupChat,
        TempChat
    }

    public enum ConfigType
    {
        ORGANIZE_PROPERTY,
        SERVER_PROPERTY,
        BASE_PROPERTY
    }

    public enum ExceptionType
    {
        CustomException
    }

    /// <summary>
    /// The One-prefixed states mirror the plain states one for one (start, end, empty, error),
    /// numbered 0 to 3 and 4 to 7.
    /// </summary>
    public enum LoadingStateType
    {
        OneLoadingStart,
        OneLoadingEnd,
        OneLoadingEmpty,
        OneLoadingError,
        LoadingStart,
        LoadingEnd,
        LoadingEmpty,
        LoadingError
    }

    public enum OpenFormLocation
    {
        PopupIsModal,
        PopupNotModal,
        BusinessEmbed
    }

    /// <summary>
    /// BusinessEmbed here (11) and BusinessEmbed in OpenFormLocation (2) are unrelated constants in
    /// different types.
    /// </summary>
    public enum OpenFormType
    {
        Chat,
        Group,
        DiscussGroup,
        FindContact,
        MessageManager,
        MessageBox,
        PersonalData,
        SelectContact,
        Settings,
        SkinManager,
        About,
        BusinessEmbed
    }

    public enum PathType
    {
        ReceiveRoot,
        ImageReceivePath,
        FileReceivePath,
        VioceReceivePath
    }

    /// <summary>
    /// Group and DiscussGroup reuse OpenFormType names, but here Group is 0 while there it is 1.
    /// </summary>
    public enum SelectType
    {
        Group,
        DiscussGroup,
        Create
    }

    /// <summary>
    /// Enum.Parse and ToString use member names exactly as spelled and cased, so any matching
    /// strings must agree character for character.
    /// </summary>
    public enum ServerPropertyName
    {
        Download_Base_Path,
        Download_Program_Path,
        GroupFile_Persistent,
        PluginRefresh_Task,
        ServerHost,
        Service_Timout,
        SmsGateWay,
        SysContext,
        Http_Transport_Context,
        Transfer_Type,
        UserFuzz_Size,
        Company_Skin,
        Company_Logo,
        Pwd_Recover_Url,
        Dialog_TfileSize,
        Font_Color,
        ProductName,
        CopyrightCN,
        CopyrightEN,
        Chat_Level_Cross,
        IsSign,
        PC_QuickMark_Download_Mobile_Url,
        Weather_Default_City,
        Client_Devices,
        PC_Only_Active_IM,
        CustomerPhone,
        CustomerCN,
        Client_FileRelayRestriction,
        MsgRoaming_Day,
        GroupLimit,
        StrucPPLNo,
        ShowAcctNo,
        RecordNo,
        IssenFilter_File,
        PC_UploadFileBufferSize,
        PC_DownloadFileBufferSize,
        ShowDepartment,
        CASResqustCount,
        CASToken,
        MsgBack,
        IsEnableMultiAV,
        MaintenanceAssistant,
        IsShowMailInvite,
        BusinessContactsURL,
        QuickMarkLoginServerUrl,
        QuickMarkQueryRiddleByCN,
        QRCODE_AUTHORIZATION_LOGIN,
        WorkbenchCollapseSwitch,
        ShowPortalCustomerService,
        OpenUnifiedCertification,
        LOCALHOST,
        REMOTE
    }

    /// <summary>
    /// Nine server kinds, VERSION through CAS, numbered 0 to 8.
    /// </summary>
    public enum ServerType
    {
        VERSION,
        XMPP,
        APP,
        STATUS,
        FTP,
        HTTP,
        TURN,
        MULTIAV,
        CAS
    }

    /// <summary>
    /// All members are lowercase, so ToString yields lowercase names.
    /// </summary>
    public enum UserInfoExpansionProperty
    {
        transfer,
        ip,
        resource,
        signature
    }
}
