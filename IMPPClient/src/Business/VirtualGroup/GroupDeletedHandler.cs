using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.VirtualGroup;

namespace IMPP.Client.Business.VirtualGroup
{
    /// <summary>
    /// 删除群发起的事件
    /// </summary>
    public delegate void GroupDeletedHandler(UC_Group sender,RosterContactsArgs rosterArgs);
}
