using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// Area A2 of the client, the chat windows: what they send and take, through 007 (as the windows call it)
    /// against the stand-in server: a work-group message that mentions a member, and an application's card
    /// ("super message") with a button.
    /// </summary>
    [Collection("StubServer")]
    public class Part001ChatTests
    {
        private const string Room = "reserved10001@conference.im.local";
        private readonly StubServerFixture _server;

        public Part001ChatTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        private Smack Login(string user, string token, string resource)
        {
            Smack smack = new Smack();
            smack.Init();
            XMPPConnection con = smack.Connection;
            con.UpdateToken = () => new AuthenticationResult { access_token = token, userId = user };
            con.OnRaiseUpdateToken();
            Assert.True(con.Connect("127.0.0.1", _server.Server.XmppPort));
            Assert.Equal("认证成功", con.LoginVerify(resource, "在线", false));
            smack.PresenceManager.sendPresence(new Presence(null, null, null, null, "chat", "在线", null));
            return smack;
        }

        /// <summary>
        /// The group window sends the members picked in the @ list with the message (frmChatRoom's send); the
        /// mentioned member's window finds itself in the message's list (what makes its @ banner).
        /// </summary>
        [Fact]
        public void GroupMessage_CarriesItsMentionsToTheMentionedMember()
        {
            Smack alice = Login("alice", "alice123", "mention");
            Smack bob = Login("bob", "bob123", "mention");
            try
            {
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> bobGot = new BlockingCollection<XmppMessage>();
                bobRoom.OnMessageProcessing += m => bobGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!aliceRoom.Occupants.ContainsKey("bob@im.local") && DateTime.Now < end)
                {
                    Thread.Sleep(50);
                }

                XmppMessage message = new XmppMessage(Guid.NewGuid().ToString(), alice.Connection.Jid.ToString(), Room, "groupchat");
                message.body.text = "@Bob 请看一下#font#n=Arial;b=True;i=False;u=False;s=12;st=False;v=False;c=Red#/font#";
                message.AtControlList = new List<XmppMessage.ATModel> { new XmppMessage.ATModel("@Bob", "bob@im.local") };
                aliceRoom.SendXmppMessage(message);

                XmppMessage got;
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal(message.id, got.id);
                Assert.Equal(message.body.text, got.body.text);
                XmppMessage.ATModel at = Assert.Single(got.AtControlList);
                Assert.Equal("bob@im.local", at.Jid);
                Assert.Equal("@Bob", at.AtString);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>
        /// An application's card reaches the user's chat with the application as a card message (UCSuperMessage
        /// draws it), with its buttons and their call urls.
        /// </summary>
        [Fact]
        public void ApplicationCard_ArrivesAsSuperMessageWithItsButtons()
        {
            Smack bob = Login("bob", "bob123", "card");
            // the main window gives the status cache the user's connection (frmMain), where the card reads the user's jid
            com.vision.smack.status.StatusCachePool.GetInstance().Connection = bob.Connection;
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                ((P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "oa@im.local")).OnMessageProcessing += m => got.Add(m);
                string card = "{\"plugin\":{\"value\":\"审批\"},\"title\":{\"value\":\"请假申请\"},\"buttons\":[{\"value\":\"同意\",\"url\":\"leave/approve/7\"}]}";
                using (WebClient web = new WebClient())
                {
                    web.DownloadString(_server.BaseUrl + "/stub/supermessage?to=bob&app=oa&card=" + Uri.EscapeDataString(card));
                }

                XmppMessage message;
                Assert.True(got.TryTake(out message, 10000));
                SuperXmppMessage super = Assert.IsType<SuperXmppMessage>(message);
                Assert.Equal("请假申请", super.Entity.title.value);
                Assert.Equal("leave/approve/7", super.Entity.buttons.Single().url);
            }
            finally
            {
                bob.Connection.Close();
            }
        }
    }
}
