using System;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.UnreadMsgDisplay;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.control.ContextMenu;
using IMPP.Common;
using RalreRio;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// The work-group window's handlers of its message box, member list (with the tool bar's 添加成员
    /// and 工作组管理), search box and panels, as the discussion window has them.
    /// </summary>
    public partial class frmReserveChatRoom
    {
        /// <summary>The member search waits this long after the last key before it runs.</summary>
        private static readonly TimeSpan SearchDelay = TimeSpan.FromMilliseconds(500);

        #region Message box

        /// <summary>Ctrl+C on a picture copies it as the picture file (and as a bitmap for other programs).</summary>
        private void rtbRecvMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(e.Control && e.KeyCode == Keys.C)) return;
            if (rtbRecvMessage.SelectionType == RichTextBoxSelectionTypes.Object)
            {
                Point p = rtbRecvMessage.GetPositionFromCharIndex(rtbRecvMessage.SelectionStart);
                Control control = rtbRecvMessage.GetControl(p);
                if (control == null)
                {
                    rtbRecvMessage.Copy();
                }
                else if (control.GetType() == typeof(GifBox))
                {
                    string fileName = rtbRecvMessage.fnGetPointFileName(p);
                    if (fileName != null)
                    {
                        DataObject data = new DataObject(new MyGifBox { GifPath = fileName, Img = Image.FromFile(fileName) });
                        data.SetData(DataFormats.Bitmap, Image.FromFile(fileName));
                        Clipboard.SetDataObject(data);
                        e.Handled = true;
                    }
                }
            }
            else if (rtbRecvMessage.SelectionType.ToString().Contains("Text"))
            {
                rtbRecvMessage.Copy();
            }
        }

        /// <summary>
        /// A member's name link ("name#jid text"): the user's own opens the profile window, another
        /// member's the member menu; any other link opens in the browser.
        /// </summary>
        private void rtbRecvMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                string text = e.LinkText.Trim().Replace(" text", "");
                int index = text.LastIndexOf("#");
                if (index == -1)
                {
                    BrowserShow(e.LinkText);
                    return;
                }
                string linkJid = text.Substring(index + 1);
                if (IMPPManager.Instance.UserInfo.Jid == linkJid)
                {
                    if (IMPPManager.Instance.frmLinkmainInfo == null)
                    {
                        IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                        IMPPManager.Instance.frmLinkmainInfo.Show();
                    }
                    IMPPManager.Instance.frmLinkmainInfo.UserJid = linkJid;
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                    IMPPManager.Instance.frmLinkmainInfo.Activate();
                    return;
                }
                UserInfo userInfo = UserInfoManager.getUserInfo(linkJid, true);
                if (userInfo != null)
                {
                    UserContextMenuFactory.BuildContextMenu(UserContextMenuFactory.ContextMenuType.ChatRoom_Member, userInfo, _chatRoom).Show(Cursor.Position.X, MousePosition.Y);
                }
                else
                {
                    BrowserShow(e.LinkText);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>The box is widened by 7 pixels while its scroll bar shows; an emptied box hands the focus to the compose box.</summary>
        private void rtbRecvMessage_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(rtbRecvMessage.Text))
            {
                ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
            if (IsVerticalScrollBarVisible(rtbRecvMessage) && !_isAddWidth)
            {
                _isAddWidth = true;
                rtbRecvMessage.Width += 7;
            }
            else if (!IsVerticalScrollBarVisible(rtbRecvMessage) && _isAddWidth)
            {
                _isAddWidth = false;
                rtbRecvMessage.Width -= 7;
            }
        }

        private void rtbRecvMessage_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(rtbRecvMessage.Text))
            {
                ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
        }

        /// <summary>Scrolling closes the file and picture tips and stops their timers.</summary>
        private void rtbRecvMessage_VScroll(object sender, EventArgs e)
        {
            FrmShowTip.IsClosedChatFile = true;
            FrmShowTipGif.IsClosedGif = true;
            if (UC_ChatFile._timer != null && UC_ChatFile._timer.Enabled)
            {
                UC_ChatFile._timer.Enabled = false;
            }
            if (GifBox._timer != null && GifBox._timer.Enabled)
            {
                GifBox._timer.Enabled = false;
            }
        }

        /// <summary>At the top of the messages the "more messages" link shows, when there are more.</summary>
        private void rtbRecvMessage_OnScrollToTop()
        {
            if (!ucMoreUnreadLink.Visible && IfShowMoreButton)
            {
                ucMoreUnreadLink.Visible = true;
            }
        }

        private void rtbRecvMessage_OnLeaveTop()
        {
            if (ucMoreUnreadLink.Visible)
            {
                ucMoreUnreadLink.Visible = false;
            }
        }

        /// <summary>Loads the previous page of messages above the ones shown.</summary>
        private void InsertUnreadMessage()
        {
            CurrentPage++;
            int count = 0;
            ShowMoreType showMoreType = ShowMoreType.None;
            // New messages wait while the older page goes in at the top.
            _chatRoom.OnMessageProcessing -= ProccessChatMessage;
            _chatRoom.SendMsgReceipt -= _chatRoom_SendMsgReceipt;
            _chatRoom.ContactMsgReaded -= _chatRoom_ContactMsgReaded;
            try
            {
                rtbRecvMessage.HideControl();
                showMoreType = UnreadMsgManager.GetInstance().ShowPreviousPage(rtbRecvMessage, _chatRoom, out count);
                if (count > 0)
                {
                    RedrawFirtLinkTitle(rtbRecvMessage, CurrentPage > 1 ? count : count + 1, _isShowAcctNo);
                }
                if (rtbRecvMessage.Lines.Length != 0)
                {
                    FirstTitleLine = rtbRecvMessage.Lines[0];
                }
                rtbRecvMessage.ScrollToCaret();
                rtbRecvMessage.ShowControl();
            }
            finally
            {
                _chatRoom.OnMessageProcessing += ProccessChatMessage;
                _chatRoom.SendMsgReceipt += _chatRoom_SendMsgReceipt;
                _chatRoom.ContactMsgReaded += _chatRoom_ContactMsgReaded;
            }
            ucMoreUnreadLink.ShowWaitIcon(false);
            switch (showMoreType)
            {
                case ShowMoreType.ShowMore:
                    ucMoreUnreadLink.SetState(UnreadMsgManager.SHOW_MORE_MESSAGE);
                    break;
                case ShowMoreType.ShowMoreUnread:
                    ucMoreUnreadLink.SetState(UnreadMsgManager.SHOW_UNREAD_MESSAGE);
                    break;
            }
            IfShowMoreButton = showMoreType == ShowMoreType.ShowMore || showMoreType == ShowMoreType.ShowMoreUnread;
            // The link shows again when the view is scrolled back to the top.
            ucMoreUnreadLink.Visible = false;
            rtbRecvMessage.Focus();
        }

        #endregion Message box

        #region Members

        /// <summary>Keeps the latest presence of each member (one entry per jid, the newest last).</summary>
        private void _chatRoom_OccupantStatusChanged(ChatRoom chatRoom, Occupant occupant)
        {
            if (occupant == null)
            {
                return;
            }
            Occupant copy = new Occupant(occupant.Jid ?? string.Empty, occupant.Nick ?? string.Empty, occupant.Affiliation ?? string.Empty, occupant.Role ?? string.Empty);
            copy.Show = occupant.Show ?? string.Empty;
            copy.Status = occupant.Status ?? string.Empty;
            lock (OccupantStatusList)
            {
                int index = OccupantStatusList.FindLastIndex(o => o.Jid == copy.Jid);
                if (index >= 0 && OccupantStatusList[index].Status == copy.Status)
                {
                    return;
                }
                OccupantStatusList.Add(copy);
                if (index >= 0)
                {
                    OccupantStatusList.RemoveAt(index);
                }
            }
        }

        /// <summary>Members added to this group who wait for verification: the room shows who.</summary>
        private void OnMessageVerifyList(string name, string roomid)
        {
            if (_chatRoom.ChatRoomJid.getBareJid() != roomid || IsDisposed)
            {
                return;
            }
            BeginInvoke(new Action(() => new ReminderMessage().AppendSystemMessageReminder(BaseRtbRecvMessage, name)));
        }

        /// <summary>Typing in the member search box (re)starts the search's wait.</summary>
        private void skinWTxtBoxQuery_TextChanged(object sender, EventArgs e)
        {
            inputDt = DateTime.Now;
            inputTimer.Start();
        }

        /// <summary>Once typing rests, searches the members for the text (an empty text lists them all again).</summary>
        private void inputTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (DateTime.Now - inputDt < SearchDelay || IsDisposed)
            {
                return;
            }
            inputTimer.Stop();
            BeginInvoke(new Action(() =>
            {
                string key = skinWTxtBoxQuery.Text.Trim();
                if (key.Length == 0)
                {
                    ucChatRoomMember1.Load(_chatRoom, false);
                }
                else
                {
                    ucChatRoomMember1.SearchGroupMember(_chatRoom, key);
                }
            }));
        }

        /// <summary>Settings of the group changed in its management window: the window shows the new name.</summary>
        public void Frm_WorkGroupSettingChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                Text = _chatRoom.Name;
                lblGroupName.Text = _chatRoom.Name;
            }));
        }

        /// <summary>添加成员: the member picker adds the chosen people, as the management window's 添加成员 does.</summary>
        private void toolBtnMemberAdd_Click(object sender, EventArgs e)
        {
            FrmSelectContacts frmSelectMembers = new FrmSelectContacts(_chatRoom.Extend.MemberLimit, true, true, true, false, null, _chatRoom);
            if (frmSelectMembers.ShowDialog(this) == DialogResult.OK)
            {
                GroupMemberManager.AddMemberMode(_chatRoom, frmSelectMembers.SelectUserInfoList);
            }
        }

        /// <summary>工作组管理: the group's management window, which tells this window of its saved settings.</summary>
        private void toolBtnWorkGroupSet_Click(object sender, EventArgs e)
        {
            workGroupSet = FrmWorkGroupManage.GetInstance(_chatRoom);
            workGroupSet.WorkGroupSettingChanged += Frm_WorkGroupSettingChanged;
            workGroupSet.Show();
        }

        #endregion Members

        #region Panels

        private void _frmMultiVideoPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmMultiVideoPanel != null)
            {
                RestoreCurFrmSize();
                _frmMultiVideoPanel.Dispose();
                _frmMultiVideoPanel = null;
            }
            RemoveTabPagesByText("多人视频");
            RemoveMultiAVStatus(ucChatRoomMember1);
            ucChatSendMessageBox1.SetBtnMicVisible(true);
        }

        private void _frmMultiAudioChatPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmMultiAudioChatPanel != null)
            {
                _frmMultiAudioChatPanel.DisposeAudioTab();
                _frmMultiAudioChatPanel = null;
            }
            RemoveTabPagesByText("多人音频");
            RemoveMultiAVStatus(ucChatRoomMember1);
            ucChatSendMessageBox1.SetBtnMicVisible(true);
        }

        /// <summary>Closing the mention banner forgets the mentions.</summary>
        private void skinButton4_Click(object sender, EventArgs e)
        {
            panelMemberAt.Visible = false;
            AtMyLts.Clear();
        }

        private void AtPanelClose_Tick(object sender, EventArgs e)
        {
            panelMemberAt.Visible = false;
            AtMyLts.Clear();
            AtPanelClose.Enabled = false;
        }

        #endregion Panels
    }
}
