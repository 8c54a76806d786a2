using System;
using System.Threading;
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
		private static long received_count = 0L;
		public static bool isTesting = false;
		public static bool isStop = false;
		//是否查询防盗
		public static bool isLogVU = false;
		private static int timeout = 1000;
		/// <summary>
		/// These start unsignalled and, once Set, stay signalled until Reset is called.
		/// </summary>
		private static ManualResetEvent connectDone = new ManualResetEvent(false);
		private static ManualResetEvent sendDone = new ManualResetEvent(false);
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
		}
		private static int SendAndReceive(Socket client, string ip, byte[] write, int timeout)
		{
			return default(int);
		}
		private static bool WaitForContinue(string ip)
		{
			return default(bool);
		}
		private static void ReceiveCallback(IAsyncResult iar)
		{
		}
		private static void ReceiveData(byte[] checkBuffer, int byteRead, NetSocket netSocket)
		{
		}
		private static int CheckReceiveBuffer(byte[] checkBuffer, int byteRead, NetSocket netSocket)
		{
			return default(int);
		}
		public static void SetOnlineState(string key)
		{
		}
		public static bool IsFrameIntegrity(byte[] buffer, uint Datalen)
		{
			return default(bool);
		}
		public static byte[] GetByteData(byte[] frame, int starIndex, int len)
		{
			return default(byte[]);
		}
		private static bool VerifyCheckSum(byte[] frame, uint size)
		{
			return default(bool);
		}
		public static void AllTaskClose()
		{
		}
		public static bool ConnectTCP(string ipAddress, int portNo, string localIP = null)
		{
			return default(bool);
		}
		public static bool ConnectTCP(NetSocket netSocket)
		{
			return default(bool);
		}
		//根据原网站配置进行重连
		public static bool RestConnectTCP(NetSocket netSocket)
		{
			return default(bool);
		}
		private static void ConnectCallback(IAsyncResult ar)
		{
		}
		private static bool IsSocketConnected(NetSocket netSocket)
		{
			return default(bool);
		}
		//断开连接判断
		public static bool checkSocketState(NetSocket netSocket)
		{
			return default(bool);
		}
		public static void CloseTCP(string key)
		{
		}
	}
}
