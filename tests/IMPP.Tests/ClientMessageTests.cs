using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageManage.WindowForm;
using IMPP.Client.Business.MessageReadBurned.Classes;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.control;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using ClientConfig = IMPP.Client.Config;
using BurnType = IMPP.Client.Business.MessageReadBurned.Classes.MessageType;
using IMPP.Common;
using IMPP.Model.ChatRecord;
using RalreRio;
using SELTEVIK.IMPP.DAL;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's message services: the receipt control's states (the client's UCReceiptControl), the
    /// message roaming that the roam settings window asks of IMessageWService (IMPP.Common's proxy) against the stand-in
    /// server, after the messages went between two users through com.vision.smack; the message manager's search and pages over
    /// the user's MsgLib.db (frmMsgView), the read-and-burn countdown (RTFMsgBurn) and the recall time limit
    /// (RichTextBoxContextMenu), with the client's own IMPPManager logged in as alice.
    /// </summary>
    [Collection("StubServer")]
    public class ClientMessageTests
    {
        private readonly StubServerFixture _server;

        public ClientMessageTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        private Smack Login(string user, string token)
        {
            return _server.Login<Smack>(user, token, "pc");
        }

        private static readonly MouseEventArgs Click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        [Fact]
        public void ReceiptControl_ReceiverSendsOnceAndGroupSenderCountsEachMemberOnce()
        {
            var sent = new List<string>();
            var receiver = new UCReceiptControl("m1", "alice@im.local") { ReceiptType = "chat" };
            receiver.SendReceiptClicked += (id, other, type, group, control) => sent.Add(id + " " + other + " " + type);
            receiver.SetState(UCReceiptControl.ReceiptControlState.ReceiverBefore, "");
            Assert.True(receiver.linkLabel1_LinkClicked(null, Click));
            Assert.Equal(new[] { "m1 alice@im.local chat" }, sent);
            // ReceiptProcessor disables the link while sending, then shows "sent": no second receipt either way
            receiver.SetSendReceiptLink(false);
            Assert.False(receiver.linkLabel1_LinkClicked(null, Click));
            receiver.SetSendReceiptLink(true);
            receiver.SetState(UCReceiptControl.ReceiptControlState.ReceiverAfter, "");
            Assert.False(receiver.linkLabel1_LinkClicked(null, Click));
            Assert.Single(sent);

            string detail = null;
            var sender = new UCReceiptControl("m2") { GroupJid = "reserved10001@conference.im.local" };
            sender.CheckDetailClicked += (id, group) => detail = id + " " + group;
            sender.SetCountInfo(0, 3);
            sender.SetState(UCReceiptControl.ReceiptControlState.GroupSender, null);
            sender.UpdateReceiptCount(3, "bob@im.local");
            sender.UpdateReceiptCount(3, "bob@im.local");
            sender.UpdateReceiptCount(3, "carol@im.local");
            Assert.Equal(new[] { "bob@im.local", "carol@im.local" }, sender.ReceiptMessageList);
            Assert.Contains("2人已回执，1人未回执", sender.Controls.OfType<Label>().First(l => !(l is LinkLabel)).Text);
            Assert.True(sender.linkLabel1_LinkClicked(null, Click));
            Assert.Equal("m2 reserved10001@conference.im.local", detail);
        }

        /// <summary>
        /// A member's receipt answer in a work group, as bob's receipt link sends it (ReceiptProcessor), is told to the
        /// message's sender only: alice's room takes it; carol's takes bob's next message with no receipt before it.
        /// </summary>
        [Fact]
        public void GroupReceiptAnswer_ReachesOnlyTheMessagesSender()
        {
            const string room = "reserved10001@conference.im.local";
            Smack alice = Login("alice", "alice123");
            Smack carol = Login("carol", "carol123");
            IMPPManager bob = _server.LoginClient("pc", "bob", "bob123", "Bob");
            IMPPDAL dal = NewStore();
            try
            {
                Func<Smack, BlockingCollection<XmppMessage>, ChatRoom> join = (member, got) =>
                {
                    StubServerFixture.Online(member);
                    ChatRoom chat = (ChatRoom)member.MucManager.GetChat(member.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                    chat.OnMessageProcessing += got.Add;
                    chat.join(member.Connection.Jid.getChatRoomNick(), 0);
                    return chat;
                };
                var aliceGot = new BlockingCollection<XmppMessage>();
                var carolGot = new BlockingCollection<XmppMessage>();
                ChatRoom aliceRoom = join(alice, aliceGot);
                join(carol, carolGot);
                StubServerFixture.WaitFor(() => aliceRoom.Occupants.ContainsKey("carol@im.local"));
                string id = Guid.NewGuid().ToString();
                dal.SaveBasicMsgData(new Jid("alice@im.local/pc"), "Alice", "TEXT", "请回执", DateTime.Now, room, "All Staff", "", "", "WORK", id, true, "<body/>", "c1", "0");
                Pump(() => dal.GetGroupMessaeByID(id) != null);

                ReceiptProcessor.GetInstance().SendReceiptMessage(id, "alice@im.local", "groupchat", room, new UCReceiptControl(id, "alice@im.local"));
                XmppMessage next = new XmppMessage(Guid.NewGuid().ToString(), bob.Connection.Jid.ToString(), room, "groupchat");
                next.body.text = "next";
                bob.Connection.send(next.toXML());

                XmppMessage message;
                Assert.True(aliceGot.TryTake(out message, 10000));
                Assert.Equal(id, Assert.IsType<ReceiptMessage>(message).MessageID);
                Assert.True(carolGot.TryTake(out message, 10000));
                Assert.Equal("next", message.body.text);
                // bob's copy is marked answered
                Pump(() => dal.GetGroupMessaeByID(id).MsgReceiptState);
            }
            finally
            {
                bob.Connection.Close();
                alice.Connection.Close();
                carol.Connection.Close();
            }
        }

        [Fact]
        public void Roaming_GivesTheMessagesBetweenTwoUsersAfterTheDate_EvenOnesSentWhileOffline()
        {
            DateTime before = DateTime.Now.AddMinutes(-1);
            Smack alice = Login("alice", "alice123");
            try
            {
                // carol is offline: the message is kept for her, and logged for roaming
                var chat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "carol@im.local");
                string id = chat.sendMessage(null, "roam me " + Guid.NewGuid().ToString("N")).id;
                var ws = new IMessageWService { Url = _server.BaseUrl + "/IMServer/service/IMessageWService" };
                Ofmessageaudit[] found = null;
                DateTime end = DateTime.Now.AddSeconds(10);
                while ((found == null || !found.Any(m => m.msgid == id)) && DateTime.Now < end)
                {
                    found = ws.msgRoaming4P2P("alice@im.local", "carol@im.local", before.ToString("yyyy-MM-dd HH:mm:ss"), 0);
                    Thread.Sleep(100);
                }
                Ofmessageaudit roamed = Assert.Single(found, m => m.msgid == id);
                Assert.Equal("alice@im.local", roamed.senderJID);
                Assert.Equal("carol@im.local", roamed.receiverJID);
                Assert.StartsWith("roam me", roamed.body);
                // the other side of the date, and another pair of users, have none of it
                Assert.DoesNotContain(ws.msgRoaming4P2P("alice@im.local", "carol@im.local", DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss"), 0) ?? new Ofmessageaudit[0], m => m.msgid == id);
                Assert.Contains(ws.msgRoaming4P2P("carol@im.local", "alice@im.local", DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss"), 1), m => m.msgid == id);
                Assert.DoesNotContain(ws.msgRoaming4P2P("alice@im.local", "bob@im.local", before.ToString("yyyy-MM-dd HH:mm:ss"), 0) ?? new Ofmessageaudit[0], m => m.msgid == id);
            }
            finally
            {
                alice.Connection.Close();
            }
        }
        internal static void Pump(Func<bool> done, Func<string> what = null)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out: " + (what == null ? "" : what()));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static IMPPDAL NewStore()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ClientMessage", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IMPPDAL.Init(Path.Combine(dir, "MsgLib.db"), "alice", "im.local");
            return IMPPDAL.Instance;
        }

        private static void SaveFromBob(IMPPDAL dal, string text, DateTime time, string id)
        {
            dal.SaveBasicMsgChat(new Jid("bob@im.local/pc"), "Bob", "alice@im.local", "Alice", "TEXT", text, time, "在线", "alice@im.local", false, "c1", "0", id);
        }

        [Fact]
        public void MessageManager_PagesAContactsHistoryAndFindsOnlyTheWordSearched()
        {
            // logged in, as the manager is opened: its list looks the contacts up in the client's roster
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            for (int i = 0; i < 12; i++)
            {
                SaveFromBob(dal, (i % 4 == 0 ? "apple " : "note ") + i, DateTime.Now.AddMinutes(i - 20), "h" + i);
            }
            Pump(() => dal.SearchP2PMsg("bob@im.local", "", null, null, 20, 0).Count == 12, () => "saved");
            InTheMessageManagersContext(alice, () =>
            {
                var form = new frmMsgView { TypeArray = new[] { "btnP2P", "bob@im.local" } };
                try
                {
                    form.Show();
                    Func<string, string> text = name => form.Controls.Find(name, true)[0].Text;
                    // ten a page, the newest first: 12 records are two pages, the second holds the two oldest
                    Pump(() => text("labPage") == "1/2" && text("rchEdit").Contains("note 11"), () => "first page " + text("labPage") + " " + text("labRecordCount") + " [" + text("rchEdit") + "]");
                    Assert.Equal("共 12 条", text("labRecordCount"));
                    ((Button)form.Controls.Find("btnPageNext", true)[0]).PerformClick();
                    Pump(() => text("labPage") == "2/2" && text("rchEdit").Contains("apple 0"));
                    Assert.DoesNotContain("note 11", text("rchEdit"));

                    var search = (ToolStrip)form.Controls.Find("ToolStripSearch_P2P", true)[0];
                    form.Controls.Find("txtCaption_P2P", true)[0].Text = "apple";
                    search.Items["btnSearch_P2P"].PerformClick();
                    Pump(() => text("labRecordCount") == "共 3 条" && text("rchEdit").Contains("apple 8"));
                    Assert.DoesNotContain("note", text("rchEdit"));
                    Assert.Equal("1/1", text("labPage"));

                    form.Controls.Find("txtCaption_P2P", true)[0].Text = "zebra";
                    search.Items["btnSearch_P2P"].PerformClick();
                    Pump(() => text("labRecordCount") == "共 0 条");
                    Assert.DoesNotContain("apple", text("rchEdit"));
                }
                finally
                {
                    form.Close();
                }
            });
        }

        /// <summary>The manager's system records, one button a kind: scrolled to the bottom, the list is read again and each
        /// kind stays listed once.</summary>
        [Fact]
        public void MessageManager_SystemRecords_ScrolledToTheBottom_AreListedOnce()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            dal.AddSyetemMessageTime(DateTime.Now.AddMinutes(-1), new SystemMessageRecord(null, "WORK", "server down at noon"));
            Pump(() => dal.SearchSysList(null, null).Count == 1, () => "saved");
            InTheMessageManagersContext(alice, () =>
            {
                var form = new frmMsgView { TypeArray = new[] { "btnSys", null } };
                try
                {
                    form.Show();
                    Control list = form.Controls.Find("panelC", true)[0];
                    var search = (System.ComponentModel.BackgroundWorker)typeof(frmMsgView).GetField("_searchBw_MsgSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Pump(() => list.Controls.Count == 1 && !search.IsBusy, () => "listed " + list.Controls.Count);
                    typeof(frmMsgView).GetMethod("PanelC_MouseWheel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { list, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120) });
                    Assert.True(search.IsBusy);
                    Pump(() => !search.IsBusy);
                    Assert.Equal(new[] { "WORK" }, list.Controls.Cast<Control>().Select(c => c.Name));
                }
                finally
                {
                    form.Close();
                }
            });
        }

        /// <summary>Runs the body as the message manager runs in the client, then puts things back and logs the client out:
        /// the contacts' names come from the stand-in's web service, the form's queries finish on this thread, as on the
        /// client's window thread.</summary>
        private void InTheMessageManagersContext(IMPPManager client, Action body)
        {
            BaseConfig config = ClientConfig.BaseConfig;
            ClientConfig.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            _server.UseWebService();
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                body();
            }
            finally
            {
                ClientConfig.BaseConfig = config;
                ServiceManager.webService = null;
                SynchronizationContext.SetSynchronizationContext(context);
                client.Connection.Close();
            }
        }

        /// <summary>消息管理器 opened on a chat, as the work group's and the discussion's windows (and their 消息记录 tabs)
        /// and a contact's menu open it (Operation.OpenMsgManageForm): each lands on its kind with that chat shown, and so does
        /// the next kind's chat that opens it while it is still open.</summary>
        [Fact]
        public void MessageManager_OpenedOnAChat_ShowsItUnderItsKind()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            Jid me = new Jid("alice@im.local/pc");
            dal.SaveBasicMsgData(me, "Alice", "", "staff note", DateTime.Now, "reserved10001@conference.im.local", "All Staff", "", "", "WORK", "g1", false, "staff note", "c1", "0");
            // two discussions: the one opened is the older, listed second
            dal.SaveBasicMsgData(me, "Alice", "", "talk note", DateTime.Now.AddMinutes(-2), "tmp1@conference.im.local", "Alice、Bob", "", "", "DISCUSS", "d1", false, "talk note", "c1", "0");
            dal.SaveBasicMsgData(me, "Alice", "", "other talk", DateTime.Now.AddMinutes(-1), "tmp2@conference.im.local", "Alice、Carol", "", "", "DISCUSS", "d2", false, "other talk", "c1", "0");
            SaveFromBob(dal, "bob note", DateTime.Now, "p1");
            Pump(() => dal.SearchP2PMsg("bob@im.local", "", null, null, 20, 0).Count == 1, () => "saved");
            InTheMessageManagersContext(alice, () =>
            {
                var chats = new[] { Tuple.Create(MsgType.Group, "reserved10001@conference.im.local", "btnWorkGroup", "staff note"),
                    Tuple.Create(MsgType.ChatRoom, "tmp1@conference.im.local", "btnTempGroup", "talk note"),
                    Tuple.Create(MsgType.Instant, "bob@im.local", "btnP2P", "bob note") };
                foreach (var chat in chats)
                {
                    IMPP.Client.Business.MessageManage.Classes.Operation.OpenMsgManageForm(chat.Item1, chat.Item2);
                    frmMsgView form = IMPPManager.Instance.frmMsgView;
                    try
                    {
                        Func<string> shown = () => form.Controls.Find("rchEdit", true)[0].Text;
                        Pump(() => shown().Contains(chat.Item4), () => chat.Item1 + ": " + IMPPManager.Instance.oldClickMsgSource + " [" + shown() + "]");
                        Assert.Equal(chat.Item3, IMPPManager.Instance.oldClickMsgSource);
                        // opened again, from the next kind's chat, while it is open: the same form turns to that chat
                        var next = chats[(Array.IndexOf(chats, chat) + 1) % chats.Length];
                        IMPP.Client.Business.MessageManage.Classes.Operation.OpenMsgManageForm(next.Item1, next.Item2);
                        Assert.Same(form, IMPPManager.Instance.frmMsgView);
                        Pump(() => shown().Contains(next.Item4), () => chat.Item1 + " then " + next.Item1 + ": " + IMPPManager.Instance.oldClickMsgSource + " [" + shown() + "]");
                        Assert.Equal(next.Item3, IMPPManager.Instance.oldClickMsgSource);
                    }
                    finally
                    {
                        form.Close();
                    }
                }
            });
        }

        /// <summary>The chat window's 消息记录 tab, as frmP2PChat opens it: the newest page first, 上一页 the older one.</summary>
        [Fact]
        public void ChatRecordTab_OfAOneToOneChat_PagesTheStoredMessages()
        {
            IMPPDAL dal = NewStore();
            for (int i = 0; i < 12; i++)
            {
                SaveFromBob(dal, "note " + i, DateTime.Now.AddMinutes(i - 20), "t" + i);
            }
            Pump(() => dal.GetPersonRecordNum("bob@im.local") == 12, () => "saved");
            IMPPManager.Instance.UpdateUserInfo(new UserInfo { Id = "alice", Jid = "alice@im.local", Name = "Alice" });
            var form = new frmChatRecord("alice", MsgType.P2P_CHAT, "bob@im.local", null);
            try
            {
                form.Show();
                var pager = (ToolStrip)form.Controls.Find("tool_AllMessage", true)[0];
                Func<string> text = () => form.Controls.Find("rch_AllMessage", true)[0].Text;
                Assert.Equal("2/2", pager.Items["toolPageCountN"].Text);
                Assert.Contains("note 11", text());
                Assert.DoesNotContain("note 0", text());
                pager.Items["toolUpN"].PerformClick();
                Assert.Equal("1/2", pager.Items["toolPageCountN"].Text);
                Assert.Contains("note 0", text());
                Assert.DoesNotContain("note 11", text());
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>bob's read receipt, come while alice had no window on the chat, is kept when she opens it (frmP2PChat's
        /// _chat_ContactMsgReaded): her message to him is stored as read, his to her and hers to dave are not touched.</summary>
        [Fact]
        public void ReadReceipt_TakenByTheChatWindow_IsKeptInTheStore()
        {
            IMPPManager alice = _server.LoginClient("pc");
            _server.UseWebService();
            IMPPDAL dal = NewStore();
            Smack bob = Login("bob", "bob123");
            StubServerFixture.Online(alice);
            StubServerFixture.Online(bob);
            BaseConfig config = ClientConfig.BaseConfig;
            ClientConfig.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            frmChatBase window = null;
            try
            {
                dal.SaveBasicMsgChat(new Jid("alice@im.local/pc"), "Alice", "bob@im.local", "Bob", "TEXT", "read me", DateTime.Now, "在线", "alice@im.local", false, "c1", "0", "sent1", msgVersion: "100");
                SaveFromBob(dal, "hi", DateTime.Now, "got1");
                dal.SaveBasicMsgChat(new Jid("alice@im.local/pc"), "Alice", "dave@im.local", "Dave", "TEXT", "to dave", DateTime.Now, "在线", "alice@im.local", false, "c1", "0", "sent2", msgVersion: "101");
                Pump(() => dal.GetPersonMessaeByID("sent1") != null && dal.GetPersonMessaeByID("got1") != null && dal.GetPersonMessaeByID("sent2") != null, () => "stored");
                Chat chat = alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local", null, null);
                bob.Connection.send(new com.vision.smack.MessageCount.P2PMsgReadReceipt(Guid.NewGuid().ToString(), bob.Connection.Jid.ToString(), "alice@im.local", "100").toXML());
                Pump(() => chat.ReadedSyncList.Count == 1, () => "receipt");

                window = UtilsForm.GetChatCreateForm(chat);
                window.Show();
                Pump(() => dal.GetPersonMessaeByID("sent1").MsgReadStatus == "pc", () => "read status");
                Assert.True(string.IsNullOrEmpty(dal.GetPersonMessaeByID("got1").MsgReadStatus));
                Assert.True(string.IsNullOrEmpty(dal.GetPersonMessaeByID("sent2").MsgReadStatus));
            }
            finally
            {
                window?.Close();
                ClientConfig.BaseConfig = config;
                ServiceManager.webService = null;
                bob.Connection.Close();
                alice.Connection.Close();
            }
        }

        [Fact]
        public void ReadAndBurn_TheReaderTellsTheSenderAndBurnsAfterTimeByTheTextsLength()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            Smack bob = Login("bob", "bob123");
            // bob is online: what alice's client sends him is routed to him
            StubServerFixture.Online(bob);
            try
            {
                var burned = new List<string>();
                var bobChat = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                bobChat.OnMessageProcessing += m => { if (m is BurnedReceiptMessage) lock (burned) burned.Add(((BurnedReceiptMessage)m).MessageID); };
                FieldInfo countdown = typeof(RTFMsgBurn).GetField("Countdown", BindingFlags.NonPublic | BindingFlags.Instance);

                // 30 characters of text: 20 seconds and half a second for each character past 20
                string id = Guid.NewGuid().ToString();
                var received = new RTFMsgBurn { MsgType = BurnType.RTFMessage, Message = new ReadAfterBurnMessage(id, "bob@im.local/pc", "alice@im.local/pc", "chat") { body = new XmppMessage.Body("thirty characters of text here#font#n=Arial;s=9#/font#") } };
                dal.AddMsgReadBurn(new MsgReadBurn { Id = id, SendPerson = "Bob", SendPersonId = "bob@im.local", RecvPerson = "Alice", RecvPersonId = "alice@im.local", DialogPerson = "Bob", DialogPersonId = "bob@im.local", MsgType = "PERSON", MsgText = "x", ActionTime = DateTime.Now });
                Pump(() => dal.GetOneReadBurnList(id) != null, () => "stored");
                bool burnStarted = false;
                received.StartBurn += (start, m) => burnStarted = start && m.id == id;
                received.Status = MsgBurnOpenState.Open;
                Assert.Equal(25000, ((System.Timers.Timer)countdown.GetValue(received)).Interval);
                Pump(() => { lock (burned) return burned.Contains(id); }, () => "burned receipt");

                // a short text burns after the 20 seconds; one's own sent message has no countdown and tells nobody
                var shortOne = new RTFMsgBurn { MsgType = BurnType.RTFMessage, Message = new ReadAfterBurnMessage(Guid.NewGuid().ToString(), "bob@im.local/pc", "alice@im.local/pc", "chat") { body = new XmppMessage.Body("hi") } };
                shortOne.Status = MsgBurnOpenState.Open;
                Assert.Equal(20000, ((System.Timers.Timer)countdown.GetValue(shortOne)).Interval);
                ((System.Timers.Timer)countdown.GetValue(shortOne)).Stop();
                string sentId = Guid.NewGuid().ToString();
                var sent = new RTFMsgBurn { MsgType = BurnType.RTFMessage, Message = new ReadAfterBurnMessage(sentId, "alice@im.local/pc", "bob@im.local", "chat") { body = new XmppMessage.Body("mine") } };
                sent.Status = MsgBurnOpenState.Open;
                Assert.Null(countdown.GetValue(sent));

                // its time is up (shortened here): the message is burned and its record is gone
                ((System.Timers.Timer)countdown.GetValue(received)).Interval = 1;
                Pump(() => burnStarted && dal.GetOneReadBurnList(id) == null);
                Pump(() => { lock (burned) return burned.Contains(shortOne.Message.id); }, () => "short one's receipt");
                Thread.Sleep(300);
                lock (burned)
                {
                    Assert.DoesNotContain(sentId, burned);
                }
            }
            finally
            {
                bob.Connection.Close();
                alice.Connection.Close();
            }
        }

        /// <summary>An image alice sent to burn and never opened herself, burned when bob's read receipt comes (MessageCenter's
        /// BurnedReceiptArrived calls BurnRead): its file is looked up in her chat with bob, and no chat is made for no one.</summary>
        [Fact]
        public void ReadAndBurn_SentImageBurnedByTheReceipt_IsLookedUpInTheChatWithTheReceiver()
        {
            IMPPManager alice = _server.LoginClient("pc");
            NewStore();
            string image = Path.GetTempFileName();
            try
            {
                var sent = new ImgMsgBurn { MsgType = BurnType.FileTrans, Path = image, Message = new ReadAfterBurnMessage(Guid.NewGuid().ToString(), "alice@im.local/pc", "bob@im.local", "chat") { body = new XmppMessage.Body("#ftp#x/y/a.png#/ftp#") } };
                MessageBurnedBase.BurnRead(sent, BurnType.FileTrans);
                Assert.False(File.Exists(image));
                Assert.False(alice.P2PChatManager.JidChats.ContainsKey(""));
                Assert.True(alice.P2PChatManager.JidChats.ContainsKey("bob@im.local"));
            }
            finally
            {
                File.Delete(image);
                alice.Connection.Close();
            }
        }

        /// <summary>A picture sent to burn whose upload fails (no file server where the client looks): nothing is sent, so
        /// the window keeps no record of it and tells the user.</summary>
        [Fact]
        public void ReadAndBurn_PictureWhoseUploadFails_IsNotKeptAndTheUserIsTold()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            string dir = Path.Combine(Path.GetTempPath(), "ClientMessage", Guid.NewGuid().ToString("N")) + "/";
            IMPP.Helper.Config.ConfigPath.User.Init(dir);
            string picture = dir + "red.png";
            using (var bitmap = new System.Drawing.Bitmap(4, 4)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            ServerInfo servers = ClientConfig.ServerInfo;
            ClientConfig.ServerInfo = new ServerInfo { HTTPFileServer = new Server { IP = "127.0.0.1", Port = "1" }, MessageServer = new Server { Domain = "im.local" } };
            var window = new IMPP.Client.Business.MessageReadBurned.WindowFrom.FrmMessageReadBurned(alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local", "", "chat"));
            window.Show();
            try
            {
                // the window's send-picture button, the picture chosen
                window.GetType().GetMethod("ImageMessageSend", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { picture });
                Control notice = window.Controls.Find("OfflineAlertPnl", true).Single();
                Pump(() => notice.Visible, () => "notice");
                Assert.Empty(dal.GetPersonReadBurnList("bob@im.local"));
            }
            finally
            {
                // not closed: closing a burn window brings back the normal chat window, which this test has no main window for
                window.Dispose();
                ClientConfig.ServerInfo = servers;
                alice.Connection.Close();
            }
        }

        /// <summary>A read-and-burn text with an image's opening tag and no closing one, as a user may type it, is drawn as
        /// its characters (MessageBurnedChatRecord, which UC_MessageReadBurned parses its body with).</summary>
        [Fact]
        public void ReadAndBurn_TextWithAnUnclosedImageTag_IsDrawnAsItsCharacters()
        {
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                var record = new MessageBurnedChatRecord(graphics);
                record.TranslateMessage("see #img#notes#font#n=Arial;s=9#/font#");
                Assert.Equal("see #img#notes", string.Concat(record.ListItem.Select(item => item.Str)));
            }
        }

        [Fact]
        public void Recall_WithinTheLimitSendsTheCommandAndAfterItIsRefused()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            Smack bob = Login("bob", "bob123");
            // bob is online: what alice's client sends him is routed to him
            StubServerFixture.Online(bob);
            BaseConfig config = ClientConfig.BaseConfig;
            ClientConfig.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            try
            {
                var recalled = new List<string>();
                bob.CmdMsgManager.CommandArrived += c => { lock (recalled) recalled.Add(c.body.text); };
                var chat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
                MethodInfo recall = typeof(RichTextBoxContextMenu).GetMethod("messageback_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                var form = new Form();
                var box = new ChatRichTextBox { Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Show();
                Func<string, DateTime, bool> tryRecall = (id, sentAt) =>
                {
                    dal.SaveBasicMsgChat(new Jid("alice@im.local/pc"), "Alice", "bob@im.local", "Bob", "TEXT", "recall me " + id, sentAt, "在线", "alice@im.local", false, "c1", "0", id);
                    Pump(() => dal.GetPersonMessaeByID(id) != null, () => "stored " + id);
                    box.InsertControl(new UCfetchBackLabel { Width = 1, Height = 1, MessageId = id, Jid = "alice@im.local" });
                    box.AppendText("Alice 12-14 09:00\r\nrecall me " + id + "\r\n");
                    var menu = new RichTextBoxContextMenu(box);
                    menu.LoadRecvContextEmptyMenuGUID(new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0), id, chat, true, 2);
                    bool refused = false;
                    // the refusal is a modal tip: it is closed as soon as it shows
                    var closer = new Thread(() =>
                    {
                        DateTime end = DateTime.Now.AddSeconds(5);
                        while (DateTime.Now < end)
                        {
                            Form tip = Application.OpenForms.OfType<MessageTip>().FirstOrDefault();
                            if (tip != null)
                            {
                                refused = true;
                                tip.BeginInvoke((Action)tip.Close);
                                return;
                            }
                            Thread.Sleep(50);
                        }
                    }) { IsBackground = true };
                    closer.Start();
                    recall.Invoke(menu, new object[] { null, EventArgs.Empty });
                    closer.Join();
                    return refused;
                };

                string early = Guid.NewGuid().ToString();
                Assert.False(tryRecall(early, DateTime.Now.AddSeconds(-30)));
                Pump(() => { lock (recalled) return recalled.Any(b => b.Contains("MESSAGEBACK") && b.Contains(early)); }, () => "recall command " + string.Join("|", recalled));
                Assert.Contains("你撤回了这条消息", box.Controls.OfType<UCFetchBack>().SelectMany(c => c.Controls.OfType<Label>()).Select(l => l.Text));

                string late = Guid.NewGuid().ToString();
                Assert.True(tryRecall(late, DateTime.Now.AddMinutes(-3)));
                Thread.Sleep(500);
                lock (recalled)
                {
                    Assert.DoesNotContain(recalled, b => b.Contains(late));
                }
                form.Close();
            }
            finally
            {
                ClientConfig.BaseConfig = config;
                bob.Connection.Close();
                alice.Connection.Close();
            }
        }

        /// <summary>bob's recall reaches alice while her chat window with him shows a history splitter and no message with
        /// a recall label (FetchBackProcessor, FetchBackMessage.RecvMessageFileFetchBack): his stored message is replaced by
        /// the recall notice.</summary>
        [Fact]
        public void Recall_Received_WhileTheChatShowsNoLabelledMessage_ReplacesTheStoredOne()
        {
            IMPPManager alice = _server.LoginClient("pc");
            _server.UseWebService();
            IMPPDAL dal = NewStore();
            Smack bob = Login("bob", "bob123");
            StubServerFixture.Online(alice);
            StubServerFixture.Online(bob);
            CommandDispatcher.GetInstance().Init();
            FetchBackProcessor.GetInstance();
            BaseConfig config = ClientConfig.BaseConfig;
            ClientConfig.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            frmChatBase window = null;
            try
            {
                string id = Guid.NewGuid().ToString();
                SaveFromBob(dal, "take it back", DateTime.Now, id);
                Pump(() => dal.GetPersonMessaeByID(id) != null, () => "stored");
                window = UtilsForm.GetChatCreateForm(alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local", null, null));
                // not shown: under a window manager its activation asks for the main window, which this test has none of
                IntPtr handle = window.Handle;
                window.BaseRtbRecvMessage.InsertControl(new IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter());
                var recall = new MessageFetchBackCommand(Guid.NewGuid().ToString(), bob.Connection.Jid.ToString(), "alice@im.local", "chat")
                {
                    body = new XmppMessage.Body("{\"AppId\":\"cmdsender@imserver108\",\"Title\":\"\",\"Body\":{\"command\":\"MESSAGEBACK\",\"args\":{\"Messageid\":\"" + id + "\"},\"commandSender\":\"bob@im.local\"},\"IsPlugin\":\"false\",\"nodify\":\"false\"}")
                };
                bob.Connection.send(recall.toXML());
                Pump(() => dal.GetPersonMessaeByID(id).MsgText == "对方已撤回了这条消息", () => dal.GetPersonMessaeByID(id).MsgText);
            }
            finally
            {
                window?.Close();
                ClientConfig.BaseConfig = config;
                ServiceManager.webService = null;
                bob.Connection.Close();
                alice.Connection.Close();
            }
        }

        [Fact]
        public void SystemNotice_TitledMessage_IsKeptInTheAlertLog_OtherTitlesAreNot()
        {
            IMPPManager alice = _server.LoginClient("pc");
            IMPPDAL dal = NewStore();
            StubServerFixture.Online(alice);
            // as at the client's start: the commands reach their processors, the group messages' manager listens
            CommandDispatcher.GetInstance().Init();
            GroupMessageManager.GetInstance();
            try
            {
                _server.Server.Xmpp.SendNotice("alice@im.local", "weather", "not kept");
                _server.Server.Xmpp.SendNotice("alice@im.local", "message", "Server *down* at noon");
                Pump(() => dal.SearchSysMsg("WORK", null, null, 10, 0).Any(), () => "alert log");
                Thread.Sleep(300);
                // '*' stands for a quote in the notice; only the one titled "message" is kept
                Assert.Equal(new[] { "Server \"down\" at noon" }, dal.SearchSysMsg("WORK", null, null, 10, 0).Select(r => r.MsgText));
            }
            finally
            {
                alice.Connection.Close();
            }
        }
    }
}
