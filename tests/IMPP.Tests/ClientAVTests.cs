using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.packet.MultiplayerAV;
using com.vision.smack.vnc;
using IMPP.Client;
using IMPP.Client.AudioChat;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// The client's calls: the audio/video room messages (com.vision.smack's AV room message classes, as AVRoomManager sends them
    /// and AVRoomMessageCenter reads them) and the remote-desktop messages (com.vision.smack's VncManager) between users logged in
    /// against the stand-in server's AV room service; the voice message recorder (the client's SoundRecord) on the DirectSound
    /// stand-in.
    /// </summary>
    [Collection("StubServer")]
    public class ClientAVTests
    {
        private readonly StubServerFixture _server;

        public ClientAVTests(StubServerFixture server)
        {
            _server = server;
        }

        private class User : SmarkManager
        {
            public readonly BlockingCollection<AVRoomMessageBase> Room = new BlockingCollection<AVRoomMessageBase>();

            /// <summary>The next room message of the type (others before it are skipped).</summary>
            public T Next<T>() where T : AVRoomMessageBase
            {
                AVRoomMessageBase m;
                while (Room.TryTake(out m, 10000))
                {
                    if (m is T) return (T)m;
                }
                throw new TimeoutException("no " + typeof(T).Name);
            }

            /// <summary>Sends a room message to the AV room service, from this user, as AVRoomManager does.</summary>
            public void Send(AVRoomMessageBase m, string roomID, string chatRoomJID)
            {
                m.RoomID = roomID;
                m.ChatRoomJID = chatRoomJID;
                Connection.send(m.toXML());
            }

            public string Me { get { return Connection.Jid.getBareJid(); } }
        }

        private User Login(string user, string token)
        {
            User u = _server.Login<User>(user, token, "imp_pc_av");
            // the server has taken the presence (room messages reach available sessions only) before an invite is sent
            StubServerFixture.Online(u);
            u.AVRoomMessageManager.OnAVRoomMessageArrived += m => u.Room.Add(m);
            return u;
        }

        private static T New<T>(User from, Func<string, string, string, T> create) where T : AVRoomMessageBase
        {
            return create(Guid.NewGuid().ToString(), from.Connection.Jid.ToString(), "AudioVideo@" + from.Connection.Jid.Domain);
        }

        private static CreateRoomMessage Create(User from, string pattern, string chatRoomType, params User[] members)
        {
            CreateRoomMessage create = New(from, (i, f, t) => new CreateRoomMessage(i, f, t, "chat"));
            create.Pattern = pattern;
            create.ChatRoomType = chatRoomType;
            create.MaxMemberCount = 50;
            create.MemberList.Add(from.Me);
            create.MemberList.AddRange(members.Select(m => m.Me));
            return create;
        }

        private static void Join(User who, string roomID, string chatRoomJID)
        {
            JoinRoomMessage join = New(who, (i, f, t) => new JoinRoomMessage(i, f, t, "chat"));
            join.MemberJID = who.Me;
            who.Send(join, roomID, chatRoomJID);
            ResultMessage joined = who.Next<ResultMessage>();
            Assert.Equal(MessageTypeEnum.JoinRoom, joined.ResultMessageType);
            Assert.Equal(ResultEnum.Success, joined.Result);
        }

        private static void RemoveSelf(User who, string roomID, string chatRoomJID, string compere)
        {
            // VideoChatUtil.SendRoomCloseMessage: the user removes itself from the one-to-one room
            ChangeMemberMessage delete = New(who, (i, f, t) => new ChangeMemberMessage(i, f, t, "chat", "deleteMember"));
            delete.MemberList.Add(who.Me);
            delete.CompereJID = compere;
            who.Send(delete, roomID, chatRoomJID);
        }

        /// <summary>The call rings at the callee (a video call the same, with pattern "video"), who joins; a hang-up ends the room for both.</summary>
        [Fact]
        public void OneToOneCall_InviteReachesTheCallee_AndAHangUpEndsTheRoomForBoth()
        {
            User alice = Login("alice", "alice123"), bob = Login("bob", "bob123");
            try
            {
                string roomID = Guid.NewGuid() + "@im.local", chat = alice.Me + "," + bob.Me;
                alice.Send(Create(alice, "voice", "single", bob), roomID, chat);
                ResultMessage created = alice.Next<ResultMessage>();
                Assert.Equal(MessageTypeEnum.CreateRoom, created.ResultMessageType);
                Assert.Equal(ResultEnum.Success, created.Result);

                InviteMessage invite = bob.Next<InviteMessage>();
                Assert.Equal(roomID, invite.RoomID);
                Assert.Equal(alice.Me, invite.CompereJID);
                Assert.Equal("voice", invite.Pattern);
                // a room message is no chat message: no one-to-one chat with the room service
                Assert.Null(bob.P2PChatManager.GetChat(invite.from));

                Join(bob, roomID, chat);
                // the callee's device report (memberInfo) reaches the caller, which takes it as the accept
                DeviceAndChannelMessage report = New(bob, (i, f, t) => new DeviceAndChannelMessage(i, f, t, "chat", "memberInfo"));
                report.MemberList.Add(new MessageMemberInfo { JID = bob.Me, DeviceType = "audio", Device = true, Channel = 7, Rate = "" });
                bob.Send(report, roomID, chat);
                DeviceAndChannelMessage accepted = alice.Next<DeviceAndChannelMessage>();
                Assert.Equal("memberInfo", accepted.body.text);
                Assert.Equal(bob.Me, accepted.MemberList.Single().JID);
                Assert.Equal(7u, accepted.MemberList.Single().Channel);
                // the caller's channels (passagewayInfo) reach the callee as the compere's member info
                DeviceAndChannelMessage channels = New(alice, (i, f, t) => new DeviceAndChannelMessage(i, f, t, "chat", "passagewayInfo"));
                channels.MemberList.Add(new MessageMemberInfo { JID = alice.Me, DeviceType = "audio", Device = true, Channel = 3, Rate = "" });
                alice.Send(channels, roomID, chat);
                DeviceAndChannelMessage compere = bob.Next<DeviceAndChannelMessage>();
                Assert.Equal("memberInfo", compere.body.text);
                Assert.Equal(alice.Me, compere.MemberList.Single().JID);

                RemoveSelf(alice, roomID, chat, alice.Me);
                Assert.Equal(roomID, alice.Next<CloseRoomMessage>().RoomID);
                Assert.Equal(roomID, bob.Next<CloseRoomMessage>().RoomID);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>Refused by the callee, or cancelled by the caller before the answer, the room ends; a room ID cannot be created twice.</summary>
        [Fact]
        public void OneToOneCall_RefusedOrCancelled_EndsTheRoom_AndARoomIsCreatedOnce()
        {
            User alice = Login("alice", "alice123"), bob = Login("bob", "bob123");
            try
            {
                string chat = alice.Me + "," + bob.Me;
                string refused = Guid.NewGuid() + "@im.local";
                alice.Send(Create(alice, "video", "single", bob), refused, chat);
                alice.Next<ResultMessage>();
                Assert.Equal("video", bob.Next<InviteMessage>().Pattern);
                RemoveSelf(bob, refused, chat, alice.Me);
                Assert.Equal(refused, alice.Next<CloseRoomMessage>().RoomID);

                string cancelled = Guid.NewGuid() + "@im.local";
                alice.Send(Create(alice, "voice", "single", bob), cancelled, chat);
                alice.Next<ResultMessage>();
                bob.Next<InviteMessage>();
                alice.Send(Create(alice, "voice", "single", bob), cancelled, chat);
                ResultMessage again = alice.Next<ResultMessage>();
                Assert.Equal(ResultEnum.Error, again.Result);
                Assert.Contains("相关聊天室已存在", again.Message);
                RemoveSelf(alice, cancelled, chat, alice.Me);
                Assert.Equal(cancelled, bob.Next<CloseRoomMessage>().RoomID);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>A room for three; the compere mutes one; a member's leave keeps the room (the status server still lists
        /// it as a member), the compere's leave closes it.</summary>
        [Fact]
        public void MultiPartyRoom_MuteLeaveAndCompereClose()
        {
            User alice = Login("alice", "alice123"), bob = Login("bob", "bob123"), carol = Login("carol", "carol123");
            try
            {
                string roomID = Guid.NewGuid() + "@conference.im.local", chat = "tmp_" + Guid.NewGuid().ToString("N") + "@conference.im.local";
                alice.Send(Create(alice, "voice", "dis", bob, carol), roomID, chat);
                alice.Next<ResultMessage>();
                Assert.Equal(alice.Me, bob.Next<InviteMessage>().CompereJID);
                carol.Next<InviteMessage>();
                Join(bob, roomID, chat);
                Join(carol, roomID, chat);

                BannedSpeakMessage mute = New(alice, (i, f, t) => new BannedSpeakMessage(i, f, t, "chat"));
                mute.MemberJID = carol.Me;
                mute.BannedSpeak = true;
                alice.Send(mute, roomID, chat);
                BannedSpeakMessage muted = bob.Next<BannedSpeakMessage>();
                Assert.Equal(carol.Me, muted.MemberJID);
                Assert.True(muted.BannedSpeak);

                LeaveRoomMessage leave = New(bob, (i, f, t) => new LeaveRoomMessage(i, f, t, "chat"));
                leave.MemberJID = bob.Me;
                leave.ChatRoomType = "dis";
                bob.Send(leave, roomID, chat);
                LeaveRoomMessage left = carol.Next<LeaveRoomMessage>();
                Assert.Equal(bob.Me, left.MemberJID);
                Assert.Equal(alice.Me, left.CompereJID);

                string info;
                using (WebClient web = new WebClient())
                {
                    info = web.DownloadString(_server.BaseUrl + "/plugins/av/av?type=roominfo&roomjid=" + Uri.EscapeDataString(roomID));
                }
                Assert.Contains("\"JID\":\"bob@im.local\",\"state\":\"wait\"", info);
                Assert.Contains("\"JID\":\"carol@im.local\",\"state\":\"joined\"", info);
                Assert.Contains("\"speakingAuthority\":\"off\"", info);

                LeaveRoomMessage close = New(alice, (i, f, t) => new LeaveRoomMessage(i, f, t, "chat"));
                close.MemberJID = alice.Me;
                close.ChatRoomType = "dis";
                alice.Send(close, roomID, chat);
                Assert.Equal(roomID, carol.Next<CloseRoomMessage>().RoomID);
                Assert.Equal(roomID, bob.Next<CloseRoomMessage>().RoomID);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
                carol.Connection.Close();
            }
        }

        /// <summary>A device report sent from a phone (not a PC session) that lists the local user first still
        /// updates the members after it, as the client's room message center reads it.</summary>
        [Fact]
        public void MultiPartyRoom_APhonesDeviceReportListingMeFirst_StillOpensTheOthersDevices()
        {
            IMPPManager.Instance.Init();
            IMPPManager.Instance.UpdateUserInfo(new UserInfo { Id = "alice", Jid = "alice@im.local", Name = "Alice" });
            // the center hooks the room messages of the client's managers as they are when it is made (frmLogin's)
            typeof(IMPP.Client.MultiplayerAV.AVRoomMessage.AVRoomMessageCenter).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Assert.NotNull(IMPP.Client.MultiplayerAV.AVRoomMessage.AVRoomMessageCenter.Instance);
            string roomID = Guid.NewGuid() + "@conference.im.local", chat = "tmp_" + Guid.NewGuid().ToString("N") + "@conference.im.local";
            var room = new IMPP.Client.MultiplayerAV.AVRoom.MultiplayerAVRoom(roomID, chat, IMPP.Client.MultiplayerAV.AVRoom.ChatRoomTypeEnum.Temp);
            room.JoinRoom("alice@im.local", true);
            room.JoinRoom("bob@im.local", true);
            IMPP.Client.MultiplayerAV.AVRoom.AVRoomManager.Instance.RoomDictionary.Add(roomID, room);
            try
            {
                var report = new DeviceAndChannelMessage(Guid.NewGuid().ToString(), "alice@im.local/imp_android", "AudioVideo@im.local", "chat", "audioStart") { RoomID = roomID, ChatRoomJID = chat };
                report.MemberList.Add(new MessageMemberInfo { JID = "alice@im.local", DeviceType = "audio", Device = true, Channel = 3, Rate = "" });
                report.MemberList.Add(new MessageMemberInfo { JID = "bob@im.local", DeviceType = "audio", Device = true, Channel = 7, Rate = "" });
                IMPPManager.Instance.AVRoomMessageManager.ProccessPacket(report);
                StubServerFixture.WaitFor(() => room.MemberDictionary["bob@im.local"].VoiceChannel == 7);
                Assert.Equal(1, room.MemberDictionary["bob@im.local"].Mic);
                Assert.Equal(0u, room.MemberDictionary["alice@im.local"].VoiceChannel);
            }
            finally
            {
                IMPP.Client.MultiplayerAV.AVRoom.AVRoomManager.Instance.RoomDictionary.Remove(roomID);
            }
        }

        /// <summary>A request to control the other's desktop reaches it and is refused with the request's ID.</summary>
        [Fact]
        public void RemoteControlRequest_IsRefusedWithItsID()
        {
            User alice = Login("alice", "alice123"), bob = Login("bob", "bob123");
            try
            {
                BlockingCollection<RequestControl> requests = new BlockingCollection<RequestControl>();
                BlockingCollection<RequestRefuse> refusals = new BlockingCollection<RequestRefuse>();
                bob.VncManager.RequestArrived += r => requests.Add(r);
                alice.VncManager.RequestRefused += r => refusals.Add(r);

                string id = alice.VncManager.sendControlRequest(bob.Connection.Jid.ToString());
                RequestControl request;
                Assert.True(requests.TryTake(out request, 10000));
                Assert.Equal(id, request.id);
                bob.VncManager.replyRequestRefuse(request);
                RequestRefuse refusal;
                Assert.True(refusals.TryTake(out refusal, 10000));
                Assert.Equal(id, refusal.id);
            }
            finally
            {
                alice.Connection.Close();
                bob.Connection.Close();
            }
        }

        /// <summary>In one chat window, the call's panel closed by its own focused 取消 takes its tab away and leaves the
        /// tab control usable: the next call opens its full panel, and 关闭 closes the window.</summary>
        [Fact]
        public void CallPanel_ClosedFromItsFocusedButton_TheNextCallInTheWindowShowsItsPanel()
        {
            IMPPManager m = _server.LoginClient("tabs");
            _server.UseWebService();
            IMPP.Client.Config.BaseConfig = new BaseConfig(new Dictionary<string, string>());
            frmP2PChat window = (frmP2PChat)UtilsForm.GetChatCreateForm(m.P2PChatManager.GetChat(m.Connection, "bob@im.local", null, null));
            try
            {
                window.Show();
                TabControl tabs = (TabControl)window.Controls.Find("skinTabControl1", true)[0];
                int pages = tabs.TabCount;
                for (int call = 0; call < 2; call++)
                {
                    // toolBtnAudioChat_Click's session, as the chat window registers it
                    AudioChatSession session = new AudioChatSession(window);
                    AudioChatDispatcher.GetInstance().AddAVChatSession("bob@im.local", session);
                    session.AudioInvite_Clicked();
                    Control cancel = tabs.SelectedTab.Controls.Find("btnCancel", true)[0];
                    Assert.True(cancel.Visible);
                    cancel.Focus();
                    ((IButtonControl)cancel).PerformClick();
                    Assert.Equal(pages, tabs.TabCount);
                }
                Control close = window.Controls.Find("btnClose", true).Single(c => c.Text.StartsWith("关闭"));
                close.Focus();
                ((IButtonControl)close).PerformClick();
                Assert.True(window.IsDisposed);
            }
            finally
            {
                window.Dispose();
                ServiceManager.webService = null;
                m.Connection.Close();
            }
        }

        /// <summary>A recording is a PCM WAV file (8 kHz, 16 bit, mono) whose header gives the length of the captured data.</summary>
        [Fact]
        public void VoiceRecording_WritesAWaveFileWithItsDataLength()
        {
            string file = Path.Combine(Path.GetTempPath(), "ClientAV_" + Guid.NewGuid().ToString("N") + ".wav");
            try
            {
                SoundRecord recorder = SoundRecord.CreateInstance();
                recorder.SetFileName(file);
                recorder.RecStart();
                Assert.False(recorder.IsFree);
                Thread.Sleep(1300);
                recorder.RecStop();
                Assert.True(recorder.IsFree);

                byte[] wav = File.ReadAllBytes(file);
                int data = BitConverter.ToInt32(wav, 40);
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
                Assert.Equal(data + 36, BitConverter.ToInt32(wav, 4));
                Assert.Equal(16000, BitConverter.ToInt32(wav, 28));
                Assert.Equal(44 + data, wav.Length);
                // whole 2000-byte notification segments of the 1.3 s captured
                Assert.True(data >= 18000 && data <= 22000 && data % 2000 == 0, "data bytes: " + data);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
