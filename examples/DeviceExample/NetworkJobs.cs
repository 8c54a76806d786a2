// Runs against the device stand-in (stubs/DeviceStub) on loopback: finds the device, pings it,
// sets and gets over the TCP link, watches the link come back after the device drops it, and
// uses the serial line.
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using DevOperate;

namespace DeviceExample
{
    static partial class Program
    {
        static partial void RunNetworkJobs()
        {
            DeviceStub.DeviceStub stub = new DeviceStub.DeviceStub();
            stub.Start();
            try
            {
                // The search datagram goes to the stand-in on loopback, not to 255.255.255.255
                ScanNetWorkDev.BroadcastIP = "127.0.0.1";
                ScanNetWorkDev.BroadcastPort = stub.UdpPort;
                // The scan thread adds each device it finds; TryTake below waits up to 2000 ms for
                // the first one.
                BlockingCollection<NetDev> found = new BlockingCollection<NetDev>();
                // Add is used directly as the handler, so every found device is queued.
                ScanNetWorkDev.FoundNetDeviceEvents += found.Add;
                ScanNetWorkDev scan = new ScanNetWorkDev();
                scan.ScanStart();
                NetDev dev;
                if (!found.TryTake(out dev, 2000))
                {
                    Console.WriteLine("scan: no device found");
                    return;
                }
                Console.WriteLine("scan: model {0}, IP {1}, port {2}, MAC {3}", dev.DevModel, dev.DevIP, dev.DevPort, dev.DevMac);

                // Ping
                Console.WriteLine("ping {0}: {1}", dev.DevIP, ScanNetWorkDev.PingIP(dev.DevIP));
                // The second argument, 1, is passed to PingIPAndLog as given.
                ScanNetWorkDev.PingIPAndLog(dev.DevIP, 1);

                // The TCP link, a set and a get of the device name
                TcpSend.DevOffLine += key => Console.WriteLine("DevOffLine " + key);
                // Starts unset; the reconnect handler sets it, and WaitOne further down waits on
                // it.
                ManualResetEvent back = new ManualResetEvent(false);
                TcpSend.DevReconnect += key => { Console.WriteLine("DevReconnect " + key); back.Set(); };
                // DevPort is a string; int.Parse throws if it holds no number.
                NetSocket link = new NetSocket() { Host = dev.DevIP, Port = int.Parse(dev.DevPort), DevMac = dev.DevMac, DevModel = dev.DevModel };
                // Built as IP:Port, the key format used by every TcpSend table read here.
                string linkKey = link.Host + ":" + link.Port;
                Console.WriteLine("ConnectTCP {0}: {1}", linkKey, TcpSend.ConnectTCP(link));
                // The name is set first, so the get that follows can return it.
                Request(linkKey, new DataFrame(CFunIndex.PL_FUN_DEVNAME_SET, Encoding.ASCII.GetBytes("Hall A")));
                Request(linkKey, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));

                // The device drops the link; the next scan finds it and Listener brings the link back
                new Thread(scan.Listener) { IsBackground = true }.Start();
                // Devices found from now on are also queued under a lock on that queue.
                ScanNetWorkDev.FoundNetDeviceEvents += d => { lock (ScanNetWorkDev.GetNetDevices) ScanNetWorkDev.GetNetDevices.Enqueue(d); };
                stub.Disconnect();
                // Gives the link 200 ms to notice the drop before its online state is printed.
                Thread.Sleep(200);
                Console.WriteLine("online after drop: " + TcpSend.OnlineTestList[linkKey]);
                scan.ScanStart();
                // Waits at most 3000 ms; the run goes on whether or not a reconnect came.
                back.WaitOne(3000);
                Console.WriteLine("online after scan: " + TcpSend.OnlineTestList[linkKey]);
                Request(linkKey, new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]));
                // The link, its tasks and the scan socket are all closed before the serial part.
                TcpSend.CloseTCP(linkKey);
                TcpSend.AllTaskClose();
                ScanNetWorkDev.clearSocket();

                // The serial line
                Console.WriteLine("Exist {0}: {1}, OpenComPort: {2}", stub.SerialPortName, PortHelper.Exist(stub.SerialPortName), PortHelper.OpenComPort(stub.SerialPortName, 115200, 8));
                // Buffer holds the whole encoded frame to write to the port.
                byte[] get = new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0]).Buffer;
                PortHelper.ComPort.Write(get, 0, get.Length);
                byte[] reply = new byte[3];
                // Reads until the buffer is full; after 3 bytes, bytes 1 and 2 give the full
                // length, big-endian, e.g. 0x00 0x0C resizes to 12.
                for (int n = 0; n < reply.Length; )
                {
                    n += PortHelper.ComPort.Read(reply, n, reply.Length - n);
                    if (n == 3)
                        Array.Resize(ref reply, reply[1] << 8 | reply[2]);
                }
                Print("serial", reply);
                // After the close, IsOpen is printed to show the port state.
                PortHelper.CloseComPort();
                Console.WriteLine("serial port open after close: " + PortHelper.ComPort.IsOpen);
                // A port name that does not exist, to show what both calls return.
                Console.WriteLine("Exist /dev/ttyNoSuchPort: {0}, OpenComPort: {1}", PortHelper.Exist("/dev/ttyNoSuchPort"), PortHelper.OpenComPort("/dev/ttyNoSuchPort", 115200, 8));
            }
            finally
            {
                // Runs even when a job throws or returns early.
                stub.Stop();
            }
        }

        // Queues a frame for the link's send task and prints the reply that lands in ReceiveDataList.
        static void Request(string key, DataFrame frame)
        {
            // Stays null if no reply arrives, which Print reports as "none".
            byte[] reply = null;
            TcpSend.DevFrameList[key].Enqueue(frame);
            // Polls up to 40 times, 50 ms apart, so it gives up after about 2 seconds.
            for (int i = 0; i < 40 && !TcpSend.ReceiveDataList[key].TryDequeue(out reply); i++)
                Thread.Sleep(50);
            Console.Write("sent {0}, ", frame.Code);
            Print("reply", reply);
        }

        static void Print(string what, byte[] frame)
        {
            // A null frame means no reply came in time.
            if (frame == null)
            {
                Console.WriteLine(what + ": none");
                return;
            }
            DataFrame f = new DataFrame(frame);
            // An ACK is printed without quoted text; any other frame also shows its data as ASCII.
            Console.WriteLine("{0}: {1} [{2}] {3}", what, f.Code, BitConverter.ToString(f.Data), f.Code == CFunIndex.PL_FUN_ACK ? "" : "\"" + Encoding.ASCII.GetString(f.Data) + "\"");
        }
    }
}
