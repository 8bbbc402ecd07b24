/*
 * Holds the fixed texts that the multi-person audio and video room screens show to users: a dialog
 * caption, failure and prompt messages, system notices and tab names. It also holds a member limit
 * and a URL format. Every member is a const string except MAX_JOINED_MEMBER_COUNT, a static int
 * that is not const, so it can be changed at run time.
 */
namespace IMPP.Client.Business.MultiAVManage.Classes
{
    public class AVRoomConsts
    {
        /// <summary>
        /// Caption text for the information dialogs of the multi-person audio and video screens.
        /// </summary>
        public const string HINT_CAPTION = "信息提示";

        //加入／创建聊天室
        //最大人数５０人
        public static int MAX_JOINED_MEMBER_COUNT = 50;

        /// <summary>
        /// The audio and video messages come in pairs, so callers pick one by media type.
        /// </summary>
        public const string AUDIO_MEMBER_NOT_ENOUGH = "人数不足2人，无法发起多人音频聊天。";
        public const string VIDEO_MEMBER_NOT_ENOUGH = "人数不足2人，无法发起多人视频聊天。";
        public const string CREATE_ROOM_FAILED = "相关聊天室已存在，无法创建聊天室！";

        /// <summary>
        /// Two join-failure texts: this one for a user who is already in the room, the next one for
        /// a full room.
        /// </summary>
        public const string JOIN_ROOM_FAILED1 = "您已加入该聊天室中！";

        //人数已满
        public const string JOIN_ROOM_FAILED2 = "成员已满，请等待！";

        //聊天室模式切换失败提示
        public const string CHANGE_PATTERN_FAILED = "聊天室模式切换失败！";

        //全体静音
        public const string ALL_USER_BANNED_SPEAK = "全员静音";
        /// <summary>
        /// Paired with ALL_USER_BANNED_SPEAK, so a single toggle can swap between the two captions.
        /// </summary>
        public const string ALL_USER_CAN_SPEAK = "取消全员静音";

        //语音通话提示
        public const string NEW_AUDIO_PROMPT_MESSAGE = "你正在进行语音通话，是否退出并加入新的通话？";
        //视频通话提示
        public const string NEW_VIDEO_PROMPT_MESSAGE = "你正在进行视频通话，是否退出并加入新的通话？";

        //多人音视频媒体服务器连接失败！
        public const string MEDIA_SERVER_CONNECTION_FAIL = "多人音视频媒体服务器连接失败！";
        //与多人音视频媒体服务器的连接已断开！
        public const string MEDIA_SERVER_DISCONNECTION = "与多人音视频媒体服务器的连接已断开！";

        //退出会话提示
        public const string HANGUP_HINT = "确定退出并返回至会话窗口？";

        //未检测到摄像设备！
        public const string NO_CAMERA = "未检测到摄像设备！";

        //暂无闲置视频通路，请等待！
        public const string NO_FREE_CHANNL = "暂无闲置视频通路，请等待！";

        //未检测到麦克设备！
        public const string NO_MIC = "未检测到麦克设备！";

        //摄像设备开启失败！
        public const string OPEN_CAMERA_FAILED = "摄像设备开启失败！";

        //共享桌面开启失败！
        public const string OPEN_DESK_FAILED = "共享桌面开启失败！";

        //麦克设备开启失败！
        public const string OPEN_MIC_FAILED = "麦克设备开启失败！";

        //你已成为当前聊天室的主持人！
        public const string BECOME_COMPERE = "你已成为当前聊天室的主持人！";

        //相关聊天室已解散！
        public const string NO_ROOM = "相关聊天室已解散！";


        //解散工作组提示
        public const string REMOVE_AUDIO_PROMPT_MESSAGE = "工作组正在进行语音通话，无法解散。";
        /// <summary>
        /// Shown when a work group cannot be dissolved because a call is still running.
        /// </summary>
        public const string REMOVE_VIDEO_PROMPT_MESSAGE = "工作组正在进行视频通话，无法解散。";

        //邀请，加入，退出，关闭
        public const string SYSTEM_INVITE_AUDIO_MESSAGE = "邀请您加入多人音频";
        /// <summary>
        /// System notices for invite, join, leave and close, each in an audio and a video form.
        /// </summary>
        public const string SYSTEM_INVITE_VIDEO_MESSAGE = "邀请您加入多人视频";
        public const string SYSTEM_JOIN_AUDIO_MESSAGE = "您已加入多人音频";
        public const string SYSTEM_JOIN_VIDEO_MESSAGE = "您已加入多人视频";
        public const string SYSTEM_LEAVE_AUDIO_MESSAGE = "您已退出多人音频";
        public const string SYSTEM_LEAVE_VIDEO_MESSAGE = "您已退出多人视频";

        /// <summary>
        /// Close notices use the same audio and video pairing as the join and leave notices.
        /// </summary>
        public const string SYSTEM_CLOSE_AUDIO_MESSAGE = "多人音频已关闭";
        public const string SYSTEM_CLOSE_VIDEO_MESSAGE = "多人视频已关闭";

        //聊天室名字
        public const string VIDEO_TAB_NAME = "多人视频";
        /// <summary>
        /// Tab captions for the room windows, one per media type.
        /// </summary>
        public const string AUDIO_TAB_NAME = "多人音频";

        //暂不支持【跨企业音视频通话！】
        public const string NO_MULTI_ENTERPRISES = "暂不支持跨企业音视频通话！";

        //本工作组已经存在相关聊天室！
        public const string CHATROOM_CONTAINS_MULTI = "本工作组已经存在相关聊天室！";

        /// <summary>
        /// Composite format: {0} is the scheme, {1} the host and {2} the port of the URL, then {3}
        /// fills roomjid and {4} fills jid in the query string.
        /// </summary>
        public const string VideoLoginPath = "{0}://{1}:{2}/plugins/av/av?type=signin&roomjid={3}&jid={4}";
    }
}
