/*
 * Tracks group file messages in a list: the new-file flag stays raised while any message remains,
 * and falls once the list is cleared or every message is removed by id.
 */
using com.vision.smack.packet;
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    public class FileMessageFlagModel
    {
        private List<XmppMessage> GroupFileList = new List<XmppMessage>();
        public FileMessageFlagModel() { }

        public void AddFileMessage(XmppMessage message)
        {
            GroupFileList.Add(message);
        }
        public void ClearFileMessage()
        {
            GroupFileList.Clear();
        }
        public bool HasNewFileMessage()
        {
            return GroupFileList.Count > 0;
        }
        public void FetchBackFile(string fileID)
        {
            // Removes only the first message with a matching id; an unmatched id changes nothing.
            int nIndex = GroupFileList.FindIndex((XmppMessage p) => { return p.id == fileID; });
            if (nIndex >= 0)
            {
                GroupFileList.RemoveAt(nIndex);
            }
        }
    }
}
