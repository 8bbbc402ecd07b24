using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Common;
using IMPP.Common.Authentication;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// Area A5 of the client (message services): the receipt control's states (001's UCReceiptControl), and the
    /// message roaming that the roam settings window asks of IMessageWService (002's proxy) against the stand-in
    /// server, after the messages went between two users through 007.
    /// </summary>
    [Collection("StubServer")]
    public class Part001MessageTests
    {
        private readonly StubServerFixture _server;

        public Part001MessageTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        private Smack Login(string user, string token)
        {
            Smack smack = new Smack();
            smack.Init();
            smack.Connection.UpdateToken = () => new AuthenticationResult { access_token = token, userId = user };
            smack.Connection.OnRaiseUpdateToken();
            Assert.True(smack.Connection.Connect("127.0.0.1", _server.Server.XmppPort));
            Assert.Equal("认证成功", smack.Connection.LoginVerify("pc", "在线", false));
            return smack;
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
    }
}
