/*
 * Delegates through which the contacts tree reports node status changes, clicks and double-clicks
 * on a user, bulk node additions and node selection. The click handlers carry one UserInfo each.
 * Selection instead carries a list of RosterContactsArgs.
 */
using IMPP.Client.AudioChat.ui;
using IMPP.Client.Business.ReConnection;
using IMPP.Client.Business.ReConnection.Classes;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.control;
using IMPP.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
namespace IMPP.Client.Business.RosterContacts
{
    #region 好友目录
    /// <summary>
    /// 树节点状态更改回调
    /// </summary>
    /// <param name="pEmployeeTreeNode"></param>
    public delegate void StatusChangedUIDelegate(EmployeeTreeNode pEmployeeTreeNode, string pStatus);
    /// <summary>
    /// 双击发起默认沟通事件
    /// </summary> 
    public delegate void MouseDoubleClickSelectHandler(UserInfo selectNodeUserInfo);

    /// <summary>
    /// 单击选择事件
    /// </summary>
    /// <param name="selectNodeUserInfo"></param>
    public delegate void MouseClickSelectHandler(UserInfo selectNodeUserInfo);

    /// <summary>
    /// AddRange回调
    /// </summary>
    /// <param name="selectNode"></param>
    /// <param name="obj"></param>
    public delegate void AddRangeDelegate(TreeNode selectNode, object obj);

    /// <summary>
    /// The signature allows an empty list or one with several entries. List is a reference type, so
    /// changes a subscriber makes to it are seen by the code that raised the event.
    /// </summary>
    public delegate void SelectNodeHander(List<RosterContactsArgs> roster);
    #endregion
}
