using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using SELTEVIK.IMPP.DAL;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageRoam.WindowForm
{
    /// <summary>
    /// 漫游消息设置：选一个时间范围，把服务器上这段时间内与某人（或某群）的聊天记录取回本地库。
    /// 取回后触发 BeginLoadRoamMessage(true)，聊天记录窗口据此重新加载。
    /// </summary>
    public class SetRoamMessage : CCSkinMain
    {
        public delegate void BeginLoadRoamMessageHandler(bool IsBegin);

        /// <summary>漫游开始（false）和取回完成（true）</summary>
        public event BeginLoadRoamMessageHandler BeginLoadRoamMessage;

        /// <summary>范围选项对应的天数，顺序与 MessageRoamManage.TranRoamState 的下标一致</summary>
        private static readonly int[] RoamDays = { 7, 30, 90, 365 };

        private ComboBox cboRange;
        private Button btnRoam;
        private Label labRange;
        private Label labState;

        public SetRoamMessage()
        {
            InitializeComponent();
            int setting = Config.BaseConfig != null ? Config.BaseConfig.MsgRoamingDay() : 7;
            cboRange.SelectedIndex = MessageRoamManage.TranRoamState(setting);
        }

        /// <summary>"P2P" 单聊，"WorkGroup" 群</summary>
        public string P2PorGroup { get; set; }

        /// <summary>群 JID（群漫游）</summary>
        public string GroupJid { get; set; }

        /// <summary>自己的 JID</summary>
        public string P2pSendPersonJid { get; set; }

        /// <summary>对方的 JID（群漫游时也为群 JID）</summary>
        public string P2presponsePersonJid { get; set; }

        private void btnRoam_Click(object sender, EventArgs e)
        {
            int days = RoamDays[cboRange.SelectedIndex < 0 ? 0 : cboRange.SelectedIndex];
            DateTime startTime = UtilsDateTime.GetOpenfireDateTime().AddDays(-days);
            string p2pOrGroup = P2PorGroup;
            string sendJid = P2pSendPersonJid;
            string responseJid = P2presponsePersonJid;
            string groupJid = GroupJid;
            btnRoam.Enabled = false;
            labState.Text = "正在漫游消息……";
            OnBeginLoadRoamMessage(false);
            new Thread(() =>
            {
                int count = 0;
                int state = 0;
                try
                {
                    count = p2pOrGroup == "WorkGroup"
                        ? RoamGroupMessage(groupJid, startTime)
                        : RoamP2PMessage(sendJid, responseJid, startTime);
                    if (count == 0)
                    {
                        state = 2;
                    }
                }
                catch (Exception ex)
                {
                    state = 1;
                    Loger.Error("SetRoamMessage", ex);
                }
                string roamJid = p2pOrGroup == "WorkGroup" ? groupJid : responseJid;
                IMPPDAL.Instance.AddRoamSet(new MsgRoam(roamJid, UtilsDateTime.getDTimeAll(startTime),
                    UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime()), count, state, days));
                this.BeginInvoke(new Action(() =>
                {
                    btnRoam.Enabled = true;
                    labState.Text = state == 1 ? "漫游失败，请稍后重试" : string.Format("已漫游 {0} 条消息", count);
                    OnBeginLoadRoamMessage(true);
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>取回与对方 startTime 之后的单聊记录，存入本地库，返回条数（发送者或接收者不明的记录跳过）</summary>
        private static int RoamP2PMessage(string sendJid, string responseJid, DateTime startTime)
        {
            Ofmessageaudit[] list = ServiceManager.MessageService.msgRoaming4P2P(sendJid, responseJid, UtilsDateTime.getDTimeAll(startTime), 0);
            int count = 0;
            string myJid = IMPPManager.Instance.UserInfo.Jid;
            foreach (Ofmessageaudit item in list ?? new Ofmessageaudit[0])
            {
                tblPersonMsg msg = MessageRoamManage.Assign(item);
                if (msg == null)
                {
                    continue;
                }
                IMPPDAL.Instance.SaveBasicMsgChat(new Jid(msg.SndPersonId), msg.SndPerson, msg.RecvPersonId, msg.RecvPerson, msg.MsgType,
                    msg.MsgText, msg.ActionTime, msg.FStatus, myJid, true, IMPPManager.Instance.UserInfo.CompanyID, string.Empty, msg.Id);
                count++;
            }
            return count;
        }

        /// <summary>取回群 startTime 之后的聊天记录，存入本地库，返回条数（发送者不明的记录跳过）</summary>
        private static int RoamGroupMessage(string groupJid, DateTime startTime)
        {
            Ofmucconversationlog[] list = ServiceManager.MessageService.msgRoaming4Group(groupJid, UtilsDateTime.getDTimeAll(startTime), 0);
            int count = 0;
            foreach (Ofmucconversationlog item in list ?? new Ofmucconversationlog[0])
            {
                tblMsgGroupPersonMsg msg = MessageRoamManage.GroupAssign(item, groupJid);
                if (msg == null)
                {
                    continue;
                }
                IMPPDAL.Instance.SaveBasicMsgData(new Jid(msg.SndPersonId), msg.SndPerson, msg.MsgType, msg.MsgText, msg.MsgTime,
                    msg.MsgGroupId, msg.MsgGroupName, string.Empty, string.Empty, msg.GroupType, msg.Id, false, msg.MessageBody,
                    IMPPManager.Instance.UserInfo.CompanyID, string.Empty, true);
                count++;
            }
            return count;
        }

        private void OnBeginLoadRoamMessage(bool isBegin)
        {
            if (BeginLoadRoamMessage != null)
            {
                BeginLoadRoamMessage(isBegin);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 窗口共用一个实例（IMPPManager.Instance.SetRoamMessage），关闭时只隐藏
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                return;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.labRange = new Label();
            this.cboRange = new ComboBox();
            this.btnRoam = new Button();
            this.labState = new Label();
            this.SuspendLayout();

            this.labRange.AutoSize = true;
            this.labRange.Location = new Point(20, 44);
            this.labRange.Text = "漫游范围：";

            this.cboRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRange.Items.AddRange(new object[] { "最近7天", "最近30天", "最近90天", "最近1年" });
            this.cboRange.Location = new Point(96, 40);
            this.cboRange.Size = new Size(130, 24);

            this.btnRoam.Location = new Point(240, 39);
            this.btnRoam.Size = new Size(80, 26);
            this.btnRoam.Text = "开始漫游";
            this.btnRoam.Click += new EventHandler(this.btnRoam_Click);

            this.labState.AutoSize = true;
            this.labState.ForeColor = Color.Gray;
            this.labState.Location = new Point(20, 80);

            this.ClientSize = new Size(340, 110);
            this.Controls.Add(this.labRange);
            this.Controls.Add(this.cboRange);
            this.Controls.Add(this.btnRoam);
            this.Controls.Add(this.labState);
            this.Font = new Font("微软雅黑", 9F);
            this.MaximizeBox = false;
            this.Name = "SetRoamMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "漫游消息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
