// Discovery, online watch and ping, the TCP link, against the device stand-in
// (stubs/DeviceStub) or a fake peer on loopback.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DevOperate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test gets a fresh DeviceStub, started in the constructor and stopped in Dispose.
    /// TcpSend, ScanNetWorkDev and CSysMess are static, so Dispose closes every TcpSend task, and
    /// tests unsubscribe their handlers in finally blocks, so no link or handler reaches the next
    /// test.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        private const string StubMac = "00:00:00:5A:1B:2C";
        /// <summary>
        /// Static, so the listener thread is shared by all tests and started at most once.
        /// </summary>
        private static Thread listener;
        private readonly DeviceStub.DeviceStub stub = new DeviceStub.DeviceStub();

        public NetworkTests()
        {
            // socket callbacks run on the pool: keep them from waiting behind blocked test threads
            ThreadPool.SetMinThreads(16, 16);
            stub.Start();
            // isStop is cleared here, and again in Dispose after AllTaskClose, so each test starts
            // with it false.
            TcpSend.isStop = false;
        }

        public void Dispose()
        {
            TcpSend.AllTaskClose();
            TcpSend.isStop = false;
            stub.Stop();
        }

        // Scans with the search datagram pointed at 127.0.0.1:port; answer (if given) plays the
        // device and gets the datagram. Returns the first device reported, or null.
        private static NetDev Scan(int port, Action<byte[], IPEndPoint> answer = null)
        {
            // Reports arrive on another thread through the static FoundNetDeviceEvents. The
            // blocking collection hands the first one to this thread, waiting up to 2 s.
            BlockingCollection<NetDev> found = new BlockingCollection<NetDev>();
            NetDeviceEvents onFound = found.Add;
            // These fields are static, so setting them redirects the search datagram of the scan
            // started below to loopback.
            ScanNetWorkDev.BroadcastIP = "127.0.0.1";
            ScanNetWorkDev.BroadcastPort = port;
            ScanNetWorkDev.FoundNetDeviceEvents += onFound;
            try
            {
                new ScanNetWorkDev().ScanStart();
                NetDev dev;
                return found.TryTake(out dev, 2000) ? dev : null;
            }
            finally
            {
                // Unsubscribing stops later scans from adding to this finished collection.
                ScanNetWorkDev.FoundNetDeviceEvents -= onFound;
            }
        }

        // Plays a device at a free loopback port: answers the search datagram with these replies,
        // sent from another address (127.0.0.3) as a device answering a broadcast does.
        private static NetDev ScanFake(params byte[][] replies)
        {
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (UdpClient answer = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 0)))
            {
                // If no search datagram arrives, Receive times out and throws inside the task, and
                // Scan returns null after its own 2 s wait.
                device.Client.ReceiveTimeout = 2000;
                Task.Run(() =>
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    // "from" receives the scanner's endpoint, so the replies go back to the
                    // scanning socket.
                    device.Receive(ref from);
                    foreach (byte[] r in replies)
                        answer.Send(r, r.Length, from);
                });
                return Scan(((IPEndPoint)device.Client.LocalEndPoint).Port);
            }
        }

        /// <summary>
        /// Returns a zero-filled array of the given length with head copied to its start. For
        /// example, Reply(30, a, b) is 30 bytes, a and b first, then 28 zeros.
        /// </summary>
        private static byte[] Reply(int length, params byte[] head)
        {
            byte[] reply = new byte[length];
            head.CopyTo(reply, 0);
            return reply;
        }

        // One Listener for the whole run, as the application starts it once.
        private static void StartListener()
        {
            if (listener == null)
            {
                listener = new Thread(new ScanNetWorkDev().Listener) { IsBackground = true };
                listener.Start();
            }
        }

        /// <summary>
        /// Queues the frame on the link's send queue and polls the receive queue every 20 ms, up to
        /// 100 times (about 2 s). The raw reply bytes are parsed back into a DataFrame. Callers
        /// connect first, so both queues exist under key.
        /// </summary>
        private static DataFrame Request(string key, DataFrame frame)
        {
            byte[] reply = null;
            TcpSend.DevFrameList[key].Enqueue(frame);
            for (int i = 0; i < 100 && !TcpSend.ReceiveDataList[key].TryDequeue(out reply); i++)
                Thread.Sleep(20);
            Assert.NotNull(reply);
            return new DataFrame(reply);
        }

        [Fact]
        public void ScanFindsTheStandInWithItsFields()
        {
            // a scan socket closed by clearSocket is replaced by the next scan
            ScanNetWorkDev.clearSocket();
            NetDev dev = Scan(stub.UdpPort);
            Assert.NotNull(dev);
            Assert.Equal("101DTU", dev.DevModel);
            Assert.Equal("127.0.0.1", dev.DevIP);
            Assert.Equal(stub.TcpPort.ToString(), dev.DevPort);
            Assert.Equal(StubMac, dev.DevMac);
        }

        [Fact]
        public void GatewayReplyIsReadInItsOwnLayout()
        {
            byte[] reply = Reply(138, 0, 0, 0x60, 0xEA, 0x02, 0x00, 0x12, 0x81);
            new byte[] { 0x00, 0x40, 0xE1, 0x30, 0x00, 0x40 }.CopyTo(reply, 36);
            new byte[] { 0xAB, 0xCD, 0xEF, 0x01, 0x02, 0x03 }.CopyTo(reply, 42);
            new byte[] { 127, 0, 0, 9 }.CopyTo(reply, 134);
            NetDev dev = ScanFake(reply);
            Assert.Equal("LP-GW101TP", dev.DevModel);
            Assert.Equal("104DTU", dev.DevMask);
            Assert.Equal("127.0.0.9", dev.DevIP);
            Assert.Equal("60000", dev.DevPort);
            Assert.Equal("AB-CD-EF-01-02-03", dev.DevMac);
        }

        [Fact]
        public void UnknownModelAndShortRepliesAreSkipped()
        {
            // Three replies in order. Only the third, a 42-byte reply with a known model, is
            // reported, and Scan returns the first report it gets.
            byte[] unknown = Reply(42, 0, 0, 0, 0, 0x07, 0x00, 0x00, 0x40, 0xE1, 0x30, 0x00, 0x40);
            byte[] cut = Reply(30, 0x00, 0x04, 0x15, 0xBA, 0x01, 0x00);
            NetDev dev = ScanFake(unknown, cut, Reply(42, 0, 0, 0, 0, 0x02, 0x00));
            Assert.Equal("102DTU", dev.DevModel);
        }

        [Fact]
        public void PingReachesLoopbackGivenAsIpAndPort()
        {
            // PingIP accepts an address in host:port form.
            Assert.True(ScanNetWorkDev.PingIP("127.0.0.1:" + stub.TcpPort));
        }

        [Fact]
        public void TcpLinkGetReturnsWhatSetStored()
        {
            string key = "127.0.0.1:" + stub.TcpPort;
            Assert.True(TcpSend.ConnectTCP("127.0.0.1", stub.TcpPort));
            // A set is acknowledged with PL_FUN_ACK, the following get returns the stored name,
            // and closing removes key from SocketList.
            DataFrame ack = Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_SET, Encoding.ASCII.GetBytes("Hall A")));
            Assert.Equal(CFunIndex.PL_FUN_ACK, ack.Code);
            DataFrame name = Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
            Assert.Equal("Hall A", Encoding.ASCII.GetString(name.Data));
            TcpSend.CloseTCP(key);
            Assert.False(TcpSend.SocketList.ContainsKey(key));
        }

        [Fact]
        public void CurrentDeviceIsConnectedWhileItsLinkIsUp()
        {
            CSysMess.IPAddress = "127.0.0.1";
            CSysMess.IPPortNo = stub.TcpPort;
            Assert.False(CSysMess.Connected);
            Assert.True(TcpSend.ConnectTCP("127.0.0.1", stub.TcpPort));
            Assert.True(CSysMess.Connected);
            CSysMess.Offline = true;
            Assert.False(CSysMess.Connected);
            CSysMess.Offline = false;
            Request("127.0.0.1:" + stub.TcpPort, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
            stub.Disconnect();
            for (int i = 0; i < 100 && CSysMess.Connected; i++)
                Thread.Sleep(20);
            Assert.False(CSysMess.Connected);
        }

        [Fact]
        public void PollingConnectedWhileRepliesArriveKeepsTheLink()
        {
            string key = "127.0.0.1:" + stub.TcpPort;
            ManualResetEventSlim offline = new ManualResetEventSlim(), done = new ManualResetEventSlim();
            TcpSend.OffLine onOff = k => offline.Set();
            TcpSend.DevOffLine += onOff;
            CSysMess.IPAddress = "127.0.0.1";
            CSysMess.IPPortNo = stub.TcpPort;
            Assert.True(TcpSend.ConnectTCP("127.0.0.1", stub.TcpPort));
            // Reads Connected in a tight loop until done is set or the value turns false. The test
            // checks that this polling does not take the link offline while 1000 frames of 1000
            // data bytes each are answered.
            Task poll = Task.Run(() => { while (!done.IsSet && CSysMess.Connected) { } });
            try
            {
                for (int i = 0; i < 1000; i++)
                    TcpSend.DevFrameList[key].Enqueue(new DataFrame(CFunIndex.PL_FUN_DEVNAME_SET, new byte[1000]));
                // Waits up to 250 x 20 ms (5 s), stopping early once 1000 replies are queued or
                // offline fires.
                for (int i = 0; i < 250 && TcpSend.ReceiveDataList[key].Count < 1000 && !offline.IsSet; i++)
                    Thread.Sleep(20);
            }
            finally
            {
                // done is set before Wait so the tight loop can end.
                done.Set();
                poll.Wait();
                TcpSend.DevOffLine -= onOff;
            }
            Assert.False(offline.IsSet);
            Assert.Equal(1000, TcpSend.ReceiveDataList[key].Count);
        }

        [Fact]
        public void BadChecksumAndStrayBytesAreDroppedAndACutFrameIsJoined()
        {
            // A plain TCP listener plays the device, so the test can write raw bytes to the link.
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            int port = ((IPEndPoint)peer.LocalEndpoint).Port;
            Assert.True(TcpSend.ConnectTCP("127.0.0.1", port));
            using (TcpClient device = peer.AcceptTcpClient())
            {
                byte[] good = new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, Encoding.ASCII.GetBytes("ok")).Buffer;
                // bad differs from good only in its last byte, so its check fails.
                byte[] bad = (byte[])good.Clone();
                bad[bad.Length - 1]++;
                NetworkStream s = device.GetStream();
                // Sent in order: one stray byte, the bad frame, then good in two writes 100 ms
                // apart, cut after 4 bytes. The first queued reply must be good, whole.
                s.WriteByte(0x00);
                s.Write(bad, 0, bad.Length);
                s.Write(good, 0, 4);
                Thread.Sleep(100);
                s.Write(good, 4, good.Length - 4);
                byte[] first = null;
                for (int i = 0; i < 100 && !TcpSend.ReceiveDataList["127.0.0.1:" + port].TryDequeue(out first); i++)
                    Thread.Sleep(20);
                Assert.Equal(good, first);
            }
            peer.Stop();
        }

        [Fact]
        public void DroppedLinkGoesOfflineAndListenerBringsItBack()
        {
            string key = "127.0.0.1:" + stub.TcpPort;
            ManualResetEventSlim offline = new ManualResetEventSlim(), back = new ManualResetEventSlim();
            TcpSend.OffLine onOff = k => { if (k == key) offline.Set(); };
            TcpSend.Reconnect onBack = k => { if (k == key) back.Set(); };
            TcpSend.DevOffLine += onOff;
            TcpSend.DevReconnect += onBack;
            try
            {
                // This overload carries the MAC and model along with host and port.
                Assert.True(TcpSend.ConnectTCP(new NetSocket() { Host = "127.0.0.1", Port = stub.TcpPort, DevMac = StubMac, DevModel = "101DTU" }));
                Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
                stub.Disconnect();
                Assert.True(offline.Wait(2000));
                Assert.False(TcpSend.OnlineTestList[key]);

                StartListener();
                // Queued under the same lock the listener takes. The entry matches the link's
                // host, port and MAC, and the listener reconnects and raises DevReconnect.
                lock (ScanNetWorkDev.GetNetDevices)
                    ScanNetWorkDev.GetNetDevices.Enqueue(new NetDev() { DevIP = "127.0.0.1", DevPort = stub.TcpPort.ToString(), DevMac = StubMac });
                Assert.True(back.Wait(3000));
                Assert.True(TcpSend.OnlineTestList[key]);
                // After reconnecting, the link answers requests again.
                Assert.Equal(CFunIndex.PL_FUN_DEVNAME_GET, Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0])).Code);
            }
            finally
            {
                TcpSend.DevOffLine -= onOff;
                TcpSend.DevReconnect -= onBack;
            }
        }

        [Fact]
        public void ListenerKeepsWatchingAfterAReconnectHandlerThrows()
        {
            string key = "127.0.0.1:" + stub.TcpPort;
            int reconnects = 0;
            ManualResetEventSlim offline = new ManualResetEventSlim(), back = new ManualResetEventSlim();
            TcpSend.OffLine onOff = k => { if (k == key) offline.Set(); };
            // the first reconnect's handler fails, as a handler touching a form from this thread does
            TcpSend.Reconnect onBack = k =>
            {
                if (k == key && Interlocked.Increment(ref reconnects) == 1)
                    throw new InvalidOperationException("handler failed");
                back.Set();
            };
            TcpSend.DevOffLine += onOff;
            TcpSend.DevReconnect += onBack;
            try
            {
                Assert.True(TcpSend.ConnectTCP(new NetSocket() { Host = "127.0.0.1", Port = stub.TcpPort, DevMac = StubMac, DevModel = "101DTU" }));
                StartListener();
                // Two drop-and-reconnect rounds. In the first, the reconnect handler throws, yet
                // the listener must still bring the link up in the second round, where the handler
                // sets back.
                for (int round = 0; round < 2; round++)
                {
                    Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
                    // Reset each round, so Wait sees this round's drop and not the last one.
                    offline.Reset();
                    stub.Disconnect();
                    Assert.True(offline.Wait(2000));
                    lock (ScanNetWorkDev.GetNetDevices)
                        ScanNetWorkDev.GetNetDevices.Enqueue(new NetDev() { DevIP = "127.0.0.1", DevPort = stub.TcpPort.ToString(), DevMac = StubMac });
                    // Polls up to 150 x 20 ms (3 s) for the link to show online.
                    for (int i = 0; i < 150 && !TcpSend.OnlineTestList[key]; i++)
                        Thread.Sleep(20);
                    Assert.True(TcpSend.OnlineTestList[key]);
                }
                Assert.True(back.Wait(2000));
            }
            finally
            {
                TcpSend.DevOffLine -= onOff;
                TcpSend.DevReconnect -= onBack;
            }
        }

        [Fact]
        public void ListenerTakesNoDeviceWhileAnEnqueuerHoldsTheQueue()
        {
            // This entry serves only to show when the listener has taken it off the queue.
            NetDev dev = new NetDev() { DevIP = "127.0.0.9", DevPort = "1" };
            StartListener();
            lock (ScanNetWorkDev.GetNetDevices)
            {
                ScanNetWorkDev.GetNetDevices.Enqueue(dev);
                // longer than the listener's 500 ms poll
                Thread.Sleep(1200);
                // The entry is still queued after 1.2 s because the listener cannot take the lock
                // held here.
                Assert.Contains(dev, ScanNetWorkDev.GetNetDevices);
            }
            // Once the lock is released, the queue is checked under the lock every 20 ms, up to
            // 100 times, until the listener has taken the entry.
            bool queued = true;
            for (int i = 0; i < 100 && queued; i++)
            {
                Thread.Sleep(20);
                lock (ScanNetWorkDev.GetNetDevices)
                    queued = ScanNetWorkDev.GetNetDevices.Contains(dev);
            }
            Assert.False(queued);
        }

        [Fact]
        public void FrameQueuedWhileOfflineIsAnsweredAfterTheReconnect()
        {
            string key = "127.0.0.1:" + stub.TcpPort;
            Assert.True(TcpSend.ConnectTCP("127.0.0.1", stub.TcpPort));
            Request(key, new DataFrame(CFunIndex.PL_FUN_DEVNAME_SET, Encoding.ASCII.GetBytes("Hall C")));
            stub.Disconnect();
            // Waits until the link is marked offline before the get is queued.
            for (int i = 0; i < 100 && TcpSend.OnlineTestList[key]; i++)
                Thread.Sleep(20);
            TcpSend.DevFrameList[key].Enqueue(new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
            // The get stays in DevFrameList while the link is down. After SetOnlineState it is
            // sent and answered with the name set before the drop.
            TcpSend.SetOnlineState(key);
            byte[] name = null;
            for (int i = 0; i < 100 && !TcpSend.ReceiveDataList[key].TryDequeue(out name); i++)
                Thread.Sleep(20);
            Assert.NotNull(name);
            Assert.Equal("Hall C", Encoding.ASCII.GetString(new DataFrame(name).Data));
        }

        [Fact]
        public void NetClientDisConnectClosesItsConnection()
        {
            // DisConnect clears NetWork and closes the socket beneath it, so a later Send on the
            // saved socket throws ObjectDisposedException.
            NetClient client = new NetClient() { NetWork = new TcpClient("127.0.0.1", stub.TcpPort) };
            Socket socket = client.NetWork.Client;
            client.DisConnect();
            Assert.Null(client.NetWork);
            Assert.Throws<ObjectDisposedException>(() => socket.Send(new byte[1]));
        }
    }
}
