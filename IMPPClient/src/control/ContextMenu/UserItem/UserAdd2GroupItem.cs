/*
 * Builds a submenu that either adds a user to a roster group or moves an existing contact there.
 * The choice is made when the menu is built and stored in _isAddPerson. The click handler reads
 * that flag to pick the Contact's name, then passes roster, contact and group to
 * PersonAuthManager.RightDownAddFriends. "我的联系人" is listed first, "我的设备" is dropped, and any group
 * that already holds one of the user's roster entries as its first group is left out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Client.Business.PersonManage.Classes;
using com.vision.smack;
using System.Linq;
using com.vision.smack.status;

namespace IMPP.Client.control.ContextMenu.UserItem {
	public class UserAdd2GroupItem : ToolStripMenuItem {
		private UserInfo _selectUserInfo;
		private bool _isAddPerson;

		public UserAdd2GroupItem(UserInfo selectUserInfo) {
			this._selectUserInfo = selectUserInfo;
			CreateSubItems();
		}

		public void CreateSubItems() {
			RosterManager rosterManager = IMPPManager.Instance.RosterManager;
			Jid rosterJid = rosterManager.RosterList.Cast<MyRoster>().ToList().Where(s => s.Jid.getBareJid() == _selectUserInfo.Jid).Select(s => s.Jid).FirstOrDefault();
			MyRoster roster = rosterManager.GetRosterByJid(_selectUserInfo.Jid);
			List<MyRoster> rosters = rosterManager.RosterList.Cast<MyRoster>().Where(s => s.Jid.getBareJid() == _selectUserInfo.Jid).OrderBy(p => p).ToList();
			List<string> groups = rosterManager.Groups.Where(c => c != "我的联系人").OrderBy(c => c).ToList();
			groups.Insert(0, "我的联系人");
			if (groups.Exists(p => p == "我的设备")) {
				groups.Remove("我的设备");
			}
			// With no roster entry the item adds. An entry that is found in the roster list and is
			// not a stranger per StatusCachePool makes the item move. Anything else, such as a
			// stranger entry, is treated as an add.
			if (roster == null) {//添加联系人
				this.Text = "添加联系人至";
				_isAddPerson = true;
			} else if (rosterJid != null && !StatusCachePool.GetInstance().IsStranger(roster)) {//移动联系人
				this.Text = "移动联系人至";
				_isAddPerson = false;
				this.Enabled = groups.Count > 1;
			} else {
				//陌生人添加联系人
				this.Text = "添加联系人至";
				_isAddPerson = true;
			}
			foreach (string groupName in groups) {
				// Groups[0] is read only for entries that have at least one group, so entries
				// without groups never hide a menu item.
				var rostersInGroup = rosters.Where(c => c.Groups.Count > 0).Where(c => c.Groups[0] == groupName);
				if (rostersInGroup.Count() < 1) {
					ToolStripMenuItem item = new ToolStripMenuItem(groupName);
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
			string rosterJid = _selectUserInfo.Jid;
			MyRoster roster = IMPPManager.Instance.RosterManager.GetRosterByJid(rosterJid);
			Contact rosterContact = null;
			if (!_isAddPerson) {
				// Move mode uses the roster nick, replacing the "pc_stranger" placeholder with the
				// user's Name when the entry is missing or its subscription is "none". Add mode
				// uses the user's Id as the name.
				string rosterNick = (roster == null) ? _selectUserInfo.Name : roster.Nick;
				if (roster == null || roster.Subscription == "none") {
					if (rosterNick == "pc_stranger") {
						rosterNick = _selectUserInfo.Name;
					}
				}
				rosterContact = new Contact(rosterJid, rosterNick, groupName);
			} else {
				rosterContact = new Contact(rosterJid, _selectUserInfo.Id, groupName);
			}
			PersonAuthManager.GetInstance().RightDownAddFriends(roster, rosterContact, groupName);
		}
	}
}
