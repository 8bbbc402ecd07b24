/*
 * Builds a submenu of roster groups that a contact can be moved to, and on a sub-item click moves
 * the contact to the chosen group. The list is sorted and starts with "我的联系人". It leaves out
 * "我的设备", any group holding one of the contact's roster entries as its first group, and any group
 * named "friends".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using com.vision.smack;
using System.Linq;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class User2GroupItem : ToolStripMenuItem {
		private UserInfo mUserInfo;

		public User2GroupItem(UserInfo pUserInfo) {
			mUserInfo = pUserInfo;
			this.Text = "移动联系人至";
			CreateSubItems();
		}

		public void CreateSubItems() {
			RosterManager rosterManager = IMPPManager.Instance.RosterManager;
			List<MyRoster> rosters = rosterManager.RosterList.Cast<MyRoster>().Where(s => s.Jid.getBareJid() == mUserInfo.Jid).ToList();
			List<string> groups = rosterManager.Groups.ToList();
			groups = groups.OrderBy(p => p).ToList();
			if (groups.Contains("我的联系人")) {
				groups.Remove("我的联系人");
				groups.Insert(0, "我的联系人");
			} else {
				groups.Insert(0, "我的联系人");
			}
			// Enabled is set before "我的设备" is removed. For example, with groups "我的联系人" and
			// "我的设备", Count is 2 and the item stays enabled; the later empty-menu check can still
			// hide it.
			this.Enabled = groups.Count > 1;
			if (groups.Exists(p => p == "我的设备")) {
				groups.Remove("我的设备");
			}
			for (int i = 0; i < groups.Count; i++) {
				bool pointGroup = false;
				for (int j = 0; j < rosters.Count; j++) {
					if (rosters[j].Groups != null && rosters[j].Groups.Count > 0 && groups[i] == rosters[j].Groups[0]) {
						pointGroup = true;
						break;
					}
				}
				// The comparison uses ToUpper on both sides, so "Friends" or "FRIENDS" are skipped
				// as well.
				if (!pointGroup && groups[i].ToUpper() != "friends".ToUpper()) {
					ToolStripMenuItem item = new ToolStripMenuItem(groups[i]);
					item.Click += _item_Click;
					this.DropDownItems.Add(item);
				}
			}
			//没有子组
			if (this.DropDownItems.Count <= 0) {
				this.Visible = false;
			}
		}
		private void _item_Click(object sender, EventArgs e) {
			string groupName = ((ToolStripMenuItem)sender).Text;
			string rosterJid = mUserInfo.Jid;
			MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(rosterJid);
			// If the JID is no longer in the roster, the click does nothing.
			if (roster != null) {
				Contact contact = new Contact(rosterJid, roster.Nick, groupName);
				IMPPManager.Instance.RosterManager.ChangeRoster2Group(contact, groupName);
			}
		}
	}
}
