using System;
using System.IO;
using System.Linq;
using System.Threading;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client;
using IMPP.Common.Authentication;
using IMPP.Common;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// Area A4 of the client (work groups and shared files): the shared-file list and quota rules of 001's
    /// WorkGroupFileShareManager, which the share window (frmWorkGroupFileShare) pages and uploads through, against the
    /// stand-in server's IFileWebService.
    /// </summary>
    [Collection("StubServer")]
    public class Part001WorkGroupTests : IDisposable
    {
        private readonly StubServerFixture _server;
        private readonly string _group = "reserved" + Guid.NewGuid().ToString("N") + "@conference.im.local";

        public Part001WorkGroupTests(StubServerFixture server)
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

        [Fact]
        public void AFileSentIntoTheGroup_IsOneOfItsSharedFiles()
        {
            const string room = "reserved10001@conference.im.local";
            Smack alice = new Smack();
            alice.Init();
            alice.Connection.UpdateToken = () => new AuthenticationResult { access_token = "alice123", userId = "alice" };
            alice.Connection.OnRaiseUpdateToken();
            Assert.True(alice.Connection.Connect("127.0.0.1", _server.Server.XmppPort));
            Assert.Equal("认证成功", alice.Connection.LoginVerify("pc", "在线", false));
            try
            {
                ChatRoom chatRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                chatRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                // the body MessageScheduling.SendFileMessage sends once the file is on the file server
                string fileId = Guid.NewGuid().ToString("N");
                chatRoom.sendFileMessage("OFFLINE_FILE_TRANSFER;" + fileId + ";" + fileId + ".doc;2048", FileTransferType.Upload, Guid.NewGuid().ToString(), true, XmppMessageType.FileTransfer);

                var manager = new WorkGroupFileShareManager();
                bool error = false;
                Func<FileInfoDTO[]> mine = () => (manager.GetShareFileList(room, "sendertime", "desc", 0, 1000, out error) ?? new System.Collections.Generic.List<FileInfoDTO>()).Where(f => f.fileid == fileId).ToArray();
                DateTime end = DateTime.Now.AddSeconds(10);
                while (mine().Length == 0 && DateTime.Now < end) Thread.Sleep(50);
                FileInfoDTO shared = mine().Single();
                Assert.Equal(fileId + ".doc", shared.name);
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
    }
}
