/*
 * Displays search results as one always-open group inside a chat list, with one entry per returned
 * user except the signed-in user, and raises SelectedEvent with the chosen user when an entry is
 * clicked or Enter is pressed. The constructor builds the single group and caches the signed-in
 * user and the show-account-number setting. ShowResult appends entries to that group, and
 * ClearItems empties it. Each entry's Tag carries the UserInfo that TriggerEvent casts and hands
 * to subscribers. ShowResult only appends, so calling it twice without ClearItems accumulates both
 * result sets.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.UI.SkinControl;

using IMPP.Client.Core.FileTransferEngine;

using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.RosterContacts
{
    public class UC_RosterContacts_SearchResult : ChatListBox
    {

        #region Fields

        /// <summary>
        /// The only group that result entries go into; it is created in the constructor and never
        /// replaced, so ShowResult and ClearItems use it without null checks.
        /// </summary>
        private ChatListItem _groupChatItem = null;

        private Rectangle _borderRect = Rectangle.Empty;

        /// <summary>
        /// Signed-in user captured once at construction and used to drop that user from results;
        /// ShowResult reads its Jid without a null check.
        /// </summary>
        private UserInfo _myUserInfo = null;

        /// <summary>
        /// Read once at construction; when true, each entry's second line shows the user's Id in
        /// parentheses.
        /// </summary>
        private bool _isShowAcctNo;

        private IContainer components;

        #endregion

        #region  Events

        /// <summary>
        /// Raised with the UserInfo stored in the selected entry's Tag.
        /// </summary>
        public event SelectedHandler SelectedEvent;
        public delegate void SelectedHandler(UserInfo userInfo);

        #endregion

        #region  Constructors

        public UC_RosterContacts_SearchResult()
        {
            InitializeComponent();

            this.IconSizeMode = ChatListItemIcon.Path;
            this.ChatListBoxEnum = ChatListBoxEnum.Recent;

            this.AllowDrop = false;
            this.IsDrop = false;

            this.SelectItemSmallHead = true;

            this.BackColor = Color.FromArgb(243, 243, 243);
            // Unselected entries take the control's own background, so only the selected entry
            // stands out.
            base.SubItemColor = this.BackColor;
            base.SubItemSelectColor = Color.FromArgb(229, 243, 244);

            // IsOpen keeps the group expanded, so its entries are visible without the user opening
            // it.
            _groupChatItem = new ChatListItem();
            _groupChatItem.Bounds = new Rectangle(0, 1, 200, 133);
            _groupChatItem.IsOpen = true;
            _groupChatItem.IsTwinkleHide = false;
            _groupChatItem.OwnerChatListBox = this;
            _groupChatItem.TwinkleSubItemNumber = 0;
            _groupChatItem.Text = "查询结果组";
            base.Items.AddRange(new ChatListItem[] { _groupChatItem });

            _myUserInfo = IMPPManager.Instance.UserInfo;

            _isShowAcctNo = IMPP.Client.Config.BaseConfig.IsShowUserTrait();

        }

        #endregion  

        #region  Methods

        /// <summary>
        /// For each DTO this builds a UserInfo, skips the one whose Jid matches the signed-in user,
        /// and appends a sub-item. A null or empty array changes nothing. For example, three
        /// results that include the signed-in user add two entries.
        /// </summary>
        public void ShowResult(UserInfoDTO_[] arrUserInfoList)
        {
            if (arrUserInfoList != null)
            {
                List<UserInfoDTO_> arrTempUserInfo = arrUserInfoList.ToList();

                // 显示结果
                if (arrTempUserInfo.Count > 0)
                {
                    foreach (UserInfoDTO_ userInfoDTO in arrTempUserInfo)
                    {
                        UserInfo searchUserInfo = new UserInfo(userInfoDTO);

                        ChatListSubItem tempSubItem = new ChatListSubItem();
                        tempSubItem.Bounds = new Rectangle(0, 27, 200, 53);

                        // 不是当前登录用户
                        if (searchUserInfo.Jid != _myUserInfo.Jid)
                        {
                            // Any other Sex value, including null, gets the male head image.
                            if (searchUserInfo.Sex == "女")
                            {
                                tempSubItem.HeadImage = ResManager<System.Drawing.Image>.Resource("chat_Woman_Online");
                            }
                            else
                            {
                                tempSubItem.HeadImage = ResManager<System.Drawing.Image>.Resource("chat_Man_Online");
                            }
                            _groupChatItem.IsGroupChildMove = false;

                            tempSubItem.DisplayName = RosterRemarksManager.GetRosterRemarksByJid(searchUserInfo.Jid, "");

                            tempSubItem.PersonalMsg = string.Empty;
                            if (_isShowAcctNo)
                            {
                                // For example, Id 1001 shows as "(1001)".
                                tempSubItem.PersonalMsg = "(" + searchUserInfo.Id + ")";
                            }

                            // Presence and platform are fixed: every result is drawn as an online
                            // computer user, whatever its real state.
                            tempSubItem.HeadRect = new Rectangle(5, 33, 40, 40);
                            tempSubItem.ID = 0;
                            tempSubItem.IpAddress = null;
                            tempSubItem.IsTwinkle = false;
                            tempSubItem.IsTwinkleHide = false;
                            tempSubItem.IsVip = false;
                            tempSubItem.OnlyGuid = searchUserInfo.Jid;
                            tempSubItem.OwnerListItem = _groupChatItem;
                            tempSubItem.PlatformTypes = PlatformType.Computer;
                            tempSubItem.Status = ChatListSubItem.UserStatus.Online;

                            // TriggerEvent casts this Tag back to UserInfo when the entry is
                            // chosen.
                            tempSubItem.Tag = searchUserInfo;
                            _groupChatItem.SubItems.Add(tempSubItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the entries; the group stays, so later ShowResult calls can add to it
        /// again.
        /// </summary>
        public void ClearItems()
        {
            _groupChatItem.SubItems.Clear();
        }

        /// <summary>
        /// Checks that an entry is selected, not that the argument is non-null, so an entry whose
        /// Tag is null passes null to subscribers.
        /// </summary>
        private void TriggerEvent(object selectItem)
        {
            if (this.SelectSubItem != null)
            {
                UserInfo userInfo = (UserInfo)selectItem;
                if (SelectedEvent != null)
                {
                    SelectedEvent(userInfo);
                }
            }
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion  

        #region  Overrides

        /// <summary>
        /// Only Enter with a selection is handled; base.OnKeyDown is not called, so the base list's
        /// own key handling does not run.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && this.SelectSubItem != null)
            {
                TriggerEvent(this.SelectSubItem.Tag);
            }
        }

        /// <summary>
        /// Fires on any click while an entry is selected, including a click on empty space after an
        /// earlier selection; base.OnMouseClick is not called.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.SelectSubItem != null)
            {
                TriggerEvent(this.SelectSubItem.Tag);
            }
        }

        /// <summary>
        /// The border is drawn after base painting, so it sits on top of the list contents.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            //消除锯齿（使绘图质量最高，即看起来平滑）
            g.SmoothingMode = SmoothingMode.HighQuality;

            Color borderColor = Color.FromArgb(221, 221, 221);
            Pen p = new Pen(borderColor, 2f);
            p.Color = borderColor;
            _borderRect = new Rectangle(new Point(0, 0), new Size(this.Width, this.Height));
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.DrawRectangle(p, _borderRect);
            p.Dispose();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
