/*
 * Sends email invitations to contacts picked in a selection dialog, then shows a per-contact
 * result window. Each selected contact becomes an entry in forwardingList. Contacts with no
 * primary or additional email are marked Failed at once; the rest are marked Success and their
 * Jids go to the email service in one asynchronous call. The completion handler marks every entry
 * Failed when the service returns a non-empty result or cannot be read. DisplayResultWindow then
 * shows the list and detaches the handler.
 */
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using IMPP.Model.Constant;
using IMPP.Client.Business.MailInvitation.WindowFrom;
using IMPP.Helper.Utils;

namespace IMPP.Client.Business.MailInvitation.Classes
{
    /// <summary>
    /// 邮件邀请
    /// </summary>
    public class MailInvitationManager
    {
        #region 参数

        /// <summary>
        /// Instance field that is never cleared here, so a second invitation on the same manager
        /// also shows the earlier entries.
        /// </summary>
        List<RosterContactsArgs> forwardingList = new List<RosterContactsArgs>();
        /// <summary>
        /// Passed to the result window but never filled in this class.
        /// </summary>
        List<RosterContactsArgs> forwardingListFailed = new List<RosterContactsArgs>();

        #endregion

        #region 邮件邀请

        /// <summary>
        /// 邮件邀请
        /// </summary>
        public void SendMailInvitation()
        {
            // The sender's own record supplies the Jid passed to the email service and written
            // into error logs.
            UserInfo uInfo = UserInfoManager.getUserInfo(IMPPManager.Instance.UserInfo.Jid, true);
            //打开选择联系人窗口
            FrmSelectContacts frmSelectContacts = new FrmSelectContacts(20, true, true, true, false, null, null, false, null, true, false, false, false, false, true, null);
            if (frmSelectContacts.ShowDialog() == DialogResult.OK)
            {
                List<UserInfo> userInfoList = frmSelectContacts.SelectUserInfoList;
                List<UserInfo> unSendUserInfoList = new List<UserInfo>();
                List<UserInfo> sendUserInfoList = new List<UserInfo>();
                List<string> jidList = new List<string>();
                // An empty selection only shows a warning, and no entries are added.
                if (userInfoList.Count == 0)
                {
                    MessageBoxEx.Show("请先选择联系人再进行邮件邀请！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                try
                {
                    foreach (UserInfo userInfo in userInfoList)
                    {
                        RosterContactsArgs rosterContactsArgs = new RosterContactsArgs();
                        rosterContactsArgs.RosterJid = new Jid(userInfo.Jid);
                        rosterContactsArgs.DisplayName = userInfo.Name;
                        rosterContactsArgs.ChatType = UtilsEnum.ChatType.Single;
                        Image headImg = IMPP.Client.Business.CustomEffigy.CustomEffigyManager.GetInstance().GetCustomEffigyImage(userInfo, CustomEffigyType.Online_16);
                        rosterContactsArgs.HeadImage = headImg;
                        //没有邮箱的需要过滤---无邮箱，直接记录发送不成功
                        if (string.IsNullOrWhiteSpace(userInfo.Email) && string.IsNullOrWhiteSpace(userInfo.Email_Add1) && string.IsNullOrWhiteSpace(userInfo.Email_Add2))//注意附属邮箱
                        {
                            // Example: of three contacts, one without any email is marked Failed
                            // here, and only the other two Jids are sent.
                            unSendUserInfoList.Add(userInfo);

                            rosterContactsArgs.SendState = FileSendState.Failed;
                        }
                        else
                        {
                            sendUserInfoList.Add(userInfo);
                            jidList.Add(userInfo.Jid);
                            // Success is provisional, because the completion handler may turn
                            // every entry to Failed.
                            rosterContactsArgs.SendState = FileSendState.Success;
                        }
                        forwardingList.Add(rosterContactsArgs);
                    }
                    // When nobody has an email, the service is not called and the results are
                    // shown at once.
                    if (jidList.Count == 0)
                    {
                        DisplayResultWindow();
                        return;
                    }

                    // The handler is attached before the call starts and removed in
                    // DisplayResultWindow, so it fires once per invitation.
                    ServiceManager.EmailInfoService.sendClientDisByCnCompleted += EmailInfoService_sendClientDisByCnCompleted;
                    ServiceManager.EmailInfoService.sendClientDisByCnAsync(uInfo.Jid, jidList.ToArray());
                   
                }
                catch (Exception error)
                {
                    // If starting the call throws, every entry, including those already marked, is
                    // set to Failed before the results are shown.
                    error.Source = error.Source + "\r\n调用sendClientDisByCnAsync失败: " + error.Message;
                    error.Source = error.Source + "\r\n用户ID: " + uInfo.Jid +" "+ string.Join(",", jidList) + "\n";
                    Loger.Error(error);
                    foreach (var item in forwardingList)
                    {
                        item.SendState = FileSendState.Failed;
                    }
                    DisplayResultWindow();
                }
               
            }
        }

        private void EmailInfoService_sendClientDisByCnCompleted(object sender, sendClientDisByCnCompletedEventArgs e)
        {
            try
            {
                // A non-empty result array is treated as failure of the whole batch, and an
                // exception while reading the result has the same effect.
                if (e.Result.Length != 0)
                {
                    foreach (var item in forwardingList)
                    {
                        item.SendState = FileSendState.Failed;
                    }
                }
            }
            catch (Exception)
            {
                foreach (var item in forwardingList)
                {
                    item.SendState = FileSendState.Failed;
                }
            }
            
            DisplayResultWindow();
        }

        private void DisplayResultWindow()
        {
            FrmMailInvitationResult frmMailInvitationResult = new FrmMailInvitationResult(forwardingList, forwardingListFailed);
            frmMailInvitationResult.Show();

            ServiceManager.EmailInfoService.sendClientDisByCnCompleted -= EmailInfoService_sendClientDisByCnCompleted;
        }
        #endregion

    }
}
