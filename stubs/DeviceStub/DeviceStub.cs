// DeviceStub: a stand-in for the audio device that DevOperate talks to, which is not here. It
// listens on loopback only and keeps the device's parameters in memory:
// - discovery: answers ScanNetWorkDev's search datagram on UDP with a reply in the layout
//   ScanNetWorkDev.AnalyezReceiveData reads (model 101DTU, its TCP port, its MAC);
// - TCP and serial line: reads frames A5 | length (2 bytes, big-endian, whole frame) | code
//   (2 bytes) | data | checksum (low byte of the sum of all earlier bytes), built and checked here
//   with its own few lines, not DevOperate's; a PL_FUN_x_SET frame stores its data and is
//   answered with PL_FUN_ACK carrying the set's code, the matching PL_FUN_x_GET frame is answered
//   with its own code and the stored data; any other frame gets PL_FUN_ACK;
// - the serial line is a pseudo-terminal pair from socat: the caller opens SerialPortName.
// Run by hand: mono DeviceStub.exe [tcpPort [udpPort]] (0 or nothing picks free ports).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DevOperate;

namespace DeviceStub
{
    public class DeviceStub
    {
        // The parser reads IP [18..21], mask [20..23] and MAC [19..24] from overlapping bytes: the
        // stand-in reports IP 0.0.0.0 ("the reply's sender") and a MAC starting with those zeros.
        public static readonly byte[] Mac = { 0x00, 0x00, 0x00, 0x5A, 0x1B, 0x2C };
        public int TcpPort { get; private set; }
        public int UdpPort { get; private set; }
        public string SerialPortName { get; private set; }

        private readonly Dictionary<string, byte[]> store = new Dictionary<string, byte[]>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;
        private UdpClient udp;
        private Process socat;
        private Stream lineIn, lineOut;
        private string dir;

        public static void Main(string[] args)
        {
            DeviceStub stub = new DeviceStub();
            stub.Start(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 0);
            Console.WriteLine("device stand-in: TCP 127.0.0.1:{0}, discovery UDP 127.0.0.1:{1}, serial {2}", stub.TcpPort, stub.UdpPort, stub.SerialPortName);
            Console.WriteLine("press Enter to stop");
            Console.ReadLine();
            stub.Stop();
        }

        public void Start(int tcpPort = 0, int udpPort = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Start();
            TcpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            UdpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            Run(AcceptLoop);
            Run(DiscoveryLoop);

            dir = Path.Combine(Path.GetTempPath(), "devicestub-" + TcpPort);
            Directory.CreateDirectory(dir);
            SerialPortName = Path.Combine(dir, "ttyDev");
            string stubEnd = Path.Combine(dir, "ttyStub");
            socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", SerialPortName, stubEnd)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(SerialPortName) && File.Exists(stubEnd)); i++)
                Thread.Sleep(20);
            // one stream each way: Mono's FileStream shares one buffer between reads and writes
            lineIn = new FileStream(stubEnd, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            lineOut = new FileStream(stubEnd, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Run(() => Serve(lineIn, lineOut));
        }

        // The device drops its TCP links; what it stores stays.
        public void Disconnect()
        {
            lock (clients)
            {
                foreach (TcpClient c in clients)
                    c.Close();
                clients.Clear();
            }
        }

        public void Stop()
        {
            listener.Stop();
            udp.Close();
            Disconnect();
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
            lineIn.Close();
            lineOut.Close();
            Directory.Delete(dir, true);
        }

        private static void Run(ThreadStart loop)
        {
            new Thread(loop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            try
            {
                for (; ; )
                {
                    TcpClient c = listener.AcceptTcpClient();
                    NetworkStream s = c.GetStream();
                    lock (clients)
                        clients.Add(c);
                    Run(() => Serve(s, s));
                }
            }
            catch (SocketException)
            {
                // listener stopped
            }
        }

        private void DiscoveryLoop()
        {
            try
            {
                for (; ; )
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] cmd = udp.Receive(ref from);
                    if (cmd.Length < 44 || cmd[1] != 0x04 || cmd[2] != 0x15 || cmd[3] != 0xBA || cmd[4] != (byte)Net_Module_cmd.NET_MODULE_CMD_SEARCH)
                        continue;
                    byte[] reply = new byte[42];
                    reply[1] = 0x04;
                    reply[2] = 0x15;
                    reply[3] = 0xBA;
                    reply[4] = 0x01;                        // model code 01-00: 101DTU
                    reply[7] = 0x01;                        // status
                    Array.Copy(cmd, 24, reply, 8, 4);       // remote IP: the searching PC's IP
                    reply[14] = (byte)(UdpPort >> 8);       // local port
                    reply[15] = (byte)UdpPort;
                    reply[16] = (byte)(TcpPort >> 8);       // device port
                    reply[17] = (byte)TcpPort;
                    Array.Copy(Mac, 0, reply, 19, 6);
                    udp.Send(reply, reply.Length, from);
                }
            }
            catch (Exception)
            {
                // socket closed
            }
        }

        private void Serve(Stream input, Stream output)
        {
            try
            {
                byte[] head = new byte[3];
                while (ReadAll(input, head, 0, 3))
                {
                    int len = head[1] << 8 | head[2];
                    if (head[0] != 0xA5 || len < 6)
                        continue;
                    byte[] frame = new byte[len];
                    Array.Copy(head, frame, 3);
                    if (!ReadAll(input, frame, 3, len - 3))
                        break;
                    if (frame[len - 1] != Sum(frame, len - 1))
                        continue;
                    byte[] reply = Answer(frame);
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
            }
            catch (Exception)
            {
                // link closed
            }
        }

        private byte[] Answer(byte[] request)
        {
            int code = request[3] << 8 | request[4];
            string name = Enum.GetName(typeof(CFunIndex), (CFunIndex)code) ?? "";
            string key = name.Length > 4 ? name.Substring(0, name.Length - 4) : name;
            byte[] data = new byte[request.Length - 6];
            Array.Copy(request, 5, data, 0, data.Length);
            lock (store)
            {
                if (name.EndsWith("_GET"))
                    return Frame(code, store.TryGetValue(key, out data) ? data : new byte[0]);
                if (name.EndsWith("_SET"))
                    store[key] = data;
            }
            return Frame((int)CFunIndex.PL_FUN_ACK, new byte[] { request[3], request[4] });
        }

        private static byte[] Frame(int code, byte[] data)
        {
            byte[] frame = new byte[data.Length + 6];
            frame[0] = 0xA5;
            frame[1] = (byte)(frame.Length >> 8);
            frame[2] = (byte)frame.Length;
            frame[3] = (byte)(code >> 8);
            frame[4] = (byte)code;
            data.CopyTo(frame, 5);
            frame[frame.Length - 1] = Sum(frame, frame.Length - 1);
            return frame;
        }

        private static byte Sum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += bytes[i];
            return (byte)sum;
        }

        private static bool ReadAll(Stream s, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buffer, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }
    }
}
