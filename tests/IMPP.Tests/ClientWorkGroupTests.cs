using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.control;
using IMPP.Common;
using IMPP.UI.SkinControl;
using SELTEVIK.IMPP.DAL;
using Xunit;

using static IMPP.Tests.StubServerFixture;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's work groups and shared files: the shared-file list and quota rules of the client's
    /// WorkGroupFileShareManager, which the share window (frmWorkGroupFileShare) pages and uploads through, against the
    /// stand-in server's IFileWebService.
    /// </summary>
    [Collection("StubServer")]
    public class ClientWorkGroupTests : IDisposable
    {
        private readonly StubServerFixture _server;
        private readonly string _group = "reserved" + Guid.NewGuid().ToString("N") + "@conference.im.local";

        public ClientWorkGroupTests(StubServerFixture server)
        {
            _server = server;
            ServiceManager.WorkGroupService = new IFileWebService { Url = server.BaseUrl + "/ElveRexServerP2/service/IFileWebService" };
        }

        public void Dispose()
        {
            ServiceManager.WorkGroupService = null;
        }

        private void Share(WorkGroupFileShareManager manager, string path, long size, int minute)
        {
            manager.SaveUploadFileInfo(new FileInfoDTO
            {
                filepath = path, name = path + ".txt", filesize = size, filesizeSpecified = true, receiver = _group,
                sender = "alice@im.local", senderName = "Alice", sendertime = new DateTime(2024, 5, 1, 9, minute, 0)
            });
        }

        [Fact]
        public void ShareList_IsReadPageByPageNewestFirst_AndAnEmptyPageIsNoError()
        {
            var manager = new WorkGroupFileShareManager();
            Share(manager, "fs-a", 10, 1);
            Share(manager, "fs-b", 10, 2);
            Share(manager, "fs-c", 10, 3);

            bool error;
            // the window asks for 20 rows from _startRows; here two to a page
            var first = manager.GetShareFileList(_group, "sendertime", "desc", 0, 2, out error);
            Assert.False(error);
            // a saved record is known by its path on the file server
            Assert.Equal(new[] { "fs-c", "fs-b" }, first.Select(f => f.fileid));
            Assert.Equal(new[] { "fs-a" }, manager.GetShareFileList(_group, "sendertime", "desc", 2, 2, out error).Select(f => f.fileid));

            // past the last page: no rows (null) and no error, which the window shows as "no more files"
            Assert.Null(manager.GetShareFileList(_group, "sendertime", "desc", 4, 2, out error));
            Assert.False(error);

            manager.DeleteFile("fs-b", "im.local", true);
            Assert.Equal(new[] { "fs-c", "fs-a" }, manager.GetShareFileList(_group, "sendertime", "desc", 0, 20, out error).Select(f => f.fileid));
        }

        [Fact]
        public void ShareList_ByUploader_EachMorePageShowsOnlyItsOwnFiles()
        {
            IMPPManager client = _server.LoginClient("a4");
            IMPPDAL.Init(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db"), "alice", "im.local");
            ChatRoom room = (ChatRoom)client.MucManager.GetChat(client.Connection, _group, "Files", ChatRoom.CHATROOM_RESERVED);
            var window = new frmReserveChatRoom(room, null);
            var list = new UC_WorkGroupFileList { Width = 400 };
            Func<string, string, FileInfoDTO> file = (id, name) => new FileInfoDTO { fileid = id, name = id + ".txt", sender = name.ToLower() + "@im.local", senderName = name, sendertime = new DateTime(2024, 5, 1) };
            try
            {
                // the share window grouped by uploader: its first page, then two more pages as the list is scrolled down
                list.SetDataSource(room, window, new List<FileInfoDTO> { file("f1", "Alice"), file("f2", "Bob") }, false, false, 10, "sender", false);
                list.SetDataSource(room, window, new List<FileInfoDTO> { file("f3", "Bob") }, true, false, 10, "sender", false);
                list.SetDataSource(room, window, new List<FileInfoDTO> { file("f4", "Alice") }, true, false, 10, "sender", false);

                Func<Control, IEnumerable<UC_WorkGroupFileDownload>> rows = null;
                rows = c => c.Controls.Cast<Control>().SelectMany(k => k is UC_WorkGroupFileDownload ? new[] { (UC_WorkGroupFileDownload)k } : rows(k));
                Assert.Equal(new[] { "f1", "f2", "f3", "f4" }, rows(list).Select(r => r.ServerFileInfo.fileid).OrderBy(id => id));
            }
            finally
            {
                list.Dispose();
                window.Dispose();
                client.Connection.Close();
            }
        }

        [Fact]
        public void ShareList_AFailedQueryIsToldFromAnEmptyOne()
        {
            ServiceManager.WorkGroupService = new IFileWebService { Url = "http://127.0.0.1:1/ElveRexServerP2/service/IFileWebService" };
            bool error;
            Assert.Null(new WorkGroupFileShareManager().GetShareFileList(_group, "sendertime", "desc", 0, 20, out error));
            Assert.True(error);
        }

        [Fact]
        public void Quota_IsExceededOnlyWhenTheFileWouldPassIt()
        {
            var manager = new WorkGroupFileShareManager();
            var total = manager.GetWorkShareFileInfo(_group).fileQuota.totalquota;
            Share(manager, "fs-big", total - 100, 1);
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[100]);
                Assert.False(manager.GetWorkQuotaIsExceedLimit(_group, file));
                File.WriteAllBytes(file, new byte[101]);
                Assert.True(manager.GetWorkQuotaIsExceedLimit(_group, file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        private class Smack : SmarkManager
        {
        }

        private Smack Login(string user, string token)
        {
            return _server.Login<Smack>(user, token, "a4");
        }

        /// <summary>A work group made over the group REST route, as the create window's server does, owned by owner.</summary>
        private string CreateGroup(string owner, string name, params string[] members)
        {
            using (var web = new System.Net.WebClient())
            {
                web.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                string json = "{\"type\":\"reserved\",\"name\":\"" + name + "\",\"members\":[" + string.Join(",", members.Select(m => "{\"id\":\"" + m + "\"}")) + "]}";
                dynamic answer = IMPP.Common.Json.Json.DynamicParse(web.UploadString(_server.BaseUrl + "/ifim/group?user=" + owner, json));
                return (string)answer.data.id;
            }
        }

        /// <summary>The group's owner and admins, "jid:role", and its member count, as the server keeps them.</summary>
        private Tuple<string[], int?> Roles(string roomJid)
        {
            MucInforDTO info = new IMUCWService { Url = _server.BaseUrl + "/ElveRexServerP2/service/IMUCWService" }.queryMucInforByJID(roomJid);
            return Tuple.Create((info.administrator ?? new MucAdminDTO[0]).Select(a => a.adminJid + ":" + a.adminType).ToArray(), info.membership);
        }

        [Fact]
        public void RemovingMembers_TheOwnerStays_AndAnAdminIsTakenOut()
        {
            string roomJid = CreateGroup("alice", "Roles", "bob", "carol");
            Smack alice = Login("alice", "alice123");
            try
            {
                ChatRoom room = alice.MucManager.GetGroup(alice.Connection, roomJid, "Roles", ChatRoom.CHATROOM_RESERVED);
                room.join(alice.Connection.Jid.getChatRoomNick(), 0);
                // the member, admin and owner lists, as the work-group tab loads them
                room.Load();
                Assert.True(room.Occupants.ContainsKey("bob@im.local") && room.Occupants.ContainsKey("alice@im.local"));
                Assert.True(room.SetOccupantAffiliation("bob@im.local", "admin"));
                WaitFor(() => Roles(roomJid).Item1.Contains("bob@im.local:20"));
                Assert.Equal(ChatRoomAffiliation.owner, WorkGroupManage.GetUserInTheWrokGroupAffiliation(room, "alice@im.local"));

                // the manage window's 删除成员 on the owner does nothing
                GroupMemberManager.RemoveMeber(room, "alice@im.local");
                Assert.Equal(3, Roles(roomJid).Item2);

                // on an admin: first made a member again, then taken out of the group
                GroupMemberManager.RemoveMeber(room, "bob@im.local");
                WaitFor(() => Roles(roomJid).Item2 == 2);
                Assert.Equal(new[] { "alice@im.local:10" }, Roles(roomJid).Item1);
                Assert.False(room.Occupants.ContainsKey("bob@im.local"));
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AJoinRequestFromAGroupCard_FindsTheOwnerAndAdminsByTheirCodes()
        {
            string roomJid = CreateGroup("alice", "Join", "bob");
            Smack alice = Login("alice", "alice123");
            try
            {
                ChatRoom room = alice.MucManager.GetGroup(alice.Connection, roomJid, "Join", ChatRoom.CHATROOM_RESERVED);
                room.join(alice.Connection.Jid.getChatRoomNick(), 0);
                room.Load();
                Assert.True(room.SetOccupantAffiliation("bob@im.local", "admin"));
                WaitFor(() => Roles(roomJid).Item1.Length == 2);
            }
            finally
            {
                alice.Connection.Close();
            }
            // the group info as UCGroupCard and AddInGroup read it: the owner is "10" (the request goes to it), an admin "20"
            MucInfoDTO info = WorkGroupExtendManager.GetInstance().ConvertOldType(new IMUCWService { Url = _server.BaseUrl + "/ElveRexServerP2/service/IMUCWService" }.queryMucInforByJID(roomJid));
            Assert.Equal(new[] { "alice@im.local:10", "bob@im.local:20" }, info.administrator.Cast<object[]>().Select(a => a[0] + ":" + a[1]).OrderBy(a => a));
        }

        [Fact]
        public void TheMemberNameDisplay_ReadsBackAsTheManageWindowSavedIt()
        {
            Smack alice = Login("alice", "alice123");
            try
            {
                var room = new ChatRoom(alice.Connection, _group, "Display", ChatRoom.CHATROOM_RESERVED) { Extend = new ChatRoomExtendInfo(100) };
                var info = new MucInfoDTO { mucexpansion = new OfMucRoomExpansion[0] };
                // FrmWorkGroupManage saves 不显示, 显示职务 and 显示角色 as None, Jobtitle and Job and checks its buttons by what it reads back
                foreach (var choice in new[] { GroupDisplayType.None, GroupDisplayType.Jobtitle, GroupDisplayType.Job })
                {
                    Assert.True(GroupRoleDisplayHandler.GetInstance().SaveDisPlayType(room, info, choice));
                    Assert.Equal(choice, GroupRoleDisplayHandler.GetInstance().GetDisplayType(room, info));
                    Assert.Equal(choice, GroupRoleDisplayHandler.GetInstance().GetDisplayType(room, null));
                }
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AGroupFirstSeenOnACard_IsAWorkGroupOnceTheInvitationNamesIt()
        {
            Smack carol = Login("carol", "carol123");
            try
            {
                // UCGroupCard makes the room without name or type; UCWorkGroup.proccessInvite then asks for it as "RESERVED"
                carol.MucManager.GetGroup(carol.Connection, _group, null, null);
                ChatRoom room = (ChatRoom)carol.MucManager.GetChat(carol.Connection, _group, "Project Z", ChatRoom.CHATROOM_RESERVED);
                Assert.Equal(ChatRoom.CHATROOM_RESERVED, room.Type);
                Assert.Equal("Project Z", room.Name);
            }
            finally
            {
                carol.Connection.Close();
            }
        }

        [Fact]
        public void ANotice_IsReadUnderTheGroupsKey_AnEditReplacesIt_AndADeletedOneIsGone()
        {
            string roomJid = CreateGroup("alice", "Notices", "bob");
            ElveRexService before = null;
            try { before = ServiceManager.webService; }
            catch (NullReferenceException) { }
            _server.UseWebService();
            try
            {
                // frmAddGroupNotice's save, with the key UCGroupNotice gives it ("groupId@domain" of the room)
                string guid = Guid.NewGuid().ToString();
                Assert.Equal("success", ServiceManager.webService.updateGroupNoticeAndSendMSG(guid, roomJid, "Notices", "Release on Friday", "alice@im.local", "Alice", "Release", null));
                UCGroupNotice bar = new UCGroupNotice();
                GroupNoticeDTO notice = bar.SearchGroupNotice(roomJid).Single();
                Assert.Equal("Release", notice.title);
                Assert.Equal("Release on Friday", notice.content);
                Assert.Equal("alice@im.local", notice.createPerson);

                Assert.Equal("success", ServiceManager.webService.updateGroupNoticeAndSendMSG(guid, roomJid, "Notices", "Release on Monday", "alice@im.local", "Alice", "Release", null));
                Assert.Equal("Release on Monday", bar.SearchGroupNotice(roomJid).Single().content);

                Assert.Equal("success", ServiceManager.webService.deleteGroupNotice(guid, roomJid));
                Assert.Empty(bar.SearchGroupNotice(roomJid) ?? new GroupNoticeDTO[0]);
                // a second delete of the same notice is not a success (the bar then says 删除公告失败)
                Assert.NotEqual("success", ServiceManager.webService.deleteGroupNotice(guid, roomJid));
            }
            finally
            {
                ServiceManager.webService = before;
            }
        }

        /// <summary>The notice bar as the group window holds it, with its user's click where the cursor is.</summary>
        private class NoticeBar : UCGroupNotice
        {
            public void ClickHere()
            {
                OnMouseUp(new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        /// <summary>The bar's number squares follow its notices: after one of three is deleted, the third square is gone.</summary>
        [Fact]
        public void TheNoticeBar_AfterADeletion_HasNoSquareForTheGoneNotice()
        {
            Smack alice = Login("alice", "alice123");
            var form = new System.Windows.Forms.Form { StartPosition = System.Windows.Forms.FormStartPosition.Manual, Location = new System.Drawing.Point(50, 50) };
            try
            {
                var bar = new NoticeBar { Size = new System.Drawing.Size(158, 154) };
                form.Controls.Add(bar);
                form.Show();
                bar.ChatRoomNew = new ChatRoom(alice.Connection, _group, "Notices", ChatRoom.CHATROOM_RESERVED);
                Func<int, GroupNoticeDTO[]> notices = n => Enumerable.Range(1, n).Select(i => new GroupNoticeDTO { noticeGuid = "n" + i, title = "T" + i, content = "C" + i }).ToArray();
                bar.groupNoticeLoad(notices(3));
                bar.DrawClient();
                bar.groupNoticeLoad(notices(2));
                bar.DrawClient();
                // the third square is at x 47..63 of the bottom row
                System.Windows.Forms.Cursor.Position = bar.PointToScreen(new System.Drawing.Point(55, bar.Height - 8));
                bar.ClickHere();
                Assert.Equal(0, bar.NoticeNumber);
            }
            finally
            {
                form.Dispose();
                alice.Connection.Close();
            }
        }

        [Fact]
        public void AFileSentIntoTheGroup_IsOneOfItsSharedFiles()
        {
            const string room = "reserved10001@conference.im.local";
            Smack alice = Login("alice", "alice123");
            try
            {
                ChatRoom chatRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                chatRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                // the body MessageScheduling.SendFileMessage sends once the file is on the file server
                string fileId = Guid.NewGuid().ToString("N");
                chatRoom.sendFileMessage("OFFLINE_FILE_TRANSFER;" + fileId + ";" + fileId + " <a&b>.doc;2048", FileTransferType.Upload, Guid.NewGuid().ToString(), true, XmppMessageType.FileTransfer);

                var manager = new WorkGroupFileShareManager();
                bool error = false;
                Func<FileInfoDTO[]> mine = () => (manager.GetShareFileList(room, "sendertime", "desc", 0, 1000, out error) ?? new System.Collections.Generic.List<FileInfoDTO>()).Where(f => f.fileid == fileId).ToArray();
                WaitFor(() => mine().Length > 0);
                FileInfoDTO shared = mine().Single();
                Assert.Equal(fileId + " <a&b>.doc", shared.name);
                Assert.Equal(2048, shared.filesize);
                Assert.Equal("alice@im.local", shared.sender);
                Assert.Equal(fileId, shared.filepath);
                Assert.False(error);
                manager.DeleteFile(fileId, "im.local", true);
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        [Fact]
        public void TheUploadersDeleteRightAfterAnUpload_RemovesTheSharedFile()
        {
            const string room = "reserved10001@conference.im.local";
            Smack alice = Login("alice", "alice123");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                File.WriteAllText(file, "notes");
                ChatRoom chatRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                chatRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                IMPP.Client.Config.ServerInfo = new ServerInfo
                {
                    HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString() },
                    MessageServer = new Server { Domain = "im.local" }
                };
                // the room window's upload card: the file goes to the file server, then its message into the room
                UC_FileSend card = new UC_FileSend(chatRoom, file, 5, FileTransferType.offline, null);
                XmppMessage sent = null;
                card.FileSendCompleted += (control, message) => sent = message;
                card.SendOffLineFile();
                WaitFor(() => sent != null);

                var manager = new WorkGroupFileShareManager();
                bool error;
                Func<bool> listed = () => (manager.GetShareFileList(room, "sendertime", "desc", 0, 1000, out error) ?? new System.Collections.Generic.List<FileInfoDTO>()).Any(f => f.name == Path.GetFileName(file));
                WaitFor(listed);
                // the share window's entry for the upload goes by the sent message's id (frmChatRoom's FileSendCompleted)
                manager.DeleteFile(sent.id, "im.local", true);
                Assert.False(listed());
            }
            finally
            {
                alice.Connection.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void AnInvitedMember_ListsTheNewDiscussionByItsName()
        {
            // the client's managers logged in as alice, as frmLogin leaves them
            IMPPManager client = _server.LoginClient("a4");
            _server.UseWebService();
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            client.UpdateUserInfo(UserInfoManager.getUserInfo("alice@im.local", false));
            IMPPDAL.Init(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db"), "alice", "im.local");
            IMPP.Client.Config.ServerInfo = new ServerInfo { GateWayServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString(), Protocol = "http" } };
            IMPP.Client.Config.Companys = IMPP.Client.Config.Server.GetFriendsCompany("10001");
            UCWorkGroup list = new UCWorkGroup();
            try
            {
                list.InitChatRoomList();
                list.SwitchGroupType(1);
                Online(client);

                // bob makes a discussion with alice and carol, as DisscussChatRoomManage does (no name: the server names it)
                string roomJid;
                using (var web = new System.Net.WebClient())
                {
                    web.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                    dynamic answer = IMPP.Common.Json.Json.DynamicParse(web.UploadString(_server.BaseUrl + "/ifim/group?user=bob", "{\"type\":\"discussion\",\"members\":[{\"id\":\"alice\"},{\"id\":\"carol\"}]}"));
                    roomJid = (string)answer.data.id;
                }
                // her 讨论组 tab's 我加入的组 shows it at once, by the name the creator's shows
                Func<ChatListSubItem> entry = () => list.Items[1].SubItems.FirstOrDefault(i => i.OnlyGuid == roomJid);
                WaitFor(() => entry() != null);
                Assert.Equal("Bob、Alice、Carol", entry().DisplayName);
            }
            finally
            {
                list.Dispose();
                client.Connection.Close();
            }
        }

        [Fact]
        public void TheGroupList_LoadedAgainAsAReconnectDoes_HoldsEachGroupOnce()
        {
            IMPPManager client = _server.LoginClient("a4r");
            _server.UseWebService();
            ServiceManager.InitUnifiedAuthentication("alice123", "alice", "10001");
            client.UpdateUserInfo(UserInfoManager.getUserInfo("alice@im.local", false));
            IMPPDAL.Init(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db"), "alice", "im.local");
            IMPP.Client.Config.ServerInfo = new ServerInfo { GateWayServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString(), Protocol = "http" } };
            try
            {
                bool loaded;
                IMPP.Client.Framework.Utils.UtilsChat.GetLoginChatRoomList(out loaded);
                var rooms = IMPP.Client.Framework.Utils.UtilsChat.GetLoginChatRoomList(out loaded);
                Assert.True(loaded);
                Assert.Single(rooms, r => r.ChatRoomJid.getBareJid() == "reserved10001@conference.im.local");
            }
            finally
            {
                client.Connection.Close();
            }
        }

        /// <summary>The create window's 创建 as the user presses it (btnSave_Click), with handles checked for use from another
        /// thread as Windows checks them under a debugger: its worker makes the room, takes the typed name and description,
        /// closes the window, sends the group's info and marks the room as the user's own. Returns the room once the window
        /// has closed and the room is marked.</summary>
        private ChatRoom CreateInTheWindow(string name, string description)
        {
            bool check = Control.CheckForIllegalCrossThreadCalls;
            Control.CheckForIllegalCrossThreadCalls = true;
            var form = new FrmCreateReservedRoom(true);
            try
            {
                form.Show();
                Func<string, object> field = n => typeof(FrmCreateReservedRoom).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ((Control)field("txtRoomName")).Text = name;
                ((Control)field("txtRoomDesc")).Text = description;
                typeof(FrmCreateReservedRoom).GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                ClientMessageTests.Pump(() => form.IsDisposed && field("_chatRoom") is ChatRoom room && room.IsMyOwnGroup);
                return (ChatRoom)field("_chatRoom");
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = check;
                form.Dispose();
            }
        }

        [Fact]
        public void CreatingAWorkGroupInItsWindow_ClosesTheWindow_AndSendsTheTypedNameAndDescription()
        {
            IMPPManager client = _server.LoginClient("a4c");
            ServiceManager.MUCWService = new IMUCWService { Url = _server.BaseUrl + "/ElveRexServerP2/service/IMUCWService" };
            try
            {
                ChatRoom room = CreateInTheWindow("Planning", "weekly plans");
                Assert.NotNull(room);
                MucInforDTO info = ServiceManager.MUCWService.queryMucInforByJID(room.ChatRoomJid.getBareJid());
                Assert.Equal("Planning", info.naturalname);
                Assert.Equal("weekly plans", info.description);
            }
            finally
            {
                ServiceManager.MUCWService = null;
                client.Connection.Close();
            }
        }

        [Fact]
        public void CreatingAWorkGroup_WhenItsInfoQueryFails_StillClosesTheWindow_AndMarksTheGroupAsOwn()
        {
            IMPPManager client = _server.LoginClient("a4f");
            // the group-info service is not reachable: queryMucInforByJID throws and the group's info is never fetched
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int closed = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ServiceManager.MUCWService = new IMUCWService { Url = "http://127.0.0.1:" + closed + "/ElveRexServerP2/service/IMUCWService" };
            try
            {
                Assert.NotNull(CreateInTheWindow("Offline info", "no info service"));
            }
            finally
            {
                ServiceManager.MUCWService = null;
                client.Connection.Close();
            }
        }

        /// <summary>Runs the action with a watch for a message box of the caption: once one is open, its texts are read and it
        /// is closed. Returns the texts; fails when no box opens.</summary>
        private static string BoxShownBy(string caption, Action action)
        {
            string shown = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
                if (box == null) return;
                timer.Stop();
                shown = string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text));
                box.Close();
            };
            try
            {
                timer.Start();
                action();
                ClientMessageTests.Pump(() => shown != null, () => "no box " + caption);
                return shown;
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void CreatingAWorkGroup_WhenTheConnectionIsGone_TellsTheUserItFailed()
        {
            IMPPManager client = _server.LoginClient("a4n");
            var form = new FrmCreateReservedRoom(true);
            try
            {
                form.Show();
                ((Control)typeof(FrmCreateReservedRoom).GetField("txtRoomName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "Offline";
                // the network is lost before 创建 is pressed: the creation worker's first send throws
                client.Connection.Close();
                string shown = BoxShownBy("提示", () => typeof(FrmCreateReservedRoom).GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
                Assert.Contains("创建工作组失败", shown);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void RenamingAWorkGroup_ToASensitiveWord_IsRefused_AndTheNameStays()
        {
            IMPPManager client = _server.LoginClient("a4r");
            List<string> keywords = KeywordsManager.Keywords;
            KeywordsManager.Keywords = new List<string> { "badword" };
            ChatRoom room = client.MucManager.createReservedChatRoom(_group + "/alice@im.local/a4r", "Team", "", 10000, true, false);
            var form = new FrmCreateReservedRoom(false);
            try
            {
                typeof(FrmCreateReservedRoom).GetField("_chatRoom", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, room);
                form.Show();
                ((Control)typeof(FrmCreateReservedRoom).GetField("txtRoomName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "badword team";
                string shown = BoxShownBy("信息提示", () => typeof(FrmCreateReservedRoom).GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
                Assert.Contains("工作组名称中包含敏感词：badword！", shown);
                Assert.Equal("Team", room.Name);
            }
            finally
            {
                KeywordsManager.Keywords = keywords;
                form.Dispose();
                client.Connection.Close();
            }
        }
    }
}
