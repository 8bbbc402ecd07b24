/*
 * Shows the organisation as a Windows Forms tree of companies, departments and people, and can let
 * the user tick nodes to build a selection. LoadTree builds the company roots once. Opening a
 * company or department node starts a background thread that fetches that node's people and then
 * its sub-departments from the web service; AddRangeNode adds them on the UI thread and starts
 * another thread to query employee status. With check boxes on, the AfterCheck handler keeps
 * parent and child ticks consistent and reports changes through SelectNodeEvent as lists of
 * RosterContactsArgs. Some lists hold one entry; others are built up in _rosterList and sent by
 * SendManyNodeEvent. The ancestor lookup leaves its result in the shared field _parnetIsTrue,
 * which each caller reads and then resets to null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using IMPP.UI;
using IMPP.UI.SkinControl;
using com.vision.smack;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.control;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.RosterContacts
{
    public class UC_RosterContactsDepartment : SkinTreeView
    {
        /// <summary>
        /// Set to true only by UseCheckBoxesConfig(true). While it is true, a left click on a
        /// person node does not raise MouseClickSelectEvent.
        /// </summary>
        private bool _checkBoxes;
        /// <summary>
        /// 控制是否显示组织架构人人数
        /// </summary>
        private bool _isShowNum;
        private UserInfo _myUserInfo;
        /// <summary>
        /// Collects pending selection changes from AddNodeInList until SendManyNodeEvent passes it
        /// to SelectNodeEvent. The same list instance is cleared as soon as that call returns, so a
        /// handler that keeps the reference will later find it empty.
        /// </summary>
        List<RosterContactsArgs> _rosterList;

        private IContainer components;

        public UC_RosterContactsDepartment()
        {
            // The order in which images are added fixes the icon indices: 0 closed folder, 1 open
            // folder, 2/3 online, 4/5 offline, 6/7 leave (man/woman). The expand and collapse
            // handlers use 0 and 1, and AddRangeNode uses 4 and 5, so reordering these lines
            // changes the icons shown.
            _imageList.ColorDepth = ColorDepth.Depth32Bit;
            _imageList.Images.Add(ResManager<Image>.Resource("tree_close_folder"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_open_folder"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Man_Online"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Online"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Man_OffLine"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Woman_OffLine"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Man_Leave"));
            _imageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Leave"));

            FullRowSelect = false;//委托第一列选中行为
            ImageList = _imageList;
            ShowNodeToolTips = true;
            ShowLines = false;
            // With the plus/minus glyphs hidden, branches are opened and loaded by the click and
            // key handlers calling OpenNode.
            ShowPlusMinus = false;
            BorderStyle = BorderStyle.None;

            this._myUserInfo = IMPPManager.Instance.UserInfo;
            this._rosterList = new List<RosterContactsArgs>();

            // NodeMouseClick and KeyDown start loading branches. AfterExpand and AfterCollapse
            // only swap the folder icon.
            NodeMouseClick += UC_Department_NodeMouseClick;
            KeyDown += UC_Department_KeyDown;
            AfterCollapse += UC_Department_AfterCollapse;
            AfterExpand += UC_RosterContactsDepartment_AfterExpand;
        }

        /// <summary>
        /// 选择CheckBoxes
        /// </summary>
        /// <param name="checkBoxes"></param>
        public void UseCheckBoxesConfig(bool checkBoxes)
        {
            // Turning check boxes on also hooks AfterCheck, so that ticks made with the mouse are
            // turned into SelectNodeEvent reports.
            if (checkBoxes)
            {
                _checkBoxes = checkBoxes;
                CheckBoxes = true;
                AfterCheck += UC_Department_AfterCheck;
            }
            else
            {
                CheckBoxes = false;
            }
        }

        #region TreeView AfterCheck 时间处理
        /// <summary>
        /// Only changes made with the mouse are handled. When SetChildrenChecked, SetParentChecked
        /// or AddRangeNode set Checked in code, AfterCheck fires with a different action and is
        /// ignored here, which stops those updates from re-entering this handler.
        /// </summary>
        private void UC_Department_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse)
            {
                SelectedNode = e.Node;
                if (e.Node.Checked)//当点击选中时
                {
                    // For a tick, the state is propagated first. A parent whose children are now
                    // all ticked becomes ticked itself, and the ancestor lookup below needs to see
                    // that.
                    UpdateChecked(e.Node);
                    if (e.Node.Tag is ConfigRootModel)//从根集团开始
                    {
                        RootNodeTrueEvent(e.Node);
                    }
                    else if (e.Node.Tag is DepartmentDTO)
                    {
                        // Finds the top of the unbroken chain of ticked ancestors. For example, if
                        // ticking the last unticked person in department D makes D ticked,
                        // _parnetIsTrue becomes D (or higher). D is then reported as selected and
                        // everything below it as deselected.
                        QueryParentCheckIsTrue(e.Node);

                        // A ticked ancestor now covers this node, so that ancestor is reported
                        // true and all of its descendant departments and people are sent as false
                        // in one list.
                        if (_parnetIsTrue != e.Node)
                        {
                            DtoNodeTrueEvent(_parnetIsTrue);
                            _parnetIsTrue = null;
                        }
                        else
                        {
                            if (_parnetIsTrue.Tag is ConfigRootModel)
                                RootNodeTrueEvent(_parnetIsTrue);
                            else
                                DtoNodeTrueEvent(_parnetIsTrue);
                            _parnetIsTrue = null;
                        }
                    }
                    else if (e.Node.Tag is UserInfo)
                    {
                        // For a person, an ancestor that has just become fully ticked is reported
                        // in the person's place. Otherwise the person alone is sent as a one-item
                        // true list.
                        QueryParentCheckIsTrue(e.Node);
                        if (_parnetIsTrue != e.Node)
                        {
                            DtoNodeTrueEvent(_parnetIsTrue);
                        }
                        else
                        {
                            SendNodeEvent(e.Node, true);
                        }

                        // The shared result is cleared after each use, so the next lookup starts
                        // fresh.
                        _parnetIsTrue = null;
                    }
                }
                else//非选中
                {
                    // Unticking a root sends a single false entry. The UpdateChecked call at the
                    // end then clears the ticks of the whole subtree.
                    if (e.Node.Tag is ConfigRootModel)
                    {
                        SendNodeEvent(e.Node, false);
                    }
                    else if (e.Node.Tag is DepartmentDTO)
                    {
                        //寻找当前节点的上级有true节点
                        QueryParentCheckIsTrue(e.Node);

                        // This node was covered by a ticked ancestor. Example: root R is ticked,
                        // with departments A and B. Unticking A unticks R, reports R as false,
                        // then reports A as false and B as true, so B alone now stands for what is
                        // still selected.
                        if (_parnetIsTrue != e.Node)
                        {
                            ChangeParentCheckState(e.Node);

                            // e.Node is now unticked, so copying its state down clears every
                            // descendant tick before the remaining selection is reported.
                            SetChildrenChecked(e.Node);

                            SendNodeEvent(_parnetIsTrue, false);

                            // Walks down from the former top ancestor. Ticked departments are
                            // reported true without descending into them, and unticked ones are
                            // reported false and then searched below.
                            IterateSetChildrenSendMsg(_parnetIsTrue);

                            SendManyNodeEvent();
                        }
                        else
                            SendNodeEvent(e.Node, false);
                        _parnetIsTrue = null;
                    }
                    else if (e.Node.Tag is UserInfo)
                    {
                        QueryParentCheckIsTrue(e.Node);

                        if (_parnetIsTrue != e.Node)
                        {
                            // Unticks only the chain of ticked ancestors. The former top node is
                            // then reported false and its still-ticked parts are reported true.
                            ChangeParentCheckState(e.Node);

                            SendNodeEvent(_parnetIsTrue, false);

                            IterateSetChildrenSendMsg(_parnetIsTrue);

                            SendManyNodeEvent();
                        }
                        else
                            SendNodeEvent(e.Node, false);
                        _parnetIsTrue = null;

                    }
                    // For unticks, propagation runs last. This lets QueryParentCheckIsTrue above
                    // still see the ancestors' earlier ticked state.
                    UpdateChecked(e.Node);
                }
            }
        }

        private void UC_Department_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Shows the open-folder icon (index 1) on an expanded node.
        /// </summary>
        private void UC_RosterContactsDepartment_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                e.Node.ImageIndex = 1;
                e.Node.SelectedImageIndex = 1;
            }
        }

        /// <summary>
        /// Shows the closed-folder icon (index 0) on a collapsed node.
        /// </summary>
        private void UC_Department_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                e.Node.ImageIndex = 0;
                e.Node.SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// Enter loads the selected branch. On a person it also opens that person's one-to-one chat
        /// window, then starts a status query for the selected node's direct employee children. The
        /// right arrow key only loads the branch.
        /// </summary>
        private void UC_Department_KeyDown(object sender, KeyEventArgs e)
        {
            if (SelectedNode != null)
            {
                if (e.KeyCode == Keys.Return)//当回车时
                {
                    OpenNode();
                    if (SelectedNode.Tag is UserInfo)
                    {
                        // The chat is looked up or created by the shared chat manager using the
                        // person's Jid, and is then shown through UtilsForm.
                        XMPPConnection _connection = IMPPManager.Instance.Connection;
                        UserInfo pUserInfo = (UserInfo)SelectedNode.Tag;

                        Chat pChat = IMPPManager.Instance.P2PChatManager.GetChat(_connection, pUserInfo.Jid);
                        UtilsForm.ShowChatFrmLevel((P2PChat)pChat, false);
                    }
                    GetStatusOfEmployee(SelectedNode);
                }
                else if (e.KeyCode == Keys.Right)//当右箭头时
                {
                    OpenNode();
                }
            }
        }

        /// <summary>
        /// Clicks that land on a check box return early, because AfterCheck handles them. Other
        /// left clicks toggle a branch, and a right click shows the menu for a person.
        /// </summary>
        private void UC_Department_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //判断是否点击在treeview checkboxs上
            TreeNode hitCheckboxsNode = HitCheckBoxs(e.X, e.Y);
            if (hitCheckboxsNode != null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (!(e.Node.Tag is UserInfo))
                {
                    SelectedNode = e.Node;
                    if (SelectedNode != null)
                    {
                        if (SelectedNode.IsExpanded)
                        {
                            // Collapse(true) also collapses every descendant, so reopening the
                            // node shows just one level again.
                            SelectedNode.Collapse(true);
                        }
                        else
                        {
                            // Each open asks the service again. AddRangeNode skips children whose
                            // key is already present, so repeated opens add only new entries.
                            OpenNode();
                        }
                    }
                }
                else if (e.Node.Tag is UserInfo)
                {
                    // In check-box mode a click on a person is handled only as a selection in the
                    // tree. Outside that mode the person is passed to MouseClickSelectEvent.
                    if (!_checkBoxes)
                    {
                        if (MouseClickSelectEvent != null)
                        {
                            MouseClickSelectEvent((UserInfo)e.Node.Tag);
                        }
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // Selects the node under the cursor first. For a person, the organisation context
                // menu is then shown at the click point in this control's coordinates.
                SelectedNode = e.Node;
                if (e.Node.Tag is UserInfo)
                {
                    UserInfo tempNode = (UserInfo)e.Node.Tag;
                    UserContextMenuFactory.BuildContextMenu(UserContextMenuFactory.ContextMenuType.Orgnigation, tempNode)
                        .Show(this, e.X, e.Y);
                }
            }
        }
        #endregion
        #region Load 加载UC_Department
        /// <summary>
        /// 
        /// </summary>
        /// <param name="isShowNum"></param>
        /// <param name="isMultiOrganization">多组织时左树菜单布局是否只展示本组织的树节点</param>
        public void LoadTree(bool isShowNum, bool isMultiOrganization = true)
        {
            // The caller's request to show counts is kept only if the base configuration also
            // allows organisation node counts.
            _isShowNum = isShowNum;

            if (_isShowNum)
            {
                _isShowNum = Config.BaseConfig.IsShowOrgaNodeCount();
            }

            // GetNodeCount(true) counts all nodes, so a tree that already has nodes is not
            // rebuilt. _isShowNum has already been updated at this point, so later department
            // loads still follow the new setting.
            if (GetNodeCount(true) != 0)
                return;

            try
            {
                // Keeps the original UserCount strings so that the temporary label text can be
                // undone after the root nodes are built.
                var list = new List<string>();
                if (Config.Companys.Count != 0)
                {
                    for (int i = 0; i < Config.Companys.Count(); i++)
                    {
                        list.Add(Config.Companys[i].UserCount);
                        if (_isShowNum)
                        {
                            // UserCount is changed for a moment so that the node text can be Name
                            // + UserCount. For example, a company named "Head Office" with count
                            // "120" shows as "Head Office(120)", or just "Head Office" when counts
                            // are off.
                            Config.Companys[i].UserCount = "(" + Config.Companys[i].UserCount + ")";
                        }
                        else
                        {
                            Config.Companys[i].UserCount = string.Empty;
                        }
                    }
                }

                // When isMultiOrganization is false, only the company whose ID equals
                // Config.OrganizeID becomes a root. Name holds the ID so Nodes.Find can locate it,
                // and Tag holds the Company object that OpenNode tests for. The tooltip uses the
                // level-0 rule: it shows the full name only above 20 characters.
                var rootNodes = Config.Companys.Where(c => isMultiOrganization || c.ID == Config.OrganizeID)
                    .Select(c =>
                        new TreeNode
                        {
                            Name = c.ID,
                            Tag = c,
                            Text = c.Name + c.UserCount,
                            ToolTipText = ToolTipTextstr(0, c.Name)
                        }).ToArray();

                // The root nodes are added through Invoke when this is called off the UI thread.
                if (InvokeRequired) Invoke(new Action(() => Nodes.AddRange(rootNodes)));
                else Nodes.AddRange(rootNodes);
                // The company whose Propery is "Local" is selected and opened straight away; if
                // none matches, currentId is null, no search is made and no branch loads.
                var currentId = Config.Companys.Where(c => c.Propery == "Local").Select(c => c.ID).FirstOrDefault();
                if (!string.IsNullOrEmpty(currentId))
                {
                    // Nodes.Find searches recursively by Name, which was set to the company ID. If
                    // a match is found, that node is selected and its branch starts loading.
                    SelectedNode = Nodes.Find(currentId, true).Select(c => c).FirstOrDefault();
                    if (SelectedNode != null) OpenNode();
                }

                // Puts back the original UserCount values saved above, index by index.
                for (var i = 0; i < Config.Companys.Count(); i++)
                {
                    if (list.Count > i)
                    {
                        Config.Companys[i].UserCount = list[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the roots is shown to the user in a message box and
                // is not thrown on.
                MessageBoxEx.Show(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region 更改Employee状态


        /// <summary>
        /// 更改Employee状态
        /// </summary>
        /// <param name="pEmployeeTreeNode"></param>
        /// <param name="pStatus">DO/LE/AW/ON</param>
        public void ChangeEmployeeStatus(EmployeeTreeNode pEmployeeTreeNode, string pStatus)
        {
            // Called from other threads, so the call is sent back through Invoke. An
            // InvalidOperationException from Invoke, or an ObjectDisposedException from the node,
            // is ignored and the status update is dropped.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new StatusChangedUIDelegate(ChangeEmployeeStatus), pEmployeeTreeNode, pStatus);
                }
                catch (InvalidOperationException)
                {
                }

                return;
            }

            try
            {
                pEmployeeTreeNode.ChangeStatus(pStatus);
            }
            catch (ObjectDisposedException)
            {
            }
        }
        #endregion

        #region WndProc

        /// <summary>
        /// 判断下鼠标是否按中单选和选中框
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // A double click on a node's check box (state image) is answered here and never
            // reaches base.WndProc, so the native tree view does not act on it.
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                //This is necessary in case the node is getting checked
                TreeViewHitTestInfo treeHit = HitTest(new Point((int)m.LParam));
                if (treeHit != null)
                {
                    if (treeHit.Location == TreeViewHitTestLocations.StateImage)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                }

            }
            else if (m.Msg == WM_RBUTTONDOWN)
            {
                // Selects the node under the right button on mouse-down, so it is already selected
                // when NodeMouseClick shows the context menu.
                TreeViewHitTestInfo treeHit = HitTest(new Point((int)m.LParam));
                if (treeHit != null)
                {
                    SelectedNode = treeHit.Node;
                }
            }
            base.WndProc(ref m);
        }
        #endregion WndProc

        #region method

        /// <summary>
        /// 团队成员更改
        /// </summary>
        /// <param name="objectTag"></param>
        public void UpdateTreeViewCheckState(Object objectTag)
        {
            // Unticks the node whose Tag is objectTag and propagates that state with
            // UpdateChecked. Because the change is made in code, AfterCheck does not report it
            // back through SelectNodeEvent.
            if (objectTag is ConfigRootModel)
            {
                foreach (TreeNode rootNode in Nodes)
                {
                    if (rootNode.Tag == objectTag)
                    {
                        rootNode.Checked = false;
                        UpdateChecked(rootNode);
                        break;
                    }
                }
            }
            else if (objectTag is DepartmentDTO || objectTag is UserInfo)
            {
                // GetTargetNode compares Tags by reference, so objectTag must be the same instance
                // held by the tree, such as the Tag of an args object received from
                // SelectNodeEvent. The search looks below each root, not at the roots themselves.
                foreach (TreeNode rootNode in Nodes)
                {
                    if (rootNode != null)
                    {
                        GetTargetNode(rootNode, objectTag);
                    }
                }

                if (targetNode != null)
                {
                    targetNode.Checked = false;
                    UpdateChecked(targetNode);
                }
            }
            else
            {
                // Any other value, including null, unticks every root and with it the whole tree.
                foreach (TreeNode rootNode in Nodes)
                {
                    rootNode.Checked = false;
                    UpdateChecked(rootNode);
                }
            }
        }

        #endregion

        #region Event Delegate
        public event MouseDoubleClickSelectHandler MouseDoubleClickSelectEvent;
        public event MouseClickSelectHandler MouseClickSelectEvent;

        /// <summary>
        /// Raised with lists of RosterContactsArgs: State true marks an entry as selected and false
        /// as deselected.
        /// </summary>
        public event SelectNodeHander SelectNodeEvent;

        #endregion

        #region NativeMethod
        /// <summary>
        /// Win32 mouse message IDs checked in WndProc.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x203;
        private const int WM_RBUTTONDOWN = 0x204;

        /// <summary>
        /// 查找节点
        /// </summary>
        private const UInt32 TVM_HITTEST = 0x1111;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Matches the native TVHITTESTINFO layout. pt is filled in before the call, and the
        /// control writes flags and hItem back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TVHITTESTINFO
        {
            public POINTAPI pt;
            public int flags;
            public IntPtr hItem;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct TVITEM
        {
            public UInt32 mask;
            public IntPtr hItem;
            public UInt32 state;
            public UInt32 stateMask;
            public IntPtr pszText;
            public Int32 cchTextMax;
            public Int32 iImage;
            public Int32 iSelectedImage;
            public Int32 cChildren;
            public IntPtr lParam;
        };

        [DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern UInt32 SendMessage(IntPtr hWnd, UInt32 msg, UInt32 wParam, ref TVHITTESTINFO lParam);

        /// <summary>
        /// Hit-test flag meaning that the point is on the item's state icon, which is the check
        /// box.
        /// </summary>
        public const Int32 TVHT_ONITEMSTATEICON = 0x40;

        public const UInt32 TV_FIRST = 0x1100;

        #endregion

        #region CheckBox
        //查找checkBox被选中的节点
        private TreeNode HitCheckBoxs(int x, int y)
        {
            // Asks the native control which item lies at the point. A node is returned only when
            // the hit flags include the state icon; a click on the label, the icon or empty space
            // returns null.
            TreeNode hitedNode = null;
            UInt32 pHittedNode = 0;
            TVHITTESTINFO tvHitTestInfo = new TVHITTESTINFO();
            tvHitTestInfo.pt.x = x;
            tvHitTestInfo.pt.y = y;

            pHittedNode = SendMessage(this.Handle, TVM_HITTEST, 0, ref tvHitTestInfo);

            if (pHittedNode != 0)
            {
                if ((tvHitTestInfo.flags & TVHT_ONITEMSTATEICON) != 0)
                {
                    hitedNode = TreeNode.FromHandle(this, new IntPtr(pHittedNode));
                }
            }
            return hitedNode;

        }

        //递归给子节点赋值
        private void SetChildrenChecked(TreeNode selectNode)
        {
            // Copies selectNode's state down to every descendant, depth first.
            if (selectNode != null)
            {
                foreach (TreeNode treeNode in selectNode.Nodes)
                {
                    treeNode.Checked = selectNode.Checked;
                    SetChildrenChecked(treeNode);
                }
            }
        }

        //递归给父节点赋值
        private void SetParentChecked(TreeNode selectNode)
        {
            // Walks up to the root. An unticked node unticks its parent. A ticked node ticks its
            // parent only if every direct child is ticked. Example: with 3 children of which 2 are
            // ticked, the loop breaks at the unticked one, i stays below 3, and the parent stays
            // unticked.
            TreeNode pNode = selectNode.Parent;
            if (pNode != null)
            {
                if (selectNode.Checked == false)
                {
                    pNode.Checked = false;
                }
                else
                {
                    int i;
                    //注意这里为false
                    for (i = 0; i < pNode.GetNodeCount(false); i++)
                    {
                        if (pNode.Nodes[i].Checked == false)
                        {
                            pNode.Checked = false;
                            break;
                        }
                    }
                    // i reaches the child count only when the loop ran to the end without finding
                    // an unticked child.
                    if (i == pNode.GetNodeCount(false))
                    {
                        pNode.Checked = true;
                    }
                }

                SetParentChecked(pNode);
            }
        }

        // 更新CheckBox状态
        private void UpdateChecked(TreeNode selectNode)
        {
            //设置子节点状态
            SetChildrenChecked(selectNode);
            //设置父节点状态
            if (selectNode.Parent != null)
            {
                SetParentChecked(selectNode);
            }
        }

        #endregion

        #region NodeEvent 节点点击事件
        // 如果选的是根节点向下迭代取消子节点选中，并给：发消息
        private void RootNodeTrueEvent(TreeNode selectNode)
        {
            // Reports the root as selected on its own, then sends every department and person
            // below it as false in one list. The receiver is left with only the root, which stands
            // for its whole subtree.
            SendNodeEvent(selectNode, true);

            IterateChildrenSendFalse(selectNode);

            SendManyNodeEvent();
        }

        //递归向下取消子节点选中
        private void IterateChildrenSendFalse(TreeNode selectNode)
        {
            // Descends only through department-tagged nodes. Nodes with any other tag are skipped.
            if (selectNode != null)
            {
                foreach (TreeNode treeNode in selectNode.Nodes)
                {
                    if (treeNode.Tag is DepartmentDTO)
                    {
                        AddNodeInList(treeNode, false);
                        IterateChildrenSendFalse(treeNode);
                    }
                    else if (treeNode.Tag is UserInfo)
                    {
                        AddNodeInList(treeNode, false);
                    }
                }
            }
        }

        // 寻找此节点最高的CheckIsTrue节点
        private TreeNode _parnetIsTrue;
        /// <summary>
        /// Climbs while the parent is ticked. Example: R ticked, A ticked, person u: called on u,
        /// it ends at R, because R has no parent. If A is ticked but R is not, it ends at A. If u's
        /// own parent is unticked, the result is u itself.
        /// </summary>
        private void QueryParentCheckIsTrue(TreeNode selectNode)
        {
            TreeNode pNode = selectNode.Parent;

            if (pNode != null)
            {
                if (pNode.Checked)
                {
                    QueryParentCheckIsTrue(pNode);
                }
                else
                {
                    _parnetIsTrue = selectNode;
                    return;
                }
            }
            else
            {
                _parnetIsTrue = selectNode;
                return;
            }
        }

        // 如果选的是上级节点超级大树将上级所有子节点设置True
        private void DtoNodeTrueEvent(TreeNode selectNode)
        {
            // Does the same as RootNodeTrueEvent, applied to a department.
            SendNodeEvent(selectNode, true);
            IterateChildrenSendFalse(selectNode);
            SendManyNodeEvent();
        }

        //从下向上修改父节点状态
        private void ChangeParentCheckState(TreeNode selectNode)
        {
            // Unticks the unbroken run of ticked ancestors, stopping at the first ancestor that is
            // already unticked.
            TreeNode pNode = selectNode.Parent;
            if (pNode != null)
            {
                if (pNode.Checked)
                {
                    pNode.Checked = false;
                    ChangeParentCheckState(pNode);
                }
            }
        }

        //给子节点派发消息
        private void IterateSetChildrenSendMsg(TreeNode selectNode)
        {
            // A ticked department is reported true and its subtree is skipped, because it stands
            // for that subtree. An unticked department is reported false and then searched below.
            // A person is reported with its own state.
            if (selectNode != null)
            {
                foreach (TreeNode treeNode in selectNode.Nodes)
                {
                    if (treeNode.Tag is DepartmentDTO)
                    {
                        AddNodeInList(treeNode, treeNode.Checked);
                        if (!treeNode.Checked)
                            IterateSetChildrenSendMsg(treeNode);
                    }
                    else if (treeNode.Tag is UserInfo)
                    {
                        AddNodeInList(treeNode, treeNode.Checked);
                    }

                }
            }
        }

        //查询选择的用户数
        private int GetSelectUserNum(TreeNode selectNode)
        {
            if (selectNode.Tag is ConfigRootModel)
            {
                foreach (var root in Config.Companys)
                {
                    if (selectNode.Tag == root)
                    {
                        return Convert.ToInt32(root.UserCount);
                    }
                }
            }
            else if (selectNode.Tag is DepartmentDTO)
            {
                return Convert.ToInt32(((DepartmentDTO)selectNode.Tag).countUser);
            }
            else if (selectNode.Tag is UserInfo)
            {
                return 1;
            }
            return 0;
        }

        //创建RosterContactsArgs
        private RosterContactsArgs CreateRoster(TreeNode selectNode, bool state)
        {
            // Root Tags give deptname and deptid, departments give deptDisplay and deptId, and
            // people give their UserInfo, Jid, Name and the P2PChat type. A department's
            // DisplayName includes the " (n)" count when LoadNodeDepart added it, because the Tag
            // is the same DTO object it changed.
            RosterContactsArgs roster = new RosterContactsArgs();
            if (selectNode.Tag is ConfigRootModel)
            {
                roster.DisplayName = ((ConfigRootModel)selectNode.Tag).deptname;
                roster.Tag = selectNode.Tag;
                roster.RosterJid = new Jid(((ConfigRootModel)selectNode.Tag).deptid);
                roster.State = state;
            }
            else if (selectNode.Tag is DepartmentDTO)
            {
                roster.DisplayName = ((DepartmentDTO)selectNode.Tag).deptDisplay;
                roster.Tag = selectNode.Tag;
                roster.RosterJid = new Jid(((DepartmentDTO)selectNode.Tag).deptId);
                roster.State = state;
            }
            else if (selectNode.Tag is UserInfo)
            {
                roster.RosterUserInfo = (UserInfo)selectNode.Tag;
                roster.RosterJid = new Jid(((UserInfo)selectNode.Tag).Jid);
                roster.DisplayName = ((UserInfo)selectNode.Tag).Name;
                roster.ChatType = UtilsEnum.ChatType.P2PChat;
                roster.State = state;
                roster.Tag = selectNode.Tag;
            }
            return roster;
        }

        //发送节点事件
        private void SendNodeEvent(TreeNode selectNode, bool state)
        {
            // Uses a fresh one-item list, separate from the _rosterList buffer.
            RosterContactsArgs roster = CreateRoster(selectNode, state);
            List<RosterContactsArgs> rosterList = new List<RosterContactsArgs>();
            rosterList.Add(roster);

            SelectNodeEvent(rosterList);
        }

        //添加List
        private void AddNodeInList(TreeNode selectNode, bool state)
        {
            RosterContactsArgs roster = CreateRoster(selectNode, state);
            _rosterList.Add(roster);
        }

        //发送roster数据
        private void SendManyNodeEvent()
        {
            SelectNodeEvent(_rosterList);
            _rosterList.Clear();
        }
        #endregion NodeEvent

        #region method

        //团队成员更改 获取当前更改节点
        private TreeNode targetNode;
        /// <summary>
        /// Depth-first search that leaves any match in targetNode. The break stops only the loop at
        /// the level where the match is found.
        /// </summary>
        private void GetTargetNode(TreeNode node, object objectTag)
        {
            if (node.Nodes != null)
            {
                foreach (TreeNode treeNode in node.Nodes)
                {
                    if (treeNode.Tag == objectTag)
                    {
                        targetNode = treeNode;
                        break;
                    }

                    GetTargetNode(treeNode, objectTag);
                }
            }
        }

        //查询Node下面DepartmentDTO
        private void LoadNodeDepart(TreeNode selectNode, string companyId)
        {
            try
            {
                // Sub-departments are queried by the node's Name. That is the company ID for a
                // root and the department ID for a department.
                var depts = ServiceManager.webService.querySubDepartment(companyId, selectNode.Name.ToString());
                if (depts != null && depts.Length != 0)
                {
                    foreach (var dept in depts)
                    {
                        // Saves the plain name, keyed by department ID, before any count is added.
                        // Tooltips therefore use "Sales" even when the label reads "Sales (12)". A
                        // blank countUser gives " (0)".
                        _departmentTip.AddOrUpdate(dept.deptId, dept.deptDisplay, (s, s1) => dept.deptDisplay);
                        if (_isShowNum)
                        {
                            dept.deptDisplay = string.IsNullOrWhiteSpace(dept.countUser)
                                ? string.Format(dept.deptDisplay + " (0)")
                                : string.Format(dept.deptDisplay + " (" + dept.countUser + ")");
                        }
                    }
                }

                if (depts != null && depts.Length != 0)
                    AddRangeNode(selectNode, depts);
            }
            catch (Exception e)
            {
                // When the error text contains the ticket-validation failure message, the ticket
                // counter is raised and a new service ticket is requested. A message is shown only
                // once the counter is above CASRequestCount. The branch itself is not reloaded
                // here.
                Loger.Error(e);
                if (e.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch (Exception exception)
                    {
                        Loger.Error(exception);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Written by LoadNodeDepart on the loading thread and read by AddRangeNode on the UI
        /// thread.
        /// </summary>
        ConcurrentDictionary<string, string> _departmentTip = new ConcurrentDictionary<string, string>();

        private ImageList _imageList = new ImageList();

        /// <summary>
        /// A tooltip is shown only when the name is longer than a limit that drops by 2 per level.
        /// Level 0 needs more than 20 characters, level 8 more than 4, and deeper levels always
        /// show it. AddRangeNode passes the parent's level: a 17-character name under a level-2
        /// node gets a tooltip, but not under a root. Null or empty text gives empty.
        /// </summary>
        private string ToolTipTextstr(int level, string ToolTipText)
        {
            var str = string.Empty;
            if (string.IsNullOrEmpty(ToolTipText)) return str;
            switch (level)
            {
                case 0:
                    str = ToolTipText.Length > 20 ? ToolTipText : string.Empty;
                    break;
                case 1:
                    str = ToolTipText.Length > 18 ? ToolTipText : string.Empty;
                    break;
                case 2:
                    str = ToolTipText.Length > 16 ? ToolTipText : string.Empty;
                    break;
                case 3:
                    str = ToolTipText.Length > 14 ? ToolTipText : string.Empty;
                    break;
                case 4:
                    str = ToolTipText.Length > 12 ? ToolTipText : string.Empty;
                    break;
                case 5:
                    str = ToolTipText.Length > 10 ? ToolTipText : string.Empty;
                    break;
                case 6:
                    str = ToolTipText.Length > 8 ? ToolTipText : string.Empty;
                    break;
                case 7:
                    str = ToolTipText.Length > 6 ? ToolTipText : string.Empty;
                    break;
                case 8:
                    str = ToolTipText.Length > 4 ? ToolTipText : string.Empty;
                    break;
                default:
                    str = ToolTipText;
                    break;
            }
            return str;
        }

        //查询Node下面User
        private void LoadNodeUser(TreeNode selectNode, string companyId)
        {
            try
            {
                // People are queried by the node's Name, in the same way as departments.
                var user = ServiceManager.webService.queryUserByDeptId(companyId, selectNode.Name.ToString());

                try
                {
                    // When a customer-service suffix is configured, people whose Jid local name
                    // ends with it are removed, and so are people with an empty Jid. If the
                    // filtering throws, the error is ignored and the unfiltered list is used.
                    if (Config.BaseConfig != null)
                    {
                        var CustomerServiceSuffix = Config.BaseConfig.CustomerServiceSuffix();
                        if (!string.IsNullOrEmpty(CustomerServiceSuffix))
                        {
                            user = user.Where(c => !string.IsNullOrEmpty(c.jid) && !new Jid(c.jid).Name.EndsWith(CustomerServiceSuffix)).ToArray();
                        }
                    }
                }
                catch
                {
                }

                // A null or empty result adds no nodes and starts no status query.
                if (user != null && user.Length != 0)
                {
                    foreach (var item in user)
                    {
                        // Contact fields are decrypted in place on the DTOs before they are
                        // wrapped in UserInfo for the node Tags.
                        item.idcard = RSAForJava.DecryptByPrivateKey(item.idcard, "<RSA_PRIVATE_KEY>");
                        item.mobile = RSAForJava.DecryptByPrivateKey(item.mobile, "<RSA_PRIVATE_KEY>");
                        item.mobile2 = RSAForJava.DecryptByPrivateKey(item.mobile2, "<RSA_PRIVATE_KEY>");
                        item.email = RSAForJava.DecryptByPrivateKey(item.email, "<RSA_PRIVATE_KEY>");
                        item.email2 = RSAForJava.DecryptByPrivateKey(item.email2, "<RSA_PRIVATE_KEY>");
                        item.email3 = RSAForJava.DecryptByPrivateKey(item.email3, "<RSA_PRIVATE_KEY>");
                    }

                    AddRangeNode(selectNode, user);
                }

            }
            catch (Exception e)
            {
                Loger.Error(e);
                if (e.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch (Exception exception)
                    {
                        Loger.Error(exception);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always runs on the UI thread. The runtime type of the array decides what is built:
        /// UserInfoDTO[] gives employee nodes, and any other value is treated as DepartmentDTO[].
        /// </summary>
        private void AddRangeNode(TreeNode selectNode, object deptList)
        {
            if (InvokeRequired)
            {
                Invoke(new AddRangeDelegate(AddRangeNode), selectNode, deptList);
                return;
            }

            TreeNode[] arryNodes;
            if (deptList.GetType() == typeof(UserInfoDTO[]))
            {
                // People already present under the node, matched by Jid, are skipped. New people
                // start with an offline icon: 5 when sex matches the literal, otherwise 4.
                arryNodes = (deptList as UserInfoDTO[]).Where(c => !selectNode.Nodes.ContainsKey(c.jid)).Select(c =>
                    new EmployeeTreeNode(c.jid, c.name, "Employee")
                    {
                        Name = c.jid,
                        Tag = new UserInfo(c),
                        Text = c.name,
                        ImageIndex = c.sex == "女" ? 5 : 4,
                        SelectedImageIndex = c.sex == "女" ? 5 : 4,
                    }).ToArray();
                selectNode.Nodes.AddRange(arryNodes);
            }
            else
            {
                // A department whose ID equals the parent's own ID is dropped, and so are
                // departments already present. Only the department path calls Expand, so a branch
                // that returns people but no sub-departments is not expanded here.
                arryNodes =
                    (deptList as DepartmentDTO[]).Where(c => c.deptId != selectNode.Name)
                        .Where(c => !selectNode.Nodes.ContainsKey(c.deptId)).Select(c => new TreeNode
                        {
                            Name = c.deptId,
                            Tag = c,
                            Text = c.deptDisplay,
                            ToolTipText = ToolTipTextstr(selectNode.Level, _departmentTip.GetOrAdd(c.deptId, c.deptDisplay))
                        }).ToArray();
                selectNode.Nodes.AddRange(arryNodes);
                selectNode.Expand();
            }

            //判断当前节点是否选中 如果选中寻找子节点如果已经加载好了级体选中
            if (arryNodes.Length != 0)
            {
                if (selectNode.Checked)
                {
                    foreach (TreeNode item in selectNode.Nodes)
                    {
                        item.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeNode item in selectNode.Nodes)
                    {
                        item.Checked = false;
                    }
                }
            }
            // Starts the status query for this node's direct employee children.
            GetStatusOfEmployee(selectNode);
        }

        /// <summary>
        /// 判断Tag类型追加Node
        /// </summary>
        private void OpenNode()
        {
            // Only company roots and departments load children. The company ID comes from
            // Company.ID or from the department's companyId. The caller must make sure
            // SelectedNode is not null.
            if (SelectedNode.Tag is Company || SelectedNode.Tag is DepartmentDTO)
            {
                string varCompanyId = string.Empty;
                if (SelectedNode.Tag is Company)
                {
                    varCompanyId = ((Company)SelectedNode.Tag).ID;
                }
                if (SelectedNode.Tag is DepartmentDTO)
                {
                    varCompanyId = ((DepartmentDTO)SelectedNode.Tag).companyId;
                }
                // Each open starts its own background thread. The node and company ID are passed
                // together as a Tuple.
                new Thread(new ParameterizedThreadStart(LoadNode))
                {
                    IsBackground = true
                }.Start(Tuple.Create(SelectedNode, varCompanyId));
            }
        }

        private void LoadNode(object varCompanyId)
        {
            try
            {
                // The node selected when the load started is passed in, so a later selection
                // change does not move the load. People are loaded before departments, so they are
                // listed first.
                var args = (Tuple<TreeNode, string>)varCompanyId;
                LoadNodeUser(args.Item1, args.Item2);
                LoadNodeDepart(args.Item1, args.Item2);
            }

            catch (Exception ex)
            {
                Loger.Error(ex);
                // The network error message appears only when no node is selected or the selected
                // node still has no children.
                if (SelectedNode == null || SelectedNode.Nodes.Count == 0)
                {
                    MessageBoxEx.Show("无法加载数据，网络连接存在异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void GetStatusOfEmployee(TreeNode pTreeNode)
        {
            // Starts a new background thread on every call.
            ParameterizedThreadStart timedGetStatus = DoGetStatusAsync;
            Thread thdTimerGetStatus = new Thread(timedGetStatus)
            {
                Name = @"GetStatusThread",
                IsBackground = true,
                Priority = ThreadPriority.Normal
            };
            thdTimerGetStatus.Start(pTreeNode);
        }

        /// <summary>
        /// 异步获取员工状态
        /// </summary>
        /// <param name="pTreeNode"></param>
        private void DoGetStatusAsync(Object pTreeNode)
        {
            // Only direct children whose exact runtime type is EmployeeTreeNode are asked for
            // their status. Nodes of other types, including subclasses, are skipped.
            TreeNode _sourceNode = pTreeNode as TreeNode;
            if (_sourceNode != null)
            {
                foreach (TreeNode _node in _sourceNode.Nodes)
                {
                    if (_node != null && typeof(EmployeeTreeNode) == _node.GetType())
                    {
                        ((_node as EmployeeTreeNode)).GetStatus();
                    }
                }
            }
        }
        #endregion method

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
