/*
 * Defines the eight kinds of multi-party audio/video message and the message packet that carries
 * one of them, together with its XML form. The constructor stores every field and clears the base
 * body. getChildElementXML writes a fixed fallback body, an ignoremobile marker and a multiav
 * element. Inside that element, each optional field appears only when it is non-empty, and the
 * member codes and JIDs are joined with commas. The manager dispatches on InviteMessageEvent, and
 * MultiAVMemberState.ParseMessage reads back the MebSt layout written here.
 */
using com.vision.smack.multiAVChat;
using com.vision.smack.packet;
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.MultiAVChat.MultiVideoChat
{
    /// <summary>
    /// Member names are written as text into the Invite element via Enum.GetName, so renaming a
    /// member changes the value sent over the wire.
    /// </summary>
    public enum MultiAVInviteMessageType
    {
        /// <summary>
        /// 发送多人音视频邀请人
        /// </summary>
        Invite,
        /// <summary>
        /// 来自邀请人接受邀请
        /// </summary>
        InviteAccept,
        /// <summary>
        /// 来自邀请人忽略邀请
        /// </summary>
        InviteIgnore,
        /// <summary>
        /// 来自邀请人退出多人音视频会话
        /// </summary>
        Exit,
        /// <summary>
        /// 来自邀请人成员状态变更
        /// </summary>
        MemberStateChange,
        /// <summary>
        /// 来自邀请人请求最新的会话状态
        /// </summary>
        Inquiry,
        /// <summary>
        /// 来自邀请人的通知（不带chatroomupdate节点，但需要推送到画面最中间）
        /// </summary>
        Notice,
        /// <summary>
        /// 来自邀请人的共享授权（不带chatroomupdate节点）
        /// </summary>
        Accredit
    }

    public class MultiAVInviteMessage:XmppMessage
    {
        /// <summary>
        /// chatRoomID is serialized as RID. function goes to the base constructor as its fourth
        /// argument.
        /// </summary>
        public MultiAVInviteMessage(String p_id, String p_from, String p_to, MultiAVInviteMessageType inviteMessageType,
            String url, String isTempChat, String isVideoChat, String workGroupID, String promoterJid, multiAVChat.MultiAVMemberState memberState, 
            String isAccessedChatRoom, String chatRoomID, String formName, String function)
            : base(p_id, p_from, p_to, function)
        {
            this._chatRoomID = chatRoomID;
            this._inviteMessageEvent = inviteMessageType;
            this._url = url;
            this._isTempChat = isTempChat;
            this._isVideoChat = isVideoChat;
            this._workGroupID = workGroupID;
            this._promoterJid = promoterJid;
            this._multiAVMemberState = memberState;
            this._isAccessedChatRoom = isAccessedChatRoom;
            this._frmName = formName;
            // The body is cleared here; the body text this packet carries is appended by
            // getChildElementXML instead.
            this.body = null;
        }

        private MultiAVInviteMessageType _inviteMessageEvent;
        private String _url;
        private String _isTempChat;
        private String _isVideoChat;
        private String _workGroupID;
        private String _promoterJid;
        /// <summary>
        /// Must not be null when serializing, because getChildElementXML reads its MemberState and
        /// Jid lists without checking.
        /// </summary>
        private multiAVChat.MultiAVMemberState _multiAVMemberState;
        private String _isAccessedChatRoom;
        private String _chatRoomID;
        private String _frmName;

        public MultiAVInviteMessageType InviteMessageEvent
        {
            get { return _inviteMessageEvent; }
            set { _inviteMessageEvent = value; }
        }

        public String Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public String IsTempChat
        {
            get { return _isTempChat; }
            set { _isTempChat = value; }
        }

        public String IsVideoChat
        {
            get { return _isVideoChat; }
            set { _isVideoChat = value; }
        }

        public String WorkGroupID
        {
            get { return _workGroupID; }
            set { _workGroupID = value; }
        }

        public String PromoterJid
        {
            get { return _promoterJid; }
            set { _promoterJid = value; }
        }

        public multiAVChat.MultiAVMemberState multiAVMemberState
        {
            get { return _multiAVMemberState; }
            set { _multiAVMemberState = value; }
        }

        public String IsAccessedChatRoom
        {
            get { return _isAccessedChatRoom; }
            set { _isAccessedChatRoom = value; }
        }

        public String ChatRoomID
        {
            get { return _chatRoomID; }
            set { _chatRoomID = value; }
        }

        public String FrmName
        {
            get { return _frmName; }
            set { _frmName = value; }
        }

        /// <summary>
        /// Elements are written in a fixed order: body, ignoremobile, then inside multiav the
        /// elements Invite, RID, Url, IsT, IsV, WgID, PId, MebSt, IsE and FrmN. Values are appended
        /// as they are.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder multiAVInvite = new StringBuilder();
            // A fixed fallback notice in the body, for receivers that do not read the multiav
            // element.
            multiAVInvite.Append("<body>版本过低无法接收多人音视频</body>");
            multiAVInvite.Append(@"<ignoremobile type='all'/>");
            multiAVInvite.Append(@"<multiav xmlns='http://jabber.org/protocol/multiav'>");
            multiAVInvite.Append("<Invite>");
            // For example, InviteAccept produces <Invite>InviteAccept</Invite>. For an undefined
            // value GetName returns null and Append adds nothing, leaving <Invite></Invite>.
            multiAVInvite.Append(Enum.GetName(typeof(MultiAVInviteMessageType), this._inviteMessageEvent));
            multiAVInvite.Append("</Invite>");
            // Null and empty strings leave their element out entirely, rather than writing it
            // empty.
            if (!string.IsNullOrEmpty(this._chatRoomID))
            {
                multiAVInvite.Append("<RID>");
                multiAVInvite.Append(this._chatRoomID);
                multiAVInvite.Append("</RID>");
            }
            if (!string.IsNullOrEmpty(this._url))
            {
                multiAVInvite.Append("<Url>");
                multiAVInvite.Append(this._url);
                multiAVInvite.Append("</Url>");
            }
            if (!string.IsNullOrEmpty(this._isTempChat))
            {
                multiAVInvite.Append("<IsT>");
                multiAVInvite.Append(this._isTempChat);
                multiAVInvite.Append("</IsT>");
            }
            if (!string.IsNullOrEmpty(this._isVideoChat))
            {
                multiAVInvite.Append("<IsV>");
                multiAVInvite.Append(this._isVideoChat);
                multiAVInvite.Append("</IsV>");
            }
            if (!string.IsNullOrEmpty(this._workGroupID))
            {
                multiAVInvite.Append("<WgID>");
                multiAVInvite.Append(this._workGroupID);
                multiAVInvite.Append("</WgID>");
            }
            if (!string.IsNullOrEmpty(this._promoterJid))
            {
                multiAVInvite.Append("<PId>");
                multiAVInvite.Append(this._promoterJid);
                multiAVInvite.Append("</PId>");
            }

            // MebSt is always written, even as <MebSt></MebSt> when both lists are empty.
            multiAVInvite.Append("<MebSt>");
            if (this._multiAVMemberState.MemberState.Count != 0)
            {
                multiAVInvite.Append("<St>");
                string memberState = "";
                // An int always has non-empty text, so every code is joined. For example, [1,3]
                // builds ",1,3".
                foreach (int num in this._multiAVMemberState.MemberState)
                {
                    if (!string.IsNullOrEmpty(num.ToString()))
                    {
                        memberState = memberState + "," + num;
                    }
                }
                // The Count check above guarantees at least one leading comma to strip, so ",1,3"
                // becomes "1,3".
                memberState = memberState.Substring(1);
                multiAVInvite.Append(memberState);
                multiAVInvite.Append("</St>");
            }
            if (this._multiAVMemberState.Jid.Count != 0)
            {
                multiAVInvite.Append("<Jid>");
                string memberJid = "";
                // Empty or null JIDs are skipped. For example, ["a","","b"] gives ",a,b" and then
                // "a,b".
                foreach (string str in this._multiAVMemberState.Jid)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        memberJid = memberJid + "," + str;
                    }
                }
                // If every JID was empty, nothing was appended; the check skips Substring and the
                // result is <Jid></Jid>.
                if (memberJid.Length > 0)
                {
                    memberJid = memberJid.Substring(1);
                }
                multiAVInvite.Append(memberJid);
                multiAVInvite.Append("</Jid>");
            }
            multiAVInvite.Append("</MebSt>");

            // The manager defaults this to "false", so IsE is normally present.
            if (!string.IsNullOrEmpty(this._isAccessedChatRoom))
            {
                multiAVInvite.Append("<IsE>");
                multiAVInvite.Append(this._isAccessedChatRoom);
                multiAVInvite.Append("</IsE>");
            }
            if (!string.IsNullOrEmpty(this._frmName))
            {
                multiAVInvite.Append("<FrmN>");
                multiAVInvite.Append(this._frmName);
                multiAVInvite.Append("</FrmN>");
            }
            multiAVInvite.Append("</multiav>");
            return multiAVInvite.ToString();
        }
    }
}
