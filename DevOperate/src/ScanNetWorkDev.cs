/*
 * Finds network devices by UDP broadcast and refreshes the online state of known TCP connections.
 * ScanStart opens one broadcast-enabled UDP socket per key through StartReceive, fills a 105-byte
 * query with the local IP, mask and MAC, and broadcasts it. Replies arrive through a self-renewing
 * chain of ReceiveFromAsync calls; processReceived copies each datagram and AnalyezReceiveData
 * parses it, raising FoundNetDeviceEvents for each recognised segment. The socket and args
 * dictionaries are static and shared by all instances, while the parsed port and endpoint fields
 * belong to each instance. Listener runs apart from this, draining GetNetDevices, and clearSocket
 * closes every socket, which ends the receive chains.
 */
using System;
using System.Net;
using System.Linq;
using System.Timers;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Collections;

namespace DevOperate
{
    public partial class ScanNetWorkDev
    {
        // Debug = true 输出Debug参数
        private Boolean debug = false;

        #region 网络设备查询相关

        /// <summary>
        /// Keyed by the IP string given to StartReceive, with one UDP socket per key; created
        /// lazily together with the other dictionaries.
        /// </summary>
        public static Dictionary<string, Socket> my_socketList;
        /// <summary>
        /// LocalPort and RemotePort are overwritten by every parsed reply, so they hold the values
        /// of the last device parsed.
        /// </summary>
        private Int32 LocalPort;
        private Int32 RemotePort;
        private Int32 WCHLocalPort;
        private Int32 WCHRemotePort;
        private IPAddress m_GroupAddress_S;
        private IPEndPoint m_RemoteEP;
        private IPEndPoint WCHm_RemoteEP;
        public static Dictionary<string, NetDev> netDevList;
        private Byte[] receivebuffer;
        private static Dictionary<string, SocketAsyncEventArgs> ReceiveSocketArgsList;
        private static Dictionary<string, SocketAsyncEventArgs> SendSocketArgsList;

        public static event NetDeviceEvents FoundNetDeviceEvents;

        // The event fired when we have a parameter set back from a device.
        public static event NetDeviceEvents GetNetDeviceParaEvents;

        // The callback to fire when we get a save response back from a device.
        public static event NetDeviceSaveParaCallBack NetDeviceSaveParaCallBackEvents;

        public static TaskFactory taskFactory = Task.Factory;//加入到线程池中的工场类
        /// <summary>
        /// A plain Queue, filled elsewhere and drained by Listener; enqueuers lock the queue itself,
        /// as Listener does around its Dequeue.
        /// </summary>
        public static Queue<NetDev> GetNetDevices = new Queue<NetDev>();

        #endregion

        #region 异步发送/接收类
        //发送
        private void SendSocketArgs_Completed(object sender, SocketAsyncEventArgs e)
        {
            ProcessSent(e);
        }

        //发送
        private void ProcessSent(SocketAsyncEventArgs e)
        {
            if (debug)
                Console.WriteLine("Sent " + e.BytesTransferred + " " + e.SocketError);
            // Each send gets its own SocketAsyncEventArgs from ScanStart, so it is disposed as
            // soon as that send completes.
            e.Dispose();
        }

        //启动扫描
        public void StartReceive()
        {
            // BroadcastIP is the key here; ScanStart looks the socket up again by the parsed
            // broadcast address string.
            StartReceive(BroadcastIP);
        }

        //启动扫描
        public void StartReceive(string ip)
        {
            // The four dictionaries are created together only on the first call; a later call with
            // a key already present returns without opening a second socket.
            if (my_socketList == null)
            {
                my_socketList = new Dictionary<string, Socket>();
                netDevList = new Dictionary<string, NetDev>();
                ReceiveSocketArgsList = new Dictionary<string, SocketAsyncEventArgs>();
                SendSocketArgsList = new Dictionary<string, SocketAsyncEventArgs>();
            }
            if (my_socketList.ContainsKey(ip))
                return;
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.EnableBroadcast = true;
            // ReceiveSocketArgs_Completed checks for non-blocking mode before it re-arms the
            // receive. Binding to port 0 lets the system pick a free port, so broadcasts sent from
            // this socket get their replies back on it.
            socket.Blocking = false;
            // 绑定0.0.0.0才能收到广播
            socket.Bind(new IPEndPoint(IPAddress.Any, 0));
            my_socketList[ip] = socket;
            SocketAsyncEventArgs receiveSocketArgs = new SocketAsyncEventArgs() { RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0) };
            // 102400 bytes is larger than any UDP payload, so every datagram fits whole.
            receiveSocketArgs.SetBuffer(new Byte[102400], 0, 102400);
            receiveSocketArgs.Completed += ReceiveSocketArgs_Completed;
            ReceiveSocketArgsList[ip] = receiveSocketArgs;
            // A false return means the receive finished synchronously and no Completed event will
            // fire, so the handler is called here.
            if (!socket.ReceiveFromAsync(receiveSocketArgs))
                ReceiveSocketArgs_Completed(socket, receiveSocketArgs);
        }

