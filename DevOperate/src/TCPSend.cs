/*
 * TcpSend keeps one TCP connection per "host:port" key in static tables guarded by
 * lock(SocketList). ConnectTCP registers the socket, the frame and reply queues and a long-running
 * send task, then starts receiving. The task loops in Send: WaitForContinue holds it until the key
 * is online and has a queued frame, and SendAndReceive sends that frame and waits up to timeout ms
 * for receiveDone. ReceiveCallback feeds the bytes to ReceiveData, which rebuilds frames across
 * reads with NetSocket.Cache. A zero-byte read or an error leads to checkSocketState, which marks
 * the key offline once; SetOnlineState later reconnects through RestConnectTCP.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
//定义发送命令接口
namespace DevOperate
{
	public partial class TcpSend
	{
		/// <summary>
		/// The outer tables are plain static Dictionaries; only the queues inside are concurrent,
		/// so adding or removing keys from several threads needs a lock.
		/// </summary>
		public static Dictionary<string, Task> ditTcpTask = new Dictionary<string, Task>();
		public static Dictionary<string, ConcurrentQueue<DataFrame>> DevFrameList = new Dictionary<string, ConcurrentQueue<DataFrame>>();
		public static Dictionary<string, bool> OnlineTestList = new Dictionary<string, bool>();
		//接收处理线程
		public static Dictionary<string, ConcurrentQueue<byte[]>> ReceiveDataList = new Dictionary<string, ConcurrentQueue<byte[]>>();
		// 服务器连接状态
		// 类型：关键字(IP:Port) 类型：NetSocket 所有连接到服务器的socket对象
		public static Dictionary<string, NetSocket> SocketList = new Dictionary<string, NetSocket>();
		public static Dictionary<string, int> socketTdFlag = new Dictionary<string, int>();
		private static object lockObj_IsConnectSuccess = new object();
		/// <summary>
		/// Counts frames that passed the length and checksum tests; it is raised with Interlocked
		/// because receive callbacks can run on several threads.
		/// </summary>
		private static long received_count = 0L;
		public static bool isTesting = false;
		public static bool isStop = false;
		//是否查询防盗
		public static bool isLogVU = false;
		/// <summary>
		/// Milliseconds, used both for the connect wait and for the wait for a reply to each sent
		/// frame.
		/// </summary>
		private static int timeout = 1000;
		/// <summary>
		/// These start unsignalled and, once Set, stay signalled until Reset is called.
		/// </summary>
		private static ManualResetEvent connectDone = new ManualResetEvent(false);
		private static ManualResetEvent sendDone = new ManualResetEvent(false);
		/// <summary>
		/// Shared by every connection, so a valid frame received on any key releases the wait in
		/// SendAndReceive.
		/// </summary>
		private static ManualResetEvent receiveDone = new ManualResetEvent(false);
		// App Exit Bool
		public static bool isAppRunning = true;
		/// <summary>
		/// One shared Random instance; Random is not thread-safe, so calls from several threads
		/// need a lock.
		/// </summary>
		private static Random ran = new Random();
		private static List<byte[]> ListCache = new List<byte[]>();
		public static event TcpSend.OffLine DevOffLine;
		public static event TcpSend.Reconnect DevReconnect;
		private static void Send(string ip)
		{
			DataFrame frame;
			while (WaitForContinue(ip))
			{
				try
				{
					// If CloseTCP removes the key between WaitForContinue and this line, the
					// lookup throws, the catch swallows it, and the next WaitForContinue returns
					// false.
					if (DevFrameList[ip].TryDequeue(out frame))
						SendAndReceive(SocketList[ip].Socket, ip, frame.Buffer, timeout);
				}
				catch (Exception)
				{
					//连接已关闭，由WaitForContinue结束任务
				}
			}
		}
		//发送一帧，等待回复（最多timeout毫秒），返回发送的字节数，无回复时为0
		private static int SendAndReceive(Socket client, string ip, byte[] write, int timeout)
		{
			// Reset before sending, so a Set left over from an earlier frame does not count as the
			// reply to this one.
			receiveDone.Reset();
			int sent = client.Send(write);
			// Send ignores this result, so after a timeout the next queued frame goes out anyway.
			return receiveDone.WaitOne(timeout) ? sent : 0;
		}
		//等到设备在线且有帧待发送时返回true；连接已关闭或程序停止时返回false
		private static bool WaitForContinue(string ip)
		{
			for (; ; )
			{
				lock (SocketList)
				{
					Task task;
					// Task.CurrentId is the id of the running send task; once a reconnect stores a
					// new task under the key, the old task returns false here and ends.
					if (!isAppRunning || isStop || !ditTcpTask.TryGetValue(ip, out task) || task.Id != Task.CurrentId)
						return false;
					// Polls every 10 ms, so a queued frame waits at most about that long before it
					// is sent.
					if (OnlineTestList[ip] && !DevFrameList[ip].IsEmpty)
						return true;
				}
				Thread.Sleep(10);
			}
		}
		private static void ReceiveCallback(IAsyncResult iar)
		{
			NetSocket netSocket = (NetSocket)iar.AsyncState;
			try
			{
				int byteRead = netSocket.Socket.EndReceive(iar);
				if (byteRead > 0)
				{
					ReceiveData(netSocket.buffer, byteRead, netSocket);
					netSocket.Socket.BeginReceive(netSocket.buffer, 0, netSocket.buffer.Length, SocketFlags.None, ReceiveCallback, netSocket);
					return;
				}
			}
			catch (Exception)
			{
			}
			//0字节或出错：对端已关闭；先关闭socket，checkSocketState据此报告离线
			netSocket.Socket.Close();
			// The socket is closed first so that IsSocketConnected inside checkSocketState sees it
			// as down.
			checkSocketState(netSocket);
		}
		private static void ReceiveData(byte[] checkBuffer, int byteRead, NetSocket netSocket)
		{
			//接上次未收完的半帧
			byte[] data = new byte[netSocket.Cache.Length + byteRead];
			netSocket.Cache.CopyTo(data, 0);
			Array.Copy(checkBuffer, 0, data, netSocket.Cache.Length, byteRead);
			int start = 0;
			while (start < data.Length)
			{
				// rest runs from start to the end of the data, so CheckReceiveBuffer always looks
				// at a candidate frame at index 0.
				byte[] rest = GetByteData(data, start, data.Length - start);
				int len = CheckReceiveBuffer(rest, rest.Length, netSocket);
				if (len == 0)
					break;
				if (len > 0)
				{
					ReceiveDataList[netSocket.Host + ":" + netSocket.Port].Enqueue(GetByteData(rest, 0, len));
					Interlocked.Increment(ref received_count);
					receiveDone.Set();
				}
				// A negative length skips bytes: -1 drops one stray byte, and -len drops a whole
				// frame that failed the check.
				start += Math.Abs(len);
			}
			// Whatever follows the last whole frame is kept; e.g. 4 cached bytes plus 6 new ones
			// are read again as one 10-byte block on the next call.
			netSocket.Cache = GetByteData(data, start, data.Length - start);
		}
		//返回开头一帧的长度；0为半帧（等待后续数据）；负数为要丢弃的字节数
		private static int CheckReceiveBuffer(byte[] checkBuffer, int byteRead, NetSocket netSocket)
		{
			if (checkBuffer[0] != DataFrame.Head)
				return -1;
			if (byteRead < 3)
				return 0;
			// The length is big-endian and counts the whole frame; e.g. bytes 0x00,0x0C give 12,
			// so fewer than 12 bytes so far returns 0.
			int len = checkBuffer[1] << 8 | checkBuffer[2];
			if (len < DataFrame.MinLength)
				return -1;
			if (byteRead < len)
				return 0;
			byte[] frame = GetByteData(checkBuffer, 0, len);
			// A frame of the full length whose checksum fails returns -len, e.g. -12, so all 12
			// bytes are dropped.
			return IsFrameIntegrity(frame, (uint)len) && VerifyCheckSum(frame, (uint)len) ? len : -len;
		}
		public static void SetOnlineState(string key)
		{
			NetSocket netSocket;
			lock (SocketList)
			{
				if (!SocketList.TryGetValue(key, out netSocket))
					return;
			}
			// Reconnects only when the key is marked offline or the socket reports that it is not
			// connected.
			if (!IsSocketConnected(netSocket))
				RestConnectTCP(netSocket);
		}
		public static bool IsFrameIntegrity(byte[] buffer, uint Datalen)
		{
			return Datalen >= DataFrame.MinLength && buffer.Length >= Datalen && buffer[0] == DataFrame.Head
				&& (buffer[1] << 8 | buffer[2]) == Datalen;
		}
		public static byte[] GetByteData(byte[] frame, int starIndex, int len)
		{
			byte[] data = new byte[len];
			Array.Copy(frame, starIndex, data, 0, len);
			return data;
		}
		private static bool VerifyCheckSum(byte[] frame, uint size)
		{
			// The last byte must equal DataFrame.CheckSum over the size-1 bytes before it.
			return frame[size - 1] == DataFrame.CheckSum(frame, (int)size - 1);
		}
		public static void AllTaskClose()
		{
			isStop = true;
			List<string> keys;
			lock (SocketList)
				keys = new List<string>(SocketList.Keys);
			foreach (string key in keys)
				CloseTCP(key);
		}
		public static bool ConnectTCP(string ipAddress, int portNo, string localIP = null)
		{
			return ConnectTCP(new NetSocket() { Host = ipAddress, Port = portNo, LocalIP = localIP });
		}
		public static bool ConnectTCP(NetSocket netSocket)
		{
			string key = netSocket.Host + ":" + netSocket.Port;
			lock (lockObj_IsConnectSuccess)
			{
				// connectDone is shared, so connects are serialised by lockObj_IsConnectSuccess
				// and it is reset before each attempt.
				connectDone.Reset();
				netSocket.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				if (netSocket.LocalIP != null)
					netSocket.Socket.Bind(new IPEndPoint(IPAddress.Parse(netSocket.LocalIP), 0));
				netSocket.Socket.BeginConnect(IPAddress.Parse(netSocket.Host), netSocket.Port, ConnectCallback, netSocket.Socket);
				if (!connectDone.WaitOne(timeout) || !netSocket.Socket.Connected)
				{
					netSocket.Socket.Close();
					return false;
				}
			}
			netSocket.Cache = new byte[0];
			// The task is started only after it is stored in ditTcpTask; started earlier,
			// WaitForContinue would not find its id and it would end at once.
			Task task = new Task(() => Send(key), TaskCreationOptions.LongRunning);
			lock (SocketList)
			{
				SocketList[key] = netSocket;
				//重连时保留离线期间排队的帧和未取走的回复
				if (!DevFrameList.ContainsKey(key))
					DevFrameList[key] = new ConcurrentQueue<DataFrame>();
				if (!ReceiveDataList.ContainsKey(key))
					ReceiveDataList[key] = new ConcurrentQueue<byte[]>();
				OnlineTestList[key] = true;
				ditTcpTask[key] = task;
			}
			task.Start();
			// Receiving starts after the tables are filled, so ReceiveData finds ReceiveDataList
			// for this key.
			netSocket.Socket.BeginReceive(netSocket.buffer, 0, netSocket.buffer.Length, SocketFlags.None, ReceiveCallback, netSocket);
			return true;
		}
		//根据原网站配置进行重连
		public static bool RestConnectTCP(NetSocket netSocket)
		{
			// Closing the old socket ends its pending receive; checkSocketState then ignores it
			// once SocketList holds the new NetSocket.
			netSocket.Socket.Close();
			//新的NetSocket替换表中的旧连接；失败时旧连接留在表中，等下次重连
			if (!ConnectTCP(new NetSocket() { Host = netSocket.Host, Port = netSocket.Port, LocalIP = netSocket.LocalIP, DevMac = netSocket.DevMac, DevModel = netSocket.DevModel }))
				return false;
			if (DevReconnect != null)
				DevReconnect(netSocket.Host + ":" + netSocket.Port);
			return true;
		}
		private static void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				((Socket)ar.AsyncState).EndConnect(ar);
			}
			catch (Exception)
			{
				//连接被拒绝或已超时关闭
			}
			// Set even when EndConnect throws, so ConnectTCP wakes and then relies on
			// Socket.Connected.
			connectDone.Set();
		}
		private static bool IsSocketConnected(NetSocket netSocket)
		{
			try
			{
				//不读socket（会与BeginReceive争数据）：断开由ReceiveCallback关闭socket或OnlineTestList得知
				lock (SocketList)
					return OnlineTestList[netSocket.Host + ":" + netSocket.Port] && netSocket.Socket.Connected;
			}
			catch (Exception)
			{
				// Also reached when the key is no longer in OnlineTestList after CloseTCP.
				return false;
			}
		}
		//断开连接判断
		public static bool checkSocketState(NetSocket netSocket)
		{
			if (IsSocketConnected(netSocket))
				return true;
			string key = netSocket.Host + ":" + netSocket.Port;
			NetSocket current;
			// Comparing with the stored NetSocket keeps a closed older socket from marking a newer
			// connection offline, and the flag makes DevOffLine fire once per loss.
			lock (SocketList)
			{
				//已由CloseTCP关闭，或已报告过离线
				if (!SocketList.TryGetValue(key, out current) || current != netSocket || !OnlineTestList[key])
					return false;
				OnlineTestList[key] = false;
			}
			netSocket.Socket.Close();
			if (DevOffLine != null)
				DevOffLine(key);
			return false;
		}
		public static void CloseTCP(string key)
		{
			NetSocket netSocket;
			lock (SocketList)
			{
				if (!SocketList.TryGetValue(key, out netSocket))
					return;
				// Unlike a reconnect, this drops queued frames and unread replies, and removing
				// the task entry ends the send loop.
				SocketList.Remove(key);
				DevFrameList.Remove(key);
				ReceiveDataList.Remove(key);
				OnlineTestList.Remove(key);
				ditTcpTask.Remove(key);
			}
			netSocket.Socket.Close();
		}
	}
}
