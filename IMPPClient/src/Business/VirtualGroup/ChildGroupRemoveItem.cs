/*
 * Builds a context-menu item for a child group listed under its parent group. The constructor
 * checks whether the signed-in user is owner or admin of the parent and labels the item either to
 * delete the child group or to leave the parent. A click asks for confirmation, then a
 * BackgroundWorker posts the request to the group-relation HTTP service. The completion handler
 * warns when the call did not report success. The admin flag set once in the constructor decides
 * the dialog text, the operateType sent and the failure text.
 */
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.VirtualGroup
{
    /// <summary>
    /// 子群移除菜单项
    /// 如果当前用户有父群的管理权限，则为移除子群的菜单：“删除子群”。
    /// 如果当前用户无父群的管理权限，则为退出父群的菜单：“退出父群”。 
    /// </summary>
    public class ChildGroupRemoveItem : ToolStripMenuItem
    {
        private ChatRoom _parentChatRoom;
        private ChatRoom _childChatRoom;
        /// <summary>
        /// True when the current user's occupant entry in the parent room has owner or admin
        /// affiliation; stays false if the user is not found among the occupants.
        /// </summary>
        private bool _hasParentChatRoomAdminAuth;

        /// <summary>移除子群操作接口传入参数</summary>
        private const string _removeOperateType = "remove";
        /// <summary>退出父群操作接口传入参数</summary>
        private const string _exitOperateType = "leave";

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Both prompts are built and the admin flag picks one; an empty room name falls back
            // to a generic question without the quoted name.
            string message = string.IsNullOrEmpty(_childChatRoom.Name) ?
                "确定要移除子群吗？ " : "确定要移除子群“" + _childChatRoom.Name + "”吗？ ";
            string message2 = string.IsNullOrEmpty(_parentChatRoom.Name) ?
                "确定要退出父群吗？ " : "确定要退出父群“" + _parentChatRoom.Name + "”吗？ ";
            
            if (MessageBoxEx.Show(_hasParentChatRoomAdminAuth ? message : message2,
                "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            //开启子线程
            BackgroundWorker removeChildGroupWorker = new BackgroundWorker();
            //注册事件
            removeChildGroupWorker.DoWork += RemoveChildGroupWorker_DoWork;
            removeChildGroupWorker.RunWorkerCompleted += RemoveChildGroupWorker_RunWorkerCompleted;
            //执行异步方法
            removeChildGroupWorker.RunWorkerAsync();
        }

        #region 后台线程操作:移除子群
        /// <summary>
        /// 后台操作接口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveChildGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var httpAddress = WorkGroupManageHttp.Address;
                var httpItemUrl = string.Format("{0}/ifim/muc/groupRelation/deleteChildGroups", httpAddress);
                var parentGroupJid = _parentChatRoom.ChatRoomJid.getBareJid();
                var parentGroupName = _parentChatRoom.Name;
                // A JSON array holding this one child group; only the name is JSON-escaped, and
                // the whole array is URL-encoded again below as a form value.
                var childGroups = "[{\"childGroupJid\":\"" + _childChatRoom.ChatRoomJid.getBareJid() + "\",\"childGroupName\":\"" + utils.JSON.Escape(_childChatRoom.Name) + "\"}]";
                // Full JID of the operator: the user's bare JID plus the connection resource, such
                // as user@host/resource.
                var operatorJid = IMPPManager.Instance.UserInfo.Jid + "/" + IMPPManager.Instance.Connection.Resource;
                var operateType = _hasParentChatRoomAdminAuth ? _removeOperateType : _exitOperateType;
                // A null parent JID or name becomes an empty string before encoding; operateType
                // is inserted as is and is always one of the two constants above.
                string postData = string.Format("parentGroupJid={0}&parentGroupName={1}&childGroups={2}&operatorJid={3}&operateType={4}",
                    Uri.EscapeDataString(parentGroupJid ?? string.Empty), Uri.EscapeDataString(parentGroupName ?? string.Empty),
                    Uri.EscapeDataString(childGroups), Uri.EscapeDataString(operatorJid), operateType);
                //创建请求
                HttpItem httpItem = ServiceManager.GetHttpItem(httpItemUrl, "POST", postData);
                //获取HTML数据
                HttpResult httpResult = new HttpHelper().GetHtml(httpItem);
                var result = Json.DynamicParse(httpResult.Html);

                // Success only when the parsed reply's data.result equals "success"; any other
                // reply sets false and logs the raw body.
                if (result != null && result.data.result == "success")
                {
                    e.Result = true;
                }
                else
                {
                    Loger.Info(operateType + "子群接口访问失败：" + httpResult.Html);
                    e.Result = false;
                }
            }
            catch (Exception ex)
            {
                // e.Result stays null here, which the completion handler treats the same as false,
                // so an exception still ends in the failure dialog.
                Loger.Error("RemoveChildGroupWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// 操作完成后的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveChildGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A non-bool result counts as failure; nothing is shown on success.
            if (!(e.Result is bool ? (bool)e.Result : false))
            {
                MessageBoxEx.Show(_hasParentChatRoomAdminAuth ? "移除子群失败！" : "退出父群失败！",
                     "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="parent">父群</param>
        /// <param name="child">子群</param>
        public ChildGroupRemoveItem(ChatRoom parent, ChatRoom child)
        {
            _parentChatRoom = parent;
            _childChatRoom = child;

            //因为下面处理的时候会改变集合本身的情况
            Occupant[] arOccupant = new Occupant[_parentChatRoom.Occupants.Count];
            _parentChatRoom.Occupants.Values.CopyTo(arOccupant,0);
            foreach(var pm in arOccupant)
            {
                // Only bare JIDs are compared, so the occupant's resource is ignored; the loop
                // stops at the first owner or admin match.
                if(new Jid(pm.Jid).getBareJid() == IMPPManager.Instance.UserInfo.Jid)
                {
                    if( "owner" == pm.Affiliation|| "admin" == pm.Affiliation)
                    {
                        _hasParentChatRoomAdminAuth = true;
                        break;
                    }
                }
            }

            if (_hasParentChatRoomAdminAuth)
            {
                this.Text = "删除子群";
            }
            else
            {
                this.Text = "退出父群";
            }
        }
        #endregion
    }
}
