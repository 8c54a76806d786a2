using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace DevOperate
{
	// State object for reading client data asynchronously
	public class UdpRec
	{
		public UdpClient udpClient = null;
		public IPEndPoint ipEndPoint = null;
		public const int BufferSize = 1024;
		/// <summary>
		/// Each instance allocates its own BufferSize-byte receive buffer.
		/// </summary>
		public byte[] buffer = new byte[BufferSize];
		public int counter = 0;
	}
}
