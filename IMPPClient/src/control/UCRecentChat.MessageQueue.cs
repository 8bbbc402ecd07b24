/*
 * Runs an endless consumer loop that takes queued recent-message models one at a time and adds
 * each as a recent contact, sleeping on a wait handle whenever the queue is empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using IMPP.Util;

namespace IMPP.Client.control
{
    /// <summary>
    /// 最近会话
    /// </summary>
    public partial class UCRecentChat : ChatListBox
    {
        public ChatListItem getChatListItem()
        {
            return thisChatItems;
        }

        public void UpdateRecentMessage()
        {
            // The loop never exits, so this method blocks whichever thread calls it.
            while (true)
            {
                if (_queue.Count < 1)
                {
                    // Sleeps until signalled, then resets the handle so the next empty check waits
                    // again.
                    _event.WaitOne();
                    _event.Reset();
                    continue;
                }

                RecentMessageModel model;

                // Dequeues under the queue's SyncRoot so the removal cannot interleave with other
                // code holding that lock.
                lock (_queue.SyncRoot)
                {
                    model = (RecentMessageModel)_queue.Dequeue();
                }
                // A null entry is skipped.
                if (model != null)
                {
                    AddLatelyContact(model.ChatObject, model.Message, model.SendorReceive);
                }
            }
        }
    }
}
