/*
 * Shows the recent list of contacts who sent self-destructing messages, with a button that starts
 * a self-destructing chat with a picked contact. The constructor sets the single instance,
 * consumes pending notifications, subscribes to the manager's refresh event and loads the list.
 * Each refresh event removes that contact from the list. The button opens a contact picker, gets
 * the one-to-one chat for the first pick, closes any self-destructing window already bound to a
 * chat, and shows one for the new chat. OnClosed unsubscribes and clears the instance, so a later
 * GetInstance builds a new form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Client.Business.MsgReadBurnManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.MessageReadBurned.WindowFrom
{
    /// <summary>
    /// Entry window kept as a single instance through GetInstance. OnClosed clears that instance,
    /// so the next GetInstance call builds a fresh form.
    /// </summary>
    public class FrmMessageReadBurnedEntrance : CCSkinMain
    {
        #region 构造函数

        public FrmMessageReadBurnedEntrance()
        {
            InitializeComponent();
            // The entrance made at log-in (IMPPManager.FrmMessageReadBurnedEntrance) is the one
            // GetInstance hands out, so its list has seen the messages that came since.
            _instance = this;
            // Pending self-destructing notifications are consumed when the form is built.
            // GetInstance also consumes them on every call.
            MessageReadBurnManage.GetInstance().ConsumReadBurnNotify();
            // The manager raises this with a contact jid, and the recent list then drops that
            // contact.
            MessageReadBurnManage.GetInstance().OnMsgReadBurnRefreshList += FrmMessageReadBurnedEntrance_OnMsgReadBurnRefreshList;
            // Load must run after InitializeComponent, which creates the list control. Its first
            // call builds the group from stored history, and later calls leave the items as they
            // are.
            ucReadBurnRecentChat.Load();
        }

        #endregion

        #region 方法

        private void FrmMessageReadBurnedEntrance_OnMsgReadBurnRefreshList(string otherJid)
        {
            // The item stays in the list while stored message records for that jid remain, so one
            // event may leave the list unchanged.
            ucReadBurnRecentChat.DeleteItems(otherJid);
        }

        /// <summary>
        /// The four mouse handlers swap the label's image among normal, hover and pressed states,
        /// so the label behaves like a button.
        /// </summary>
        private void btn_Ok_MouseEnter(object sender, EventArgs e)
        {
            btn_Ok.Image = ResManager<Image>.Resource("message_readburn_found_button_Enter");
        }
        private void btn_Ok_MouseDown(object sender, MouseEventArgs e)
        {
            btn_Ok.Image = ResManager<Image>.Resource("message_readburn_found_button_down");
        }
        private void btn_Ok_MouseLeave(object sender, EventArgs e)
        {
            btn_Ok.Image = ResManager<Image>.Resource("message_readburn_found_button");
        }
        private void btn_Ok_MouseUp(object sender, MouseEventArgs e)
        {
            // On release the pointer is still over the button, so the image goes back to the hover
            // image rather than the normal one.
            btn_Ok.Image = ResManager<Image>.Resource("message_readburn_found_button_Enter");
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // ShowDialog with this form as owner blocks until the picker closes. Any result other
            // than OK leaves every window untouched.
            FrmSelectContacts frmSelect = new FrmSelectContacts(1, true, true, true, false, null, null, false, null, false, false, false, false, false, true, null);
            if (frmSelect.ShowDialog(this) == DialogResult.OK)
            {
                List<UserInfo> userInfoList = frmSelect.SelectUserInfoList;
                // Only the first selected user is used. After OK the list must hold at least one
                // entry.
                com.vision.smack.P2PChat chat = ((com.vision.smack.P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, userInfoList[0].Jid));
                //需要判断是否打开过窗口
                if (FrmMessageReadBurned.GetInstance() != null)
                {
                    // A self-destructing window already bound to a chat is closed before one is
                    // shown for the chosen contact.
                    if (FrmMessageReadBurned.GetInstance().chat != null)
                    { FrmMessageReadBurned.GetInstance().OnCloseClick(); }
                }
                FrmMessageReadBurned.GetInstance(chat).Show();

                // If the ordinary one-to-one chat form for the same chat is open, it is hidden but
                // not closed. Only the self-destructing window stays visible.
                frmP2PChat frm = UtilsForm.GetChatOpenForm(chat) as frmP2PChat;
                if (frm == null)
                    return;
                frm.Hide();
            }
        }

        /// <summary>
        /// base.OnClosed runs first, so the closing steps finish before the handler is detached and
        /// the instance is cleared.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Once detached, later refresh events no longer reach this closed form's list.
            MessageReadBurnManage.GetInstance().OnMsgReadBurnRefreshList -= FrmMessageReadBurnedEntrance_OnMsgReadBurnRefreshList;
            // Without this, GetInstance would keep returning the closed form.
            _instance = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 单例模式
        private static FrmMessageReadBurnedEntrance _instance;

        /// <summary>
        /// 获取唯一实例
        /// </summary>
        /// <returns></returns>
        public static FrmMessageReadBurnedEntrance GetInstance()
        {
            // A new form is built only when none exists or the last one has closed. Its
            // constructor already sets _instance, so this assignment stores the same object.
            if (_instance == null)
            {
                _instance = new FrmMessageReadBurnedEntrance();
            }
            // This runs on every call, not only when the instance is first created.
            MessageReadBurnManage.GetInstance().ConsumReadBurnNotify();

            return _instance;
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components;
        private SkinPanel skinPanel1;

        /// <summary>
        /// skinPanel2 fills the client area. The list is 325x240 at the top, and skinPanel1, 46
        /// high, docks at the bottom with the button at (119,5). Equal minimum and maximum sizes of
        /// 327x318 and a fixed single border keep the form from being resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessageReadBurnedEntrance));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.btn_Ok = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.ucReadBurnRecentChat = new IMPP.Client.Business.MessageReadBurned.Controls.UCReadBurnRecentChat();
            this.skinPanel1.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.White;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.skinPanel1.BorderWidth = 0;
            this.skinPanel1.Controls.Add(this.btn_Ok);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(0, 241);
            this.skinPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(325, 46);
            this.skinPanel1.TabIndex = 1;
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackColor = System.Drawing.Color.Transparent;
            this.btn_Ok.BorderColor = System.Drawing.Color.White;
            this.btn_Ok.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Ok.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("message_readburn_found_button");
            this.btn_Ok.Location = new System.Drawing.Point(119, 5);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(87, 37);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            this.btn_Ok.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_Ok_MouseDown);
            this.btn_Ok.MouseEnter += new System.EventHandler(this.btn_Ok_MouseEnter);
            this.btn_Ok.MouseLeave += new System.EventHandler(this.btn_Ok_MouseLeave);
            this.btn_Ok.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_Ok_MouseUp);
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.skinPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.skinPanel2.Controls.Add(this.ucReadBurnRecentChat);
            this.skinPanel2.Controls.Add(this.skinPanel1);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(1, 30);
            this.skinPanel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.Size = new System.Drawing.Size(325, 287);
            this.skinPanel2.TabIndex = 2;
            // 
            // ucReadBurnRecentChat
            // 
            this.ucReadBurnRecentChat.ArrowColor = System.Drawing.Color.DarkGray;
            this.ucReadBurnRecentChat.BackColor = System.Drawing.Color.White;
            this.ucReadBurnRecentChat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucReadBurnRecentChat.DrawHorizontalOffset = 10;
            this.ucReadBurnRecentChat.DrawMemeberAudioStatus = null;
            this.ucReadBurnRecentChat.DrawMemeberDuty = null;
            this.ucReadBurnRecentChat.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ucReadBurnRecentChat.ForeColor = System.Drawing.Color.Black;
            this.ucReadBurnRecentChat.FriendsMobile = true;
            this.ucReadBurnRecentChat.InstantType = "";
            this.ucReadBurnRecentChat.ItemColor = System.Drawing.Color.White;
            this.ucReadBurnRecentChat.ListHadOpenGroup = null;
            this.ucReadBurnRecentChat.ListSubItemMenu = null;
            this.ucReadBurnRecentChat.Location = new System.Drawing.Point(0, 0);
            this.ucReadBurnRecentChat.Name = "ucReadBurnRecentChat";
            this.ucReadBurnRecentChat.NewGroupName = null;
            this.ucReadBurnRecentChat.ScrollSliderDefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(200)))), ((int)(((byte)(203)))));
            this.ucReadBurnRecentChat.ScrollSliderDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(134)))), ((int)(((byte)(136)))));
            this.ucReadBurnRecentChat.SelectItem = null;
            this.ucReadBurnRecentChat.SelectItemSmallHead = false;
            this.ucReadBurnRecentChat.SelectSubItem = null;
            this.ucReadBurnRecentChat.Size = new System.Drawing.Size(325, 240);
            this.ucReadBurnRecentChat.SubItemColor = System.Drawing.Color.White;
            this.ucReadBurnRecentChat.SubItemMenu = null;
            this.ucReadBurnRecentChat.SubItemMouseOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ucReadBurnRecentChat.SubItemSelectGraphicsColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(127)))));
            this.ucReadBurnRecentChat.TabIndex = 2;
            this.ucReadBurnRecentChat.Text = "ucReadBurnRecentChat1";
            this.ucReadBurnRecentChat.UserId = null;
            this.ucReadBurnRecentChat.UserName = null;
            // 
            // FrmMessageReadBurnedEntrance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 318);
            this.Controls.Add(this.skinPanel2);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.FrmLeftSmallIco = ((System.Drawing.Icon)(resources.GetObject("$this.FrmLeftSmallIco")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(327, 318);
            this.MinimumSize = new System.Drawing.Size(327, 318);
            this.Name = "FrmMessageReadBurnedEntrance";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "阅后即焚";
            this.skinPanel1.ResumeLayout(false);
            this.skinPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private SkinPanel skinPanel2;
        private SkinLabel btn_Ok;
        /// <summary>
        /// Created in InitializeComponent. The constructor's Load and the refresh handler both
        /// reach the recent list through this field.
        /// </summary>
        private UCReadBurnRecentChat ucReadBurnRecentChat;

        #endregion
    }
}
