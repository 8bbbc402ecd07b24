using com.vision.smack.muc.packet;

namespace com.vision.smack.muc
{
    /// <summary>聊天室成员进入/离开的监听器</summary>
    public interface IChatRoomJoinOrLeaveListener
    {
        void proccessJoin(PresenceMucResponse presence);

        void proccessLeave(PresenceMucResponse presence);
    }

    /// <summary>聊天室邀请的监听器</summary>
    public interface IMucInviteListener
    {
        void proccessInvite(string p_chatroom_jid, string p_from_jid, string p_subject);
    }

    /// <summary>在单独线程上通知一个监听器有成员进入。</summary>
    internal class ThreadJoinOrLeave
    {
        private readonly IChatRoomJoinOrLeaveListener _listener;
        private readonly PresenceMucResponse _presence;

        public ThreadJoinOrLeave(IChatRoomJoinOrLeaveListener p_listener, PresenceMucResponse p_presence)
        {
            _listener = p_listener;
            _presence = p_presence;
        }

        public void processJoin()
        {
            _listener.proccessJoin(_presence);
        }
    }
}
