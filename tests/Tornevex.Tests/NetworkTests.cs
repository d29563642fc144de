using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using cs;
using UnityEngine;
using Xunit;

namespace Tornevex.Tests
{
    // The client side of the game's TCP protocol: framing and decoding, the handlers that fill the
    // data managers, and the connect state machine. They share the game's singletons and config
    // tables with the config tests, so they run in that collection, one at a time.
    public class NetworkTests
    {
        public NetworkTests()
        {
            // as the game starts: the language first (the failure tip reads it)
            Singleton<LangData>.Instance.Load();
        }

        // A frame as the server writes it: big-endian length (seq + id + body), seq, cs.ID, then the
        // protobuf body with the game's byte swap.
        static byte[] Frame(object msg, int seq)
        {
            cs.ID id = (cs.ID)Enum.Parse(typeof(cs.ID), "ID_" + msg.GetType().Name);
            byte[] body = NetManager.Serialize(msg);
            byte[] frame = new byte[12 + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(0), 8 + body.Length);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), seq);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(8), (int)id);
            Array.Copy(body, 0, frame, 12, body.Length);
            for (int i = 12; i + 1 < frame.Length; i += 3)
            {
                byte t = frame[i];
                frame[i] = frame[i + 1];
                frame[i + 1] = t;
            }
            return frame;
        }

        static NetPacket Decode(byte[] frame)
        {
            List<NetPacket> packets = new List<NetPacket>();
            int remain;
            new NetDecoder(p => packets.Add(p)).Decode(frame, frame.Length, out remain);
            Assert.Equal(0, remain);
            return Assert.Single(packets);
        }

        static S2C_GetPlayerData PlayerData()
        {
            return new S2C_GetPlayerData
            {
                ret = 0,
                oseq = 2,
                player = new PlayerInfo
                {
                    id = 1234567890123L,
                    name = "Tester",
                    serverId = 3,
                    adData = new AdInfo(),
                    msgCountData = new MsgCountInfo { system_unread_count = 2, social_unread_count = 1 },
                },
            };
        }

        [Fact]
        public void NetDecoderReadsBackAFrameWrittenAsTheServerWritesIt()
        {
            byte[] frame = Frame(PlayerData(), 42);
            Assert.NotEqual(NetManager.Serialize(PlayerData()), frame.AsSpan(12).ToArray());

            List<NetPacket> packets = new List<NetPacket>();
            NetDecoder decoder = new NetDecoder(p => packets.Add(p));
            int remain;
            decoder.Decode(frame, 10, out remain);
            Assert.Empty(packets);
            Assert.Equal(10, remain);

            decoder.Decode(frame, frame.Length, out remain);
            NetPacket packet = Assert.Single(packets);
            Assert.Equal(0, remain);
            Assert.Equal(42, packet.Seq);
            Assert.Equal(cs.ID.ID_S2C_GetPlayerData, packet.MessageType);
            S2C_GetPlayerData data = Assert.IsType<S2C_GetPlayerData>(packet.Data);
            Assert.Equal(2, data.oseq);
            Assert.Equal(1234567890123L, data.player.id);
            Assert.Equal("Tester", data.player.name);
            Assert.Equal(3, data.player.serverId);
            Assert.Equal(2, data.player.msgCountData.system_unread_count);
        }

        [Fact]
        public void HandlersFillPlayerAndMailDataAndDispatchTheMailEvent()
        {
            Singleton<HandlersManager>.Instance.OnReceive(Decode(Frame(PlayerData(), 1)));
            Assert.Equal("Tester", GlobalVar.Me.name);
            Assert.Equal(3, Singleton<MailData>.Instance.GetTotalUnreadCount());

            int mailEvents = 0;
            GameObject listener = new GameObject("MailListener");
            Singleton<EventManager>.Instance.AddListener(listener, EM_Event.EVT_MAIL, (object value) => { mailEvents++; });

            S2C_MsgNewAdd push = new S2C_MsgNewAdd { oseq = 0, msg_info = new MsgInfo { em_msgType = 2 } };
            Singleton<HandlersManager>.Instance.OnReceive(Decode(Frame(push, 2)));

            Assert.Equal(4, Singleton<MailData>.Instance.GetTotalUnreadCount());
            Assert.Equal(3, GlobalVar.Me.msgCountData.system_unread_count);
            Assert.Equal(1, mailEvents);
            Singleton<EventManager>.Instance.RemoveListener(listener);
        }

        [Fact]
        public void RefusedConnectionReachesTheFailureCallback()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            typeof(AssetManager).GetField("remoteConfig", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(Singleton<AssetManager>.Instance, new UpdateConfig { ipv6 = false });
            ConnectManager connect = Singleton<ConnectManager>.Instance;
            connect.DisConnect();

            int result = -1;
            connect.ConnetServer(new HttpServerData { name = "refused", ip = "127.0.0.1", port = port }, r => result = r);
            Assert.Equal(E_CONNECT_STATE.CONNECTING, connect.ConnState);

            DateTime deadline = DateTime.UtcNow.AddSeconds(10);
            while (result == -1 && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
                try
                {
                    Singleton<ThreadEventDispatcher>.Instance.DispatchAll();
                }
                catch (Exception) when (result != -1)
                {
                    // after the callback the game pops its reconnect tip, which needs the UI layers
                }
            }

            Assert.Equal(1, result);
            Assert.Equal(E_CONNECT_STATE.NONE, connect.ConnState);
        }

        // Runs the events that the socket and decompress threads hand to the main thread until done.
        static void DispatchUntil(Func<bool> done)
        {
            for (DateTime deadline = DateTime.UtcNow.AddSeconds(10); !done() && DateTime.UtcNow < deadline; Thread.Sleep(20))
            {
                try { Singleton<ThreadEventDispatcher>.Instance.DispatchAll(); }
                catch (Exception) { /* an earlier test's tip that needs the UI layers */ }
            }
        }

        [Fact]
        public void AClosedIpv6ConnectionReportsTheCloseAndStaysClosed()
        {
            TcpListener server = new TcpListener(IPAddress.IPv6Loopback, 0);
            server.Start();
            try
            {
                List<GameSocket.ConnectResult> results = new List<GameSocket.ConnectResult>();
                GameSocket socket = new GameSocket();
                socket.ConnectTo("::1", ((IPEndPoint)server.LocalEndpoint).Port, 0, r => results.Add(r), true);
                using (TcpClient accepted = server.AcceptTcpClient())
                {
                    DispatchUntil(() => results.Count == 1);
                    socket.Close();
                    DispatchUntil(() => results.Count == 2);
                    Thread.Sleep(300);
                    Assert.Equal(new[] { GameSocket.ConnectResult.Success, GameSocket.ConnectResult.Failed }, results);
                    Assert.False(server.Pending());
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void AnUpdateThatFailsToDecompressIsDownloadedAgainAndItsVersionNotKept()
        {
            AssetManager assets = Singleton<AssetManager>.Instance;
            BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            object remote = typeof(AssetManager).GetField("remoteConfig", field).GetValue(assets);
            object archive = typeof(AssetManager).GetField("downloadResourceFile", field).GetValue(assets);
            Action<Action> handler = assets.networkingErrorHandler;
            int version = PlayerPrefs.GetInt("resourceVer", 0);
            string file = System.IO.Path.GetTempFileName();
            Action retry = null;
            try
            {
                typeof(AssetManager).GetField("remoteConfig", field).SetValue(assets, new UpdateConfig { resourceVer = version + 1 });
                typeof(AssetManager).GetField("downloadResourceFile", field).SetValue(assets, file);
                typeof(AssetManager).GetField("downLoad", field).SetValue(assets, new HttpDownLoad());
                assets.networkingErrorHandler = r => retry = r;
                System.IO.File.WriteAllText(file, "not a 7z archive");
                assets.DownloadComplete();
                DispatchUntil(() => retry != null);
                Assert.Equal(new Action(assets.DownloadResource), retry);
                Assert.Equal(version, PlayerPrefs.GetInt("resourceVer", 0));
                Assert.False(System.IO.File.Exists(file));
            }
            finally
            {
                typeof(AssetManager).GetField("remoteConfig", field).SetValue(assets, remote);
                typeof(AssetManager).GetField("downloadResourceFile", field).SetValue(assets, archive);
                assets.networkingErrorHandler = handler;
                System.IO.File.Delete(file);
            }
        }
    }
}
