using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client;
using IMPP.Client.Business.MessageCount;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.control;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using SELTEVIK.IMPP.DAL;
using Xunit;

using static IMPP.Tests.StubServerFixture;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's contacts, people search and recent list: the client's UCRoster, UCRecentChat and
    /// MessageCountManager, with the client's own IMPPManager logged in as alice against the stand-in server
    /// (its colleagues are her contacts, grouped by department), and com.vision.smack for the other person.
    /// </summary>
    [Collection("StubServer")]
    public class ClientContactsTests
    {
        private readonly StubServerFixture _server;

        public ClientContactsTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        private static readonly object AliceLock = new object();
        private static bool _aliceLoggedIn;

        /// <summary>
        /// The client's managers logged in as alice, as frmLogin leaves them: the services, the user, the message store and
        /// the settings. Once for the test run, as the client does once (the message center keeps the managers it took over).
        /// </summary>
        private IMPPManager LoginAlice()
        {
            IMPPManager m = IMPPManager.Instance;
            lock (AliceLock)
            {
                if (_aliceLoggedIn)
                {
                    return m;
                }
                _aliceLoggedIn = true;
            }
            _server.LoginClient("a3");
            _server.UseWebService();
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            m.UpdateUserInfo(UserInfoManager.getUserInfo("alice@im.local", false));
            // the user's message store, in a folder of its own
            string dir = Path.Combine(Path.GetTempPath(), "ClientContacts", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IMPPDAL.Init(Path.Combine(dir, "MsgLib.db"), "alice", "im.local");
            IMPP.Client.Config.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            IMPP.Client.Config.ServerInfo = new ServerInfo
            {
                GateWayServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString(), Protocol = "http" }
            };
            return m;
        }

        private Smack Login(string user, string token)
        {
            return _server.Login<Smack>(user, token, "a3");
        }

        /// <summary>The org tree as the main window holds it, with its user's click on a node.</summary>
        private class OrgTree : UCDepartment
        {
            public void Click(TreeNode node)
            {
                OnNodeMouseClick(new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            }
        }

        /// <summary>The org tree opens the user's company with its departments, then a department one level at a time.</summary>
        [Fact]
        public void OrgTree_OpensOneLevelAtATime()
        {
            LoginAlice();
            IMPP.Client.Config.Companys = IMPP.Client.Config.Server.GetFriendsCompany("10001");
            IMPP.Client.Config.Companys.ForEach(c => c.Propery = c.ID == "10001" ? "Local" : "Remote");
            IMPP.Client.Config.OrganizeID = "10001";
            OrgTree tree = new OrgTree();
            // the tree's window is made on this thread, as the main window's is: the branches reach it through its message queue
            Assert.NotEqual(IntPtr.Zero, tree.Handle);
            Func<Func<bool>, bool> pumpUntil = condition =>
            {
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!condition() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                return condition();
            };
            tree.LoadTree(false);

            TreeNode org = tree.Nodes[0];
            Assert.Equal("Example Org", org.Text);
            // (a test before may have registered a user at the company's root)
            Assert.True(pumpUntil(() => org.Nodes.Count >= 2));
            Assert.Equal(new[] { "Development", "Sales" }, org.Nodes.Cast<TreeNode>().Where(n => n.Tag is DepartmentDTO).Select(n => n.Text).ToArray());
            TreeNode sales = org.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales");
            Assert.Empty(sales.Nodes);
            tree.Click(sales);
            Assert.True(pumpUntil(() => sales.Nodes.Count == 2));
            Assert.Equal(new[] { "Carol", "Sales East" }, sales.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.Equal("carol@im.local", ((UserInfo)sales.Nodes[0].Tag).Jid);
        }

        /// <summary>A remark given to a contact names him in the list and is kept by the server for the next log-in.</summary>
        [Fact]
        public void Remarks_NameTheContact_AndAreKeptForTheNextLogIn()
        {
            LoginAlice();
            new UCRoster().InitRoster();
            new RosterRemarksItem().UpdateRosterRemarks("carol@im.local", "Caro", "Sales");
            WaitFor(() => RosterRemarksManager.GetRosterRemarksByJid("carol@im.local") == "Caro(Carol)");
            // another resource, so that alice's own session (resource a3) stays
            Smack again = _server.Login<Smack>("alice", "alice123", "a3again");
            try
            {
                Assert.Equal("#anmerkung#Caro", again.RosterManager.getRoster().Single(r => r.Jid.getBareJid() == "carol@im.local").Nick);
            }
            finally
            {
                again.Connection.Close();
            }
        }

        /// <summary>The contacts tab lists the roster in its groups, "我的联系人" first, with everyone's profile.</summary>
        [Fact]
        public void Contacts_ListTheRosterInItsGroups_MyContactsFirst()
        {
            IMPPManager alice = LoginAlice();
            UCRoster roster = new UCRoster();
            roster.InitRoster();

            Assert.Equal(new[] { "我的联系人", "Development", "Sales", "Sales East" }, roster.Items.Select(i => i.Text).ToArray());
            Assert.Equal(roster.Items.Select(i => i.Text).ToArray(), roster.TempList.ToArray());
            Assert.Equal("bob@im.local", roster.GetChatListItemByText("Development").SubItems.Single().OnlyGuid);
            Assert.Equal("Dave", ((UserInfo)roster.GetChatListItemByText("Sales East").SubItems.Single().Tag).Name);
            Assert.Equal(new[] { "bob@im.local", "carol@im.local", "dave@im.local" }, alice.RosterUserInfoList.Select(u => u.Jid).OrderBy(j => j).ToArray());
        }

        /// <summary>A group added after a rename was left with Esc is a new group, and the other keeps its name.</summary>
        [Fact]
        public void Contacts_AGroupAddedAfterACancelledRename_IsANewGroup()
        {
            IMPPManager alice = LoginAlice();
            UCPnlRoster panel = new UCPnlRoster();
            UCRoster list = panel.GetUCRoster();
            list.InitRoster();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Action<string, object> call = (name, arg) => typeof(UCPnlRoster).GetMethod(name, flags).Invoke(panel, new[] { typeof(UCPnlRoster).GetField("txtBox", flags).GetValue(panel), arg });
            try
            {
                // 重命名 on "Development", Esc, then 添加分组 and leaving its box
                list.SelectItem = list.GetChatListItemByText("Development");
                call("tsmiGroupRename_Click", EventArgs.Empty);
                call("txtBox_KeyPress", new KeyPressEventArgs((char)27));
                call("toolAddGroup_Click", EventArgs.Empty);
                call("txtBox_Leave", EventArgs.Empty);
                Assert.Contains("Development", alice.RosterManager.Groups);
                Assert.Contains("未命名", alice.RosterManager.Groups);
            }
            finally
            {
                alice.RosterManager.Groups.Remove("未命名");
            }
        }

        /// <summary>The people search finds a person by part of the name; a text that matches nobody finds no one.</summary>
        [Fact]
        public void Search_FindsByPartOfTheName_AndNothingForAnUnknownName()
        {
            LoginAlice();
            bool finished = false;
            UserInfoDTO_[] found = UtilsPweb.GetUserInfoListBySearch("10001", "bo", 1, ref finished);
            Assert.Equal(new[] { "Bob" }, found.Select(u => u.name).ToArray());
            Assert.True(finished);
            Assert.Empty(UtilsPweb.GetUserInfoListBySearch("10001", "zz", 1, ref finished));
        }

        /// <summary>The search results of the pick-a-contact list (UC_RosterContacts), with its user's click.</summary>
        private class SearchResults : IMPP.Client.Business.RosterContacts.UC_RosterContacts_SearchResult
        {
            public void Click(int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseDown(e);
                OnMouseUp(e);
                OnMouseClick(e);
            }
        }

        /// <summary>In the search results a click on a person picks him; after a new search a click beside the entries picks no one.</summary>
        [Fact]
        public void SearchResults_AClickPicksThePerson_AndBesideTheEntriesOfANewSearchNoOne()
        {
            LoginAlice();
            bool finished = false;
            SearchResults results = new SearchResults { Size = new System.Drawing.Size(200, 300) };
            List<string> picked = new List<string>();
            results.SelectedEvent += u => picked.Add(u.Jid);
            results.ShowResult(UtilsPweb.GetUserInfoListBySearch("10001", "bo", 1, ref finished));
            results.Click(50, 10);
            Assert.Equal(new[] { "bob@im.local" }, picked);

            results.ClearItems();
            results.ShowResult(UtilsPweb.GetUserInfoListBySearch("10001", "car", 1, ref finished));
            results.Click(50, 280);
            Assert.Equal(new[] { "bob@im.local" }, picked);
            results.Click(50, 10);
            Assert.Equal(new[] { "bob@im.local", "carol@im.local" }, picked);
        }

        /// <summary>A chat's unread messages are counted until they are read (here by removing the recent entry).</summary>
        [Fact]
        public void Unread_CountsEachArrivedMessage_UntilTheChatIsRead()
        {
            IMPPManager alice = LoginAlice();
            Smack bob = Login("bob", "bob123");
            try
            {
                var center = alice.GetMessageCenter();
                Online(alice);
                P2PChat toAlice = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                toAlice.sendMessage(null, "one");
                toAlice.sendMessage(null, "two");
                WaitFor(() => center.GetChatMessageCount() == 2);
                Chat chat = center.GetChatList().Single();
                Assert.Equal("bob@im.local", chat.OtherJid.getBareJid());

                MessageCountManager.UpdateUnreadMsgStatus(chat, false);
                Assert.Equal(0, center.GetChatMessageCount());
                Assert.Empty(center.GetChatList());
            }
            finally
            {
                bob.Connection.Close();
            }
        }

        /// <summary>The recent list read back at start-up names a discussion the store keeps without a name.</summary>
        [Fact]
        public void Recent_ReadBackFromTheStore_NamesADiscussion()
        {
            LoginAlice();
            string room = "tmp" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@conference.im.local";
            IMPPDAL.Instance.SaveBasicMsgData(new Jid("bob@im.local/pc"), "Bob", "TEXT", "hi all", DateTime.Now, room, "", "", "Alice,Bob", "DISCUSS",
                Guid.NewGuid().ToString(), false, "<body/>", "10001", "0");
            WaitFor(() => IMPPDAL.Instance.GetRecentMsg("50").Any(r => r.PersonId == room));

            UCRecentChat recent = new UCRecentChat();
            recent.Load();
            Assert.Equal("Alice,Bob", recent.GetSubItemsByOnlyGuid(room).Single().DisplayName);
        }

        /// <summary>A conversation has one recent entry, whoever sent its newest message, keyed by the other person.</summary>
        [Fact]
        public void Recent_BothDirectionsOfAChatShareOneEntry()
        {
            IMPPManager alice = LoginAlice();
            UCRecentChat recent = new UCRecentChat();
            P2PChat chat = (P2PChat)alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local");
            XmppMessage sent = new XmppMessage("m1", "alice@im.local/a3", "bob@im.local", "chat") { body = new XmppMessage.Body("to bob"), Time = "2026-01-02 10:00:00" };
            XmppMessage received = new XmppMessage("m2", "bob@im.local/pc", "alice@im.local", "chat") { body = new XmppMessage.Body("to alice"), Time = "2026-01-02 10:01:00" };

            var mine = recent.fnConvertRecent(chat, sent, "alice@im.local");
            var theirs = recent.fnConvertRecent(chat, received, "alice@im.local");
            Assert.Equal("bob@im.local", mine.PersonId);
            Assert.Equal("bob@im.local", theirs.PersonId);
            Assert.Equal("Bob", theirs.PersonName);
            Assert.Equal("PERSON", theirs.FType);
            Assert.Equal("to alice", theirs.LastMsg);
            Assert.True(theirs.MessageTime > mine.MessageTime);
        }
    }
}
