using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.ControlExtensions;
using IMPP.Client.Controls;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.utils;
using RalreRio;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's chat windows: what they send and take, through com.vision.smack (as the windows call it)
    /// against the stand-in server: a work-group message that mentions a member, an application's card
    /// ("super message") with a button, a room's message interceptor; the compose box read back as the send
    /// code reads it, and a message's font read back as the receiving window draws it.
    /// </summary>
    [Collection("StubServer")]
    public class ClientChatTests
    {
        private const string Room = "reserved10001@conference.im.local";
        private readonly StubServerFixture _server;

        public ClientChatTests(StubServerFixture server)
        {
            _server = server;
        }

        private class Smack : SmarkManager
        {
        }

        private Smack Login(string user, string token, string resource)
        {
            Smack smack = _server.Login<Smack>(user, token, resource);
            StubServerFixture.Online(smack);
            return smack;
        }

        /// <summary>
        /// The group window sends the members picked in the @ list with the message (frmChatRoom's send); the
        /// mentioned member's window finds itself in the message's list (what makes its @ banner).
        /// </summary>
        [Fact]
        public void GroupMessage_CarriesItsMentionsToTheMentionedMember()
        {
            Smack alice = Login("alice", "alice123", "mention");
            Smack bob = Login("bob", "bob123", "mention");
            try
            {
                ChatRoom aliceRoom = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                ChatRoom bobRoom = (ChatRoom)bob.MucManager.GetChat(bob.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                BlockingCollection<XmppMessage> bobGot = new BlockingCollection<XmppMessage>();
                bobRoom.OnMessageProcessing += m => bobGot.Add(m);
                aliceRoom.join(alice.Connection.Jid.getChatRoomNick(), 0);
                bobRoom.join(bob.Connection.Jid.getChatRoomNick(), 0);
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!aliceRoom.Occupants.ContainsKey("bob@im.local") && DateTime.Now < end)
                {
                    Thread.Sleep(50);
                }

                XmppMessage message = new XmppMessage(Guid.NewGuid().ToString(), alice.Connection.Jid.ToString(), Room, "groupchat");
                message.body.text = "@Bob 请看一下#font#n=Arial;b=True;i=False;u=False;s=12;st=False;v=False;c=Red#/font#";
                message.AtControlList = new List<XmppMessage.ATModel> { new XmppMessage.ATModel("@Bob", "bob@im.local") };
                aliceRoom.SendXmppMessage(message);

                XmppMessage got;
                Assert.True(bobGot.TryTake(out got, 10000));
                Assert.Equal(message.id, got.id);
                Assert.Equal(message.body.text, got.body.text);
                XmppMessage.ATModel at = Assert.Single(got.AtControlList);
                Assert.Equal("bob@im.local", at.Jid);
                Assert.Equal("@Bob", at.AtString);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>
        /// An application's card (the README's, which has no plugin part) reaches the user's chat with the application as
        /// a card message headed by its app: the card control (UCSuperMessage) lays it out and draws it, and the recent
        /// list's preview names the app and the title.
        /// </summary>
        [Fact]
        public void ApplicationCard_ArrivesHeadedByItsAppAndDisplays()
        {
            Smack bob = Login("bob", "bob123", "card");
            // the main window gives the status cache the user's connection (frmMain), where the card reads the user's jid
            com.vision.smack.status.StatusCachePool.GetInstance().Connection = bob.Connection;
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                ((P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "oa@im.local")).OnMessageProcessing += m => got.Add(m);
                string card = "{\"title\":{\"value\":\"Leave\"},\"buttons\":[{\"value\":\"OK\",\"url\":\"leave/7\"}]}";
                using (WebClient web = new WebClient())
                {
                    web.DownloadString(_server.BaseUrl + "/stub/supermessage?to=bob&app=oa&card=" + Uri.EscapeDataString(card));
                }

                XmppMessage message;
                Assert.True(got.TryTake(out message, 10000));
                SuperXmppMessage super = Assert.IsType<SuperXmppMessage>(message);
                Assert.Equal("leave/7", super.Entity.buttons.Single().url);
                using (UCSuperMessage control = new UCSuperMessage(super))
                using (Bitmap shown = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(shown, new Rectangle(Point.Empty, control.Size));
                }
                Assert.Equal("[oa]Leave", ChatRichTextBoxHelper.SuperMessageAlertMessageConverter(super, true));
            }
            finally
            {
                bob.Connection.Close();
            }
        }

        /// <summary>
        /// A text that starts with the picture mark but has no closing mark reaches the other user, and its new-message
        /// notice (MessageResolver, as the notice stack reads it) shows the text as typed.
        /// </summary>
        [Fact]
        public void TextStartingWithThePictureMark_IsNoticedAsTyped()
        {
            Smack alice = Login("alice", "alice123", "mark");
            Smack bob = Login("bob", "bob123", "mark");
            try
            {
                BlockingCollection<XmppMessage> got = new BlockingCollection<XmppMessage>();
                P2PChat bobChat = (P2PChat)bob.P2PChatManager.GetChat(bob.Connection, "alice@im.local");
                bobChat.OnMessageProcessing += m => got.Add(m);
                XmppMessage message = new XmppMessage(Guid.NewGuid().ToString(), alice.Connection.Jid.ToString(), "bob@im.local", "chat");
                message.body.text = "#img# marks a picture#font#n=Arial;b=False;i=False;u=False;s=9;st=False;v=False;c=Black#/font#";
                alice.P2PChatManager.GetChat(alice.Connection, "bob@im.local").SendXmppMessage(message);

                XmppMessage arrived;
                Assert.True(got.TryTake(out arrived, 10000));
                var resolver = new IMPP.Client.Business.MessageAlert.MessageResolver(bobChat, arrived);
                Assert.Equal("#img# marks a picture", resolver.Message.AlertMessage);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>
        /// The receiving window draws a message in the sender's font: the text before the #font# block, its
        /// face, style, size and colour (FrmUtils, as frmP2PChat's display reads the body).
        /// </summary>
        [Fact]
        public void MessageBody_FontBlockIsReadBack()
        {
            string body = "Hello Bob#font#n=DejaVu Sans;b=True;i=False;u=False;s=12;st=False;v=False;c=Red#/font#";

            Assert.Equal("Hello Bob", FrmUtils.getMessageContent(body));
            Font font = FrmUtils.getMessageFont(body);
            Assert.True(font.Bold);
            Assert.False(font.Italic);
            Assert.Equal(12f, font.Size);
            Assert.Equal(Color.Red.ToArgb(), FrmUtils.getMessageColor(body).ToArgb());
        }

        /// <summary>
        /// Jobs 1 and 2: the send code reads the compose box one character at a time: text in the font kept at the
        /// caret, a picture as an object whose file it asks for (fnGetPointFileName); each picture keeps its own
        /// width in the line, also when a picture follows it.
        /// </summary>
        [Fact]
        public void ComposeBox_IsReadBackCharacterByCharacter()
        {
            string picture = Path.Combine(Path.GetTempPath(), "ClientChat_" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bitmap = new Bitmap(24, 24))
            {
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (Form form = new Form())
            {
                ChatRichTextBox box = new ChatRichTextBox { Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Show();
                Font bold = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
                box.SelectionFont = bold;
                box.AppendText("ab");
                box.InsertImage(picture);
                box.InsertImage(picture);
                box.SelectionFont = bold;
                box.AppendText("c");
                Application.DoEvents();

                List<string> read = new List<string>();
                for (int i = 0; i < box.TextLength; i++)
                {
                    box.Select(i, 1);
                    read.Add(box.SelectionType == RichTextBoxSelectionTypes.Object
                        ? "file:" + box.fnGetPointFileName(box.GetPositionFromCharIndex(i))
                        : box.SelectedText);
                }
                Assert.Equal(new[] { "a", "b", "file:" + picture, "file:" + picture, "c" }, read);
                box.Select(0, 1);
                Assert.True(box.SelectionFont.Bold);
                Assert.True(box.GetPositionFromCharIndex(3).X - box.GetPositionFromCharIndex(2).X >= 24);
            }
            File.Delete(picture);
        }

        /// <summary>
        /// Group notices: a room passes each message through its interceptors before its handlers (com.vision.smack's
        /// chat, the hook the client registers them on): an application's notice in the room is shown as its title
        /// and body in red.
        /// </summary>
        [Fact]
        public void RoomInterceptor_RewritesAnApplicationNoticeBeforeTheRoomShowsIt()
        {
            Smack alice = Login("alice", "alice123", "intercept");
            try
            {
                ChatRoom room = (ChatRoom)alice.MucManager.GetChat(alice.Connection, Room, "All Staff", ChatRoom.CHATROOM_RESERVED);
                room.AddMessageInterceptor(new GroupSystemMessageInterceptor(room));
                List<string> shown = new List<string>();
                room.OnMessageProcessing += m => shown.Add(m.body.text);

                XmppMessage notice = new XmppMessage(Guid.NewGuid().ToString(), Room + "/app.notice", alice.Connection.Jid.ToString(), "groupchat");
                notice.body.text = "{\"AppId\":\"app.notice\",\"Title\":\"停电通知\",\"Body\":\"周六停电\"}";
                room.ProcessMessage(notice);

                string text = Assert.Single(shown);
                Assert.Equal("停电通知", FrmUtils.getMessageContent(text).Split(new[] { "：" }, StringSplitOptions.None)[0]);
                Assert.Contains("周六停电", FrmUtils.getMessageContent(text));
                Assert.Equal(Color.Red.ToArgb(), FrmUtils.getMessageColor(text).ToArgb());
            }
            finally
            {
                alice.Connection.Close();
            }
        }
    }
}
