using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Common;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// Renames a discussion group: one window per group, the new name checked as the group settings
    /// check it (not empty, no special characters, no sensitive words), then set on the room.
    /// </summary>
    public class DisscussRoomRename : CCSkinMain
    {
        private const int MaxUsers = 10000;

        private static readonly Dictionary<string, DisscussRoomRename> Instances = new Dictionary<string, DisscussRoomRename>();

        private readonly ChatRoom _chatRoom;
        private readonly TextBox txtName;
        private readonly Button btnOk;
        private readonly Button btnCancel;

        private DisscussRoomRename(ChatRoom chatRoom)
        {
            _chatRoom = chatRoom;
            Text = "讨论组改名";
            ClientSize = new Size(300, 110);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = IMPPManager.SessionColor;

            Label lblName = new Label { Text = "讨论组名称：", AutoSize = true, Location = new Point(12, 42) };
            txtName = new TextBox { Location = new Point(96, 38), Size = new Size(190, 21), MaxLength = 30, Text = chatRoom.Name };
            btnOk = new Button { Text = "确定", Location = new Point(130, 72), Size = new Size(75, 26) };
            btnCancel = new Button { Text = "取消", Location = new Point(211, 72), Size = new Size(75, 26) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (sender, e) => Close();
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormClosed += (sender, e) => Instances.Remove(Key(_chatRoom));
        }

        /// <summary>The rename window of a group, created when it is not open.</summary>
        public static DisscussRoomRename GetInstance(ChatRoom chatRoom)
        {
            DisscussRoomRename form;
            if (!Instances.TryGetValue(Key(chatRoom), out form) || form.IsDisposed)
            {
                form = new DisscussRoomRename(chatRoom);
                Instances[Key(chatRoom)] = form;
            }
            return form;
        }

        private static string Key(ChatRoom chatRoom)
        {
            return chatRoom.ChatRoomJid.getBareJid();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBoxEx.Show("讨论组名称不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (RegValue.GroupRegStr(name))
            {
                MessageBoxEx.Show("讨论组名称中不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string keywords = KeywordsManager.CheckContent(name).Trim().TrimEnd('，');
            if (keywords.Length > 0)
            {
                MessageBoxEx.Show("讨论组名称中包含敏感词：" + keywords + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (name == _chatRoom.Name)
            {
                Close();
                return;
            }
            bool renamed = false;
            try
            {
                string roomJid = _chatRoom.ChatRoomJid.getBareJid() + "/" + _chatRoom.ChatRoomJid.Resource;
                renamed = IMPPManager.Instance.MucManager.updateReservedChatRoom(roomJid, name, _chatRoom.description ?? string.Empty, MaxUsers);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            if (!renamed)
            {
                MessageBoxEx.Show("讨论组改名失败，请稍后再试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _chatRoom.Name = name;
            Close();
        }
    }
}
