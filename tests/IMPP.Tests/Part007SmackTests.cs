using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.status;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// 007 (com.vision.smack) through its own SmarkManager/XMPPConnection, over stubs/Sharp.Xmpp, against the
    /// stand-in server (users and the work group "All Staff" of its data file).
    /// </summary>
    [Collection("StubServer")]
    public class Part007SmackTests
    {
        private const string Room = "reserved10001@conference.im.local";
        private readonly StubServerFixture _server;

        public Part007SmackTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        /// <summary>Builds the managers on a new connection and logs the user in, as frmLogin does (the stand-in takes the password as the token).</summary>
        private Smack Login(string user, string token, string resource = "pc", string expected = "认证成功")
        {
            Smack smack = new Smack();
            smack.Init();
            XMPPConnection con = smack.Connection;
            con.UpdateToken = () => new AuthenticationResult { access_token = token, userId = user };
            con.OnRaiseUpdateToken();
            Assert.True(con.Connect("127.0.0.1", _server.Server.XmppPort));
            Assert.Equal(expected, con.LoginVerify(resource, "在线", false));
            return smack;
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        [Fact]
        public void TwoUsersLogInSeeRosterPresenceAndExchangeChatAndGroupMessages()
        {
            Smack alice = Login("alice", "alice123");
            Smack bob = Login("bob", "bob123");
            try
            {
                Assert.Equal("bob@im.local/pc", bob.Connection.Jid.ToString());

                // roster fetch (an IQ answered through a PacketCollector); a contact bob no longer follows ("from") is left out
                MyRoster contact = bob.RosterManager.getRoster().Single(r => r.Jid.getBareJid() == "alice@im.local");
                Assert.Equal("Development", contact.Groups[0]);
                bob.RosterManager.UnSubscribe("carol@im.local");
                Assert.DoesNotContain(bob.RosterManager.getRoster(), r => r.Jid.getBareJid() == "carol@im.local");

                // alice's presence reaches bob's status cache
                bob.PresenceManager.sendPresence(new Presence(null, null, null, null, "chat", "在线", null));
                alice.PresenceManager.sendPresence(new Presence(null, null, null, null, "dnd", "请勿打扰", null));
                WaitFor(() => StatusCachePool.GetInstance().GetStatus("alice@im.local").Status == "请勿打扰");

                // one-to-one message, parsed by PacketUtils into the XmppMessage the chat window gets; the sender gets the server receipt
                BlockingCollection<XmppMessage> aliceGot = new BlockingCollection<XmppMessage>();
                ((P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local")).OnMessageProcessing += m => aliceGot.Add(m);
                P2PChat bobChat = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                BlockingCollection<string> receipts = new BlockingCollection<string>();
                bobChat.SendMsgReceipt += (id, time) => receipts.Add(id);
                XmppMessage sent = bobChat.sendMessage("greeting", "hello alice", true);
                XmppMessage got;
                Assert.True(aliceGot.TryTake(out got, 10000));
                Assert.Equal(typeof(XmppMessage), got.GetType());
                Assert.Equal(sent.id, got.id);
                Assert.Equal("bob@im.local/pc", got.from);
                Assert.Equal("hello alice", got.body.text);
                Assert.Equal("greeting", got.subject);
                Assert.True(got.IsReceipt);
                string receipt;
                Assert.True(receipts.TryTake(out receipt, 10000));
                Assert.Equal(sent.id, receipt);

                // group message in a MUC room reaches the other member, not the sender's own window
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> aliceRoomGot = new BlockingCollection<XmppMessage>();
                BlockingCollection<XmppMessage> bobRoomGot = new BlockingCollection<XmppMessage>();
                aliceRoom.OnMessageProcessing += m => aliceRoomGot.Add(m);
                bobRoom.OnMessageProcessing += m => bobRoomGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                WaitFor(() => aliceRoom.Occupants.ContainsKey("bob@im.local"));
                bobRoom.sendMessage(null, "hello room");
                Assert.True(aliceRoomGot.TryTake(out got, 10000));
                Assert.Equal("groupchat", got.type);
                Assert.Equal(Room + "/bob@im.local/pc", got.from);
                Assert.Equal("hello room", got.body.text);
                Assert.False(bobRoomGot.TryTake(out got, 1000));

                // an IQ to the room answered through a PacketCollector
                Assert.Equal("All Staff", alice.DiscoManager.getDiscoInfo(Room).Identity1.Name);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ChatToAnOfflineUser_IsDeliveredAsOfflineMessageAtItsLogin()
        {
            Smack carol = Login("carol", "carol123");
            Smack dave = null;
            try
            {
                XmppMessage sent = ((P2PChat)carol.P2PChatManager.GetChat(carol.Connection, "dave@im.local")).sendMessage(null, "while you were out", true);
                Thread.Sleep(300);
                dave = Login("dave", "dave123");
                BlockingCollection<XmppMessage> daveGot = new BlockingCollection<XmppMessage>();
                ((P2PChat)dave.P2PChatManager.GetChat(dave.Connection, "carol@im.local")).OnMessageProcessing += m => daveGot.Add(m);
                dave.PresenceManager.sendPresence(new Presence(null, null, null, null, "chat", "在线", null));
                XmppMessage got;
                Assert.True(daveGot.TryTake(out got, 10000));
                Assert.Equal(sent.id, got.id);
                Assert.Equal("while you were out", got.body.text);
                Assert.True(got.IsOffLineMessage);
            }
            finally
            {
                carol.Connection.Close();
                if (dave != null) dave.Connection.Close();
            }
        }

        [Fact]
        public void CommandMessage_ReadsTheCommandFromAnObjectBody_AndTakesATextBodyAsIs()
        {
            var command = com.vision.smack.util.PacketUtils.paserCommand("<message from='bob@im.local/pc' id='c1' type='chat'><body>"
                + "{\"AppId\":\"cmdsender.app\",\"Title\":\"t\",\"Body\":{\"Command\":\"open\",\"Parameters\":{\"page\":\"2\"},\"CommandSender\":\"carol@im.local\"}}</body></message>");
            Assert.Equal("open", command.Command);
            Assert.Equal("2", (string)command.Parameters.page);
            Assert.Equal("carol@im.local", command.CommandSender);
            Assert.Contains("\"Command\":\"open\"", command.MessageBody);

            var notice = com.vision.smack.util.PacketUtils.paserCommand("<message from='bob@im.local/pc' id='c2' type='chat'><body>"
                + "{\"AppId\":\"app.systemmessage\",\"Title\":\"t\",\"Body\":\"a|b\"}</body></message>");
            Assert.Equal("a|b", notice.MessageBody);
            Assert.Null(notice.Command);
            Assert.Equal("bob@im.local/pc", notice.CommandSender);
        }

        [Fact]
        public void WrongPasswordFailsTheLogin()
        {
            Login("alice", "wrong", expected: "认证失败").Connection.Close();
        }

        [Fact]
        public void SameResourceBoundAgain_RaisesXmppConflict()
        {
            Smack first = Login("alice", "alice123", "conflict");
            ManualResetEventSlim conflict = new ManualResetEventSlim();
            first.Connection.XmppConflict += (s, e) => conflict.Set();
            Smack second = Login("alice", "alice123", "conflict");
            try
            {
                Assert.True(conflict.Wait(10000));
                Assert.True(first.Connection.IsClosing);
            }
            finally
            {
                first.Connection.Close();
                second.Connection.Close();
            }
        }
    }
}
