/*
 * Implements a contact-picker dialog with three tabs (roster groups, keyword search and the
 * organization tree), each pairing a source tree with a selected-list tree. Adding a contact on
 * any tab copies its node into all three selected lists at once, so the lists stay index-aligned
 * and selectPersonNo counts their shared length. In the search and organization tabs, department
 * children and users are fetched from the web service on double-click. Search results arrive
 * through a polling timer that waits for typing to pause, and ticket-validation failures from
 * these calls go through HandleTicketError. On OK the selection is checked against selectPersonNum
 * and copied into UserInfoList before the dialog closes with DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Framework.Utils;
using Utilities.Lib.Base.NLog;
using IMPP.UI.SkinControl;
using System.Timers;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper;
using IMPP.Client.control;
using IMPP.UI;
using IMPP.Model;
using IMPP.Helper.Utils;


namespace IMPP.Client
{
    public partial class frmSelectLinkman : CCSkinMain
    {
        #region 字段
        /// <summary>
        /// Key handed to RSAForJava.DecryptByPrivateKey in LoadNodeUser to decrypt each user's
        /// idcard, mobile and email fields in place.
        /// </summary>
        private const string UserInfoPrivateKey = "<RSA_PRIVATE_KEY>";

        /// <summary>
        /// Negative offset in milliseconds for the wait check in inputTimer_Elapsed: a search runs
        /// once DateTime.Now minus 500 ms has reached inputDt, that is, after half a second without
        /// a qualifying keystroke.
        /// </summary>
        private double overTime = -500;
        /// <summary>
        /// Number of contacts in the selected lists. AddSelectedLinkman increments it,
        /// RemoveSelectedLinkman decrements it and ClearSelectedLinkman resets it to 0;
        /// ShowSelectedCount and btnOK_Click read it.
        /// </summary>
        private Int32 selectPersonNo = 0; 
        /// <summary>
        /// Current user, used to hide or relabel the user's own roster entry and to refuse adding
        /// oneself on the search tab.
        /// </summary>
        private UserInfo myUserInfo = null;

        /// <summary>
        /// Polling timer for the search box. It is raised on a thread-pool thread, which is why
        /// inputTimer_Elapsed reaches the controls through Invoke.
        /// </summary>
        private System.Timers.Timer inputTimer = null;
        /// <summary>
        /// Time of the last keystroke that left at least two trimmed characters in the search box.
        /// </summary>
        private DateTime inputDt;

        /// <summary>
        /// Company name chosen in skinCmbDepartMent. Both search paths scan Config.Companys for a
        /// matching Name to get the corpId, and leave it null when nothing matches.
        /// </summary>
        private string deptSelName = "";//组织选择
        /// <summary>
        /// Each flag starts true and is cleared the first time its tab is shown, so that tab's
        /// one-time loading in tctlContacts_SelectedIndexChanged runs once.
        /// </summary>
        private bool _tabPageCommonFlag = true;
        private bool _tabPageQuickFlag = true;
        private bool _tabPageOrganizationFlag = true;

        public string[] strLinkman;
        /// <summary>
        /// Upper limit on selected contacts, checked in btnOK_Click; 0 turns the check off.
        /// </summary>
        public int selectPersonNum;
        /// <summary>
        /// Filled by btnOK_Click with the UserInfo tags of the selected nodes, for the caller to
        /// read after a Yes result.
        /// </summary>
        public List<UserInfo> UserInfoList = new List<UserInfo>();
        public int dadf = 1;
        /// <summary>
        /// Jid that btnAddOrganization_Click refuses to add; set from outside, empty by default.
        /// </summary>
        public string userMyselfJid = string.Empty;
        #endregion

        #region 构造方法
        public frmSelectLinkman()
        {
            InitializeComponent();
            // The shared image list is built before any tree is filled, so the image indices 0 to
            // 8 used by the loaders resolve.
            CreateImageList();
            myUserInfo = IMPPManager.Instance.UserInfo;
            btnOK.Visible = true;
            // The search box and company box stay locked until the search tab is first shown.
            this.txtSearchQuick.ReadOnly = true;
            this.skinCmbDepartMent.Enabled = false;
            this.LoadEvent();

            // The timer is created but not started; txtSearch_TextChanged starts it. With a 10 ms
            // interval it rechecks the wait condition about a hundred times a second.
            this.inputTimer = new System.Timers.Timer();
            inputTimer.Interval = 10;
            inputTimer.Elapsed += new ElapsedEventHandler(inputTimer_Elapsed);

            // The organization tree and the roster tree are both filled eagerly here, before the
            // dialog is shown.
            this.LoadTree();
            this.LoadCommonLinkman();
            this.skinCmbDepartMent.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Fills the organization tree through UCDepartment.LoadTree. On any exception it warns
        /// about the network and hides OK, so the dialog can then only be cancelled.
        /// </summary>
        public void LoadTree()
        {
            try
            {
                treeDepartOrganization.LoadTree(false);
            }
            catch (Exception)
            {
                MessageBoxEx.Show("无法加载数据，网络连接存在异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnOK.Visible = false;
            }
        }

        /// <summary>
        /// Builds one 16x16, 32-bit image list shared by the trees. Loaders pick icons by index: 0
        /// is the closed folder, 1 the open folder, 2 and 3 male and female online, 4 to 7 the
        /// offline and away variants, and 8 the device icon for the user's own entry.
        /// </summary>
        private void CreateImageList()
        {
            ImageList myImageList = new ImageList();
            myImageList.ColorDepth = ColorDepth.Depth32Bit;
            myImageList.ImageSize = new Size(16, 16);
            myImageList.TransparentColor = Color.Transparent;
            myImageList.Images.Add(ResManager<Image>.Resource("tree_close_common_folder"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_open_common_folder"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Man_Online"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Online"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Man_OffLine"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_OffLine"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Man_Leave"));
            myImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Leave"));
            myImageList.Images.Add(ResManager<Image>.Resource("head_Info_device_online_16"));
            // Keys repeat the resource names with a .png suffix, so nodes and the designer's
            // SelectedImageKey can refer to images by name as well as by index.
            myImageList.Images.SetKeyName(0, "tree_close_common_folder.png");
            myImageList.Images.SetKeyName(1, "tree_open_common_folder.png");
            myImageList.Images.SetKeyName(2, "tree_Man_Online.png");
            myImageList.Images.SetKeyName(3, "tree_Woman_Online.png");
            myImageList.Images.SetKeyName(4, "tree_Man_OffLine.png");
            myImageList.Images.SetKeyName(5, "tree_Woman_OffLine.png");
            myImageList.Images.SetKeyName(6, "tree_Man_Leave.png");
            myImageList.Images.SetKeyName(7, "tree_Woman_Leave.png");
            myImageList.Images.SetKeyName(8, "head_Info_device_online_16.png");

            treeDepartCommon.ImageList = myImageList;
            treeDepartCommon.StateImageList = myImageList;

            treeSelectCommon.ImageList = myImageList;
            treeSelectCommon.StateImageList = myImageList;

            treeSelectQuick.ImageList = myImageList;
            treeSelectQuick.StateImageList = myImageList;

            treeDepartQuick.ImageList = myImageList;
            treeDepartQuick.StateImageList = myImageList;

            treeSelectOrganization.ImageList = myImageList;
            treeSelectOrganization.StateImageList = myImageList;

            treeDepartOrganization.ImageList = myImageList;
            treeSelectOrganization.StateImageList = myImageList;
        }
        #endregion

        #region 方法

        /// <summary>
        /// 加载页面事件
        /// </summary>
        private void LoadEvent()
        {
            // Every handler attached here is detached one for one in frmSelectLinkman_FormClosed,
            // so adding a handler here also means adding its removal there.
            treeDepartCommon.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeDepartCommon_NodeMouseDoubleClick);
            treeDepartQuick.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeDepartQuick_NodeMouseDoubleClick);
            treeDepartOrganization.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeDepartOrganization_NodeMouseDoubleClick);
            treeDepartCommon.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeDepartCommon_NodeMouseClick);
            treeDepartQuick.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeDepartQuick_NodeMouseClick);
            treeDepartOrganization.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeDepartOrganization_NodeMouseClick);
            treeDepartCommon.MouseDown += new MouseEventHandler(treeDepartCommon_MouseDown);
            treeDepartQuick.MouseDown += new MouseEventHandler(treeDepartQuick_MouseDown);
            treeDepartOrganization.MouseDown += new MouseEventHandler(treeDepartOrganization_MouseDown);
            treeSelectCommon.MouseDown += new MouseEventHandler(treeSelectCommon_MouseDown);
            treeSelectQuick.MouseDown += new MouseEventHandler(treeSelectQuick_MouseDown);
            treeSelectOrganization.MouseDown += new MouseEventHandler(treeSelectOrganization_MouseDown);
            treeSelectCommon.Click += new EventHandler(treeSelectCommon_Click);
            treeSelectQuick.Click += new EventHandler(treeSelectQuick_Click);
            treeSelectOrganization.Click += new EventHandler(treeSelectOrganization_Click);
            treeSelectCommon.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeSelectCommon_NodeMouseDoubleClick);
            treeSelectQuick.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeSelectQuick_NodeMouseDoubleClick);
            treeSelectOrganization.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeSelectOrganization_NodeMouseDoubleClick);
        }

        /// <summary>
        /// 票据验证失败时重新获取票据
        /// </summary>
        private void HandleTicketError(Exception ex)
        {
            // Only exceptions whose message contains the ticket-validation failure text are
            // handled; any other exception is left as it is, to the caller's own logging or
            // clearing.
            if (ex.Message.Contains("票据验证失败"))
            {
                // StCount grows on every ticket failure, and the warning appears once it exceeds
                // ServiceTicket.CASRequestCount(). For example, with a limit of 3, the fourth
                // failure warns. A new ticket is requested each time, and the same check runs
                // whether or not GetSt throws.
                Tickets.StCount++;
                try
                {
                    GetTicket.GetSt(Tickets.TokenUrl);

                    if (Tickets.StCount > ServiceTicket.CASRequestCount())
                    {
                        MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
                catch
                {
                    if (Tickets.StCount > ServiceTicket.CASRequestCount())
                    {
                        MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
            }
        }

        #region  区域选中事件
        /// <summary>
        /// 区域选中处理事件
        /// </summary>
        private void selectIndexChanged()
        {
            int index = 0;

            // Reruns the search synchronously when the company changes, but only when the box
            // holds two or more trimmed characters. A single character does nothing, and an empty
            // box stops the timer and clears the results.
            if (txtSearchQuick.Text.Trim().Length > 1)
            {
                treeDepartQuick.Nodes.Clear();

                // The cleaned key is checked again, so a result that is blank or shorter than two
                // characters shows a warning instead of sending a query.
                string searchKey = RegValue.ReplaceErrStr(txtSearchQuick.Text.Trim());

                if (string.IsNullOrWhiteSpace(searchKey))
                {
                    MessageBoxEx.Show("请输入一个查询条件！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (searchKey.Trim().Length < 2)
                {
                    MessageBoxEx.Show("请输入大于或等于2位字符的查询条件！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    //查询搜索包含关键字的名字部门
                    string corpId = null;
                    // The scan has no break, so if several companies share the name, the last
                    // one's ID is used.
                    for (int i = 0; i < Config.Companys.Count; i++)
                    {
                        if (this.deptSelName == Config.Companys[i].Name)
                            corpId = Config.Companys[i].ID;
                    }


                    bool result = false;

                    // Results are sorted by name before nodes are built, so the tree lists matches
                    // alphabetically.
                    foreach (UserInfoDTO_ userDTO in IMPP.Client.Framework.Utils.UtilsPweb.GetUserInfoListBySearch(corpId, searchKey, 1, ref result).ToList<UserInfoDTO_>().OrderBy<UserInfoDTO_, string>(userInfoDTO_ => userInfoDTO_.name))
                    {
                        TreeNode node = new TreeNode();
                        node.Name = userDTO.jid;
                        node.Tag = new UserInfo(userDTO);
                        // Only the part of deptname after the first slash is shown, and only when
                        // the slash is not the first character. For example, name "Li" with
                        // deptname "Corp/Sales/East" gives "Li -Sales/East", while "/Sales" keeps
                        // the whole string.
                        index = userDTO.deptname.IndexOf("/");
                        if (index > 0)
                            node.Text = userDTO.name + " -" + userDTO.deptname.Substring(index + 1);
                        else
                            node.Text = userDTO.name + " -" + userDTO.deptname;
                        string tooltipText = ((UserInfo)node.Tag).DeptName;
                        // A department name equal to the literal string "null" shows a placeholder
                        // tooltip instead.
                        node.ToolTipText = tooltipText.Equals("null") ? "无部门信息" : tooltipText;
                        if (userDTO.sex == "女")
                        {
                            node.ImageIndex = 3;
                            node.SelectedImageIndex = 3;
                        }
                        else
                        {
                            node.ImageIndex = 2;
                            node.SelectedImageIndex = 2;
                        }

                        // Nodes are keyed by jid, so a user returned twice appears once.
                        if (!treeDepartQuick.Nodes.ContainsKey(userDTO.jid))
                            treeDepartQuick.Nodes.Add(node);
                    }
                    treeDepartQuick.ExpandAll();
                }
                catch (Exception ex)
                {
                    // On failure the partly filled result list is cleared so no stale matches
                    // remain.
                    HandleTicketError(ex);
                    treeDepartQuick.Nodes.Clear();
                }

                return;
            }
            //搜索为空的话 清空列表  停止搜索计时
            else if (string.IsNullOrEmpty(txtSearchQuick.Text.Trim()))
            {
                inputTimer.Stop();
                treeDepartQuick.Nodes.Clear();
            }
        }

        /// <summary>
        /// 加载部门下的子部门
        /// </summary>
        private bool LoadNodeDepart(TreeNode selectNode, string companyId)
        {
            try
            {
                // Appends the child departments of selectNode, keyed by deptId. A child whose id
                // equals the parent's own is skipped, and so are ids already present, so a second
                // load adds nothing. Returns false only when the service call throws, after
                // HandleTicketError.
                foreach (var childDepart in ServiceManager.webService.querySubDepartment(companyId, selectNode.Name.ToString()).ToList())
                {
                    TreeNode childNode = new TreeNode();
                    childNode.Name = childDepart.deptId;
                    childNode.Tag = childDepart;
                    childNode.Text = childDepart.deptDisplay;
                    childNode.ImageIndex = 0;
                    if (selectNode.Name != childDepart.deptId && !selectNode.Nodes.ContainsKey(childDepart.deptId))
                        selectNode.Nodes.Add(childNode);
                }
                // Switches the parent to the open-folder icon and expands it once its children are
                // in place.
                selectNode.ImageIndex = 1;
                selectNode.Expand();
                return true;
            }
            catch (Exception ex)
            {
                HandleTicketError(ex);
                return false;
            }
        }


        /// <summary>
        /// 加载部门下的人员
        /// </summary>
         private bool LoadNodeUser(TreeNode selectNode, string companyId)
         {
            //查询组织部门下的人员
            try
            {
                // Users come back with personal fields encrypted. Each of the six fields is
                // decrypted in place on the DTO before it is wrapped in UserInfo, so the node tags
                // carry plain values.
                UserInfoDTO[] userInfoList = ServiceManager.webService.queryUserByDeptId(companyId, selectNode.Name.ToString());
                if (userInfoList != null && userInfoList.Length != 0)
                {
                    foreach (var userInfoDTO in userInfoList)
                    {
                        userInfoDTO.idcard = RSAForJava.DecryptByPrivateKey(userInfoDTO.idcard, UserInfoPrivateKey);
                        userInfoDTO.mobile = RSAForJava.DecryptByPrivateKey(userInfoDTO.mobile, UserInfoPrivateKey);
                        userInfoDTO.mobile2 = RSAForJava.DecryptByPrivateKey(userInfoDTO.mobile2, UserInfoPrivateKey);
                        userInfoDTO.email = RSAForJava.DecryptByPrivateKey(userInfoDTO.email, UserInfoPrivateKey);
                        userInfoDTO.email2 = RSAForJava.DecryptByPrivateKey(userInfoDTO.email2, UserInfoPrivateKey);
                        userInfoDTO.email3 = RSAForJava.DecryptByPrivateKey(userInfoDTO.email3, UserInfoPrivateKey);
                    }
                }
                // Users are added in service order without sorting, keyed by jid, with the same
                // self and duplicate checks as departments. LoadDepartNode calls this before
                // LoadNodeDepart, so users end up above sub-departments.
                foreach (var item in userInfoList.ToList())
                {
                    TreeNode childNode = new TreeNode();
                    childNode.Name = item.jid;
                    childNode.Tag = new UserInfo(item);
                    childNode.Text = item.name;
                    if (item.sex == "女")
                    {
                        childNode.ImageIndex = 3;
                        childNode.SelectedImageIndex = 3;
                    }
                    else
                    {
                        childNode.ImageIndex = 2;
                        childNode.SelectedImageIndex = 2;
                    }
                    if (selectNode.Name != item.jid && !selectNode.Nodes.ContainsKey(item.jid))
                        selectNode.Nodes.Add(childNode);
                }
                selectNode.Expand();
                return true;
            }
            catch (Exception ex)
            {
                HandleTicketError(ex);
                return false;
            }
       }


        /// <summary>
        /// 查询到的数据填充树状菜单
        /// </summary>
        private void SearchShow(UserInfoDTO_[] arr)
        {           
            int index = 0;

            // Builds nodes exactly as selectIndexChanged does, but from an array already fetched
            // by inputTimer_Elapsed. It must run on the UI thread and expects the caller to have
            // cleared treeDepartQuick. Errors go to a message box rather than HandleTicketError,
            // since no service call happens here.
            try
            {
                foreach (UserInfoDTO_ userDTO in System.Linq.Enumerable.ToList<UserInfoDTO_>(arr.OrderBy<UserInfoDTO_, string>(p => p.name)))
                {
                    TreeNode node = new TreeNode();
                    node.Name = userDTO.jid;
                    node.Tag = new UserInfo(userDTO);
                    index = userDTO.deptname.IndexOf("/");
                    if (index > 0)
                        node.Text = userDTO.name + " -" + userDTO.deptname.Substring(index + 1);
                    else
                        node.Text = userDTO.name + " -" + userDTO.deptname;
                    string tooltipText = ((UserInfo)node.Tag).DeptName;
                    node.ToolTipText = tooltipText.Equals("null") ? "无部门信息" : tooltipText;
                    if (userDTO.sex == "女")
                    {
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 3;
                    }
                    else
                    {
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                    }

                    if (!treeDepartQuick.Nodes.ContainsKey(userDTO.jid))
                        treeDepartQuick.Nodes.Add(node);
                }
                treeDepartQuick.ExpandAll();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 加载常用联系人

        /// <summary>
        /// 加载常用联系人
        /// </summary>
        private void LoadCommonLinkman()
        {
            try
            {
                // Rebuilds the roster tab from scratch; add stays disabled until a user node is
                // clicked.
                treeDepartCommon.Nodes.Clear();
                this.skinCmbDepartMent.Enabled = false;
                btnAddCommon.Enabled = false;

                List<UserInfo> userInfoList = UserInfoManager.GetRosterList();
                List<string> group = new List<string>();
                // Sorting by ContactGrouping makes the remaining groups appear in name order after
                // the fixed groups added below.
                userInfoList = userInfoList.OrderBy(p => p.ContactGrouping).ToList();

                // When client devices are on, a device group is created first and the user's own
                // roster entry is moved into it; otherwise that entry is dropped from the list.
                if (RosterContactsManager.IsClientDevices)
                {
                    group.Add("我的设备");
                }
                else
                {
                    UserInfo myDevice = userInfoList.Find(p => p.Jid == myUserInfo.Jid);
                    if (myDevice != null)
                        userInfoList.Remove(myDevice);
                }
                // The fixed groups are added as top nodes even if no contact falls in them. Group
                // names double as node keys for the lookup below.
                group.Add("我的联系人");
                foreach (string g in group)
                {
                    TreeNode treeNode = new TreeNode(g);
                    treeNode.Name = g;
                    treeDepartCommon.Nodes.Add(treeNode);
                }
                foreach (UserInfo u in userInfoList)
                {
                    string strGroup = u.ContactGrouping;
                    string nameStr = u.Name;

                    if (u.Jid == myUserInfo.Jid && RosterContactsManager.IsClientDevices)
                    {
                        strGroup = "我的设备";
                        nameStr = "我的手机";
                    }

                    TreeNode treeNode = null;
                    // A group not yet seen gets its node on first encounter; a known group is
                    // found by key among the top-level nodes only.
                    if (group.Exists(p => p == strGroup) == false)
                    {
                        treeNode = new TreeNode(strGroup);
                        treeNode.Name = strGroup;
                        treeDepartCommon.Nodes.Add(treeNode);
                        group.Add(strGroup);
                    }
                    else
                    {
                        var query = treeDepartCommon.Nodes.Find(strGroup, false);
                        if (query.Length > 0)
                            treeNode = query[0];
                    }

                    if (treeNode != null)
                    {
                        TreeNode node = new TreeNode();
                        node.Name = u.Jid;
                        node.Tag = u;
                        node.Text = nameStr;
                        // The user's own entry gets the device icon 8 and no tooltip; everyone
                        // else gets a gender icon and a department tooltip.
                        if (u.Jid == myUserInfo.Jid)
                        {
                            node.ImageIndex = 8;
                            node.SelectedImageIndex = 8;
                        }
                        else
                        {
                            node.ToolTipText = string.IsNullOrWhiteSpace(u.DeptName) ? "无部门信息" : u.DeptName;
                            if (u.Sex == "女")
                            {
                                node.ImageIndex = 3;
                                node.SelectedImageIndex = 3;
                            }
                            else
                            {
                                node.ImageIndex = 2;
                                node.SelectedImageIndex = 2;
                            }
                        }

                        treeNode.Nodes.Add(node);
                    }
                }
                // Only the first top node is expanded and marked open. With devices on that is the
                // device group, otherwise the contact group.
                if (treeDepartCommon.Nodes.Count > 0)
                {
                    treeDepartCommon.Nodes[0].ImageIndex = 1;
                    treeDepartCommon.Nodes[0].Expand();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, leaving whatever part of the tree was already built.
                Loger.Error(ex);
            }
        }

        #endregion

        #endregion

        #region 已选联系人

        /// <summary>
        /// 把节点复制到已选列表
        /// </summary>
        private TreeNode CopyNodeTo(TreeView tree, TreeNode source)
        {
            // Builds a fresh node rather than moving source, since a TreeNode can belong to only
            // one tree. The Tag holds the same UserInfo reference, and the copy becomes the
            // selected node of the target tree.
            TreeNode node = new TreeNode();
            node.Name = source.Name;
            node.Tag = source.Tag;
            node.Text = source.Text;
            node.ImageIndex = source.ImageIndex;
            node.SelectedImageIndex = source.SelectedImageIndex;
            tree.Nodes.Add(node);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// 添加到三个已选列表，返回组织架构页中的新节点
        /// </summary>
        private TreeNode AddSelectedLinkman(TreeNode source)
        {
            // The same contact is appended to all three selected lists so they keep the same
            // length and order; RemoveSelectedLinkman relies on that to delete by a single index.
            CopyNodeTo(treeSelectCommon, source);
            CopyNodeTo(treeSelectQuick, source);
            TreeNode node = CopyNodeTo(treeSelectOrganization, source);
            selectPersonNo++;
            ShowSelectedCount();
            return node;
        }

        /// <summary>
        /// 从三个已选列表中删除指定位置的联系人
        /// </summary>
        private void RemoveSelectedLinkman(int index)
        {
            // index comes from whichever list was clicked. It is valid in the other two only
            // because every add and clear touches all three lists together.
            treeSelectCommon.Nodes.RemoveAt(index);
            treeSelectQuick.Nodes.RemoveAt(index);
            treeSelectOrganization.Nodes.RemoveAt(index);
            selectPersonNo--;
            ShowSelectedCount();
            // The delete buttons are disabled because nothing is selected after a removal until a
            // list is clicked again.
            btnDeleteCommon.Enabled = false;
            btnDeleteQuick.Enabled = false;
            btnDeleteOrganization.Enabled = false;
        }

        /// <summary>
        /// 清空已选联系人
        /// </summary>
        private void ClearSelectedLinkman()
        {
            treeSelectCommon.Nodes.Clear();
            treeSelectQuick.Nodes.Clear();
            treeSelectOrganization.Nodes.Clear();
            selectPersonNo = 0;
            ShowSelectedCount();
        }

        /// <summary>
        /// 显示已选人数
        /// </summary>
        private void ShowSelectedCount()
        {
            // Blank at zero, otherwise the count with the 人 suffix; for example, 3 gives "3人". The
            // same text goes to all three tabs.
            string text = selectPersonNo == 0 ? "" : selectPersonNo.ToString() + "人";
            lblSelectedCommon.Text = text;
            lblSelectedQuick.Text = text;
            lblSelectedOrganization.Text = text;
        }

        #endregion
        #endregion

        #region 事件

        private void frmSelectLinkman_Load(object sender, EventArgs e)
        {
            // Invoke from the UI thread runs LoadTree synchronously, so the organization tree is
            // loaded again here after the constructor's first load.
            this.Invoke(new DelegateLoadTree(LoadTree));
        }

        private void inputTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Wait check. For example, a keystroke at t = 0 ms sets inputDt. At t = 400 ms, Now
            // minus 500 ms is still before it, so nothing happens; from t = 500 ms on, the timer
            // stops and one search runs. A later keystroke moves inputDt and restarts the wait.
            if (DateTime.Now.AddMilliseconds(overTime) >= inputDt)
            {
                // The timer is stopped before the service call so the next tick cannot start the
                // same request again while it is running.
                inputTimer.Stop();
                try
                {
                    string corpId = null;
                    for (int i = 0; i < Config.Companys.Count; i++)
                    {
                        if (this.deptSelName == Config.Companys[i].Name)
                            corpId = Config.Companys[i].ID;
                    }
                    // Controls belong to the UI thread, so the text is read through Invoke and the
                    // results are applied through Invoke as well.
                    string searchKey = (string)this.Invoke(new Func<string>(() => txtSearchQuick.Text.Trim()));
                    // Keys with illegal characters are rejected with a warning shown on the UI
                    // thread, and no query is sent.
                    if (RegValue.IsIllegalCharacter(searchKey))
                    {
                        this.Invoke(new Action(() => MessageBoxEx.Show("查询条件中不能包含非法字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                        return;
                    }
                    bool result = false;
                    UserInfoDTO_[] arr = IMPP.Client.Framework.Utils.UtilsPweb.GetUserInfoListBySearch(corpId, searchKey, 1, ref result);
                    // InvokeRequired is normally true here, since the timer has no synchronizing
                    // object; the else branch covers a call already on the UI thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            treeDepartQuick.Nodes.Clear();
                            SearchShow(arr);
                            picLoadQuick.Visible = false;
                        }));
                    }
                    else
                    {
                        treeDepartQuick.Nodes.Clear();
                        SearchShow(arr);
                        picLoadQuick.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    HandleTicketError(ex);
                    Loger.Error(ex);
                }
            }
        }

        private void treeDepartCommon_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeDepartQuick_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the pointer on any button press, so the add and double-click
            // handlers that read SelectedNode see the clicked node. Clicking blank space sets the
            // selection to null.
            if (sender is TreeView)
                treeDepartQuick.SelectedNode = treeDepartQuick.GetNodeAt(e.X, e.Y);
        }

        private void treeDepartOrganization_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is TreeView)
                treeDepartOrganization.SelectedNode = treeDepartOrganization.GetNodeAt(e.X, e.Y);
        }

        private void treeDepartCommon_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // A single left click toggles a group node, swapping between closed icon 0 and open
            // icon 1. The SelectedImageIndex test also catches a group that shows as open while
            // collapsed.
            if (!(e.Node.Tag is UserInfo))
            {
                if (e.Node.IsExpanded || e.Node.SelectedImageIndex == 1)
                {
                    e.Node.SelectedImageIndex = 0;
                    e.Node.ImageIndex = 0;
                    e.Node.Collapse();
                }
                else
                {
                    e.Node.ImageIndex = 1;
                    e.Node.SelectedImageIndex = 1;
                    e.Node.Expand();
                }
            }
            if (e.Node.Tag is UserInfo)
            {
                // Add is enabled only for a user not already in the selected list, which is keyed
                // by jid.
                btnAddCommon.Enabled = !treeSelectCommon.Nodes.ContainsKey(e.Node.Name);
                e.Node.Parent.SelectedImageIndex = 1;
            }
        }

        private void treeDepartQuick_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Non-user nodes only get the open-folder icon when selected; their children load on
            // double-click instead.
            if (!(e.Node.Tag is UserInfo))
                e.Node.SelectedImageIndex = 1;
            if (e.Node.Tag is UserInfo)
                btnAddQuick.Enabled = !treeSelectQuick.Nodes.ContainsKey(e.Node.Name);
        }

        private void treeDepartOrganization_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (!(e.Node.Tag is UserInfo))
                e.Node.SelectedImageIndex = 1;
            if (e.Node.Tag is UserInfo)
                btnAddOrganization.Enabled = !treeSelectOrganization.Nodes.ContainsKey(e.Node.Name);
        }

        private void treeDepartCommon_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-clicked user leaf is added by calling btnAddCommon_Click with null
            // arguments, which skips the move to the next sibling. For a group, the icon follows
            // its expanded state.
            if (e.Node.Nodes.Count == 0)
            {
                if (e.Node.Tag is UserInfo)
                {
                    TreeNode selectNode = treeDepartCommon.SelectedNode;
                    if (selectNode != null && !treeSelectCommon.Nodes.ContainsKey(selectNode.Name))
                        btnAddCommon_Click(null, null);
                }
            }
            else
            {
                if (e.Node.IsExpanded)
                    e.Node.SelectedImageIndex = 1;
                if (!e.Node.IsExpanded)
                    e.Node.SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// 展开部门节点，加载子部门和人员
        /// </summary>
        private bool LoadDepartNode(TreeNode node)
        {
            // Only company roots (ConfigRootModel) and departments (DepartmentDTO) load children.
            // The company id comes from deptid on a root and from companyId on a department; any
            // other tag, such as a user, returns true without a service call.
            if (node.Tag is ConfigRootModel || node.Tag is DepartmentDTO)
            {
                string companyId = "";
                if (node.Tag is ConfigRootModel)
                    companyId = ((ConfigRootModel)node.Tag).deptid;
                if (node.Tag is DepartmentDTO)
                    companyId = ((DepartmentDTO)node.Tag).companyId;
                // Users load first and departments second. The warning and the false result appear
                // only when both loads fail, so a partial load still counts as success.
                bool userLoaded = LoadNodeUser(node, companyId);
                if (!LoadNodeDepart(node, companyId) && !userLoaded)
                {
                    MessageBoxEx.Show("无法加载数据，网络连接存在异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        private void treeDepartQuick_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only leaf nodes act. A department with nothing loaded yet fetches its children, and
            // a user leaf is added through btnAddQuick_Click(null, null). Nodes that already have
            // children return at once, so a department's children are fetched only once.
            if (e.Node.Nodes.Count != 0)
                return;
            if (!LoadDepartNode(e.Node))
                return;
            if (e.Node.Tag is UserInfo)
            {
                TreeNode selectNode = treeDepartQuick.SelectedNode;
                if (!treeSelectQuick.Nodes.ContainsKey(selectNode.Name))
                    btnAddQuick_Click(null, null);
            }
        }

        private void treeDepartOrganization_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count != 0)
                return;
            if (!LoadDepartNode(e.Node))
                return;
            // Same flow as the search tab, using the organization tree's own add handler.
            if (e.Node.Tag is UserInfo)
            {
                TreeNode selectNode = treeDepartOrganization.SelectedNode;
                if (!treeSelectOrganization.Nodes.ContainsKey(selectNode.Name))
                    btnAddOrganization_Click(null, null);
            }
        }

        private void treeSelectCommon_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is TreeView)
                treeSelectCommon.SelectedNode = treeSelectCommon.GetNodeAt(e.X, e.Y);
        }

        private void treeSelectQuick_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is TreeView)
                treeSelectQuick.SelectedNode = treeSelectQuick.GetNodeAt(e.X, e.Y);
        }

        private void treeSelectOrganization_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is TreeView)
                treeSelectOrganization.SelectedNode = treeSelectOrganization.GetNodeAt(e.X, e.Y);
        }

        private void treeSelectCommon_Click(object sender, EventArgs e)
        {
            // Delete is enabled only while a selected-list node is selected, which the MouseDown
            // handler sets from the click position.
            btnDeleteCommon.Enabled = treeSelectCommon.SelectedNode != null;
        }

        private void treeSelectQuick_Click(object sender, EventArgs e)
        {
            btnDeleteQuick.Enabled = treeSelectQuick.SelectedNode != null;
        }

        private void treeSelectOrganization_Click(object sender, EventArgs e)
        {
            btnDeleteOrganization.Enabled = treeSelectOrganization.SelectedNode != null;
        }

        private void treeSelectCommon_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a selected contact removes it through the same path as the delete
            // button.
            btnDeleteCommon_Click(null, null);
        }

        private void treeSelectQuick_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            btnDeleteQuick_Click(null, null);
        }

        private void treeSelectOrganization_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            btnDeleteOrganization_Click(null, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes with DialogResult.No and leaves UserInfoList untouched.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnAddCommon_Click(object sender, EventArgs e)
        {
            // Adds the selected roster user to all the selected lists; group nodes and users
            // already chosen are ignored.
            TreeNode selectNode = treeDepartCommon.SelectedNode;
            if (selectNode == null)
                return;
            if (treeSelectCommon.Nodes.ContainsKey(selectNode.Name) || !(selectNode.Tag is UserInfo))
                return;

            TreeNode addedNode = AddSelectedLinkman(selectNode);

            // Calls from the double-click handlers pass nulls and stop here. A real button click
            // goes on to move the selection, so repeated clicks add consecutive contacts.
            if (sender == null || e == null)
                return;

            // Finds the added contact among its siblings by jid and selects the next sibling if it
            // is a user; at the last sibling, or before a non-user, add is disabled. For example,
            // with siblings A, B and C, adding A selects B, while adding C turns add off.
            TreeNode parentNode = treeDepartCommon.SelectedNode.Parent;
            if (parentNode != null)
            {
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (((UserInfo)addedNode.Tag).Jid == ((UserInfo)parentNode.Nodes[i].Tag).Jid)
                    {
                        if (i == parentNode.Nodes.Count - 1)
                        {
                            btnAddCommon.Enabled = false;
                            return;
                        }
                        if (parentNode.Nodes[i + 1].Tag is UserInfo)
                        {
                            treeDepartCommon.Focus();
                            treeDepartCommon.SelectedNode = parentNode.Nodes[i + 1];
                            return;
                        }
                        btnAddCommon.Enabled = false;
                        return;
                    }
                }
                return;
            }
            // Top-level user nodes have no parent, so they advance through NextNode instead.
            if (addedNode.NextNode != null)
            {
                treeDepartCommon.SelectedNode = addedNode.NextNode;
                return;
            }
            btnAddCommon.Enabled = false;
            btnDeleteOrganization.Enabled = true;
        }

        private void btnAddQuick_Click(object sender, EventArgs e)
        {
            TreeNode selectNode = treeDepartQuick.SelectedNode;
            if (selectNode == null)
                return;
            // The search tab refuses the current user's own jid before the usual duplicate and
            // type checks.
            if (selectNode.Tag is UserInfo && ((UserInfo)selectNode.Tag).Jid == myUserInfo.Jid)
            {
                MessageBoxEx.Show("不允许选择自己！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (treeSelectQuick.Nodes.ContainsKey(selectNode.Name) || !(selectNode.Tag is UserInfo))
                return;

            TreeNode addedNode = AddSelectedLinkman(selectNode);

            if (sender == null || e == null)
                return;

            TreeNode parentNode = treeDepartQuick.SelectedNode.Parent;
            if (parentNode != null)
            {
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    // Siblings are matched here by display text rather than by jid.
                    if (addedNode.Text == parentNode.Nodes[i].Text)
                    {
                        if (i == parentNode.Nodes.Count - 1)
                        {
                            btnAddQuick.Enabled = false;
                            return;
                        }
                        if (parentNode.Nodes[i + 1].Tag is UserInfo)
                        {
                            treeDepartQuick.Focus();
                            treeDepartQuick.SelectedNode = parentNode.Nodes[i + 1];
                        }
                        else
                        {
                            btnAddQuick.Enabled = false;
                            return;
                        }
                    }
                }
                return;
            }
            // Search results are top-level nodes, so this is the usual path. The selection moves
            // to the next result; after the last one, add is disabled and delete is enabled.
            if (selectNode.NextNode != null)
            {
                treeDepartQuick.SelectedNode = selectNode.NextNode;
                return;
            }
            btnAddQuick.Enabled = false;
            btnDeleteQuick.Enabled = true;
        }

        private void btnAddOrganization_Click(object sender, EventArgs e)
        {
            TreeNode selectNode = treeDepartOrganization.SelectedNode;
            if (selectNode == null || treeSelectOrganization.Nodes.ContainsKey(selectNode.Name) || !(selectNode.Tag is UserInfo))
                return;
            // Refuses userMyselfJid, which is set from outside; with its empty default, no real
            // jid matches.
            if (userMyselfJid != null && ((UserInfo)selectNode.Tag).Jid == userMyselfJid)
            {
                MessageBoxEx.Show("不允许选择自己！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            TreeNode addedNode = AddSelectedLinkman(selectNode);

            if (sender == null || e == null)
                return;

            TreeNode parentNode = treeDepartOrganization.SelectedNode.Parent;
            if (parentNode != null)
            {
                for (int i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (((UserInfo)addedNode.Tag).Jid == ((UserInfo)parentNode.Nodes[i].Tag).Jid)
                    {
                        if (i == parentNode.Nodes.Count - 1)
                        {
                            btnAddOrganization.Enabled = false;
                            return;
                        }
                        if (parentNode.Nodes[i + 1].Tag is UserInfo)
                        {
                            treeDepartOrganization.Focus();
                            treeDepartOrganization.SelectedNode = parentNode.Nodes[i + 1];
                            return;
                        }
                        btnAddOrganization.Enabled = false;
                        return;
                    }
                }
                return;
            }
            if (addedNode.NextNode != null)
            {
                treeDepartOrganization.SelectedNode = addedNode.NextNode;
                return;
            }
            btnAddOrganization.Enabled = false;
            btnDeleteOrganization.Enabled = true;
        }

        private void btnDeleteCommon_Click(object sender, EventArgs e)
        {
            // A click with nothing selected is silently ignored here, while the other two tabs
            // show a warning.
            if (treeSelectCommon.SelectedNode != null)
                RemoveSelectedLinkman(treeSelectCommon.SelectedNode.Index);
        }

        private void btnDeleteQuick_Click(object sender, EventArgs e)
        {
            if (treeSelectQuick.SelectedNode != null)
            {
                RemoveSelectedLinkman(treeSelectQuick.SelectedNode.Index);
                return;
            }
            MessageBoxEx.Show("请选择要删除的项！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnDeleteOrganization_Click(object sender, EventArgs e)
        {
            if (treeSelectOrganization.SelectedNode != null)
            {
                RemoveSelectedLinkman(treeSelectOrganization.SelectedNode.Index);
                return;
            }
            MessageBoxEx.Show("请选择要删除的项！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With a limit set, too many contacts blocks closing. For example, a limit of 5 with 7
            // selected warns that 2 are over; a limit of 0 accepts any number.
            if (selectPersonNum != 0 && selectPersonNo > selectPersonNum)
            {
                int overNum = selectPersonNo - selectPersonNum;
                MessageBoxEx.Show("最多可同时邀请" + selectPersonNum + "人，现已超出" + overNum + "人！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reads only the roster tab's list; the three lists hold the same contacts in the same
            // order, so any of them gives the same result.
            foreach (TreeNode node in treeSelectCommon.Nodes)
            {
                if (node.Tag is UserInfo)
                    UserInfoList.Add((UserInfo)node.Tag);
            }
            // Yes tells the caller that UserInfoList has been filled.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Two or more trimmed characters record the keystroke time and start the timer, so
            // each keystroke pushes the search back. One character does nothing, and an empty box
            // stops the timer, clears the results and hides the loading picture.
            if (txtSearchQuick.Text.Trim().Length > 1)
            {
                inputDt = DateTime.Now;
                inputTimer.Start();
                return;
            }
            if (string.IsNullOrEmpty(txtSearchQuick.Text.Trim()))
            {
                inputTimer.Stop();
                treeDepartQuick.Nodes.Clear();
                picLoadQuick.Visible = false;
            }
        }

        private void tctlContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab does its heavy loading only on first selection, guarded by its flag; the
            // cheap control-state changes run on every switch.
            if (tctlContacts.SelectedTab == tabPageCommon)
            {
                skinCmbDepartMent.Enabled = false;
                btnAddCommon.Enabled = false;
                if (_tabPageCommonFlag)
                    LoadCommonLinkman();
                _tabPageCommonFlag = false;
            }
            if (tctlContacts.SelectedTab == tabPageQuick)
            {
                if (_tabPageQuickFlag)
                {
                    if (Config.Companys.Count > 0)
                    {
                        // The company list is filled once with every configured name, and both the
                        // box text and deptSelName start at Config.OrganizeName.
                        this.skinCmbDepartMent.Items.Clear();
                        deptSelName = this.skinCmbDepartMent.Text = Config.OrganizeName;
                        foreach (var item in Config.Companys)
                        {
                            this.skinCmbDepartMent.Items.Add(item.Name);
                        }
                    }
                    _tabPageQuickFlag = false;
                }
                txtSearchQuick.ReadOnly = false;
                btnAddQuick.Enabled = false;
                skinCmbDepartMent.Enabled = true;
            }
            if (tctlContacts.SelectedTab == tabPageOrganization)
            {
                if (_tabPageOrganizationFlag)
                {
                    // On the first visit, the organization tree is cleared and loaded again, after
                    // the loads in the constructor and in Load.
                    treeDepartOrganization.Nodes.Clear();
                    LoadTree();
                    _tabPageOrganizationFlag = false;
                }
                skinCmbDepartMent.Enabled = false;
            }
        }

        private void btnDeleteAllCommon_Click(object sender, EventArgs e)
        {
            // All three clear buttons share ClearSelectedLinkman, so clearing on any tab empties
            // every list and zeroes the count.
            ClearSelectedLinkman();
        }

        private void btnDeleteAllQuick_Click(object sender, EventArgs e)
        {
            ClearSelectedLinkman();
        }

        private void btnDeleteAllOrganization_Click(object sender, EventArgs e)
        {
            ClearSelectedLinkman();
        }

        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse-down on the tab panels and on the button bar is passed, with the form itself,
            // to the base form's MouseDownUpdateForm.
            base.MouseDownUpdateForm(this, e);
        }

        private void skinPanel6_MouseDown(object sender, MouseEventArgs e)
        {
            base.MouseDownUpdateForm(this, e);
        }

        private void skinPanel3_MouseDown(object sender, MouseEventArgs e)
        {
            base.MouseDownUpdateForm(this, e);
        }

        private void skinPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            base.MouseDownUpdateForm(this, e);
        }

        private void skinCmbDepartMent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows every key press, so the company can only be changed by picking from the
            // list.
            e.Handled = true;
        }

        private void frmSelectLinkman_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops polling and detaches the handlers attached in LoadEvent.
            inputTimer.Stop();
            treeDepartCommon.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeDepartCommon_NodeMouseDoubleClick);
            treeDepartQuick.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeDepartQuick_NodeMouseDoubleClick);
            treeDepartOrganization.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeDepartOrganization_NodeMouseDoubleClick);
            treeDepartCommon.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeDepartCommon_NodeMouseClick);
            treeDepartQuick.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeDepartQuick_NodeMouseClick);
            treeDepartOrganization.NodeMouseClick -= new TreeNodeMouseClickEventHandler(treeDepartOrganization_NodeMouseClick);
            treeDepartCommon.MouseDown -= new MouseEventHandler(treeDepartCommon_MouseDown);
            treeDepartQuick.MouseDown -= new MouseEventHandler(treeDepartQuick_MouseDown);
            treeDepartOrganization.MouseDown -= new MouseEventHandler(treeDepartOrganization_MouseDown);
            treeSelectCommon.MouseDown -= new MouseEventHandler(treeSelectCommon_MouseDown);
            treeSelectQuick.MouseDown -= new MouseEventHandler(treeSelectQuick_MouseDown);
            treeSelectOrganization.MouseDown -= new MouseEventHandler(treeSelectOrganization_MouseDown);
            treeSelectCommon.Click -= new EventHandler(treeSelectCommon_Click);
            treeSelectQuick.Click -= new EventHandler(treeSelectQuick_Click);
            treeSelectOrganization.Click -= new EventHandler(treeSelectOrganization_Click);
            treeSelectCommon.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeSelectCommon_NodeMouseDoubleClick);
            treeSelectQuick.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeSelectQuick_NodeMouseDoubleClick);
            treeSelectOrganization.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(treeSelectOrganization_NodeMouseDoubleClick);
        }

        private void skinCmbDepartMent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes the new company name, then reruns the current search against it through
            // selectIndexChanged.
            deptSelName = skinCmbDepartMent.Text;
            selectIndexChanged();
        }

        private void frmSelectLinkman_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the search timer as soon as closing begins, before FormClosed runs.
            inputTimer.Stop();
        }

        #endregion
    }
}
