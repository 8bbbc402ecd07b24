/*
 * Context-menu entry that asks for confirmation with the user's remark name, then unsubscribes the
 * contact through the roster manager and records a server log entry naming the user's Id.
 */
using System;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.RosterRemarks;
using com.vision.smack;
using IMPP.Client.Business.ServerLog;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class UserRemoveItem : ToolStripMenuItem {
		private UserInfo mUserInfo;

		public UserRemoveItem(UserInfo pUserInfo) {
			mUserInfo = pUserInfo;
			this.Text = "删除联系人";
		}

		protected override void OnClick(EventArgs e) {
			string text = string.Empty;
			text = RosterRemarksManager.GetRosterRemarksByJid(mUserInfo.Jid, "");
			base.OnClick(e);
			// Cancelling the dialog returns before any roster change or log entry is made.
			if (MessageBoxEx.Show("确定要删除联系人“" + text + "”吗？ ", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) {
				return;
			}
			IMPPManager.Instance.RosterManager.UnSubscribe(mUserInfo.Jid);
			ServerLog.InsertLog(string.Format("删除联系人成功（{0}）", mUserInfo.Id), "1", "info", "DELETE", "", "0");
		}
	}
}
