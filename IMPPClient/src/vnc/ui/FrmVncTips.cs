using System;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.vnc;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Framework.Utils;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.vnc.ui
{
    /// <summary>
    /// 没有打开聊天窗口时收到的远程协助邀请或远程控制请求的提示窗（屏幕右下角）。
    /// 接受时打开聊天窗口，由其远程会话（VncChatObj）继续；拒绝或关闭即回复拒绝；对方撤销时只关闭。
    /// </summary>
    public class FrmVncTips : CCSkinMain
    {
        private readonly SkinLabel slab_UserName = new SkinLabel();
        private readonly SkinLabel slab_Message = new SkinLabel();
        private readonly SkinButton sbtn_Yes = new SkinButton();
        private readonly SkinButton sbtn_No = new SkinButton();

        private readonly string mCurrentJid;
        private InviteRequest _inviteRequest;
        private RequestControl _controlRequest;
        /// <summary>
        /// 已答复或对方已撤销：关闭时不再回复拒绝
        /// </summary>
        private bool _answered;

        public FrmVncTips(string jid)
        {
            mCurrentJid = new Jid(jid).getBareJid();
            this.SuspendLayout();
            this.slab_UserName.AutoSize = true;
            this.slab_UserName.BackColor = Color.Transparent;
            this.slab_UserName.Location = new Point(20, 40);
            this.slab_Message.AutoSize = true;
            this.slab_Message.BackColor = Color.Transparent;
            this.slab_Message.Location = new Point(20, 65);
            this.sbtn_Yes.Text = "接受";
            this.sbtn_Yes.Location = new Point(160, 112);
            this.sbtn_Yes.Size = new Size(70, 26);
            this.sbtn_Yes.Click += new EventHandler(this.sbtn_Yes_Click);
            this.sbtn_No.Text = "拒绝";
            this.sbtn_No.Location = new Point(84, 112);
            this.sbtn_No.Size = new Size(70, 26);
            this.sbtn_No.Click += new EventHandler(this.sbtn_No_Click);
            this.Controls.Add(this.slab_UserName);
            this.Controls.Add(this.slab_Message);
            this.Controls.Add(this.sbtn_Yes);
            this.Controls.Add(this.sbtn_No);
            this.ClientSize = new Size(240, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Name = "FrmVncTips";
            this.Text = "远程协助";
            this.FormClosing += new FormClosingEventHandler(this.FrmVncTips_FormClosing);
            this.ResumeLayout(false);

            string userName = RosterRemarksManager.GetRosterRemarksByJid(mCurrentJid, "");
            slab_UserName.Text = userName.Length > 10 ? userName.Substring(0, 10) + "..." : userName;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(area.Width - this.Width - 15, area.Height - this.Height - 6);
        }

        /// <summary>
        /// 对方邀请本人远程协助（控制对方的电脑）
        /// </summary>
        public void FrmTips_OnInviteArrived(InviteRequest p_request)
        {
            _inviteRequest = p_request;
            slab_Message.Text = "邀请你远程协助其电脑...";
        }

        /// <summary>
        /// 对方请求控制本人的电脑
        /// </summary>
        public void FrmTips_OnRequestArrived(RequestControl p_request)
        {
            _controlRequest = p_request;
            slab_Message.Text = "请求控制你的电脑...";
        }

        /// <summary>
        /// 对方撤销了邀请或请求（或已断开）：只有提示中的这一次会话才关闭提示
        /// </summary>
        public void setOperationCanceled(string id)
        {
            string current = _inviteRequest != null ? _inviteRequest.id : (_controlRequest != null ? _controlRequest.id : null);
            if (current != null && current != id)
            {
                return;
            }
            _answered = true;
            this.Close();
        }

        private void sbtn_Yes_Click(object sender, EventArgs e)
        {
            try
            {
                _answered = true;
                P2PChat chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, mCurrentJid, null, null);
                frmP2PChat frmChat = (frmP2PChat)UtilsForm.ShowChatFrmLevel(chat, false);
                if (_inviteRequest != null)
                {
                    frmChat.getVncObj().AcceptInviteInTipFrm(_inviteRequest);
                }
                else if (_controlRequest != null)
                {
                    frmChat.getVncObj().AcceptRequestInTipFrm(_controlRequest);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            this.Close();
        }

        private void sbtn_No_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmVncTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 未答复就关闭视为拒绝
                if (!_answered)
                {
                    _answered = true;
                    if (_inviteRequest != null)
                    {
                        IMPPManager.Instance.VncManager.replyInviteRefuse(_inviteRequest);
                    }
                    else if (_controlRequest != null)
                    {
                        IMPPManager.Instance.VncManager.replyRequestRefuse(_controlRequest);
                    }
                }
                VncMessageDamon.GetInstance().removeFrmVncTip(mCurrentJid);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
    }
}
