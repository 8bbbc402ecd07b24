using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.status;
using Xunit;

using static IMPP.Tests.StubServerFixture;

namespace IMPP.Tests
{
    /// <summary>
    /// com.vision.smack through its own SmarkManager/XMPPConnection, over stubs/Sharp.Xmpp, against the
    /// stand-in server (users and the work group "All Staff" of its data file).
    /// </summary>
    [Collection("StubServer")]
    public class SmackTests
    {
        private const string Room = "reserved10001@conference.im.local";
        private readonly StubServerFixture _server;

        public SmackTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        /// <summary>Builds the managers on a new connection and logs the user in, as frmLogin does (the stand-in takes the password as the token).</summary>
        private Smack Login(string user, string token, string resource = "pc", string expected = "认证成功")
        {
            return _server.Login<Smack>(user, token, resource, expected);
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

                // alice's presence reaches bob's status cache, as the show code the client draws its icons by
                Online(bob);
                alice.PresenceManager.sendPresence(new Presence(null, null, null, null, "dnd", "请勿打扰", null));
                WaitFor(() => StatusCachePool.GetInstance().GetStatus("alice@im.local").Status == "dnd");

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
                Online(dave);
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
        public void AChatTextWithXmlCharacters_ArrivesAsTyped()
        {
            Smack alice = Login("alice", "alice123");
            Smack bob = Login("bob", "bob123");
            try
            {
                BlockingCollection<XmppMessage> bobGot = new BlockingCollection<XmppMessage>();
                ((P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local")).OnMessageProcessing += m => bobGot.Add(m);
                Online(bob);
                // as the chat window sends its text (frmP2PChat: CreateXmppMessage, then SendXmppMessage)
                P2PChat chat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
                string typed = "a \"quoted\" & b <c> it's 5>3 http://example.test/a?x=1&y=2";
                chat.SendXmppMessage(chat.CreateXmppMessage(null, typed, false, null));
                XmppMessage got;
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal(typed, got.body.text);
                // a file message, as UC_FileSend sends it once the file is uploaded
                string file = "OFFLINE_FILE_TRANSFER;fid;a&b <c>.txt;17";
                chat.sendFileMessage(file, FileTransferType.Upload, "fid", false, XmppMessageType.FileTransfer);
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal(file, got.body.text);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void AGroupReplyQuotingTextWithXmlCharacters_ReachesTheRoom()
        {
            Smack alice = Login("alice", "alice123");
            Smack bob = Login("bob", "bob123");
            try
            {
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> bobRoomGot = new BlockingCollection<XmppMessage>();
                bobRoom.OnMessageProcessing += m => bobRoomGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                WaitFor(() => aliceRoom.Occupants.ContainsKey("bob@im.local"));
                // as frmChatRoom sends a reply: the quoted message's stored text (as typed) goes into the origin
                XmppMessage.ralderia reply = new XmppMessage.ralderia { xmlns = "ralderia.im", type = "10", btype = "000001", sessionid = "q1",
                    origin = new XmppMessage.Origin { from = "bob@im.local", nick = "Bob", id = "q1", type = "10", originbody = "a<b & c>d" } };
                aliceRoom.SendXmppMessage(aliceRoom.CreateXmppMessage(null, "ok", false, null, reply));
                XmppMessage got;
                Assert.True(bobRoomGot.TryTake(out got, 10000));
                Assert.Equal("a<b & c>d", Assert.IsType<ReplyMessage>(got).Entity.ralderia.origin.originbody);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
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

        [Fact]
        public void Login_AsksTheLastActivityAndTheServerTime()
        {
            IMPP.Helper.Utils.UtilsDateTime.OpenfireTimeSpan = TimeSpan.FromHours(5);
            Smack alice = Login("alice", "alice123", "lastcheck");
            try
            {
                Assert.NotNull(alice.Connection.LastActivityTime);
                Assert.True(Math.Abs(IMPP.Helper.Utils.UtilsDateTime.OpenfireTimeSpan.TotalMinutes) < 1);
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void ClosingTheConnection_ShowsTheUserOfflineToContacts()
        {
            Smack dave = Login("dave", "dave123", "watch");
            Smack alice = Login("alice", "alice123", "leaving");
            try
            {
                // one after the other: the server has dave's presence before alice's (so it sends him hers), and alice's own
                // connection has handled the echo of her presence before she leaves (in this process the two share the
                // status cache: a late echo would put her resource back after dave saw her go)
                Online(dave);
                Online(alice);
                WaitFor(() => StatusCachePool.GetInstance().GetStatus("alice@im.local").ValidResource.Contains("leaving"));
                alice.Connection.Close();
                WaitFor(() => !StatusCachePool.GetInstance().GetStatus("alice@im.local").ValidResource.Contains("leaving"));
            }
            finally
            {
                dave.Connection.Close();
            }
        }

        [Fact]
        public void AddingAFriend_SubscribeAndTheAcceptGiveBothSidesTheContact()
        {
            Smack carol = Login("carol", "carol123", "add");
            Smack dave = Login("dave", "dave123", "add");
            try
            {
                carol.RosterManager.getRoster();
                carol.RosterManager.UnSubscribe("dave@im.local");
                Assert.DoesNotContain(carol.RosterManager.getRoster(), r => r.Jid.getBareJid() == "dave@im.local");

                BlockingCollection<MyRoster> added = new BlockingCollection<MyRoster>();
                carol.RosterManager.RosterAdded += r => added.Add(r);
                BlockingCollection<Presence> asked = new BlockingCollection<Presence>();
                dave.RosterManager.SubscribeRequest += p => asked.Add(p);
                Online(dave);
                carol.RosterManager.addContact(new Contact("dave@im.local", null, "Friends"), true);

                MyRoster roster;
                Assert.True(added.TryTake(out roster, 10000));
                Assert.Equal("dave@im.local", roster.Jid.getBareJid());
                Presence request;
                Assert.True(asked.TryTake(out request, 10000));
                Assert.Equal("carol@im.local", new Jid(request.from).getBareJid());

                dave.RosterManager.AcceptSubscribe(request.from, null, null);
                WaitFor(() => carol.RosterManager.getRoster().Any(r => r.Jid.getBareJid() == "dave@im.local" && r.Subscription == "both" && r.Groups.Contains("Friends")));
            }
            finally
            {
                carol.Connection.Close();
                dave.Connection.Close();
            }
        }

        [Fact]
        public void ARemark_IsPushedBackAsTheContactsNick()
        {
            Smack alice = Login("alice", "alice123", "remark");
            try
            {
                MyRoster bobEntry = alice.RosterManager.getRoster().Single(r => r.Jid.getBareJid() == "bob@im.local");
                BlockingCollection<string> nicks = new BlockingCollection<string>();
                bobEntry.NickChanged += r => nicks.Add(r.Nick);
                alice.RosterManager.UpdateRosterRemarks(new Contact("bob@im.local", "Bobby", null), "Development");
                string nick;
                Assert.True(nicks.TryTake(out nick, 10000));
                Assert.Equal("#anmerkung#Bobby", nick);
                Assert.Equal("#anmerkung#Bobby", alice.RosterManager.getRoster().Single(r => r.Jid.getBareJid() == "bob@im.local").Nick);
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AGroupJoinApplication_ReachesTheOwnerWithItsEventAndFields()
        {
            Smack carol = Login("carol", "carol123", "apply");
            Smack alice = Login("alice", "alice123", "apply");
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                alice.P2PChatManager.GetChat(alice.Connection, "carol@im.local").OnMessageProcessing += m => got.Add(m);
                Online(alice);
                ContactValidation request = new ContactValidation(Guid.NewGuid().ToString(), carol.Connection.Jid.ToString(), "alice@im.local", "chat")
                {
                    body = new XmppMessage.Body("Carol申请加入Project X"),
                    ValidationEvent = ContactValidationEvent.REQUEST,
                    Information = "let me in",
                    Sessionid = "s-1",
                    SenderName = "Carol",
                    SendTime = "2026-01-02 03:04:05"
                };
                carol.Connection.send(request.toXML());
                XmppMessage message;
                Assert.True(got.TryTake(out message, 10000));
                ContactValidation received = Assert.IsType<ContactValidation>(message);
                Assert.Equal(ContactValidationEvent.REQUEST, received.ValidationEvent);
                Assert.Equal("let me in", received.Information);
                Assert.Equal("s-1", received.Sessionid);
                Assert.Equal("Carol", received.SenderName);
                Assert.Equal("2026-01-02 03:04:05", received.SendTime);
                Assert.Equal("Carol申请加入Project X", received.body.text);
            }
            finally
            {
                carol.Connection.Close();
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AWorkGroupInvitation_ReachesTheMemberWithItsGroupName()
        {
            Smack alice = Login("alice", "alice123", "wgname");
            Smack bob = Login("bob", "bob123", "wgname");
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local").OnMessageProcessing += m => got.Add(m);
                Online(bob);
                com.vision.smack.muc.packet.WorkGroupEventNotity invite = new com.vision.smack.muc.packet.WorkGroupEventNotity(Guid.NewGuid().ToString(),
                    alice.Connection.Jid.ToString(), "bob@im.local", "chat", com.vision.smack.muc.packet.SystemMessageType.Invite)
                {
                    body = new XmppMessage.Body("Alice邀请您加入工作组Project X"),
                    Sessionid = "s-2",
                    Target = "projectx@conference.im.local",
                    GroupName = "Project X"
                };
                alice.Connection.send(invite.toXML());
                XmppMessage message;
                Assert.True(got.TryTake(out message, 10000));
                com.vision.smack.muc.packet.WorkGroupEventNotity received = Assert.IsType<com.vision.smack.muc.packet.WorkGroupEventNotity>(message);
                Assert.Equal("s-2", received.Sessionid);
                Assert.Equal("Project X", received.GroupName);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ANotice_ArrivesWithItsText_AndASystemNoticeWithTheTextForThisUser()
        {
            Smack alice = Login("alice", "alice123", "notify");
            Smack bob = Login("bob", "bob123", "notify");
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local").OnMessageProcessing += m => got.Add(m);
                Online(alice);
                foreach (string[] notice in new[] { new[] { "1004", "meeting at 3", "meeting at 3" },
                    new[] { "5001", "{\"all\":\"to everyone\",\"other\":{\"alice@im.local\":\"to alice\"}}", "to alice" } })
                {
                    XmppMessage sent = new XmppMessage(Guid.NewGuid().ToString(), bob.Connection.Jid.ToString(), "alice@im.local", "chat");
                    sent.body = new XmppMessage.Body(notice[1]);
                    sent.Ralderia = new XmppMessage.ralderia { xmlns = "ralderia.im", type = notice[0] };
                    bob.Connection.send(sent.toXML());
                    XmppMessage message;
                    Assert.True(got.TryTake(out message, 10000), notice[0]);
                    Assert.Equal(notice[2], Assert.IsType<NotifyMessage>(message).body.text);
                }
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ADirectFileMessage_CarriesTheFilesGuidNameAndSize()
        {
            var file = new com.vision.smack.packet.TCPManage.TCPFileMessage("m-1", "bob@im.local/pc", "alice@im.local", "chat", "g-1", "plan.bin", 2048);
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.LoadXml(file.toXML());
            dynamic tcp = IMPP.Common.Json.Json.DynamicParse(xml.GetElementsByTagName("tcp")[0].InnerText);
            Assert.NotNull(tcp);
            Assert.Equal("g-1", (string)tcp.FileGuid);
            Assert.Equal("plan.bin", (string)tcp.FileName);
            Assert.Equal(2048L, (long)tcp.FileSize);
        }

        [Fact]
        public void AnError_WritesItsTypeInLowerCase()
        {
            Assert.StartsWith("<error code=\"403\" type=\"auth\">", new XMPPError(XMPPError.Condition.forbidden).toXML());
        }

        private class PongFilter : com.vision.smack.filter.IPacketFilter
        {
            public bool accept(Packet packet)
            {
                return packet.GetType() == typeof(IQ) && "result".Equals(packet.type) && "im.local".Equals(packet.from);
            }
        }

        [Fact]
        public void ThePingThread_SendsAPingTheServerAnswers()
        {
            Smack alice = Login("alice", "alice123", "pingloop");
            com.vision.smack.ping.PingThread ping = new com.vision.smack.ping.PingThread(alice.Connection);
            Exception failed = null;
            Thread loop = new Thread(() => { try { ping.Proccess(); } catch (Exception e) { failed = e; } }) { IsBackground = true };
            PacketCollector pongs = new PacketCollector(alice.Connection, new PongFilter(), 10000);
            try
            {
                loop.Start();
                Assert.NotNull(pongs.nextResult());
                Assert.Null(failed);
            }
            finally
            {
                ping.IsPing = false;
                loop.Abort();
                pongs.cancel();
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AReadReceipt_ReachesTheSendersChatWithTheMessageId()
        {
            Smack alice = Login("alice", "alice123", "rcpt");
            Smack bob = Login("bob", "bob123", "rcpt");
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local").OnMessageProcessing += m => got.Add(m);
                Online(alice);
                ReceiptMessage receipt = new ReceiptMessage(Guid.NewGuid().ToString(), "cmdsender", "alice@im.local", "chat", "m-42")
                {
                    body = new XmppMessage.Body("回执消息"),
                    ReceiptType = ReceiptMessage.ReceiptTypes.Normal,
                    ReceiptTime = "2026-01-02 03:04:05"
                };
                bob.Connection.send(receipt.toXML());
                XmppMessage message;
                Assert.True(got.TryTake(out message, 10000));
                ReceiptMessage received = Assert.IsType<ReceiptMessage>(message);
                Assert.Equal("m-42", received.MessageID);
                Assert.Equal(ReceiptMessage.ReceiptTypes.ReadMessage, received.ReceiptType);
                Assert.Equal("2026-01-02 03:04:05", received.ReceiptTime);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ABurnAfterReadMessage_GoesToTheBurnHandlerNotTheChatWindow()
        {
            Smack alice = Login("alice", "alice123", "burn");
            Smack bob = Login("bob", "bob123", "burn");
            try
            {
                P2PChat bobChat = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                BlockingCollection<XmppMessage> burned = new BlockingCollection<XmppMessage>();
                BlockingCollection<XmppMessage> shown = new BlockingCollection<XmppMessage>();
                bobChat.OnMsgReadBurnProcessing += m => burned.Add(m);
                bobChat.OnMessageProcessing += m => shown.Add(m);
                Online(bob);
                P2PChat aliceChat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
                ReadAfterBurnMessage sent = aliceChat.CreateReadAfterBurnMessage(null, "secret");
                aliceChat.SendXmppMessage(sent);
                XmppMessage message;
                Assert.True(burned.TryTake(out message, 10000));
                Assert.Equal(sent.id, message.id);
                Assert.Equal("secret", Assert.IsType<ReadAfterBurnMessage>(message).ReadBurnText);
                Assert.False(shown.TryTake(out message, 500));
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ARecall_ArrivesAsACommandWithTheRecalledMessageId()
        {
            Smack alice = Login("alice", "alice123", "recall");
            Smack bob = Login("bob", "bob123", "recall");
            try
            {
                BlockingCollection<com.vision.smack.commandCenter.CommandMessage> commands = new BlockingCollection<com.vision.smack.commandCenter.CommandMessage>();
                bob.CmdMsgManager.CommandArrived += c => commands.Add(c);
                Online(bob);
                MessageFetchBackCommand recall = new MessageFetchBackCommand(Guid.NewGuid().ToString(), alice.Connection.Jid.ToString(), "bob@im.local", "chat")
                {
                    body = new XmppMessage.Body("{\"AppId\":\"cmdsender@imserver108\",\"Title\":\"\",\"Body\":{\"command\":\"MESSAGEBACK\",\"args\":{\"Messageid\":\"m-7\"},\"commandSender\":\"alice@im.local\"},\"IsPlugin\":\"false\",\"nodify\":\"false\"}")
                };
                alice.Connection.send(recall.toXML());
                com.vision.smack.commandCenter.CommandMessage command;
                Assert.True(commands.TryTake(out command, 10000));
                Assert.Equal("cmdsender@imserver108", command.AppId);
                Assert.Equal("MESSAGEBACK", (string)IMPP.Common.Json.Json.DynamicParse(command.body.text).Body.command);
                Assert.Equal("alice@im.local", new Jid(command.from).getBareJid());
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        private class InviteListener : IMucInviteListener
        {
            public readonly BlockingCollection<string[]> Invites = new BlockingCollection<string[]>();

            /// <summary>Asked about the room before the invitation is recorded (as UCWorkGroup asks the room's name).</summary>
            public Func<string, string> Ask = room => null;

            public void proccessInvite(string p_chatroom_jid, string p_from_jid, string p_subject)
            {
                Invites.Add(new[] { p_chatroom_jid, p_from_jid, p_subject, Ask(p_chatroom_jid) });
            }
        }

        private string CreateGroup(string owner, string type, string name, params string[] members)
        {
            using (var web = new System.Net.WebClient())
            {
                web.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                string json = "{\"type\":\"" + type + "\",\"name\":\"" + name + "\",\"members\":[" + string.Join(",", members.Select(m => "{\"id\":\"" + m + "\"}")) + "]}";
                dynamic answer = IMPP.Common.Json.Json.DynamicParse(web.UploadString(_server.BaseUrl + "/ifim/group?user=" + owner, json));
                return (string)answer.data.id;
            }
        }

        [Fact]
        public void AMemberAddedToAGroup_IsInvitedIntoItsRoom()
        {
            Smack bob = Login("bob", "bob123", "invited");
            try
            {
                InviteListener listener = new InviteListener();
                bob.MucManager.addMucInviteListener(listener);
                Online(bob);
                string room = CreateGroup("alice", "discussion", "Lunch", "bob");
                string[] invite;
                Assert.True(listener.Invites.TryTake(out invite, 10000));
                Assert.Equal(room, invite[0]);
                Assert.Equal("alice@im.local", new Jid(invite[1]).getBareJid());
            }
            finally
            {
                bob.Connection.Close();
            }
        }

        [Fact]
        public void AnInvitationListener_GetsTheAnswerToWhatItAsksTheServer()
        {
            Smack bob = Login("bob", "bob123", "asking");
            try
            {
                InviteListener listener = new InviteListener();
                listener.Ask = room => bob.DiscoManager.getDiscoInfo(room)?.Identity1.Name;
                bob.MucManager.addMucInviteListener(listener);
                Online(bob);
                CreateGroup("alice", "reserved", "Project X", "bob");
                string[] invite;
                Assert.True(listener.Invites.TryTake(out invite, 10000));
                Assert.Equal("Project X", invite[3]);
            }
            finally
            {
                bob.Connection.Close();
            }
        }

        [Fact]
        public void CreatingAReservedRoom_AnnouncesTheNewRoom()
        {
            Smack alice = Login("alice", "alice123", "create");
            try
            {
                ChatRoom announced = null;
                alice.MucManager.NewChatRoomCreated += (room, show) => announced = room;
                string roomJid = "reserved_" + Guid.NewGuid() + "@conference.im.local/" + alice.Connection.Jid;
                ChatRoom created = alice.MucManager.createReservedChatRoom(roomJid, "Project X", "", 10000, true, false);
                Assert.NotNull(created);
                Assert.Same(created, announced);
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void RenamingAGroup_ChangesItsNameForTheOtherMembers()
        {
            Smack alice = Login("alice", "alice123", "rename");
            Smack bob = Login("bob", "bob123", "rename");
            try
            {
                string roomJid = CreateGroup("alice", "reserved", "Project X", "bob");
                ChatRoom bobRoom = bob.MucManager.GetGroup(bob.Connection, roomJid, "Project X", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<string> names = new BlockingCollection<string>();
                bob.MucManager.GroupNameChanged += (room, message) => names.Add(message.GroupName);
                Online(bob);
                alice.MucManager.GetGroup(alice.Connection, roomJid, "Project X", ChatRoom.CHATROOM_RESERVED).join(alice.Connection.Jid.getChatRoomNick(), 0);
                Assert.True(alice.MucManager.updateReservedChatRoom(roomJid + "/" + alice.Connection.Jid.getChatRoomNick(), "Project Y", "", 50));
                string name;
                Assert.True(names.TryTake(out name, 10000));
                Assert.Equal("Project Y", name);
                Assert.Equal("Project Y", bobRoom.Name);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void AGroupAuthNoticeToTheRoom_IsACommandNotARoomMessage()
        {
            Smack alice = Login("alice", "alice123", "auth");
            Smack bob = Login("bob", "bob123", "auth");
            try
            {
                BlockingCollection<com.vision.smack.commandCenter.CommandMessage> commands = new BlockingCollection<com.vision.smack.commandCenter.CommandMessage>();
                bob.CmdMsgManager.CommandArrived += c => commands.Add(c);
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> bobRoomGot = new BlockingCollection<XmppMessage>();
                bobRoom.OnMessageProcessing += m => bobRoomGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                WaitFor(() => aliceRoom.Occupants.ContainsKey("bob@im.local"));
                // as GroupAuthManager.SendAdministratorsNotify sends it
                XmppMessage notice = new XmppMessage(Guid.NewGuid().ToString(), alice.Connection.Jid.ToString(), Room, "groupchat");
                notice.body = new XmppMessage.Body("{\"AppId\":\"app.systemmessage\",\"Title\":\"groupAuth\",\"Body\":\"s-1|AskforAgree\"}");
                alice.Connection.send(notice.toXML());
                com.vision.smack.commandCenter.CommandMessage command;
                Assert.True(commands.TryTake(out command, 10000));
                Assert.Equal("groupAuth", command.Title);
                aliceRoom.sendMessage(null, "after");
                XmppMessage got;
                Assert.True(bobRoomGot.TryTake(out got, 10000));
                Assert.Equal("after", got.body.text);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        [Fact]
        public void ASystemNotice_ArrivesAsTheSystemMessageCommand()
        {
            Smack carol = Login("carol", "carol123", "notice");
            try
            {
                BlockingCollection<com.vision.smack.commandCenter.CommandMessage> commands = new BlockingCollection<com.vision.smack.commandCenter.CommandMessage>();
                carol.CmdMsgManager.CommandArrived += c => commands.Add(c);
                Online(carol);
                using (var web = new System.Net.WebClient())
                {
                    web.DownloadString(_server.BaseUrl + "/stub/notice?to=carol&title=message&body=" + Uri.EscapeDataString("系统维护"));
                }
                com.vision.smack.commandCenter.CommandMessage command;
                Assert.True(commands.TryTake(out command, 10000));
                Assert.Equal("app.systemmessage", command.AppId);
                Assert.Equal("message", command.Title);
                Assert.Equal("系统维护", command.MessageBody);
            }
            finally
            {
                carol.Connection.Close();
            }
        }

        [Fact]
        public void ReadingAChat_TellsTheSenderUpToWhichMessageItWasRead()
        {
            Smack alice = Login("alice", "alice123", "readup");
            Smack bob = Login("bob", "bob123", "readup");
            try
            {
                P2PChat aliceChat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
                BlockingCollection<string> stamps = new BlockingCollection<string>();
                BlockingCollection<string> readUpTo = new BlockingCollection<string>();
                aliceChat.SendMsgReceipt += (id, stamp) => stamps.Add(stamp);
                aliceChat.ContactMsgReaded += (stamp, type) => readUpTo.Add(stamp);
                BlockingCollection<XmppMessage> bobGot = new BlockingCollection<XmppMessage>();
                Chat bobChat = bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                bobChat.CurFormFocused = true; // bob's chat window is in front when the message comes
                bobChat.OnMessageProcessing += m => bobGot.Add(m);
                Online(alice);
                Online(bob);

                aliceChat.sendMessage(null, "did you read this?");
                string sentStamp;
                Assert.True(stamps.TryTake(out sentStamp, 10000));
                XmppMessage got;
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal(sentStamp, got.MsgVersion);

                // the window's receipt names the last of the chat's unread messages
                string lastUnread = bobChat.UnreadMsgList[bobChat.UnreadMsgList.Count - 1].MsgVersion;
                bob.Connection.send(new com.vision.smack.MessageCount.P2PMsgReadReceipt(Guid.NewGuid().ToString(), bob.Connection.Jid.ToString(), "alice@im.local", lastUnread).toXML());
                string read;
                Assert.True(readUpTo.TryTake(out read, 10000));
                Assert.Equal(sentStamp, read);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }
    }
}