        /// <summary>
        ///  接收SocketAsyncEventArgs的处理委托方法
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void ReceiveSocketArgs_Completed(object sender, SocketAsyncEventArgs e)
        {
            // The sender is the socket both when Completed fires and when StartReceive or this
            // method call the handler directly.
            Socket socket = (Socket)sender;
            // 套接字已关闭（clearSocket）或出错：不再接收
            if (e.SocketError != SocketError.Success)
            {
                e.Dispose();
                return;
            }
            // A null RemoteEndPoint skips parsing, but the receive is still re-armed below.
            if (e.RemoteEndPoint != null)
            {
                processReceived(e);
            }
            // StartReceive makes every socket non-blocking, so this branch re-arms the same args
            // for the next datagram; the else path disposes them and receiving on that socket
            // stops.
            if (socket.Blocking == false)
            {
                //继续异步接收，否则不再接收数据
                if (e.LastOperation == SocketAsyncOperation.Receive)
                    e.SetBuffer(new Byte[102400], 0, 102400);

                // 开始监听数据接收请求
                if (!socket.ReceiveFromAsync(e))
                {
                    // ReceiveFromAsync returns false when it finished synchronously; Completed is
                    // then not raised, so the datagram is parsed and the next receive started here.
                    ReceiveSocketArgs_Completed(socket, e);
                }
            }
            else//不支持或者已禁用重叠 I/O。 可能没有调用 bind。 
            {
                e.Dispose();
            }
        }

