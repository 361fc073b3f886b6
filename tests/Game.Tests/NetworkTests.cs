/*
 * Drives the client's GameSocket against a loopback TcpListener to check the wire framing in both
 * directions, and checks that incoming frames reach the reception registered for their module. It
 * then checks reconnection through a full Server and GameSession. The first test moves the socket
 * along by calling Update, so every wait is a loop of short sleeps and Update calls. Replies
 * travel from Dispatch to NetReceptionMgr.PostReception and then to Recorder, whose static list
 * the final assertion reads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using Xunit;

public class NetworkTests
{
    class Dispatch : IClientCallback
    {
        public void ProcessNetMessage(Msg msg, string clientJson) { NetReceptionMgr.PostReception(msg, clientJson); }
    }

    public class Recorder : INetReception
    {
        /// <summary>
        /// Static, so the Recorder created through NetBaseReception and the test see the same list;
        /// nothing clears it, so entries last for the life of the test process.
        /// </summary>
        public static readonly List<string> got = new List<string>();
        public void ProcessNetMessage(int mCmd, string json, string clientJson) { got.Add(mCmd + " " + json); }
    }

    /// <summary>
    /// Builds a frame as the test expects it on the wire: a big-endian length counting the 16
    /// header bytes plus the body, bytes 4 to 11 left zero, the module at 12, the command at 16,
    /// and the UTF-8 body from 20. For the 12-byte body {"result":0} the frame is 32 bytes and its
    /// length field holds 28.
    /// </summary>
    static byte[] Frame(int module, int cmd, string body)
    {
        byte[] b = Encoding.UTF8.GetBytes(body), f = new byte[20 + b.Length];
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(f, 16 + b.Length);
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(f.AsSpan(12), module);
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(f.AsSpan(16), cmd);
        b.CopyTo(f, 20);
        return f;
    }

    [Fact]
    public void GameSocketFramesBothWaysAndHandsRepliesToTheirModulesReception()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var socket = new GameSocket { callback = new Dispatch() };
        NetBaseReception<Recorder>.Init(ENetModule.BLESS);
        Assert.True(socket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            NetworkStream stream = peer.GetStream();
            GameSocket.SendMessage(ENetModule.BLESS, 3, new UIRoleNetVo.ChongLianCVo { playerId = 7 });
            socket.Update();
            var request = new byte[64];
            int n = 0;
            while (n < 4 || n < 4 + System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(request)) n += stream.Read(request, n, request.Length - n);
            // The expected frame writes the BLESS module the test sent as 26.
            Assert.Equal(Frame(26, 3, "{\"playerId\":7}"), request[..n]);

            byte[] first = Frame(26, 1, "{\"result\":0}"), second = Frame(26, 10002, "{\"exp\":5}");
            // Only the first 6 bytes go out, fewer than the header, so the 20 pumps that follow
            // must deliver nothing.
            stream.Write(first, 0, 6);
            for (int i = 0; i < 20; i++) { Thread.Sleep(10); socket.Update(); }
            Assert.Empty(Recorder.got);
            // The rest of the first frame and all of the second arrive in one write, so the reader
            // must finish the split frame and also cut the second one out of the same chunk.
            var rest = new byte[first.Length - 6 + second.Length];
            Array.Copy(first, 6, rest, 0, first.Length - 6);
            second.CopyTo(rest, first.Length - 6);
            stream.Write(rest, 0, rest.Length);
            // Up to 500 pumps 10 ms apart, about 5 s, stopping once both replies are recorded.
            for (int i = 0; i < 500 && Recorder.got.Count < 2; i++) { Thread.Sleep(10); socket.Update(); }
        }
        socket.Disconnect();
        listener.Stop();
        // Each reply reaches the reception as its command number and body, in arrival order.
        Assert.Equal(new[] { "1 {\"result\":0}", "10002 {\"exp\":5}" }, Recorder.got);
    }

    [Fact]
    public void ALostConnectionIsReloggedAfterTheWaitTimesOut()
    {
        var server = new Server();
        server.Start();
        var log = new List<string>();
        server.Log += line => { lock (log) log.Add(line); };
        using (GameSession game = GameSession.MainCity("tester", server))
        {
            game.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/Coupons/AddCoupons");
            int http = server.HttpPort, tcp = server.TcpPort;
            // The server stops after the main city is up, so the dialog's confirm below meets a
            // dead connection.
            server.Stop();
            game.Click("UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor("UIOneBtnDialogPanel(Clone)/Grid/Btn_0", 40);
            // Restarts on the same HTTP and TCP ports the client already holds, so reconnecting
            // needs no new address.
            server.Start(http, tcp);
            game.Do("click UIDialogPanelRoot/UIOneBtnDialogPanel(Clone)/Grid/Btn_0");
            game.WaitFor("UiWaitingPanel", shown: false);
            // The relog shows in the server log as a Role request with command 10 for player
            // 10001.
            lock (log) Assert.Contains(log, l => l.StartsWith("tcp <- Role(2)/10 {\"playerId\":10001}"));
            Assert.Contains("PlayerName label \"Cao Cao\"", game.Screen());
        }
        server.Stop();
    }
}
