/*
 * Adds a "speech management" menu item that, when clicked, opens the speech-management window for
 * a child group within its parent group.
 */
using com.vision.smack.muc;
using System;
using System.Windows.Forms;

namespace IMPP.Client.Business.VirtualGroup
{
    /// <summary>
    /// 发言管理
    /// </summary>
    public class ChildGroupSpeechAuthItem : ToolStripMenuItem
    {
        private ChatRoom _parentChatRoom;
        private ChatRoom _childChatRoom;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // GetInstance takes the child room first, then the parent; the window is shown only
            // when it returns a form.
            var frm = frmSpeechManage.GetInstance(_childChatRoom, _parentChatRoom);
            if(frm!=null)
            {
                frm.Show();
            }
        }

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="parent">父群</param>
        /// <param name="child">子群</param>
        public ChildGroupSpeechAuthItem(ChatRoom parent, ChatRoom child)
        {
            Text = "发言管理";
            _parentChatRoom = parent;
            _childChatRoom = child;
        }
        #endregion
    }
}