        ///// <summary>
        ///// 解析IP地址
        ///// </summary>
        ///// <param name="receiveBuffer"></param>
        ///// <param name="bufferLength"></param>
        ///// <param name="ip"></param>
        private void AnalyezReceiveData(Byte[] receiveBuffer, Int32 bufferLength, string ip)
        {
            // Each entry is a byte array that GetByteData cuts from the datagram; every segment is
            // parsed as a separate reply.
            ArrayList datlist = new ArrayList();
            // Is this the same address as we sent to. If so this is our reply.
            NetDev dev = new NetDev();
            dev.DevIP = "";
            dev.DevMac = "";
            dev.DevMask = "";
            Byte[] reply = new Byte[bufferLength];
            //前6位：255.255.255.255表示设备是响应的ping查询，
            //01-00后一个位数表示设备类型，第一位01-设备为101DTU，
            //第二位01-00后面的数字是固件版本号，这里是第一版。如果设备为102DTU，那么01-00应该为02-00.

            int start = 0;
            // GetByteData must set next past start on every round, or this loop never ends.
            while (start < bufferLength)
            {
                int next = 0;
                datlist.Add(GetByteData(receiveBuffer, start, bufferLength, ref next));
                start = next;
            }
            for (int i = 0; i < datlist.Count; i++)
            {
                Byte[] item = (Byte[])datlist[i];
                // reply keeps the whole datagram's length and is refilled from each segment, so a
                // shorter segment overwrites only its own length. Because the length is fixed, a
                // datagram under 42 bytes returns on the first segment.
                Array.Copy(item, reply, Math.Min(item.Length, reply.Length));
                // 应答报文至少包含到第42个字节的固定字段
                if (reply.Length < 42)
                    return;
                // Because && binds tighter than ||, this passes when bytes 0-3 match and bytes 4-5
                // are 01-00, or bytes 4-5 alone are 02-00 or 03-00, or bytes 6-11 match the
                // gateway pattern.
                if ((reply[0] == 0x00 && reply[1] == 0x04 && reply[2] == 0x15 && reply[3] == 0xBA)
                    && (reply[4] == 0x01) && (reply[5] == 0x00)
                    || (reply[4] == 0x02) && (reply[5] == 0x00)
                    || (reply[4] == 0x03) && (reply[5] == 0x00)
                    || (reply[6] == 0x00 && reply[7] == 0x40 && reply[8] == 0xe1 && reply[9] == 0x30 && reply[10] == 0x00 && reply[11] == 0x40) ////针对蓝普网关
                    ) // Yes: we found a device!
                {
                    // Is this the Mac or IP address we want?

                    dev.DevStat = "";

                    dev.DevID = "";
                    //配置命令
                    string modelCode = string.Format("{0:X2}-{1:X2}", reply[4], reply[5]);

                    // Bytes 18-21 are read as the device IP and bytes 16-17 as a big-endian port;
                    // for example, 0x1F, 0x90 give 31*256+144 = 8080.
                    byte[] IP = new byte[4];
                    Array.Copy(reply, 18, IP, 0, 4);
                    dev.DevPort = (reply[16] * 256 + reply[17]).ToString();
                    dev.DevIP = IP[0] + "." + IP[1] + "." + IP[2] + "." + IP[3];
                    if (dev.DevIP == "0.0.0.0")
                        dev.DevIP = ip.Split(':')[0];
                    // A fixed pattern in bytes 36-41 selects the gateway layout. The model code
                    // comes from bytes 6-7 and the IP from bytes 134-137, hence the 138-byte
                    // minimum, and the port is little-endian: bytes 2-3 of 0x90, 0x1F give
                    // 0x1F*256+0x90 = 8080.
                    if (reply[36] == 0x00 && reply[37] == 0x40 && reply[38] == 0xe1 && reply[39] == 0x30 && reply[40] == 0x00 && reply[41] == 0x40) ////针对蓝普网关
                    {
                        if (reply.Length < 138)
                            return;
                        modelCode = string.Format("{0:X2}-{1:X2}", reply[6], reply[7]);
                        Array.Copy(reply, 134, IP, 0, 4);
                        dev.DevPort = (reply[3] * 256 + reply[2]).ToString();
                        dev.DevIP = IP[0] + "." + IP[1] + "." + IP[2] + "." + IP[3];
                    }

                    // modelCode is two hex bytes joined by '-', so 0x02, 0x00 give "02-00", which
                    // maps to 102DTU. Any code that is not listed returns from the method, so
                    // later segments are not parsed either.
                    switch (modelCode)
                    {
                        case "01-00":
                            dev.DevModel = "101DTU";
                            break;
                        case "02-00":
                            dev.DevModel = "102DTU";
                            break;
                        case "03-00":
                            dev.DevModel = "104DTU";
                            break;
                        case "12-81"://转物联网
                            dev.DevModel = "104DTU";
                            break;
                        default:
                            return;
                    }
                    if (reply.Length > 20)
                    {
                        Array.Copy(reply, 20, IP, 0, 4);
                        dev.DevMask = IP[0] + "." + IP[1] + "." + IP[2] + "." + IP[3];
                    }
                    // Bytes 14-15 and 16-17 are big-endian local and remote ports; RemotePort
                    // repeats the value already used for DevPort.
                    LocalPort = (reply[14] * 256 + reply[15]);
                    RemotePort = (reply[16] * 256 + reply[17]);
                    // A high nibble of 8 in byte 7 (for example 0x85) selects this branch;
                    // otherwise byte 7 is stored as DevState. If byte 37 is 0xE1 nothing changes.
                    // Otherwise a local port from 60000 to 60106 moves both ports into the WCH
                    // fields and reads replacement ports from bytes 10-11 and 12-13.
                    if ((reply[7] & 0xF0) == 0x80)
                    {
                        if (reply[37] == 0xE1)
                        {

                        }
                        else
                        {
                            if ((LocalPort > 59999) && (LocalPort < 60107))
                            {
                                WCHLocalPort = LocalPort;
                                LocalPort = (reply[10] * 256 + reply[11]);

                                WCHRemotePort = RemotePort;
                                RemotePort = (reply[12] * 256 + reply[13]);
                                // WCHm_RemoteEP takes bytes 12-15 as its address; bytes 12-13 are
                                // the same bytes just read as RemotePort.
                                Array.Copy(reply, 12, IP, 0, 4);
                                //设置远程IP                    
                                WCHm_RemoteEP = new IPEndPoint(new IPAddress(IP), WCHRemotePort);
                            }
                        }

                    }
                    else
                    {
                        dev.DevState = reply[7];
                    }
                    dev.DevLocalPort = LocalPort;
                    dev.DevRemotePort = RemotePort;

                    // Bytes 8-11 give the remote IP, and m_RemoteEP pairs it with whatever
                    // RemotePort the branch above left.
                    Array.Copy(reply, 8, IP, 0, 4);
                    dev.DevRemoteIP = IP[0] + "." + IP[1] + "." + IP[2] + "." + IP[3];
                    //设置远程IP                    
                    m_RemoteEP = new IPEndPoint(new IPAddress(IP), RemotePort);

                    // MAC bytes are written in hex, each followed by ':'; the next line keeps at
                    // most 17 characters.
                    for (int j = 0; j < 6; j++)
                        dev.DevMac = dev.DevMac + string.Format("{0:X2}:", reply[19 + j]);
                    // Six bytes at three characters each make 18 characters, so cutting to 17
                    // drops the trailing ':'.
                    dev.DevMac = dev.DevMac.Substring(0, Math.Min(17, dev.DevMac.Length));
                    if (reply[36] == 0x00 && reply[37] == 0x40 && reply[38] == 0xe1 && reply[39] == 0x30 && reply[40] == 0x00 && reply[41] == 0x40) ////针对蓝普网关
                    {
                        // The gateway's own MAC, bytes 42..47, is appended after the 17 characters
                        // above and is the part kept.
                        dev.DevMac = dev.DevMac.Replace(':', '-');
                        for (int j = 42; j < 48; j++)
                            dev.DevMac = dev.DevMac + string.Format("{0:X2}-", reply[j]);
                        // Characters 0-16 hold the MAC from bytes 19-24 and the gateway MAC starts
                        // at character 17, so Substring(17, 17) keeps the gateway MAC without its
                        // trailing '-'.
                        dev.DevMac = dev.DevMac.Substring(17, 17);
                        // For the gateway, DevMask takes the model name mapped above, and DevModel
                        // becomes the fixed gateway name.
                        dev.DevMask = dev.DevModel;
                        dev.DevModel = "LP-GW101TP";
                    }
                    // Handlers run on whichever thread completed the receive, once for each
                    // recognised segment.
                    if (FoundNetDeviceEvents != null)
                        FoundNetDeviceEvents(dev);
                }
            }
        }

