using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using SELTEVIK.IMPP.DAL;

namespace IMPP.Client.Business.MessageReceipt
{
    /// <summary>
    /// 群回执详情：自己在群里发出的回执消息，哪些成员已回执（及时间）、哪些还未回执。
    /// 已回执的来自本地库的群回执记录，未回执的是群里其余成员（不含自己）。
    /// </summary>
    public class FrmGroupReceiptDetail : CCSkinMain
    {
        private ListView lvReaded;
        private ListView lvUnread;
        private Label labReaded;
        private Label labUnread;

        public FrmGroupReceiptDetail()
        {
            InitializeComponent();
            this.Load += new EventHandler(FrmGroupReceiptDetail_Load);
        }

        /// <summary>回执消息的ID</summary>
        public string MessageID { get; set; }

        /// <summary>群 JID</summary>
        public string GroupJid { get; set; }

        private void FrmGroupReceiptDetail_Load(object sender, EventArgs e)
        {
            List<string> readed = new List<string>();
            foreach (GroupReceiptMessage receipt in IMPPDAL.Instance.GetGroupReceiptList(MessageID))
            {
                if (readed.Contains(receipt.PersonID))
                {
                    continue;
                }
                readed.Add(receipt.PersonID);
                ListViewItem item = new ListViewItem(RosterRemarksManager.GetRosterRemarksByJid(receipt.PersonID));
                item.SubItems.Add(receipt.ReceiptTime);
                lvReaded.Items.Add(item);
            }

            ChatRoom chatRoom = IMPPManager.Instance.MucManager.GetChat(GroupJid) as ChatRoom;
            if (chatRoom != null && chatRoom.Occupants != null)
            {
                string myJid = IMPPManager.Instance.Connection.Jid.getBareJid();
                foreach (Occupant occupant in new List<Occupant>(EnumerateOccupants(chatRoom)))
                {
                    string jid = new Jid(occupant.Jid).getBareJid();
                    if (jid == myJid || readed.Contains(jid))
                    {
                        continue;
                    }
                    lvUnread.Items.Add(new ListViewItem(RosterRemarksManager.GetRosterRemarksByJid(jid, occupant.Nick)));
                }
            }
            labReaded.Text = string.Format("已回执（{0}人）", lvReaded.Items.Count);
            labUnread.Text = string.Format("未回执（{0}人）", lvUnread.Items.Count);
        }

        private static IEnumerable<Occupant> EnumerateOccupants(ChatRoom chatRoom)
        {
            lock (chatRoom.Occupants.SyncRoot)
            {
                foreach (object value in chatRoom.Occupants.Values)
                {
                    Occupant occupant = value as Occupant;
                    if (occupant != null)
                    {
                        yield return occupant;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.labReaded = new Label();
            this.labUnread = new Label();
            this.lvReaded = new ListView();
            this.lvUnread = new ListView();
            this.SuspendLayout();

            this.labReaded.AutoSize = true;
            this.labReaded.Location = new Point(12, 36);
            this.labReaded.Text = "已回执";

            this.lvReaded.Location = new Point(12, 56);
            this.lvReaded.Size = new Size(230, 300);
            this.lvReaded.View = View.Details;
            this.lvReaded.FullRowSelect = true;
            this.lvReaded.HeaderStyle = ColumnHeaderStyle.None;
            this.lvReaded.Columns.Add("姓名", 110);
            this.lvReaded.Columns.Add("回执时间", 115);

            this.labUnread.AutoSize = true;
            this.labUnread.Location = new Point(254, 36);
            this.labUnread.Text = "未回执";

            this.lvUnread.Location = new Point(254, 56);
            this.lvUnread.Size = new Size(150, 300);
            this.lvUnread.View = View.Details;
            this.lvUnread.FullRowSelect = true;
            this.lvUnread.HeaderStyle = ColumnHeaderStyle.None;
            this.lvUnread.Columns.Add("姓名", 145);

            this.ClientSize = new Size(416, 370);
            this.Controls.Add(this.labReaded);
            this.Controls.Add(this.lvReaded);
            this.Controls.Add(this.labUnread);
            this.Controls.Add(this.lvUnread);
            this.Font = new Font("微软雅黑", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGroupReceiptDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "回执详情";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
