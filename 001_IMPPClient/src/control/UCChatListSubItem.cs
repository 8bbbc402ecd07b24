using com.vision.smack;
using IMPP.Client.Controls;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.control
{
    public class UCChatListSubItem : ChatListSubItem
    {
        private MonitoredObject mMonitorObject;
        /// <summary>
        /// The subscription ties this item's lifetime to the monitored object, which holds a
        /// reference to it through the event.
        /// </summary>
        public UCChatListSubItem(MonitoredObject fMonitoredObject)
        {
            mMonitorObject = fMonitoredObject;
            this.mMonitorObject.OnStatusChanged += new DeptUserStatusChangedHandler(mMonitorObject_OnStatusChanged);
        }

        void mMonitorObject_OnStatusChanged(string status)
        {
            if (OwnerListItem == null)
                return;

            // Status changes are forwarded only when the owning list box is exactly a recent chat
            // list; other list types ignore them.
            if (typeof(UCRecentChat) == OwnerListItem.OwnerChatListBox.GetType())
            {
                (OwnerListItem.OwnerChatListBox as UCRecentChat).fMonitoredObject_OnStatusChanged(mMonitorObject, status);
            }
        }

        /// <summary>
        /// Unsubscribing in a finalizer only runs once nothing references this item, and the event
        /// subscription itself keeps it referenced while the monitored object is alive.
        /// </summary>
        ~UCChatListSubItem()
        {
            mMonitorObject.OnStatusChanged -= new DeptUserStatusChangedHandler(mMonitorObject_OnStatusChanged);
        }
    }
}