        /// <summary>
        /// 解析收到的数据流
        /// </summary>
        /// <param name="e"></param>
        private void processReceived(SocketAsyncEventArgs e)
        {
            // Only BytesTransferred bytes are copied, so the parser never sees the rest of the
            // 102400-byte buffer; ip has the form address:port of the sender.
            IPEndPoint remote = (IPEndPoint)e.RemoteEndPoint;
            Byte[] recBytes = new Byte[e.BytesTransferred];

            // Copy out the data received.
            Array.Copy(e.Buffer, recBytes, e.BytesTransferred);

            // If the sender sent to our local part then we want the sender's ip address
            // as a string.
            string ip = remote.Address.ToString() + ":" + remote.Port + "";

            // Analyez the to determine if the ip address matches.
            AnalyezReceiveData(recBytes, e.BytesTransferred, ip);
        }

        #endregion

        #region 监控线程

        //监听线程
        public void Listener()
        {
            // The try sits inside the endless loop, so an exception is logged and the next round
            // goes on listening.
            for (; ;)
            {
                try
                {
                    // The loop never returns, so it needs its own thread. Each round sleeps 500 ms
                    // and removes at most one device, so the queue drains at no more than two
                    // devices a second.
                    Thread.Sleep(500);
                    if (ScanNetWorkDev.GetNetDevices.Count > 0)
                    {
                        NetDev dev;
                        lock (ScanNetWorkDev.GetNetDevices)
                            dev = ScanNetWorkDev.GetNetDevices.Dequeue();
                        if (dev != null)
                        {
                            // Writing under an event source needs that source to be registered or
                            // the right to create it; failing that, it throws and ends this round.
                            EventLog.WriteEntry("AIP", dev.DevIP + "处理上线token" + "::" + dev.DevMac, EventLogEntryType.Warning);
                            // The key check uses "IP:port". The loop then also requires a matching
                            // MAC or model, and only the first match has its online state
                            // refreshed.
                            if (TcpSend.SocketList.Keys.Contains(dev.DevIP + ":" + dev.DevPort))
                            {
                                foreach (var q in TcpSend.SocketList)
                                {
                                    if ((q.Value.Host + ":" + q.Value.Port) == dev.DevIP + ":" + dev.DevPort && (q.Value.DevMac == dev.DevMac || q.Value.DevModel == dev.DevModel))
                                    {
                                        // 零字节TCP通信 判断是否还在线 
                                        TcpSend.SetOnlineState(q.Key);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry("AIPE", ex.Message + ">>ScanIP:" + ex.StackTrace, EventLogEntryType.Error);
                }
            }
        }

        //设置文本进程
        private void SetText(string text)
        {
            // A failure to write is logged under a second source; if that write also fails, the
            // exception leaves SetText.
            try
            {
                EventLog.WriteEntry("SetText", text, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("AIPE", ex.Message + ">>ScanIP:" + ex.StackTrace, EventLogEntryType.Error);
            }
        }

        #endregion

        /// <summary>
        /// ScanIP构造函数
        /// </summary>
        public ScanNetWorkDev()
        {

        }

        /// <summary>
        /// 初始化发送指令
        /// </summary>
        public void ScanStart()
        {
            // GetCmdDataLP supplies the query bytes for the default scan.
            ScanStart(GetCmdDataLP());
        }
        /// <summary>
        /// 初始化发送指令
        /// </summary>
        public void ScanStart(byte[] buffer)
        {
            // After the first call StartReceive does nothing, so repeated scans reuse one socket
            // and one receive chain.
            StartReceive();
            if (debug)
                Console.WriteLine("Completed NetWork Initialization");
            IPAddress broadcastAddress = IPAddress.Parse(BroadcastIP);
            IPEndPoint broadcastEP;

            broadcastEP = new IPEndPoint(broadcastAddress, BroadcastPort);

            if (my_socketList.Count > 0 && my_socketList.ContainsKey(broadcastAddress.ToString()))
            {
                // The query is sent only when the socket has no received bytes waiting; otherwise
                // this call sends nothing.
                if (my_socketList[broadcastAddress.ToString()].Available == 0)
                {
                    // 初始化设置Datagram大小=105个字节
                    byte[] Datagram = new byte[105];
                    // 复制buffer到Datagram
                    Array.Copy(buffer, Datagram, 44);
                    // buffer must hold at least 44 bytes. Bytes 24-27 get 4 bytes from offset 8 of
                    // GetLocalIP's array, bytes 28-31 the mask and bytes 32-37 the MAC; bytes
                    // 44-104 stay zero.
                    Array.Copy(GetLocalIP(), 8, Datagram, 24, 4);//获取本机IP
                    Array.Copy(GetLocalMask(), 0, Datagram, 28, 4);
                    Array.Copy(GetLocalMAC(), 0, Datagram, 32, 6);

                    // 发送网络广播
                    SocketAsyncEventArgs sendSocketArgs = new SocketAsyncEventArgs() { RemoteEndPoint = broadcastEP };
                    sendSocketArgs.SetBuffer(Datagram, 0, Datagram.Length);
                    //重新开始侦听     
                    sendSocketArgs.Completed += SendSocketArgs_Completed;
                    // If SendToAsync finishes synchronously it returns false and
                    // SendSocketArgs_Completed is not raised, so the args are handed on here.
                    if (!my_socketList[broadcastAddress.ToString()].SendToAsync(sendSocketArgs))
                        ProcessSent(sendSocketArgs);
                    if (debug)
                        Console.WriteLine("Send " + BitConverter.ToString(buffer).Replace("-", " "));
                }
            }
        }
        /// <summary>
        /// 判断lostTarget(IP:端口)是否要ping
        /// </summary>
        /// <param name="DoNameOrIP"></param>
        /// <returns></returns>
        public static bool PingIP(string DoNameOrIP)
        {
            try
            {
                // Only the part before ':' is pinged, with a 1000 ms timeout; any exception, such
                // as an unresolvable name, yields false.
                using (Ping ping = new Ping())
                    return ping.Send(DoNameOrIP.Split(':')[0], 1000).Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 对DevIP进行Ping并且记入日志
        /// </summary>
        /// <param name="DoNameOrIP"></param>
        /// <returns></returns>
        public static void PingIPAndLog(string DoNameOrIP, int pingTimes)
        {
            // Pings run one after another, each waiting up to a second; a pingTimes of zero or
            // less logs nothing.
            for (int i = 0; i < pingTimes; i++)
                EventLog.WriteEntry("AIP", DoNameOrIP + " ping:" + PingIP(DoNameOrIP), EventLogEntryType.Information);
        }
        public static void clearSocket()
        {
            // Exceptions are swallowed, including the one raised when no StartReceive has yet
            // created the dictionary. After Clear, StartReceive for the same key opens a new
            // socket.
            try
            {
                for (int i = 0; i < my_socketList.Count; i++)
                {
                    my_socketList.ElementAt(i).Value.Close();
                }
                my_socketList.Clear();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each of the first len bytes becomes two hex digits plus '-', keeping the trailing dash:
        /// {0x0A, 0xFF} with len 2 gives "0A-FF-". A len larger than b.Length throws.
        /// </summary>
        public static string ByteToString(Byte[] b, int len)
        {
            string str = "";
            for (int i = 0; i < len; i++)
            {
                str += string.Format("{0:X02}-", b[i]);
            }
            return str;
        }
    }
}
