/*
 * A tree node for one person that shows an online, away or offline image, in a man's or a woman's
 * version, according to a status string and the person's sex read from a UserInfo kept in Tag.
 * GetStatus looks up the current status by the node's Name and passes the node and that status to
 * ChangeEmployeeStatus on the tree control that hosts it.
 */
using System;
using System.Windows.Forms;

using IMPP.Common;
using IMPP.Client.Forms;
using IMPP.Client;
using IMPP.Client.Business.RosterContacts;

namespace IMPP.Client.control
{
	/// <summary>
	/// 人员树结点
	/// </summary>
	public class EmployeeTreeNode : TreeNode
	{
		//manImage,manOfflineImage,womanOfflineImage,womanImage, manAway, womanAway
		private int manOnlineImageIndex = 2;
		/// <summary>
		/// These are positions in the owning TreeView's ImageList. Only the man-online position can
		/// be changed, through setOnlineImageIndex.
		/// </summary>
		private int manOfflineImageIndex = 4;
		private int womanOnlineImageIndex = 3;
		private int womanOfflineImageIndex = 5;
		private int manAwayImageIndex = 6;
		private int womanAwayImageIndex = 7;

		/// <summary>
		/// Name is the key that GetStatus passes to StatusMonitor. Text is only what the tree
		/// displays.
		/// </summary>
		public EmployeeTreeNode(string p_name, string p_text, string p_type)
			: base(p_text)
		{
			this.Text = p_text;
			this.Name = p_name;
			this.Type = p_type;
		}


		//改变状态
		public void ChangeStatus(string status)
		{
			// A node whose Tag is not a UserInfo keeps its current image, whatever the status.
			if (this.Tag is UserInfo)
			{
				UserInfo userInfo = (UserInfo)this.Tag;
				// Only "Unavailable" (offline) and "xa" (away) are singled out. Any other value,
				// null included, selects the online image.
				if ("Unavailable" == status)
				{
					// Any Sex value other than "女" falls back to the man's images.
					if (userInfo.Sex == "女")
					{
						ImageIndex = womanOfflineImageIndex;
						SelectedImageIndex = womanOfflineImageIndex;
					}
					else
					{
						ImageIndex = manOfflineImageIndex;
						SelectedImageIndex = manOfflineImageIndex;
					}
				}
				else if ("xa" == status)
				{
					if (userInfo.Sex == "女")
					{
						ImageIndex = womanAwayImageIndex;
						SelectedImageIndex = womanAwayImageIndex;
					}
					else
					{
						ImageIndex = manAwayImageIndex;
						SelectedImageIndex = manAwayImageIndex;
					}
				}
				else
				{
					if (userInfo.Sex == "女")
					{
						ImageIndex = womanOnlineImageIndex;
						SelectedImageIndex = womanOnlineImageIndex;
					}
					else
					{
						ImageIndex = manOnlineImageIndex;
						SelectedImageIndex = manOnlineImageIndex;
					}
				}
			}
		}

		/// <summary>
		/// 设置在线图标的索引位置
		/// </summary>
		/// <param name="fIndex"></param>
		public void setOnlineImageIndex(int fIndex)
		{
			// The woman's online position is unaffected, and the new value takes effect on the
			// next ChangeStatus call.
			manOnlineImageIndex = fIndex;
		}

		//手动更新状态
		public void GetStatus()
		{
			string status = StatusMonitor.GetStatus(this.Name);
			UCDepartment ucd = this.TreeView as UCDepartment;
			UC_RosterContactsDepartment ucr = this.TreeView as UC_RosterContactsDepartment;
			// The roster-contacts control is tried first. Any other host is treated as a
			// UCDepartment.
			if (ucr != null)
			{
				ucr.ChangeEmployeeStatus(this, status);
			}
			else
			{
				ucd.ChangeEmployeeStatus(this, status);
			}
		}

		public string Type
		{
			set;
			get;
		}
	}
}
