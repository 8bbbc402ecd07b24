/*
 * Delegates for multi-party audio and video: a no-argument action, a member status update and
 * opening the audio chat panel.
 */
using IMPP.Client.AudioChat.ui;
using System.Windows.Forms;
using System;
using IMPP.Client.Business.MultiAVManage;
using IMPP.Common;

namespace IMPP.Client.Business.MultiAVManage.Classes
{
    /// <summary>
    /// 简单封装系统自带委托方法
    /// </summary>
    public delegate void VoidFunctionDelegate();
    public delegate void UpdateMemberStatusDelegate(UCMultiAVChatRoomMember chatRoomMember, String jid, IMPP.UI.SkinControl.ChatListSubItem.UserAudioStatus status);
    /// <summary>
    /// The default false is part of Invoke, so a call with no argument passes false.
    /// </summary>
    public delegate void OpenMultiAudioChatPanelDelegate(bool isShowLoading = false);
}
