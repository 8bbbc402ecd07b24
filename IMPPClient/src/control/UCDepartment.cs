/*
 * Shows companies, departments and employees as a tree and loads each branch from a web service
 * only when it is opened. LoadTree adds the top-level company nodes once and then opens the
 * company whose Propery is "Local". Opening a company or department node starts a thread that runs
 * LoadNode. LoadNode fetches the employees and then the sub-departments, and passes each batch to
 * AddRangeNode, which moves onto the UI thread to add new children or replace renamed ones. After
 * each batch, a background thread calls GetStatus on every employee child. ChangeEmployeeStatus
 * moves status changes back onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using com.vision.smack;

using IMPP.Client.Business;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Framework.Utils;

using IMPP.Common;

using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;


namespace IMPP.Client.control
{
    public class UCDepartment : SkinTreeView
    {
        /// <summary>
        /// 人员信息解密私钥
        /// </summary>
        private const string UserInfoPrivateKey = "RSA_PRIVATE_KEY_PLACEHOLDER";

        /// <summary>
        /// Images are indexed in the order they are added in the constructor: 0 is the closed
        /// folder, 1 the open folder, and 2 to 7 are man/woman pairs. New employee nodes use the
        /// pair 4/5.
        /// </summary>
        private ImageList mImageList = new ImageList();
        /// <summary>
        /// 部门显示名称字典，无人数
        /// </summary>
        private ConcurrentDictionary<string, string> _departmentTip = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Set by LoadTree. It is true only when the caller asks for counts and the base config
        /// also enables them. It decides whether company and department names get a head-count
        /// suffix.
        /// </summary>
        public bool IsShowNum = false;

        /// <summary>
        /// Raised with the UserInfo of an employee node, and only when a handler is attached;
        /// folder nodes never raise it.
        /// </summary>
        public event MouseDoubleClickSelectHandler MouseDoubleClickSelectEvent;
        public event MouseClickSelectHandler MouseClickSelectEvent;

        public UCDepartment()
        {
            this.DoubleBuffered = true;
            
            this.mImageList.ColorDepth = ColorDepth.Depth32Bit;

            // The order of these Add calls fixes the image indexes used throughout the class, so
            // inserting an image here shifts every index below it.
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_close_folder"));
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_open_folder"));

            // Employee
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Man_Online"));
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Online"));

            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Man_OffLine"));
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_OffLine"));

            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Man_Leave"));
            this.mImageList.Images.Add(ResManager<Image>.Resource("tree_Woman_Leave"));

            this.ImageList = mImageList;
            // Nodes that never get their own ImageIndex, such as new company and department nodes,
            // show the closed folder by default.
            this.ImageIndex = 0;
            this.ShowNodeToolTips = true;
            this.ShowLines = false;
            // Plus/minus glyphs are hidden, so expanding and collapsing is driven by the
            // left-click handler and the Enter/Right keys instead.
            this.ShowPlusMinus = false;
            this.BorderStyle = BorderStyle.None;

            this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(UCDepartment_NodeMouseDoubleClick);
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(UCDepartment_NodeMouseClick);
            this.KeyDown += new KeyEventHandler(UCDepartment_KeyDown);
			this.AfterCollapse += new TreeViewEventHandler(UCDepartment_AfterCollapse);
            // Keeps the selected node highlighted after the tree loses focus.
            HideSelection = false;
		}



		//折叠节点
		void UCDepartment_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// On collapse, only folder nodes go back to the closed image; employee nodes keep
			// their status image.
			if (e.Node != null && !(e.Node.Tag is UserInfo))
			{
				e.Node.ImageIndex = 0;
			}
		}

        //回车键打开人员、部门
        void UCDepartment_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads the branch of a folder node, or opens a chat for an employee node, and
            // then refreshes the status of the selected node's children. The Right key only loads
            // the branch.
            if (this.SelectedNode != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // OpenNode acts only on Company and DepartmentDTO tags, so for an employee
                    // node this call does nothing and the chat window below is opened instead.
                    this.OpenNode();
                    //打开人员对话框
                    if (this.SelectedNode.Tag is UserInfo)
                    {
                        XMPPConnection varConnection = IMPPManager.Instance.Connection;
                        UserInfo varUser = (UserInfo)this.SelectedNode.Tag;
                        UtilsForm.ShowChatFrmLevel((P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(varConnection, varUser.Jid, null, null), false);
                    }
                    this.GetStatusOfEmployee(this.SelectedNode);
					return;
                }
                if (e.KeyCode == Keys.Right)
                {
                    this.OpenNode();
                }
            }
        }

        //双击事件
        void UCDepartment_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node is found again by hit-testing the mouse position, and the event is raised
            // only for employee nodes.
            TreeNode treenode = GetNodeAt(e.Location);
            if (treenode != null && MouseDoubleClickSelectEvent != null && treenode.Tag is UserInfo)
            {
                MouseDoubleClickSelectEvent((UserInfo)treenode.Tag);
            }
        }

        //单击事件
        void UCDepartment_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A left click on a folder toggles it, and a left click on an employee raises
            // MouseClickSelectEvent. A right click selects the node and shows the organisation
            // context menu, but only for employees.
            if (e.Button == MouseButtons.Left)
            {
                if (!(e.Node.Tag is UserInfo))
                {
                    this.SelectedNode = e.Node;
                    if (this.SelectedNode != null)
                    {
                        // A new company node has SelectedImageIndex -1, because it was never given
                        // one, so its first click always opens it. After LoadNode sets image 1,
                        // the next click collapses it and resets the image to 0. The click after
                        // that is on a collapsed node with image 0, so it opens again and reloads
                        // the branch from the server.
                        if ((!this.SelectedNode.IsExpanded && this.SelectedNode.ImageIndex == 0) || this.SelectedNode.SelectedImageIndex == -1)
                        {
                            //重置图片
                                this.SelectedNode.ImageIndex = 0;
                                this.SelectedNode.SelectedImageIndex = 0;
                            this.OpenNode();


                        }
                        else
                        {
                            //重置图片
                                this.SelectedNode.ImageIndex = 0;
                                this.SelectedNode.SelectedImageIndex = 0;
                            // Both images are reset before collapsing so that the next click on
                            // this node takes the opening path.
                            this.SelectedNode.Collapse();
                        }
                    }
                }
                else if (e.Node.Tag is UserInfo)
                {
                    if (MouseClickSelectEvent != null)
                    {
                        MouseClickSelectEvent((UserInfo)e.Node.Tag);
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                this.SelectedNode = e.Node;
                if (e.Node.Tag is UserInfo)
                {
                    UserInfo userInfo = (UserInfo)e.Node.Tag;
                    UserContextMenuFactory.BuildContextMenu(UserContextMenuFactory.ContextMenuType.Orgnigation, userInfo, null).Show(this, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// 自定义的image Draw
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Owner-draw handler: selected nodes get a light-blue background and all others a
            // white one, and the text is then drawn in the tree's font and fore colour.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                System.Drawing.Color clr = System.Drawing.Color.FromArgb(221, 240, 255);  //<-- Set the color of the Node you want here.
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(clr), e.Node.Bounds);
                // Color the rectangle ^^

                System.Drawing.Font nodeFont = ((TreeView)sender).Font;

                // Rectangle.Inflate(bounds, 2, -4) widens the box by 2 on each side and shrinks it
                // by 4 at the top and bottom. For example, 100x20 bounds become 104x12, shifted by
                // (-2, +4).
                e.Graphics.DrawString(e.Node.Text, nodeFont, new System.Drawing.SolidBrush(((TreeView)sender).ForeColor), (RectangleF)Rectangle.Inflate(e.Node.Bounds, 2, -4));
            }
            else
            {
                System.Drawing.Color clr = System.Drawing.Color.White;
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(clr), e.Node.Bounds);
                // Color the rectangle ^^

                System.Drawing.Font nodeFont = ((TreeView)sender).Font;
                e.Graphics.DrawString(e.Node.Text, nodeFont, new System.Drawing.SolidBrush(((TreeView)sender).ForeColor), (RectangleF)Rectangle.Inflate(e.Node.Bounds, 2, -4));
            }
        }

        public void LoadTree(Boolean isShowNum)
        {
            // The caller's flag is only a request; counts are shown only if
            // Config.BaseConfig.IsShowOrgaNodeCount() also agrees.
            IsShowNum = isShowNum;
			if (IsShowNum == true)
			{
				IsShowNum = Config.BaseConfig.IsShowOrgaNodeCount();
			}
            // The tree is built only while it is empty, so later calls only update IsShowNum and
            // never reload the companies.
            if (this.GetNodeCount(true) == 0)
            {
                try
                {
                    // Root head counts are copied onto the matching Company objects by comparing
                    // deptid with ID. Only the first matching company is updated.
                    if (!string.IsNullOrWhiteSpace(Config.OrganizeID))
                    {
                        ElveRexService service = ServiceManager.webService;
                        service.RalderiaHeader.cn = IMPPManager.Instance.Connection.Jid.getBareJid();
                        RootDeptDTO[] users = service.queryRootDeptsByCompanyID(Config.OrganizeID);
                        foreach (RootDeptDTO user in users)
                        {
                            foreach (Company currentCompany in Config.Companys)
                            {
                                if (user.deptid == currentCompany.ID)
                                {
                                    currentCompany.UserCount = user.rootUsers;
                                    break;
                                }
                            }
                        }
                    }

                    // The raw counts are saved by position because UserCount is turned into
                    // display text below, and they are restored at the end of the method.
                    List<string> userCounts = new List<string>();
                    if (Config.Companys.Count > 0)
                    {
                        for (Int32 i = 0; i < Config.Companys.Count(); i++)
                        {
                            userCounts.Add(Config.Companys[i].UserCount);
                            // For example, the organisation's own company with UserCount "35"
                            // becomes "(35)", so its node reads "Name(35)". Every other company,
                            // and every company when counts are off, gets "".
                            if (IsShowNum && Config.Companys[i].ID==Config.OrganizeID)
                            {
                                Config.Companys[i].UserCount = "(" + Config.Companys[i].UserCount + ")";
                            }
                            else
                            {
                                Config.Companys[i].UserCount = "";
                            }
                        }
                    }

	                // If no company has OrganizeID as its ID, company is null and building the
	                // node throws NullReferenceException. That ends in the first catch below with
	                // the network warning.
	                Company company = Config.Companys.FirstOrDefault(n => n.ID == Config.OrganizeID);
	                TreeNode localCompanyNode = new TreeNode()
	                {
		                Name = company.ID,
		                Tag = company,
                        Text = company.Name + company.UserCount,
                        ToolTipText = ToolTipTextstr(0, company.Name),
		                ImageIndex = 0,
	                };
                    // LoadTree may run off the UI thread, so node additions are marshalled through
                    // Invoke in that case.
                    if (this.InvokeRequired)
                    {
                        Invoke(new Action(() => this.Nodes.Add(localCompanyNode)));
                    }
                    else
                    {
                        this.Nodes.Add(localCompanyNode);
                    }
                    
                    // The remaining companies follow the organisation's own company, in
                    // Config.Companys order.
                    TreeNode[] companyNodeArr = Config.Companys.Where(c => c.ID != Config.OrganizeID)
                                            .Select(c => new TreeNode()
                                            {
                                                Name = c.ID,
                                                Tag = c,
                                                Text = c.Name + c.UserCount,
                                                ToolTipText = ToolTipTextstr(0, c.Name),
                                                ImageIndex = 0,
                                            })
                                            .ToArray();
                    if (this.InvokeRequired)
                    {
                        Invoke(new Action(() => this.Nodes.AddRange(companyNodeArr)));
                    }
                    else
                    {
                        this.Nodes.AddRange(companyNodeArr);
                    }

	                string connid = Config.Companys.Where(c => c.Propery == "Local")
		                .Select(c => c.ID)
		                .FirstOrDefault();

	                // Selects the company marked "Local" and opens it. Nodes.Find searches the
	                // whole tree by Name, which holds the company ID; with no such company nothing
	                // is searched and no branch opens.
	                this.SelectedNode = string.IsNullOrEmpty(connid) ? null : this.Nodes.Find(connid, true).Select(c => c).FirstOrDefault();

	                if (this.SelectedNode != null)
                    {
                        // The open-folder image is set before OpenNode starts the branch load on
                        // its own thread.
                        this.SelectedNode.ImageIndex = 1;
                        this.SelectedNode.SelectedImageIndex = 1;

                        this.OpenNode();
                    }
                    // UserCount is written back by index, so the display suffix lives only in node
                    // Text, and Config.Companys keeps the raw counts for other code.
                    for (Int32 i = 0; i < Config.Companys.Count(); i++)
                    {
                        if (userCounts.Count > i)
                        {
                            Config.Companys[i].UserCount = userCounts[i];
                        }
                    }
                }
                catch (System.NullReferenceException)
                {
                    // Both handlers show the same warning, and any nodes added before the failure
                    // stay in the tree.
                    MessageBoxEx.Show("网络异常，数据加载失败，请稍后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
					catch (Exception)
					{
						MessageBoxEx.Show("网络异常，数据加载失败，请稍后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
            }
        }

        /// <summary>
        /// Called from any thread. Off the UI thread it re-invokes itself through Invoke. An
        /// InvalidOperationException from Invoke, or an ObjectDisposedException from the node, is
        /// logged and the status change is dropped.
        /// </summary>
        public void ChangeEmployeeStatus(EmployeeTreeNode pEmployeeTreeNode, string pStatus)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    Invoke(new StatusChangedUIDelegate(this.ChangeEmployeeStatus), pEmployeeTreeNode, pStatus);
                }
                catch (InvalidOperationException e)
                {
                    Loger.Error(e);
                }
                return;
            }

            try
            {
                pEmployeeTreeNode.ChangeStatus(pStatus);
            }
            catch (ObjectDisposedException e)
            {
                Loger.Error(e);
            }
        }

        /// <summary>
        /// Needs SelectedNode to be non-null; every caller checks this first. A Company gives its
        /// own ID, and a DepartmentDTO gives the companyId of its company.
        /// </summary>
        private void OpenNode()
        {
            if (this.SelectedNode.Tag is Company || this.SelectedNode.Tag is DepartmentDTO)//如果是企业，打开企业对应的组织树
            {
                string varCompanyId = "";
                if (this.SelectedNode.Tag is Company)
                {
                    varCompanyId = ((Company)this.SelectedNode.Tag).ID;
                }
                else if (this.SelectedNode.Tag is DepartmentDTO)
                {
                    varCompanyId = ((DepartmentDTO)this.SelectedNode.Tag).companyId;
                }

                // Branches load on a new foreground thread. The node selected now is passed along
                // with the company ID, so a later selection change does not affect this load.
                new Thread(LoadNode).Start(new object[] { this.SelectedNode, varCompanyId });
            }
        }

        /// <summary>
        /// The argument is the two-element array built by OpenNode. Employees are loaded before
        /// departments, so on a first load employee nodes appear above sub-department nodes,
        /// because AddRange appends.
        /// </summary>
        private void LoadNode(object varCompanyId)
        {
            object[] varArgs = (object[])varCompanyId;
            TreeNode varNode = (TreeNode)varArgs[0];
            string varId = varArgs[1].ToString();
            try
            {
                //加载人员
                LoadNodeUser(varNode, varId);
                //加载部门
                LoadNodeDepart(varNode, varId);
                // The open-folder image is set only after both loaders return, and it is
                // marshalled because this runs on the worker thread.
                this.Invoke(new Action(() =>
                {
                    varNode.ImageIndex = 1;
                    varNode.SelectedImageIndex = 1;
                }));
            }
            catch (Exception)
            {
                // Both loaders catch their own exceptions, so this warning appears mainly when the
                // final Invoke fails and the node still has no children.
                if (varNode.Nodes.Count == 0)
                {
                    MessageBoxEx.Show("无法加载数据，网络连接存在异常！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Queries the sub-departments of the node's Name, which is a company ID for top-level
        /// nodes and a department ID below that, within companyId.
        /// </summary>
        private void LoadNodeDepart(TreeNode selectNode, string companyId)
        {
            try
            {
                ElveRexService service = ServiceManager.webService;
                string cnValue = IMPPManager.Instance.Connection.Jid.getBareJid();
                service.RalderiaHeader.cn = cnValue;
                DepartmentDTO[] depts = service.querySubDepartment(companyId, selectNode.Name.ToString());
                // The count suffix is appended to deptDisplay on the DTO itself, which later
                // becomes the node's Tag and Text. For example, "Sales" with countUser "12"
                // becomes "Sales (12)", and a blank count gives "Sales (0)". Only the
                // organisation's own company gets counts.
                if (this.IsShowNum&&depts != null && depts.Length > 0)
                {
                    for (int i = 0; i < depts.Length; i++)
                    {
                        //没有后缀[\n]的ID对应名字
                        _departmentTip.AddOrUpdate(depts[i].deptId, depts[i].deptDisplay, (s, s1) => depts[i].deptDisplay);

                        if(companyId==Config.OrganizeID)
						{
							if (string.IsNullOrWhiteSpace(depts[i].countUser))
							{
								depts[i].deptDisplay += " (0)";
							}
							else
							{
								depts[i].deptDisplay += " (" + depts[i].countUser + ")";
							}
						}
                    }
                }
                // An empty or null result adds nothing, and the node is expanded only through the
                // employee batch, if there was one.
                if (depts != null && depts.Length != 0)
                {
                    this.AddRangeNode(selectNode, depts);
                }
            }
            catch (Exception ex)
            {
	            Loger.Error(ex);
                // On a ticket-validation failure, the shared Tickets.StCount is incremented and a
                // new service ticket is requested. Once the count exceeds
                // ServiceTicket.CASRequestCount(), a re-login message is shown, whether or not the
                // request threw. The failed query is not repeated here.
                if (ex.Message.Contains("票据验证失败"))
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
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 部门过长显示处理
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="ToolTipText"></param>
        /// <returns></returns>
        private string ToolTipTextstr(int Level,string ToolTipText)
        {
            // The full name is returned as a tooltip only when it is longer than a depth limit: 20
            // characters at level 0, two fewer per level down to 4 at level 8, and no limit deeper
            // than that. Null or empty text gives "". For example, at level 2 a 17-character name
            // gets a tooltip, and a 16-character name gets "".
            string str = "";
            if (!string.IsNullOrEmpty(ToolTipText))
            {
                switch (Level)
                {
                    case 0: str = ToolTipText.Length > 20 ? ToolTipText : ""; break;
                    case 1: str = ToolTipText.Length > 18 ? ToolTipText : ""; break;
                    case 2: str = ToolTipText.Length > 16 ? ToolTipText : ""; break;
                    case 3: str = ToolTipText.Length > 14 ? ToolTipText : ""; break;
                    case 4: str = ToolTipText.Length > 12 ? ToolTipText : ""; break;
                    case 5: str = ToolTipText.Length > 10 ? ToolTipText : ""; break;
                    case 6: str = ToolTipText.Length > 8 ? ToolTipText : ""; break;
                    case 7: str = ToolTipText.Length > 6 ? ToolTipText : ""; break;
                    case 8: str = ToolTipText.Length > 4 ? ToolTipText : ""; break;
                    default: str = ToolTipText; break;
                }
            }
            return str;
        }

        /// <summary>
        /// Queries the employees of the node's Name within companyId, filters them, decrypts their
        /// personal fields, and passes the result to AddRangeNode.
        /// </summary>
        private void LoadNodeUser(TreeNode selectNode, string companyId)
        {
            try
            {
                ElveRexService service = ServiceManager.webService;
                string cnValue = 
	                IMPPManager.Instance.Connection.Jid.getBareJid();
                service.RalderiaHeader.cn = cnValue;
                UserInfoDTO[] entitys = service.queryUserByDeptId(companyId, selectNode.Name.ToString());

                //隐藏客服人员
                try
                {
                    if (Config.BaseConfig != null)
                    {
                        String suffix = Config.BaseConfig.CustomerServiceSuffix();
                        if (!String.IsNullOrEmpty(suffix))
                        {
                            // When a customer-service suffix is configured, entries with an empty
                            // jid, or whose JID local name ends with the suffix, are dropped. Any
                            // exception here is swallowed and the list is kept unfiltered.
                            entitys = entitys.Where(c => !String.IsNullOrEmpty(c.jid) && !new Jid(c.jid).Name.EndsWith(suffix)).ToArray();
                        }
                    }
                }
                catch
                {
                }

                //排除已禁用的员工
                entitys = entitys.Where(c => c.enable != "0").ToArray();
                // A null service result already throws at the disabled-employee filter above and
                // ends in the catch below.
                if (entitys != null && entitys.Length != 0)
                {
                    foreach (UserInfoDTO en in entitys)
                    {
                        // The six fields are decrypted in place on the DTOs, before AddRangeNode
                        // builds a UserInfo from each one.
                        en.idcard = RSAForJava.DecryptByPrivateKey(en.idcard, UserInfoPrivateKey); //解密
                        en.mobile = RSAForJava.DecryptByPrivateKey(en.mobile, UserInfoPrivateKey); //解密
                        en.mobile2 = RSAForJava.DecryptByPrivateKey(en.mobile2, UserInfoPrivateKey); //解密
                        en.email = RSAForJava.DecryptByPrivateKey(en.email, UserInfoPrivateKey); //解密
                        en.email2 = RSAForJava.DecryptByPrivateKey(en.email2, UserInfoPrivateKey); //解密
                        en.email3 = RSAForJava.DecryptByPrivateKey(en.email3, UserInfoPrivateKey); //解密
                    }
                    this.AddRangeNode(selectNode, entitys);
                }
            }
            catch (Exception e)
            {
                // Only ticket-validation failures are handled. Any other error is dropped silently
                // and the branch simply gets no employees.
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
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
            }
        }

	    /// <summary>
	    /// Marshals itself onto the UI thread first. The runtime type chooses the branch: exactly
	    /// UserInfoDTO[] for employees, and anything else is cast to DepartmentDTO[]. Items not yet
	    /// present are added, present items whose text changed are replaced in place, and children
	    /// missing from the server result are kept.
	    /// </summary>
	    private void AddRangeNode(TreeNode selectNode, object obj)
		{
			if (this.InvokeRequired)
			{
				Invoke(new AddRangeDelegate(AddRangeNode), selectNode, obj);
				return;
			}

			if (obj.GetType() == typeof(UserInfoDTO[]))
			{
				UserInfoDTO[] varEntitys = (UserInfoDTO[])obj;

				//第一次加载
				EmployeeTreeNode[] addNodes = varEntitys.Where(c => !selectNode.Nodes.ContainsKey(c.jid))
					.Select(c => new EmployeeTreeNode(c.jid, c.name, "Employee")
					{
						Name = c.jid,
						Tag = new UserInfo(c),
						Text = c.name,
						ImageIndex = c.sex == "女" ? 5 : 4,
						SelectedImageIndex = c.sex == "女" ? 5 : 4,
					})
					.ToArray();

				//登录后打开已加载的分支
				try
				{
					// For example, if child "a@x" shows "Li" and the server now sends "Li Wei", a
					// new node is built and inserted at the old node's index. Its position is
					// kept, and unchanged children keep their current status image.
					var updateNodes = varEntitys.Where(c => selectNode.Nodes.ContainsKey(c.jid))
						.Where(c => selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == c.jid) != null)
						.Where(c => selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == c.jid).Text != c.name)
						.Select(c => new EmployeeTreeNode(c.jid, c.name, "Employee")
						{
							Name = c.jid,
							Tag = new UserInfo(c),
							Text = c.name,
							ImageIndex = c.sex == "女" ? 5 : 4,
							SelectedImageIndex = c.sex == "女" ? 5 : 4,
						})
						.ToArray();

					if (updateNodes != null && updateNodes.Length > 0)
					{
						foreach (var newNode in updateNodes)
						{
							var oldNode = selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == newNode.Name);
							if (oldNode != null && oldNode.Text != newNode.Text)
							{
								var index = selectNode.Nodes.IndexOfKey(oldNode.Name);
								if (index != -1)
								{
									selectNode.Nodes.RemoveAt(index);
									selectNode.Nodes.Insert(index, newNode);
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					// A failure in the rename pass is only logged, and the new nodes below are
					// still added.
					Loger.Error("AddRangeNode-UserInfoDTO", e);
                }

                selectNode.Nodes.AddRange(addNodes);
			}
			else
			{
				DepartmentDTO[] varEntitys = (DepartmentDTO[])obj;
				
				//第一次加载
				TreeNode[] addNodes = varEntitys.Where(c => c.deptId!=selectNode.Name)
													.Where(c => !selectNode.Nodes.ContainsKey(c.deptId))
													.Select(c => new TreeNode()
													{
														Name = c.deptId,
														Tag = c,
                                                        Text = c.deptDisplay,
                                                        ToolTipText = ToolTipTextstr(selectNode.Level, _departmentTip.GetOrAdd(c.deptId, c.deptDisplay)),
														ImageIndex = 0,
													})
													.ToArray();

				//登录后打开已加载的分支
				try
				{
					var updateNodes = varEntitys.Where(c => c.deptId != selectNode.Name)
						.Where(c => selectNode.Nodes.ContainsKey(c.deptId))
						.Where(c => selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == c.deptId) != null)
						.Where(c => selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == c.deptId).Text != c.deptDisplay)
						.Select(c => new TreeNode()
						{
							Name = c.deptId,
							Tag = c,
                            Text = c.deptDisplay,
                            ToolTipText = ToolTipTextstr(selectNode.Level, _departmentTip.GetOrAdd(c.deptId, c.deptDisplay)),
							ImageIndex = 0,
						})
						.ToArray();
					if (updateNodes != null && updateNodes.Length > 0)
					{
						foreach (var newNode in updateNodes)
						{
							var oldNode = selectNode.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Name == newNode.Name);
							if (oldNode != null && oldNode.Text != newNode.Text)
							{
								var index = selectNode.Nodes.IndexOfKey(oldNode.Name);
								if (index!=-1)
								{
									selectNode.Nodes.RemoveAt(index);
									selectNode.Nodes.Insert(index, newNode);
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					Loger.Error("AddRangeNode-DepartmentDTO", e);
                }

                selectNode.Nodes.AddRange(addNodes);
				// Only the department batch sets the open image and expands the node.
				selectNode.ImageIndex = 1;
				selectNode.Expand();
			}

			//打开加载的节点选中放置到可见
			if (selectNode.Nodes != null && selectNode.Nodes.Count > 0)
			{
				// EnsureVisible also expands every ancestor of the first child, so a branch with
				// only employees still opens here.
				selectNode.Nodes[0].EnsureVisible();
			}
			// Runs after every batch, so one LoadNode call starts two status refreshes.
			this.GetStatusOfEmployee(selectNode);
		}

        private void GetStatusOfEmployee(TreeNode pTreeNode)
        {
            // A background thread, so a status refresh still running does not keep the process
            // alive.
            Thread getStatusThread = new Thread(this.DoGetStatusAsync);
            getStatusThread.IsBackground = true;
            getStatusThread.Name = "GetStatusThread";
            getStatusThread.Priority = ThreadPriority.Normal;
            getStatusThread.Start(pTreeNode);
        }

        private void DoGetStatusAsync(object pTreeNode)
        {
            TreeNode treeNode = pTreeNode as TreeNode;
            if (treeNode != null)
            {
                // Walks only the direct children of the node, off the UI thread, and calls
                // GetStatus on those whose type is exactly EmployeeTreeNode.
                foreach (TreeNode item in treeNode.Nodes)
                {
                    if (item != null && typeof(EmployeeTreeNode) == item.GetType())
                    {
                        (item as EmployeeTreeNode).GetStatus();
                    }
                }
            }
        }

        /// <summary>
        /// 部门名称过长截断显示
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="depName"></param>
        /// <returns></returns>
        private string GetDisplayDepName(TreeNode treeNode, string depName)
        {
            // Truncates a name to a pixel budget of 220 minus 20 per ancestor, so a node with two
            // ancestors gets 180. Once the budget falls below 0, the name is returned unchanged.
            // Each pass measures the prefix built so far, before adding the next character, in a
            // fixed 11-point font. The first prefix wider than the budget gets "..." appended. If
            // no prefix exceeds it, the whole name is returned.
            string strDepart = depName;
            if (treeNode != null)
            {
                int nodeLevel = 220;
                Graphics g = treeNode.TreeView.CreateGraphics();
                Font ft = new Font("宋体", 11);
                SizeF sfString;
                TreeNode node = treeNode.Parent;
                while (node != null)
                {
                    node = node.Parent;
                    nodeLevel -= 20;
                }

                if (nodeLevel < 0)
                {
                    return strDepart;
                }
                StringBuilder sbDepart = new StringBuilder();
                for (int i = 0; i < depName.Length; i++)
                {
                    sfString = g.MeasureString(sbDepart.ToString(), ft);
                    if (sfString.Width > nodeLevel)
                    {
                        sbDepart.Append("...");
                        strDepart = sbDepart.ToString();
                        break;
                    }
                    else
                    {
                        sbDepart.Append(depName[i]);
                    }
                }
            }
            return strDepart;
        }
    }
}
