using System.Collections.Generic;
using System.Linq;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.Common.Authentication;
using IMPP.Helper.Utils;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// Area A7 of the client (file transfer): where a chat's files go on the file server (001's FileTransferManager,
    /// for a user logged in to the stand-in server), and the result of forwarding a file to several contacts
    /// (UC_FileSendForwardingResult).
    /// </summary>
    [Collection("StubServer")]
    public class Part001FileTests
    {
        private readonly StubServerFixture _server;

        public Part001FileTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        [Fact]
        public void FileServer_OwnDomainForUploadPeersForDownload_FolderOfTheSenderOrTheRoom()
        {
            Smack alice = new Smack();
            alice.Init();
            alice.Connection.UpdateToken = () => new AuthenticationResult { access_token = "alice123", userId = "alice" };
            alice.Connection.OnRaiseUpdateToken();
            Assert.True(alice.Connection.Connect("127.0.0.1", _server.Server.XmppPort));
            Assert.Equal("认证成功", alice.Connection.LoginVerify("pc", "在线", false));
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
    }
}
