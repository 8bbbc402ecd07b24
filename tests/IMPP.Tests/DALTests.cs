using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using com.vision.smack;
using IMPP.Model.ChatRecord;
using SELTEVIK.IMPP.DAL;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// SELTEVIK.IMPP.DAL: the user's MsgLib.db through IMPPDAL.Init/IMPPDAL.Instance as the
    /// client (frmLogin) opens it, over the SQLite DB layer in Utilities.Lib.DBSQLite. Writes go through the DAL's
    /// background queue, so reads wait for them.
    /// </summary>
    [Collection("IMPPDAL")]
    public class DALTests
    {
        private const string Me = "alice@example.test";

        private static string NewDbPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DAL", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "MsgLib.db");
        }

        private static IMPPDAL Open(string dbPath)
        {
            IMPPDAL.Init(dbPath, "alice", "example.test");
            return IMPPDAL.Instance;
        }

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "queued write not applied");
                Thread.Sleep(20);
            }
        }

        private static void SaveP2P(IMPPDAL dal, string from, string fromName, string to, string toName, string text, DateTime time, string id)
        {
            dal.SaveBasicMsgChat(new Jid(from + "/pc"), fromName, to, toName, "TEXT", text, time, "在线", Me, false, "c1", "0", id);
        }

        [Fact]
        public void NewUserDatabase_GetsSchemaVersionAndDefaultStatuses()
        {
            string path = NewDbPath();
            IMPPDAL dal = Open(path);

            Assert.True(File.Exists(path));
            foreach (string table in new[] { "tblPersonMsg", "tblMsgGroupPersonMsg", "tblRecent", "TD_MsgReadBurn", "tblPluginUpdate", "TD_CustomEffigy" })
            {
                Assert.True(dal.ExistTable(table), table);
            }
            Assert.Equal(18L, Convert.ToInt64(dal.ExecuteScalar("select version from IMPPDBVersion")));
            Assert.Equal(new[] { "开会", "忙碌", "离开" }, dal.ReadUserStatusInformation().Select(s => s.StatusName).OrderBy(s => s));
        }

        [Fact]
        public void PersonMessages_AreReadBackAndKeepOneRecentRowPerContact()
        {
            IMPPDAL dal = Open(NewDbPath());
            SaveP2P(dal, Me, "Alice", "bob@example.test", "Bob", "hi#font#c=Red;s=9#/font#", new DateTime(2026, 1, 2, 3, 4, 5), "m1");
            SaveP2P(dal, "bob@example.test", "Bob", Me, "Alice", "hello", new DateTime(2026, 1, 2, 3, 5, 0), "m2");
            WaitFor(() => dal.GetPersonMsg("bob@example.test", 0, 10).Count == 2);

            List<tblPersonMsg> msgs = dal.GetPersonMsg("bob@example.test", 0, 10);
            Assert.Equal(new[] { "m1", "m2" }, msgs.Select(m => m.Id));
            Assert.Equal("hi", msgs[0].MsgContent);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), msgs[0].ActionTime);
            Assert.Equal("Bob", msgs[1].ObjPerson);

            tblRecent recent = Assert.Single(dal.GetRecent(10));
            Assert.Equal("bob@example.test", recent.PersonId);
            Assert.Equal("m2", recent.Id);
        }

        [Fact]
        public void GroupMessages_AreReadBackAndEnterTheRecentList()
        {
            IMPPDAL dal = Open(NewDbPath());
            dal.SaveBasicMsgData(new Jid("bob@example.test/pc"), "Bob", "TEXT", "group hello", new DateTime(2026, 1, 4), "room1@conference.example.test", "Room 1",
                "", "", "WORK", "g1", false, "<body/>", "c1", "0");
            WaitFor(() => dal.GetGroupRecentMsg("room1@conference.example.test", 0, 10).Count == 1);

            tblMsgGroupPersonMsg msg = dal.GetGroupMessaeByID("g1");
            Assert.Equal("group hello", msg.MsgText);
            Assert.Equal("bob@example.test", msg.SndPersonId);
            tblRecent recent = Assert.Single(dal.GetRecentMsg("10"));
            Assert.Equal("room1@conference.example.test", recent.PersonId);
            Assert.Equal("WORK", recent.FType);
        }

        [Fact]
        public void DiscussMembers_KeepAnIdThatIsPartOfAnother()
        {
            IMPPDAL dal = Open(NewDbPath());
            dal.SaveBasicMsgData(new Jid("zhaoli@example.test/pc"), "Zhao Li", "TEXT", "hi", new DateTime(2026, 1, 5), "d1@conference.example.test", "D1",
                "zhaoli@example.test,li@example.test", "Zhao Li,Li", "INSTANT", "d1m", false, "<body/>", "c1", "0");
            WaitFor(() => dal.GetGroupRecentMsg("d1@conference.example.test", 0, 10).Count == 1);

            Assert.Equal("zhaoli@example.test,li@example.test", dal.GetDiscussMemberNames("d1@conference.example.test"));
        }

        [Fact]
        public void SearchP2PListByPage_PagesContactsAndMatchesWildcardsLiterally()
        {
            IMPPDAL dal = Open(NewDbPath());
            SaveP2P(dal, Me, "Alice", "bob@example.test", "Bob", "50% off", new DateTime(2026, 1, 1), "m1");
            SaveP2P(dal, "carol@example.test", "Carol", Me, "Alice", "see you", new DateTime(2026, 1, 2), "m2");
            SaveP2P(dal, "carol@example.test", "Carol", Me, "Alice", "bye", new DateTime(2026, 1, 3), "m3");
            WaitFor(() => dal.GetPersonMsg("carol@example.test", 0, 10).Count == 2 && dal.GetPersonMsg("bob@example.test", 0, 10).Count == 1);

            tblPersonMsg first = Assert.Single(dal.SearchP2PListByPage("", "", null, null, 1, 0));
            Assert.Equal("carol@example.test", first.ObjPersonId);
            Assert.Equal(2, first.MsgCount);
            Assert.Equal("bob@example.test", Assert.Single(dal.SearchP2PListByPage("", "", null, null, 1, 1)).ObjPersonId);
            Assert.Empty(dal.SearchP2PListByPage("", "", null, null, 1, 2));

            Assert.Single(dal.SearchP2PListByPage("", "50%", null, null, 10, 0));
            Assert.Empty(dal.SearchP2PListByPage("", "5_", null, null, 10, 0));
            Assert.Equal("Carol", Assert.Single(dal.SearchP2PListByPage("car", "", null, null, 10, 0)).ObjPerson);
            Assert.Equal(1, Assert.Single(dal.SearchP2PListByPage("", "", new DateTime(2026, 1, 2, 12, 0, 0), new DateTime(2026, 1, 4), 10, 0)).MsgCount);
        }

        [Fact]
        public void OneContactsMessages_ArePagedSearchedAndDeleted()
        {
            IMPPDAL dal = Open(NewDbPath());
            SaveP2P(dal, "carol@example.test", "Carol", Me, "Alice", "see you", new DateTime(2026, 1, 2), "m2");
            SaveP2P(dal, Me, "Alice", "carol@example.test", "Carol", "bye", new DateTime(2026, 1, 3), "m3");
            SaveP2P(dal, "bob@example.test", "Bob", Me, "Alice", "bye bob", new DateTime(2026, 1, 4), "m4");
            WaitFor(() => dal.GetPersonMsg("carol@example.test", 0, 10).Count == 2 && dal.GetPersonMsg("bob@example.test", 0, 10).Count == 1);

            Assert.Equal("m3", Assert.Single(dal.SearchP2PMsg("carol@example.test", "", null, null, 1, 0)).Id);
            Assert.Equal("m2", Assert.Single(dal.SearchP2PMsg("carol@example.test", "", null, null, 1, 1)).Id);
            Assert.Equal("m3", Assert.Single(dal.SearchP2PMsg("carol@example.test", "bye", null, null, 10, 0)).Id);

            dal.DeleteP2PMsg("carol@example.test", "bye", null, null);
            Assert.Equal("m2", Assert.Single(dal.SearchP2PMsg("carol@example.test", "", null, null, 10, 0)).Id);
            Assert.Single(dal.SearchP2PMsg("bob@example.test", "", null, null, 10, 0));
        }

        [Fact]
        public void ReadRecallAndReceipts_UpdateTheStoredMessage()
        {
            IMPPDAL dal = Open(NewDbPath());
            SaveP2P(dal, "bob@example.test", "Bob", Me, "Alice", "hello", new DateTime(2026, 1, 1), "m1");
            SaveP2P(dal, Me, "Alice", "bob@example.test", "Bob", "oops", new DateTime(2026, 1, 2), "m2");

            dal.UpdateMessageReadState("m1", true, MsgType.Person);
            dal.FetchBackFileMessage("m2", "recalled", MsgType.Person);
            dal.UpdateSendMsgStamp("m2", "stamp-2", true);
            dal.UpdateP2PUnreadMsgStatus("bob@example.test", "pc", "");
            WaitFor(() => dal.GetPersonMessaeByID("m2") != null && dal.GetPersonMessaeByID("m2").MsgReadStatus == "pc");

            Assert.True(dal.GetPersonMessaeByID("m1").MsgReadState);
            tblPersonMsg recalled = dal.GetPersonMessaeByID("m2");
            Assert.True(recalled.MsgRecaptionState);
            Assert.Equal("recalled", recalled.MsgText);
            Assert.Equal("stamp-2", recalled.MsgVersion);
        }

        [Fact]
        public void BurnAfterReading_RecordIsListedPerContactAndRemovedWhenBurned()
        {
            IMPPDAL dal = Open(NewDbPath());
            dal.AddMsgReadBurn(new MsgReadBurn { Id = "b1", SendPerson = "Bob", SendPersonId = "bob@example.test", MsgType = "TEXT", MsgText = "secret", ActionTime = new DateTime(2026, 1, 1), DialogPerson = "Bob", DialogPersonId = "bob@example.test" });
            WaitFor(() => dal.GetReadBurnList().Count == 1);
            Assert.Equal("secret", dal.GetPersonReadBurnList("bob@example.test").Single().MsgText);

            dal.DelMsgReadBurn("b1");
            WaitFor(() => dal.GetReadBurnList().Count == 0);
        }

        [Fact]
        public void PluginUpdateMessages_ShowUntilMarkedRead()
        {
            IMPPDAL dal = Open(NewDbPath());
            dal.SavePluginUpdateMsg("p1", "app1", "", "2026-01-01 10:00:00", "", "true", "false");
            WaitFor(() => dal.SearchPluginUpdateMsgList().Count == 1);
            dal.UpdatePluginUpdateMsgStatus("app1");
            WaitFor(() => dal.SearchPluginUpdateMsgList().Count == 0);
        }

        [Fact]
        public void SecondOpen_KeepsTheData()
        {
            string path = NewDbPath();
            IMPPDAL dal = Open(path);
            SaveP2P(dal, Me, "Alice", "bob@example.test", "Bob", "kept", new DateTime(2026, 1, 1), "m1");
            WaitFor(() => dal.IsExistMessage("m1"));

            dal = Open(path);

            Assert.False(IMPPDAL.IsDBDamaged);
            Assert.Equal("kept", Assert.Single(dal.GetPersonMsg("bob@example.test", 0, 10)).MsgText);
            Assert.Equal(3, dal.ReadUserStatusInformation().Count);
        }

        [Fact]
        public void ExistingFileWithoutTheMessageTables_IsReportedDamaged()
        {
            string path = NewDbPath();
            using (var con = new SQLiteConnection("Data Source=" + path))
            {
                con.Open();
                var cmd = con.CreateCommand();
                cmd.CommandText = "create table other (x int)";
                cmd.ExecuteNonQuery();
            }

            Open(path);

            Assert.True(IMPPDAL.IsDBDamaged);
        }

        [Fact]
        public void OldDatabase_IsUpgradedInPlace()
        {
            string path = NewDbPath();
            using (var con = new SQLiteConnection("Data Source=" + path))
            {
                con.Open();
                var cmd = con.CreateCommand();
                cmd.CommandText =
                    "create table tblPersonMsg (Id varchar(100) primary key not null, SndPerson varchar(200) not null, SndPersonId varchar(100) not null, MsgType varchar(100) not null, MsgText text, MsgFont varchar(200), FStatus varchar(100) not null, ActionTime datetime(8), RecvPerson varchar(200), RecvPersonId varchar(100), ObjPerson varchar(200), ObjPersonId varchar(100), SndPersonSex INT, RecvPersonSex INT, MsgReadState BOOLEAN, MsgRecaptionState BOOLEAN, IsReceipt BOOLEAN, MsgReceiptState BOOLEAN, ReceiptTime datetime(8));" +
                    "insert into tblPersonMsg (Id,SndPerson,SndPersonId,MsgType,MsgText,FStatus,ActionTime,ObjPersonId) values ('old1','Bob','bob@example.test','TEXT','old text','在线','2025-05-05 10:00:00','bob@example.test');" +
                    "create table TD_UserHeadImage (PersonJid varchar(100) primary key not null, PersonName varchar(100), PersonSex varchar(100), HeadImageSize varchar(100), LocalPath varchar(500), ServerUpdateTime datetime);" +
                    "insert into TD_UserHeadImage (PersonJid, LocalPath) values ('bob@example.test', 'bob.png');" +
                    "create table TD_UserStatus ([Id] VARCHAR(100), [Status] INT(4) NOT NULL, [Information] VARCHAR(100));" +
                    "insert into TD_UserStatus (Id, Status, Information) values ('x', 0, 'custom');";
                cmd.ExecuteNonQuery();
            }

            IMPPDAL dal = Open(path);

            Assert.False(dal.ExistTable("TD_UserHeadImage"));
            Assert.Equal("bob.png", dal.GetUserFaceLocalFileName("bob@example.test"));
            Assert.Equal(3, dal.ReadUserStatusInformation().Count);
            Assert.Equal("old text", Assert.Single(dal.GetPersonMsg("bob@example.test", 0, 10)).MsgText);
            Assert.True(Convert.ToInt64(dal.ExecuteScalar("select count(*) from sqlite_master where type='index' and name='idx_tblPersonMsg'")) == 1);
            dal.UpdateSendMsgStamp("old1", "s1", true);
            WaitFor(() => dal.GetPersonMessaeByID("old1").MsgVersion == "s1");
        }
    }
}
