using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using com.vision.smack.packet.TCPManage;
using IMPP.Client;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.TCPFileManage;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using SELTEVIK.IMPP.DAL;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's file transfer: where a chat's files go on the file server (the client's FileTransferManager,
    /// for a user logged in to the stand-in server), the result of forwarding a file to several contacts
    /// (UC_FileSendForwardingResult), the states of a direct (TCP) transfer between the client's sender and
    /// receiver (TcpSenderInfo, TcpReceiverInfo) over the TcpFileTransfer stand-in, the chat window's completion of
    /// a direct receive (recorded and receipted as an offline file's), and a work group's shared files downloaded from
    /// the room's share list (UC_WorkGroupFileDownload).
    /// </summary>
    [Collection("StubServer")]
    public class ClientFileTests
    {
        private readonly StubServerFixture _server;

        public ClientFileTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        [Fact]
        public void FileServer_OwnDomainForUploadPeersForDownload_FolderOfTheSenderOrTheRoom()
        {
            Smack alice = _server.Login<Smack>("alice", "alice123", "pc");
            try
            {
                P2PChat chat = new P2PChat(alice.Connection, "bob@other.local");
                Assert.Equal("im.local", FileTransferManager.GetDomain(chat, "LocalHost"));
                Assert.Equal("other.local", FileTransferManager.GetDomain(chat, "remote"));
                Assert.Equal(UtilsText.GetMd5String("alice").Substring(0, 3) + "/alice/files/", FileTransferManager.GetUploadFilePath(chat));

                ChatRoom room = new ChatRoom(alice.Connection, "reserved10001@conference.im.local", "team", "RESERVED");
                Assert.Equal("im.local", FileTransferManager.GetDomain(room, "remote"));
                Assert.Equal(UtilsText.GetMd5String("reserved10001").Substring(0, 3) + "/reserved10001/alice/images/",
                    FileTransferManager.GetUploadImagePath(room));
            }
            finally
            {
                alice.Connection.Close();
            }
        }

        private static RosterContactsArgs Contact(string name, FileSendState state)
        {
            return new RosterContactsArgs
            {
                RosterJid = new Jid(name + "@im.local"),
                DisplayName = name,
                ChatType = UtilsEnum.ChatType.AloneChat,
                SendState = state
            };
        }

        [Fact]
        public void Forwarding_SomeFailed_IsPortionFailedAndOnlyTheFailedAreOfferedAgain()
        {
            var result = new UC_FileSendForwardingResult();
            List<RosterContactsArgs> failed;
            var sent = new List<RosterContactsArgs> { Contact("carol", FileSendState.Success), Contact("dave", FileSendState.Failed), Contact("erin", FileSendState.NotStarted) };
            Assert.Equal(FileSendResult.PortionFailed, result.LoadData(sent, out failed));
            Assert.Equal(new[] { "dave" }, failed.Select(c => c.DisplayName));

            result = new UC_FileSendForwardingResult();
            Assert.Equal(FileSendResult.AllFailed, result.LoadData(failed, out failed));
            Assert.Single(failed);

            result = new UC_FileSendForwardingResult();
            Assert.Equal(FileSendResult.AllSuccess, result.LoadData(new List<RosterContactsArgs> { Contact("carol", FileSendState.Success) }, out failed));
            Assert.Empty(failed);
        }

        /// <summary>A file that is no picture, forwarded to a contact: its upload is handed on tagged as a file.</summary>
        [Fact]
        public void Forwarding_AFileThatIsNoPicture_IsHandedOnAsAFile()
        {
            IMPPManager alice = _server.LoginClient("pc");
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            IMPP.Client.Config.ServerInfo = new ServerInfo { HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString() }, MessageServer = new Server { Domain = "im.local" } };
            string file = Path.Combine(Path.GetTempPath(), "notes" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "notes");
            try
            {
                List<IMPP.Client.Core.FileTransferEngine.FileTransferArgs> sent = null;
                var done = new ManualResetEvent(false);
                var forwarding = new UC_FileSendForwarding();
                forwarding.FileSendCompleted += list => { sent = list; done.Set(); };
                forwarding.SendFile(new List<RosterContactsArgs> { Contact("bob", FileSendState.NotStarted) }, file, 5);
                Assert.True(done.WaitOne(10000));
                Assert.Equal(com.vision.smack.packet.FileTransferType.File, Assert.Single(sent).FileType);
            }
            finally
            {
                IMPP.Client.Config.ServerInfo = servers;
                alice.Connection.Close();
                File.Delete(file);
            }
        }

        /// <summary>A file forwarded to two groups, whose upload to the first is done and to the last fails: the done one is
        /// still handed on to be sent, the failed contact marked failed.</summary>
        [Fact]
        public void Forwarding_TheLastGroupsUploadFails_TheDoneOnesAreStillCompleted()
        {
            var forwarding = new UC_FileSendForwarding();
            Func<string, IMPP.Client.Core.FileTransferEngine.FileTransferArgs> upload = name => new IMPP.Client.Core.FileTransferEngine.FileTransferArgs
            {
                FileSendGroupArgs = new RosterContactsGroupArgs { RosterContactsArgsList = new List<RosterContactsArgs> { Contact(name, FileSendState.NotStarted) } }
            };
            var done = upload("bob");
            var failed = upload("carol");
            typeof(UC_FileSendForwarding).GetField("_groupList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(forwarding, new List<RosterContactsGroupArgs> { done.FileSendGroupArgs, failed.FileSendGroupArgs });
            List<IMPP.Client.Core.FileTransferEngine.FileTransferArgs> completed = null;
            Exception error = null;
            forwarding.FileSendCompleted += list => completed = list;
            forwarding.FileRelayUploadError += ex => error = ex;

            // the two uploads' outcomes, in this order, as OffLineFileSendForwarding reports them
            typeof(UC_FileSendForwarding).GetMethod("_offLineFileSendForwarding_FileRelayUploadCompleted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(forwarding, new object[] { done });
            typeof(UC_FileSendForwarding).GetMethod("_offLineFileSendForwarding_FileRelayUploadError", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(forwarding, new object[] { new WebException("refused"), failed });

            Assert.Same(done, Assert.Single(completed));
            Assert.Null(error);
            Assert.Equal(FileSendState.Failed, failed.FileSendGroupArgs.RosterContactsArgsList[0].SendState);
        }

        /// <summary>A file offered directly by "alice" to this client's own listener: the receiver once the offer has arrived.</summary>
        private static TcpReceiverInfo Offer(string path, out TcpSenderInfo sender)
        {
            // the client's own connection, not logged in: the offer is not posted to a chat (nor does it make the
            // message center before a log-in would)
            IMPPManager.Instance.Init();
            IMPPManager.Instance.UpdateUserInfo(new UserInfo { Id = "alice", Jid = "alice@im.local" });
            IPEndPoint listener = TCPFileManager.GetLocalIPEndPoint();
            Assert.NotNull(listener);
            sender = TCPFileManager.StartConnectRecvTcp(listener, "bob@im.local", path);
            TcpReceiverInfo receiver = null;
            for (int i = 0; i < 100 && (receiver == null || receiver.FileSize == 0); i++)
            {
                Thread.Sleep(50);
                receiver = TCPFileManager.GetRecvInfoByGuid(sender.FileGuid);
            }
            Assert.NotNull(receiver);
            Assert.Equal("alice@im.local", receiver.SenderJid);
            Assert.Equal(new FileInfo(path).Length, receiver.FileSize);
            return receiver;
        }

        [Fact]
        public void DirectTransfer_Accepted_TheBytesArriveWhereChosenAndBothSidesComplete()
        {
            string dir = Path.Combine(Path.GetTempPath(), "a7-tcp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "plan.bin");
            byte[] bytes = new byte[300 * 1024];
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(source, bytes);
            TcpSenderInfo sender;
            TcpReceiverInfo receiver = Offer(source, out sender);
            var received = new ManualResetEvent(false);
            var sent = new ManualResetEvent(false);
            string savedAs = null;
            receiver.RecvCompeleted += path => { savedAs = path; received.Set(); };
            // the sender's card follows the direct transfer from its start ("send", the offline upload, not clicked)
            var card = new UC_FileSend(null, source, bytes.Length, com.vision.smack.packet.FileTransferType.offline, sender);
            card.FileSendCompleted += (control, message) => sent.Set();

            string target = Path.Combine(dir, "saved.bin");
            receiver.Accept(target, false);

            Assert.True(received.WaitOne(10000));
            Assert.True(sent.WaitOne(10000));
            Assert.Equal(target, savedAs);
            Assert.Equal(bytes, File.ReadAllBytes(target));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DirectTransfer_RefusedByTheReceiver_TheSenderIsToldCancelledAndNoErrorIsRaised()
        {
            string source = Path.GetTempFileName();
            File.WriteAllBytes(source, new byte[64 * 1024]);
            TcpSenderInfo sender;
            TcpReceiverInfo receiver = Offer(source, out sender);
            var cancelled = new ManualResetEvent(false);
            int errors = 0;
            sender.RecvCanceled += () => cancelled.Set();
            sender.RecvError += ex => Interlocked.Increment(ref errors);
            receiver.RecvError += ex => Interlocked.Increment(ref errors);

            receiver.Cancel();

            Assert.True(cancelled.WaitOne(10000));
            Thread.Sleep(300);
            Assert.Equal(0, errors);
            File.Delete(source);
        }

        [Fact]
        public void DirectTransfer_ReceiveCompleted_IsRecordedAndTheSenderGetsTheReceipt()
        {
            // the client logged in as alice, with her message store and settings; bob sends her a file directly
            IMPPManager alice = _server.LoginClient("pc");
            string dir = Path.Combine(Path.GetTempPath(), "a7-direct-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IMPPDAL.Init(Path.Combine(dir, "MsgLib.db"), "alice", "im.local");
            IMPP.Client.Config.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            Smack bob = _server.Login<Smack>("bob", "bob123", "pc");
            StubServerFixture.Online(bob);
            var receipts = new List<ReceiptMessage>();
            bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local").OnMessageProcessing += m => { if (m is ReceiptMessage) lock (receipts) receipts.Add((ReceiptMessage)m); };
            try
            {
                // the offer as TcpReceiverInfo.FileInfoCallBack makes it and tells the chat of it, then the chat window's
                // completion of the receive card it made for it (before the main window's recent list, which the test has not)
                Chat chat = alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local", "", "chat");
                var offer = new TCPFileMessage(Guid.NewGuid().ToString(), "bob@im.local", "alice@im.local", "chat", Guid.NewGuid().ToString(), "plan.bin", 2048);
                offer.body = new XmppMessage.Body("<文件>" + offer.FileName);
                offer.Time = UtilsDateTime.GetOpenfireTime();
                alice.GetMessageCenter().TcpFileMsgArrived(chat, offer);
                var window = new frmP2PChat(chat);
                var card = new UC_FileReceive(chat, offer.FileName, offer.FileSize, "", "Bob", offer) { FilePath = Path.Combine(dir, offer.FileName) };
                typeof(frmChatBase).GetMethod("FileReceiveCompleted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { card });

                // recorded among the received files, and answered as an offline file is
                StubServerFixture.WaitFor(() => IMPPDAL.Instance.SearchReceiveFile(offer.id)?.FileName == "plan.bin");
                StubServerFixture.WaitFor(() => { lock (receipts) return receipts.Any(r => r.MessageID == offer.id && r.ReceiptType == ReceiptMessage.ReceiptTypes.ReceiverFile); });
                // the receipt names the file's guid, the id the sender stored the file under (and the completed receive's record is kept under)
                lock (receipts) Assert.Contains(receipts, r => r.MessageID == offer.FileGuid);
            }
            finally
            {
                bob.Connection.Close();
                alice.Connection.Close();
            }
        }

        /// <summary>
        /// Two shared files of a work group, each downloaded from its row of the room's share list
        /// (UC_WorkGroupFileDownload) before either is done: each row then opens its own file.
        /// </summary>
        [Fact]
        public void SharedFiles_TwoDownloadsAtOnce_EachRowOpensItsOwnFile()
        {
            IMPPManager bob = _server.LoginClient("pc", "bob", "bob123", "Bob");
            string dir = Path.Combine(Path.GetTempPath(), "a7-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IMPPDAL.Init(Path.Combine(dir, "MsgLib.db"), "bob", "im.local");
            ServerInfo servers = IMPP.Client.Config.ServerInfo;
            IMPP.Client.Config.ServerInfo = new ServerInfo
            {
                HTTPFileServer = new Server { IP = "127.0.0.1", Port = _server.Server.HttpPort.ToString() },
                MessageServer = new Server { Domain = "im.local" }
            };
            ChatRoom room = (ChatRoom)bob.MucManager.GetChat(bob.Connection, "reserved10001@conference.im.local", "All Staff", ChatRoom.CHATROOM_RESERVED);
            var window = new frmReserveChatRoom(room, null);
            window.Show();
            try
            {
                // two files on the file server, listed as the room's shared files
                var rows = new List<UC_WorkGroupFileDownload>();
                foreach (string name in new[] { "first.bin", "second.bin" })
                {
                    string source = Path.Combine(dir, "up-" + name);
                    File.WriteAllBytes(source, new byte[256 * 1024]);
                    var upload = bob.Service.FileTransfer.FileUpload(new FileUploadPara("127.0.0.1", (ushort)_server.Server.HttpPort, null, source, 4096, 10000, false, "tok"));
                    var info = new FileInfoDTO { fileid = upload.FileID, filepath = upload.FileID, name = name, filesize = 256 * 1024, sender = "alice@im.local", senderName = "Alice", sendertime = DateTime.Now };
                    rows.Add(new UC_WorkGroupFileDownload(room, window, info, false));
                }
                // both rows start their download, as their download link does, before either completion is handled
                MethodInfo download = typeof(UC_WorkGroupFileDownload).GetMethod("FileDownload", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (var row in rows)
                    download.Invoke(row, new object[] { Path.Combine(dir, row.ServerFileInfo.name) });
                FieldInfo downloaded = typeof(UC_WorkGroupFileDownload).GetField("_downloadedFilePath", BindingFlags.NonPublic | BindingFlags.Instance);
                // the window hands each completion to its rows on this thread
                ClientMessageTests.Pump(() => rows.All(r => File.Exists(Path.Combine(dir, r.ServerFileInfo.name))) && rows.All(r => downloaded.GetValue(r) != null));
                Thread.Sleep(300);
                System.Windows.Forms.Application.DoEvents();

                Assert.Equal(rows.Select(r => Path.Combine(dir, r.ServerFileInfo.name)), rows.Select(r => (string)downloaded.GetValue(r)));
            }
            finally
            {
                window.FlowPanelFile.Controls.Clear();
                window.Close();
                IMPP.Client.Config.ServerInfo = servers;
                bob.Connection.Close();
            }
        }

        [Fact]
        public void DirectTransfer_OfferAfterTheChatWindowWasClosedAndOpenedAgain_OnlyThatChatsOpenWindowShowsIt()
        {
            // alice closes her chat window with bob and opens it again, her chat with carol is open; bob offers her a large
            // file directly (the card waits for her), as TcpReceiverInfo.FileInfoCallBack tells the message center of it
            IMPPManager alice = _server.LoginClient("pc");
            _server.UseWebService();
            BaseConfig config = IMPP.Client.Config.BaseConfig;
            IMPP.Client.Config.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            Chat chat = alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local", "", "chat");
            frmChatBase closed = UtilsForm.GetChatCreateForm(chat);
            closed.Show();
            closed.Close();
            frmChatBase window = UtilsForm.GetChatCreateForm(chat);
            frmChatBase carol = UtilsForm.GetChatCreateForm(alice.P2PChatManager.GetChat(alice.Connection, "carol@im.local", "", "chat"));
            window.Show();
            carol.Show();
            try
            {
                var offer = new TCPFileMessage(Guid.NewGuid().ToString(), "bob@im.local", "alice@im.local", "chat", Guid.NewGuid().ToString(), "plan.bin", 1L << 40);
                offer.Time = UtilsDateTime.GetOpenfireTime();
                alice.GetMessageCenter().TcpFileMsgArrived(chat, offer);

                Assert.Empty(closed.FlowPanelFile.Controls.OfType<UC_FileReceive>());
                Assert.Single(window.FlowPanelFile.Controls.OfType<UC_FileReceive>());
                Assert.Empty(carol.FlowPanelFile.Controls.OfType<UC_FileReceive>());
            }
            finally
            {
                // the cards taken off first: a window with cards asks before it closes
                window.FlowPanelFile.Controls.Clear();
                carol.FlowPanelFile.Controls.Clear();
                window.Close();
                carol.Close();
                IMPP.Client.Config.BaseConfig = config;
                ServiceManager.webService = null;
                alice.Connection.Close();
            }
        }
    }
}
