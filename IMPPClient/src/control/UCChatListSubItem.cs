using com.vision.smack;
using IMPP.Client.Controls;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.control
{
    public class UCChatListSubItem : ChatListSubItem
    {
        private MonitoredObject mMonitorObject;
        private DeptUserStatusChangedHandler mStatusHandler;
        /// <summary>
        /// The subscription reaches this item only through a weak reference, so the monitored
        /// object does not keep it alive.
        /// </summary>
        public UCChatListSubItem(MonitoredObject fMonitoredObject)
        {
            mMonitorObject = fMonitoredObject;
            System.WeakReference weakSelf = new System.WeakReference(this);
            mStatusHandler = delegate(string status)
            {
                UCChatListSubItem item = weakSelf.Target as UCChatListSubItem;
                if (item != null)
                    item.mMonitorObject_OnStatusChanged(status);
            };
            this.mMonitorObject.OnStatusChanged += mStatusHandler;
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
        /// Unsubscribing in a finalizer only runs once nothing references this item; the event
        /// subscription holds it only weakly.
        /// </summary>
        ~UCChatListSubItem()
        {
            mMonitorObject.OnStatusChanged -= mStatusHandler;
        }
    }
}
