/*
 * Client-level delegates for showing messages by jid, removing rooms and users from recent lists,
 * loading the tree, status changes, logo downloads and quitting.
 */
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.control;
using IMPP.Client.Controls.Audio;
using IMPP.Common;
using IMPP.UI.SkinControl;
using System;
using System.Windows.Forms;

namespace IMPP.Client
{
    /// <summary>
    /// This delegate and showMessageDelegateHandler share a signature yet are distinct types. An
    /// instance of one cannot be assigned to the other without wrapping it.
    /// </summary>
    public delegate void ShowMessageDelegateHandler(string jid);

    public delegate void showMessageDelegateHandler(string jid);

    public delegate void ChatRoomRecentRemovedHandler(com.vision.smack.muc.ChatRoom pChatRoom);

    /// <summary>
    /// 清除用户浏览痕迹的
    /// </summary>
    public delegate void UserRecentRemovedHandler(IMPP.Common.UserInfo pUserInfo);

    public delegate void DelegateLoadTree();

    public delegate void DeptUserStatusChangedHandler(string fStatus);

    public delegate void LogoDownCompletedHandler(object sender, EventArgs e);

    public delegate void QuitDelegateHandler();

    public delegate void SystemLogoDownloadCompleted(bool isUpdateResetEmpty);

    /// <summary>
    /// UserStateOffLine and UserStateOnLine take no arguments, so the new state is told only by
    /// which one is raised.
    /// </summary>
    public delegate void UserStateOffLine();

    public delegate void UserStateOnLine();

    public delegate void UserStatusChangedHandler(string pStatus);
}
