using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.control;
using IMPP.Common;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// Writes or changes a work group's notice: title and text (at most 500 characters, counted as
    /// they are typed). Saving publishes the notice to the group and reloads the group's notice bar.
    /// </summary>
    public class frmAddGroupNotice : CCSkinMain
    {
        private const int MaxContentLength = 500;

        private readonly string _noticeGuid;
        private readonly string _groupId;
        private readonly string _groupName;
        private readonly string _addPerson;
        private readonly UCGroupNotice _owner;
        private readonly string _nickName;

        public TextBox skinTitle;
        public TextBox skinNotices;
        public Label skinlblStrCount;
        private readonly Button btnSave;
        private readonly Button btnCancel;

        /// <param name="noticeGuid">the notice's id (a new one for a new notice)</param>
        /// <param name="groupId">the group, "name@domain"</param>
        /// <param name="groupName">the group's name</param>
        /// <param name="title">the notice's title, or null for a new notice</param>
        /// <param name="content">the notice's text, or null for a new notice</param>
        /// <param name="addPerson">the user's jid, as the notice's author</param>
        /// <param name="owner">the notice bar reloaded after saving</param>
        /// <param name="mode">"add" or "update"</param>
        /// <param name="nickName">the user's name in the group</param>
        public frmAddGroupNotice(string noticeGuid, string groupId, string groupName, string title, string content, string addPerson, UCGroupNotice owner, string mode, string nickName)
        {
            _noticeGuid = noticeGuid;
            _groupId = groupId;
            _groupName = groupName;
            _addPerson = addPerson;
            _owner = owner;
            _nickName = nickName;

            Text = mode == "add" ? "发布公告" : "修改公告";
            ClientSize = new Size(420, 330);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = IMPPManager.SessionColor;

            Controls.Add(new Label { Text = "标题：", AutoSize = true, Location = new Point(12, 44) });
            skinTitle = new TextBox { Location = new Point(60, 40), Size = new Size(346, 21), MaxLength = 50, Text = title ?? string.Empty };
            Controls.Add(skinTitle);
            Controls.Add(new Label { Text = "内容：", AutoSize = true, Location = new Point(12, 74) });
            skinNotices = new TextBox { Location = new Point(60, 70), Size = new Size(346, 200), Multiline = true, ScrollBars = ScrollBars.Vertical, MaxLength = MaxContentLength, Text = content ?? string.Empty };
            skinNotices.TextChanged += (sender, e) => skinlblStrCount.Text = skinNotices.Text.Length.ToString();
            Controls.Add(skinNotices);
            skinlblStrCount = new Label { AutoSize = true, Location = new Point(60, 278), Text = skinNotices.Text.Length.ToString() };
            Controls.Add(skinlblStrCount);
            Controls.Add(new Label { AutoSize = true, Location = new Point(90, 278), Text = "/" + MaxContentLength });
            btnSave = new Button { Text = "保存", Location = new Point(250, 296), Size = new Size(75, 26) };
            btnCancel = new Button { Text = "取消", Location = new Point(331, 296), Size = new Size(75, 26) };
            btnSave.Click += btnSave_Click;
            btnCancel.Click += (sender, e) => Close();
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string title = skinTitle.Text.Trim();
            string content = skinNotices.Text.Trim();
            if (title.Length == 0 || content.Length == 0)
            {
                MessageBoxEx.Show("公告标题和内容不能为空！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string keywords = KeywordsManager.CheckContent(title + content).Trim().TrimEnd('，');
            if (keywords.Length > 0)
            {
                MessageBoxEx.Show("公告中包含敏感词：" + keywords + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string result = null;
            try
            {
                result = ServiceManager.webService.updateGroupNoticeAndSendMSG(_noticeGuid, _groupId, _groupName, content, _addPerson, _nickName, title, null);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            if (result != "success")
            {
                MessageBoxEx.Show("公告保存失败，请稍后再试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            if (_owner != null)
            {
                _owner.SearchHandler();
            }
            Close();
        }
    }
}
