/*
 * Hosts the roster list (ucRoster1) under a small toolbar whose drop-down adds contacts or groups,
 * and handles the list's hover, right-click and drag events. Hovering a contact head sets `item`
 * and starts a one-second timer, and the tick opens a frmUserInfoShow popup beside the main form.
 * Adding contacts counts the current roster against a limit of 100, lets the user pick people,
 * drops those already in the roster, and opens the verification dialog on a worker thread. Adding
 * and renaming a group share one inline TextBox (`txtBox`) plus the fields `listSubItem`,
 * `addFlag`, `updateList` and `listItemName`; `txtBox_Leave` commits the edit and
 * `txtBox_KeyPress` filters keys or cancels. The context menu offers mail, rename and delete for
 * groups, and mouse-up moves a dragged contact into the group the list recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.AddMoreFriends.WindowForm;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.Client.Business.RosterContacts;
using IMPP.UI.SkinControl;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core;
using IMPP.Interface;

namespace IMPP.Client.control
{
    public partial class UCPnlRoster : UserControl
    {
        /// <summary>
        /// After designer setup, paints the list and its items with IMPPManager.BackColor, hooks
        /// the head-hover events and creates the popup timer without starting it.
        /// </summary>
        public UCPnlRoster()
        {
            InitializeComponent();
            ucRoster1.BackColor = IMPPManager.BackColor;
            ucRoster1.ItemColor = IMPPManager.BackColor;
            ucRoster1.SubItemColor = IMPPManager.BackColor;
            // These two handlers only set or clear the `item` field and the timer; the popup
            // itself is built in timer_Tick.
            ucRoster1.MouseEnterHead += new ChatListBox.ChatListSubItemEventHandler(this.MouseEnterHead);
            ucRoster1.MouseLeaveHead += new ChatListBox.ChatListSubItemEventHandler(this.MouseLeaveHead);
            // A System.Windows.Forms.Timer ticks on the UI thread, so timer_Tick can create and
            // show forms directly; MouseEnterHead is what enables it.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(this.timer_Tick);
        }

        /// <summary>
        /// 鼠标在用户头像上停留1秒钟触发事件
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Runs every second while enabled; comparing with `show` keeps the popup from being
            // rebuilt on each tick for the same contact, so later ticks do nothing until the
            // hovered item changes.
            if (item != null && item != show)
            {
                show = item;
                int width = 240;   //UserInfo form width+5
                int moveFlag = 5;  //小框和大框之间的间距
                int distinceToEdge = 286;  //主窗体到屏幕左边的宽(屏幕的分辨率为1366*768的距离)
                frmMain formMain = IMPPManager.Instance.frmMain;
                Point locationPoint = new Point(0, MousePosition.Y);
                // Worked example: main form at X=500 gives temp 500-240-5=255, so the popup sits
                // at X=255, left of the form; at X=100 temp is -145, so the popup goes to
                // 100+286+5=391, right of the form. Y follows the mouse.
                int temp = formMain.Location.X - width - moveFlag;
                if (temp < 0)
                {
                    locationPoint.X = formMain.Location.X + distinceToEdge + moveFlag;
                }
                else
                {
                    locationPoint.X = formMain.Location.X - width - moveFlag;
                }
                // Only one popup exists at a time; the previous one is hidden and disposed before
                // the new one is made.
                if (_userInfoShow != null)
                {
                    _userInfoShow.Hide();
                    _userInfoShow.Dispose();
                }
                _userInfoShow = new frmUserInfoShow(item, locationPoint, ChatType.P2PChat);
                _userInfoShow.Show();
            }
        }

        /// <summary>
        /// 鼠标在显示的用户上
        /// </summary>
        private void MouseEnterHead(object sender, ChatListSubItemEventArgs e)
        {
            // Records the hovered contact; the popup for it appears on a later tick.
            item = e.MouseOnSubItem;
            timer.Enabled = true;
        }

        /// <summary>
        /// 鼠标离开用户
        /// </summary>
        private void MouseLeaveHead(object sender, ChatListSubItemEventArgs e)
        {
            // Clearing both fields means that hovering the same contact again counts as a new
            // item, so the popup will be rebuilt.
            if (item != null)
            {
                item = null;
                show = null;
            }
            if (_userInfoShow != null)
            {
                // If the cursor has moved onto the popup itself, the timer and popup are left
                // alone; otherwise the timer stops and the popup is told about the leave through
                // PointLeave.
                if (!_userInfoShow.Bounds.Contains(Cursor.Position))
                {
                    timer.Enabled = false;
                    _userInfoShow.PointLeave();
                }
            }
        }

        /// <summary>
        /// 返回面板生成UCRoster的实例
        /// </summary>
        /// <returns></returns>
        public UCRoster GetUCRoster()
        {
            // Gives other code direct access to the inner list, not a copy.
            return ucRoster1;
        }

        /// <summary>
        /// Current hover popup, replaced or disposed by timer_Tick.
        /// </summary>
        private frmUserInfoShow _userInfoShow;
        /// <summary>
        /// True when the inline editor was opened by "添加分组", false for rename; the ESC path uses it
        /// to decide whether to remove the placeholder group.
        /// </summary>
        private bool addFlag;
        /// <summary>
        /// 全局定时器
        /// </summary>
        private Timer timer;
        /// <summary>
        /// 新增的项
        /// </summary>
        private ChatListSubItem item = null;
        /// <summary>
        /// 显示的项
        /// </summary>
        private ChatListSubItem show = null;

        /// <summary>
        /// Set while building the right-click menu to the MainPluginObject of a plugin whose
        /// Command is "VIEWMAIL"; tsmiEmail_Click calls it.
        /// </summary>
        public AbsPlugin MainPluginObject;
        /// <summary>
        /// 记录当前分组的名称
        /// </summary>
        private string listItemName;
        /// <summary>
        /// 如果是双击,那么已修改名称为true
        /// </summary>
        private bool updateList;
        /// <summary>
        /// 选中的分组
        /// </summary>
        private ChatListItem listSubItem;
        /// <summary>
        /// Inline group-name editor; non-null means an edit is in progress, which
        /// toolAddGroup_Click and OnMouseWheel both check.
        /// </summary>
        private TextBox txtBox;
        /// <summary>
        /// 判断是否在分组列表里
        /// </summary>
        private bool removeText;

        /// <summary>
        /// 添加联系人
        /// </summary>
        private void toolAddContacts_Click(object sender, EventArgs e)
        {
            #region //限制上限

            // Counts current contacts excluding the user's own Jid; any exception while counting
            // leaves the count at 0.
            List<UserInfo> rosterUserInfoList = IMPPManager.Instance.RosterUserInfoList;
            int rosterCount = 0;
            try
            {
                if (rosterUserInfoList != null)
                {
                    // FindAll builds a new list, so the shared roster list is not changed here.
                    rosterUserInfoList = rosterUserInfoList.FindAll(p => p.Jid != IMPPManager.Instance.UserInfo.Jid);
                    rosterCount = rosterUserInfoList.Count;
                }
            }
            catch
            {
                rosterCount = 0;
            }
            #endregion
            // The picker's cap is what remains of 100; e.g. 30 existing contacts allow 70
            // selections.
            FrmSelectContacts frmSelectContact = new FrmSelectContacts(selectMaxNum: 100 - rosterCount, isRosterContacts: false, isOrganization: true, isShowGroup: false, isShowMyDevice: false);
            if (frmSelectContact.ShowDialog() == DialogResult.OK)
            {
                List<UserInfo> userInfoList = frmSelectContact.SelectUserInfoList;
                // Cancel-like empty result: nothing further happens.
                if (userInfoList.Count == 0)
                {
                    return;
                }
                // A selection of only the user's own account is ignored; when self is one of
                // several picks it is kept here and is only dropped if already present in the
                // roster.
                if (userInfoList.Count == 1)
                {
                    UserInfo userInfo = IMPPManager.Instance.UserInfo;
                    if (userInfoList[0].Jid == userInfo.Jid)
                    {
                        return;
                    }
                }
                // Keeps only picks whose Jid is not already in the roster; with no roster list
                // every pick is kept.
                List<UserInfo> tempList = IMPPManager.Instance.RosterUserInfoList;
                List<UserInfo> rosterList = new List<UserInfo>();
                if (tempList != null)
                {
                    foreach (UserInfo item in userInfoList)
                    {
                        if (!tempList.Exists(p => p.Jid == item.Jid))
                        {
                            rosterList.Add(item);
                        }
                    }
                }
                else
                {
                    rosterList = userInfoList;
                }
                // This total uses the whole roster list, without the own-Jid filter used above;
                // e.g. 95 + 6 new = 101 exceeds 100, so a warning is shown and nothing is sent.
                int currentCount = tempList == null ? 0 : tempList.Count;
                int nextCount = rosterList == null ? 0 : rosterList.Count;
                if (currentCount + nextCount > 100)
                {
                    MessageBoxEx.Show("常用联系人最大限制为100人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // New contacts go to the currently selected group, or to "我的联系人" when no group is
                // selected.
                string _selectGroupItem = string.Empty;//当前要加入的分组
                ChatListItem selectItem = ucRoster1.SelectItem;
                if (selectItem == null)
                {
                    _selectGroupItem = "我的联系人";
                }
                else
                {
                    _selectGroupItem = selectItem.Text;
                }
                // The try only covers creating and starting the thread; failures inside the thread
                // are logged by sendVerifyInfo itself.
                try
                {
                    //启多线程，获取验证信息，为时间节省时间
                    new System.Threading.Thread(() =>
                    {
                        // Runs on the worker thread, so the verification dialog is shown from that
                        // thread, not the UI thread.
                        this.sendVerifyInfo(_selectGroupItem, rosterList);
                    }).Start();
                }
                catch (NullReferenceException ex)
                {
                    Loger.Error(ex);
                }
                catch (Exception exp)
                {
                    Loger.Error(exp);
                }
            }//ShowDialog
        }//toolAdd_Click

        /// <summary>
        /// 添加好友验证消息（多人验证，支持单人）
        /// </summary>
        /// <param name="selectGroupItem">指定到某个组</param>
        /// <param name="userInfoList"></param>
        private void sendVerifyInfo(string selectGroupItem, List<UserInfo> userInfoList)
        {
            try
            {
                // The chosen group and users are passed in, and ShowDialog blocks the calling
                // worker thread until the dialog closes; any exception is logged and swallowed.
                frmAddMoreFriend frmAddMore = new frmAddMoreFriend(selectGroupItem) { UserJid = userInfoList };
                frmAddMore.ShowDialog();
            }
            catch (NullReferenceException nullEx)
            {
                Loger.Error(nullEx);
            }
            catch (Exception ex)
            {
                Loger.Error("sendVerifyInfo", ex);
            }
        }

        /// <summary>
        /// 添加分组
        /// </summary>
        private void toolAddGroup_Click(object sender, EventArgs e)
        {
            // Marks the editor as being in add mode for the ESC handling in txtBox_KeyPress.
            addFlag = true;
            // If an editor is already open, the click only refocuses it (see the else branch)
            // instead of adding a second placeholder.
            if (txtBox == null)
            {
                // Creates a normal group named "未命名" and puts it first; the scroll is reset to 0
                // so the new header is at the top and its Bounds can place the editor.
                listSubItem = new ChatListItem();
                listSubItem.Text = "未命名";
                listSubItem.ItemGroupType = ChatListItem.GroupType.GroupNormal;
                ucRoster1.chatVScroll.Value = 0;
                if (ucRoster1.Items.Count != 0)
                {
                    ucRoster1.Items.Insert(0, listSubItem);
                }
                else
                {
                    ucRoster1.Items.Add(listSubItem, true);
                }
                // The editor sits 32 px right and 1 px below the header's top-left, 48 px narrower
                // than the list, and takes at most 15 characters.
                Point formerLoction = new Point(listSubItem.Bounds.X + 32, listSubItem.Bounds.Y + 1);
                txtBox = new TextBox();
                txtBox.ImeMode = ImeMode.Hangul;
                txtBox.MaxLength = 15;
                txtBox.Width = ucRoster1.Width - 48;
                txtBox.Location = formerLoction;
                txtBox.BackColor = Color.White;
                ucRoster1.Controls.Add(txtBox);
                txtBox.Text = "未命名";
                txtBox.SelectAll();
                txtBox.Focus();
                // KeyPress filters characters and handles Enter/ESC; Leave commits the name.
                txtBox.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
                txtBox.Leave += new EventHandler(txtBox_Leave);
                // Clipboard shortcuts such as Ctrl+V are off, so text mostly enters by typing and
                // goes through txtBox_KeyPress.
                txtBox.ShortcutsEnabled = false;//屏蔽文本框中的快捷键
            }//txtBox==null
            else
            {
                txtBox.Focus();
            }
        }//toolAddGroup_Click

        /// <summary>
        ///增加组或重命名可编辑box失去焦点
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e)
        {
            // Commits both add and rename; a blank entry falls back to "未命名".
            if (string.IsNullOrWhiteSpace(txtBox.Text))
            {
                txtBox.Text = "未命名";
            }
            // Makes the name unique against ucRoster1.TempList, and GetNoRepeatName also records
            // the result there.
            string noRepeatName = GetNoRepeatName(ucRoster1.TempList, txtBox.Text.Trim());
            listSubItem.Text = noRepeatName;
            ucRoster1.Controls.Remove(txtBox);
            removeText = false;
            // Rename mode calls UpdateGroup only when the name actually changed and then leaves
            // rename mode; add mode registers the new group with NewGroupCreated.
            if (updateList)
            {
                if (listSubItem.Text != listItemName)
                {
                    UpdateGroup(listItemName, listSubItem.Text);
                }
                updateList = false;
            }
            else
            {
                NewGroupCreated(listSubItem.Text);
            }
            // Clearing the field allows the next add or rename, and sorting moves the new group
            // from the top into its sorted position.
            txtBox = null;
            ucRoster1.IsFoucs = true;
            ucRoster1.Items.Sort();
        }

        /// <summary>
        /// 获取不重复的名称
        /// </summary>
        /// <param name="groupList"></param>
        /// <param name="newGroupName"></param>
        /// <returns></returns>
        private string GetNoRepeatName(List<string> groupList, string newGroupName)
        {
            // Loops until the name is free. Trailing digits are collected right to left, so
            // suffixNumberList[0] is the units digit. Examples: taken "好友" becomes "好友1"; "组9"
            // gives digits [9], value 9, so "组10"; if that is taken too, digits [0,1] give 10 and
            // the result is "组11".
            while (groupList.Contains(newGroupName))
            {
                List<int> suffixNumberList = new List<int>();
                for (int i = newGroupName.Length - 1; i >= 0; i--)
                {
                    if (newGroupName[i] <= '9' && newGroupName[i] >= '0')
                    {
                        suffixNumberList.Add(int.Parse(newGroupName[i].ToString()));
                    }
                    else
                    {
                        break;
                    }
                }
                if (suffixNumberList.Count == 0)
                {
                    newGroupName += "1";
                }
                else
                {
                    // With several digits and a leading 0 (last in the list), that 0 is dropped
                    // and stays in the prefix: "a05" gives [5,0] → [5], value 5, prefix "a0",
                    // result "a06".
                    if (suffixNumberList.Count > 1 && suffixNumberList[suffixNumberList.Count - 1] == 0)
                    {
                        suffixNumberList.RemoveAt(suffixNumberList.Count - 1);
                    }
                    long num = 0;
                    for (int j = 0; j < suffixNumberList.Count; j++)
                    {
                        // Adds digit × 10^j; Math.Pow returns a double, so the product is cast
                        // back to long.
                        num += (long)(suffixNumberList[j] * Math.Pow(10, j));
                    }
                    newGroupName = newGroupName.Substring(0, newGroupName.Length - suffixNumberList.Count) + (num + 1).ToString();
                }
            }
            // The chosen name is added to TempList so later calls treat it as taken.
            ucRoster1.TempList.Add(newGroupName);
            return newGroupName;
        }

        /// <summary>
        /// 按下ESC取消编辑方法
        /// txtaBox_KeyPress失去焦点事件
        /// </summary>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters in this ASCII and full-width punctuation set are replaced with '\0', and
            // base.OnKeyPress raises this user control's own KeyPress with the changed args.
            if ("[`~!@#$^&*()=|{}':;',\\[\\].<>~！@#￥%……&*（）——|{}【】‘；：”“'。，、？]\"+/?_-—’《》".Contains(e.KeyChar))
            {
                e.KeyChar = '\0';
                base.OnKeyPress(e);
            }
            //屏蔽空格
            if (" ".IndexOf(e.KeyChar) != -1)
            {
                // Spaces are marked handled so they are not inserted.
                e.Handled = true;
            }
            // Enter writes the trimmed text straight to the group item and closes the editor; this
            // branch does not call GetNoRepeatName or the RosterManager methods.
            if (e.KeyChar == '\r')
            {
                string text = txtBox.Text.Trim();
                listSubItem.Text = text;
                removeText = false;
                ucRoster1.Controls.Remove(txtBox);
                ucRoster1.IsFoucs = true;
                txtBox = null;
            }
            else if (e.KeyChar == 27)
            {
                // ESC first unhooks Leave so removing the box does not commit. In add mode the
                // placeholder group is removed from the list; in rename mode the box text is reset
                // to the group's name and the editor closes.
                txtBox.Leave -= new EventHandler(txtBox_Leave);
                if (listSubItem != null)
                {
                    if (addFlag)  //按ESC关闭双击添加的"未命名",刷新状态
                    {
                        ucRoster1.Controls.Remove(txtBox);
                        txtBox = null;
                        ucRoster1.Items.Remove(listSubItem);
                    }
                    else
                    {
                        updateList = false;
                        TextBox textBox = sender as TextBox;
                        if (textBox != null)
                        {
                            textBox.ImeMode = ImeMode.Hangul;
                            textBox.Text = listSubItem.Text;
                            ucRoster1.Controls.Remove(txtBox);
                            txtBox = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 新加分组
        /// </summary>
        private void NewGroupCreated(string pNewGroup)
        {
            // A name already in RosterManager.Groups is not added twice.
            var roster = IMPPManager.Instance.RosterManager;
            if (!roster.Groups.Contains(pNewGroup))
            {
                roster.Groups.Add(pNewGroup);
            }
        }

        /// <summary>
        /// 更新分组名称
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        private void UpdateGroup(string oldName, string newName)
        {
            // Renames only when the old name is known to RosterManager.Groups; otherwise nothing
            // changes.
            var roster = IMPPManager.Instance.RosterManager;
            if (roster.Groups.Contains(oldName))
            {
                roster.ChangeRostersGroupName(oldName, newName);
            }
        }

        /// <summary>
        /// 判断是新增还是重命名
        /// </summary>
        /// <param name="listSubItem"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        private bool compareListItem(ChatListItem listSubItem, string Name)
        {
            // Accepts an unchanged name that is not "未命名", or an unchanged name during rename.
            // Otherwise it rejects names with & or <, empty names, names equal to any item from
            // index 1 on, and the reserved "我的联系人" or "我的设备", each time warning, reselecting the
            // text and scrolling to the top.
            if ((listSubItem.Text == Name && Name != "未命名") || (listSubItem.Text == Name && updateList))
            {
                return true;
            }
            else
            {
                if (Name.Contains("&") || Name.Contains("<"))
                {
                    MessageBoxEx.Show("分组名称不允许输入<和&！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBox.SelectAll();
                    ucRoster1.chatVScroll.MoveSliderToLocation(0);
                    return false;
                }
                // Starts at 1, skipping index 0 where the add path inserts its placeholder; with
                // one item or fewer the body never runs and the result is true.
                for (int i = 1; i < ucRoster1.Items.Count; i++)
                {
                    if (string.IsNullOrEmpty(Name))
                    {
                        MessageBoxEx.Show("请填写分组名称！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtBox.SelectAll();
                        ucRoster1.chatVScroll.MoveSliderToLocation(0);
                        return false;
                    }
                    if (ucRoster1.Items[i].Text == Name || Name == "我的联系人" || Name == "我的设备")
                    {
                        MessageBoxEx.Show("分组重名，请重新填写名称！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtBox.SelectAll();
                        ucRoster1.chatVScroll.MoveSliderToLocation(0);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 右键菜单  发送邮件,重命名,删除分组
        /// </summary>
        private void ucRoster1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only right-clicks with a selected group in a non-empty list build a menu.
            if (e.Button == MouseButtons.Right && ucRoster1.SelectItem != null && ucRoster1.Items.Count > 0)
            {
                ChatListItem currItem = ucRoster1.SelectItem;
                if (currItem==null)
                {
                    return;
                }
                // Clicks left of Bounds.X, beyond Bounds.Width or below the header bottom are
                // ignored, so the menu belongs to the header area.
                if (e.X < currItem.Bounds.X || e.X > currItem.Bounds.Width || e.Y > currItem.Bounds.Y + currItem.Bounds.Height)
                {
                    return;
                }
                // "我的设备" gets no menu at all.
                if (currItem.Text == "我的设备")
                {
                    return;
                }
                SkinContextMenuStrip stripChild = new SkinContextMenuStrip();
                if (currItem.Text != "我的设备")
                {
                    // Adds one "发送邮件" item for each plugin whose Command is "VIEWMAIL";
                    // MainPluginObject ends up as the last such plugin's object.
                    List<IMPlugin> pluginList = PluginManager.GetInstance().GetPluginList();
                    for (int i = 0; i < pluginList.Count; i++)
                    {
                        if (pluginList[i].Command == "VIEWMAIL")
                        {
                            MainPluginObject = pluginList[i].MainPluginObject;
                            stripChild.ItemRadiusStyle = RoundStyle.None;
                            ToolStripMenuItem tsmiSendMail = new ToolStripMenuItem("发送邮件");
                            tsmiSendMail.Click += new EventHandler(tsmiEmail_Click);
                            stripChild.Items.Add(tsmiSendMail);
                        }
                    }
                }
                // Rename and delete are offered only for user groups, not the default "我的联系人".
                if (currItem.Text != "我的联系人" && currItem.Text != "我的设备")
                {
                    stripChild.ItemRadiusStyle = RoundStyle.None;
                    ToolStripMenuItem menuItem1 = new ToolStripMenuItem("重命名");
                    menuItem1.Click += new EventHandler(tsmiGroupRename_Click);
                    stripChild.Items.Add(menuItem1);

                    ToolStripMenuItem menuItem2 = new ToolStripMenuItem("删除分组");
                    menuItem2.Click += new EventHandler(tsmiGroupRemove_Click);
                    stripChild.Items.Add(menuItem2);
                }
                // Shown at the click point in ucRoster1 coordinates; for "我的联系人" with no mail
                // plugin the menu has no items.
                stripChild.Show(this.ucRoster1, e.X, e.Y);
            }
        }

        /// <summary>
        /// 右击菜单--发送邮件
        /// </summary>
        private void tsmiEmail_Click(object sender, EventArgs e)
        {
            // Gathers the UserInfo stored in each member's Tag, sorts by Name, and hands the array
            // to the plugin's "VIEWMAIL" group action.
            ChatListItem groupListItem = ucRoster1.SelectItem;
            List<UserInfo> userInfoList = new List<UserInfo>();
            foreach (ChatListSubItem subItem in groupListItem.SubItems)
            {
                userInfoList.Add((UserInfo)subItem.Tag);
            }
            MainPluginObject.DoGroupAction("VIEWMAIL", userInfoList.OrderBy(x => x.Name).ToArray());
        }

        /// <summary>
        /// 右击菜单--删除分组
        /// </summary>
        private void tsmiGroupRemove_Click(object sender, EventArgs e)
        {
            // After confirmation, every member is moved to "我的联系人", walking from the last index
            // down, before the group is removed from RosterManager and the list.
            ChatListItem groupListItem = ucRoster1.SelectItem;
            if (groupListItem != null)
            {
                string groupName = groupListItem.Text;
                if (MessageBoxEx.Show("确定要删除分组“" + groupName + "”吗？", "信息提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    for (int i = groupListItem.SubItems.Count - 1; i >= 0; i--)
                    {
                        UserInfo userInfo = (UserInfo)groupListItem.SubItems[i].Tag;
                        var jidStr = userInfo.Jid;
                        var nick = userInfo.Name;
                        try
                        {
                            // Prefers the roster nickname; any exception here is swallowed and the
                            // UserInfo name is kept.
                            var rosterByJid = IMPPManager.Instance.RosterManager.GetRosterByJid(jidStr);
                            nick = string.IsNullOrEmpty(rosterByJid.Nick) ? nick : rosterByJid.Nick;
                        }
                        catch
                        { }
                        var contact = new com.vision.smack.Contact(jidStr, nick, "我的联系人");
                        IMPPManager.Instance.RosterManager.ChangeRoster2Group(contact, "我的联系人");
                    }
                    IMPPManager.Instance.RosterManager.RemoveGroup(groupName);
                    ucRoster1.Items.Remove(groupListItem);
                }
            }
        }

        /// <summary>
        /// 右击菜单--重命名
        /// </summary>
        private void tsmiGroupRename_Click(object sender, EventArgs e)
        {
            // Rename edits the selected group; `listItemName` keeps the old name for UpdateGroup
            // in txtBox_Leave.
            listSubItem = ucRoster1.SelectItem;
            if (listSubItem == null)
            {
                return;
            }
            listItemName = listSubItem.Text;
            if (listSubItem != null)
            {
                addFlag = false;
                // Unlike the add path, the scroll is not reset, so the header's Y is shifted by
                // chatVScroll.Value to place the editor over it.
                Point formerLoction = new Point(listSubItem.Bounds.X + 32, listSubItem.Bounds.Y + 1 - ucRoster1.chatVScroll.Value);
                txtBox = new TextBox();
                txtBox.ImeMode = ImeMode.Hangul;
                txtBox.MaxLength = 15;
                txtBox.Width = ucRoster1.Width - 48;
                txtBox.Location = formerLoction;
                txtBox.BackColor = Color.White;
                ucRoster1.Controls.Add(txtBox);
                txtBox.Text = listSubItem.Text;
                txtBox.SelectAll();
                txtBox.Focus();
                // Rename mode: txtBox_Leave will call UpdateGroup instead of NewGroupCreated.
                updateList = true;
                txtBox.KeyPress += new KeyPressEventHandler(txtBox_KeyPress);
                txtBox.Leave += new EventHandler(txtBox_Leave);
                txtBox.ShortcutsEnabled = false;
            }//listSubItem!=null
        }//tsmiGroupRename_Click

        /// <summary>
        ///拖动联系人移组
        /// </summary>
        private void ucRoster1_MouseUp(object sender, MouseEventArgs e)
        {
            // The list records the drop target group, user id and user name during a drag; all
            // three must be set for a move.
            string newGroupName = ucRoster1.NewGroupName;
            string userId = ucRoster1.UserId;
            string userName = ucRoster1.UserName;

            bool isCurrentUserOfBusiness = false;//判断是否是商务账户

            try
            {
                // A contact whose Jid Name equals the configured CustomerCN counts as business and
                // is not moved; any error here leaves it treated as non-business.
                if (Config.BaseConfig != null && !string.IsNullOrEmpty(userId))
                {
                    var customerCN = Config.BaseConfig.CustomerCN();
                    var jid = new com.vision.smack.Jid(userId);
                    if (jid != null && !string.IsNullOrEmpty(customerCN) && jid.Name == customerCN)
                    {
                        isCurrentUserOfBusiness = true;
                    }
                }
            }
            catch
            {
                //ignore
            }


            if (!isCurrentUserOfBusiness && newGroupName != null && userId != null && userName != null)
            {
                // Uses the roster nickname when an entry exists, otherwise the list's user name.
                var rosterByJid = IMPPManager.Instance.RosterManager.GetRosterByJid(ucRoster1.UserId);
                if (rosterByJid != null)
                {
                    RosterContactsManager.ChangeRosterGroup(userId, rosterByJid.Nick, newGroupName);
                }
                else
                {
                    RosterContactsManager.ChangeRosterGroup(userId, userName, newGroupName);
                }
                var msg = string.Format("{0}: {1}被移到{2}分组", DateTime.Now.ToString(), userName, newGroupName);
                Loger.Debug("move_group", msg);

                // Clearing the drag fields keeps a later mouse-up from repeating the move; the
                // target group's members are then re-sorted.
                ucRoster1.NewGroupName = null;
                ucRoster1.UserId = null;
                ucRoster1.UserName = null;
                ChatListItem dragging = ucRoster1.GetChatListItemByText(newGroupName);
                if (dragging != null)
                {
                    dragging.SubItems.Sort();
                }
            }
        }

        /// <summary>
        /// Only while an editor is open does the wheel reach the base handler, and focus then moves
        /// from the editor onto the list; otherwise the event is not passed to the base handler.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (txtBox != null)
            {
                base.OnMouseWheel(e);
                ucRoster1.Focus();
            }
        }
    }
}
