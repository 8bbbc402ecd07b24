using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    /// <summary>
    /// 查找联系人：按帐号、姓名或拼音在本单位中查询，结果按页追加；双击一个联系人打开与他的会话。
    /// 打开参数（OpenForm 的业务参数）为 [当前用户, 主窗体]。
    /// </summary>
    public class frmSearchLinkman : CCSkinMain
    {
        private SkinWaterTextBox txtKey;
        private SkinButton btnSearch;
        private ListView lvResult;
        private SkinButton btnMore;
        private SkinLabel lblStatus;
        private readonly BackgroundWorker _searchWorker = new BackgroundWorker();
        private string _key = string.Empty;
        private int _page = 0;
        private bool _finished = true;

        public frmSearchLinkman(object businessID)
        {
            InitializeComponent();
            List<object> param = businessID as List<object>;
            Form owner = param != null && param.Count > 1 ? param[1] as Form : null;
            if (owner != null)
            {
                this.Location = new Point(owner.Right + 4, owner.Top);
            }
            _searchWorker.DoWork += new DoWorkEventHandler(SearchWorker_DoWork);
            _searchWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SearchWorker_RunWorkerCompleted);
        }

        private void InitializeComponent()
        {
            this.txtKey = new SkinWaterTextBox();
            this.btnSearch = new SkinButton();
            this.lvResult = new ListView();
            this.btnMore = new SkinButton();
            this.lblStatus = new SkinLabel();
            this.SuspendLayout();

            this.txtKey.Location = new Point(12, 36);
            this.txtKey.Size = new Size(290, 24);
            this.txtKey.WaterText = "按帐号、姓名、拼音查询联系人";
            this.txtKey.KeyDown += new KeyEventHandler(this.txtKey_KeyDown);

            this.btnSearch.Location = new Point(310, 35);
            this.btnSearch.Size = new Size(70, 26);
            this.btnSearch.Text = "查找";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

            this.lvResult.Location = new Point(12, 70);
            this.lvResult.Size = new Size(368, 300);
            this.lvResult.View = View.Details;
            this.lvResult.FullRowSelect = true;
            this.lvResult.MultiSelect = false;
            this.lvResult.Columns.Add("姓名", 100);
            this.lvResult.Columns.Add("帐号", 110);
            this.lvResult.Columns.Add("部门", 150);
            this.lvResult.DoubleClick += new EventHandler(this.lvResult_DoubleClick);

            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = Color.Transparent;
            this.lblStatus.Location = new Point(12, 382);

            this.btnMore.Location = new Point(290, 378);
            this.btnMore.Size = new Size(90, 26);
            this.btnMore.Text = "更多结果";
            this.btnMore.Visible = false;
            this.btnMore.Click += new EventHandler(this.btnMore_Click);

            this.ClientSize = new Size(392, 416);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnMore);
            this.CanResize = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "frmSearchLinkman";
            this.Text = "查找联系人";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string key = RegValue.ReplaceIllegalChat(txtKey.Text.Trim());
            if (string.IsNullOrEmpty(key) || _searchWorker.IsBusy)
            {
                return;
            }
            _key = key;
            _page = 0;
            lvResult.Items.Clear();
            Search();
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            if (!_finished && !_searchWorker.IsBusy)
            {
                Search();
            }
        }

        private void Search()
        {
            _page++;
            lblStatus.Text = "正在查找...";
            btnMore.Visible = false;
            _searchWorker.RunWorkerAsync(_key);
        }

        private void SearchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isFinished = false;
            e.Result = UtilsPweb.GetUserInfoListBySearch(Config.OrganizeID, (string)e.Argument, _page, ref isFinished);
            _finished = isFinished;
        }

        private void SearchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Loger.Error("frmSearchLinkman", e.Error);
                lblStatus.Text = "查找失败，请稍后重试";
                return;
            }
            UserInfoDTO_[] users = e.Result as UserInfoDTO_[];
            if (users == null || users.Length == 0)
            {
                _finished = true;
            }
            else
            {
                foreach (UserInfoDTO_ user in users)
                {
                    ListViewItem item = new ListViewItem(new string[] { user.name, string.IsNullOrEmpty(user.jid) ? string.Empty : user.jid.Split('@')[0], user.deptname });
                    item.Tag = user.jid;
                    lvResult.Items.Add(item);
                }
            }
            lblStatus.Text = lvResult.Items.Count == 0 ? "没有找到符合条件的联系人" : "共找到" + lvResult.Items.Count + "位联系人";
            btnMore.Visible = !_finished;
        }

        private void lvResult_DoubleClick(object sender, EventArgs e)
        {
            if (lvResult.SelectedItems.Count == 0)
            {
                return;
            }
            string jid = lvResult.SelectedItems[0].Tag as string;
            if (string.IsNullOrEmpty(jid))
            {
                return;
            }
            UserInfo user = UserInfoManager.getUserInfo(jid, true);
            if (user != null)
            {
                UtilsForm.ShowChatFrmLevel(user, false);
            }
        }
    }
}
