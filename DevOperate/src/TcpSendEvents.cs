/*
 * Delegate types for link-loss and reconnect notices, keyed by IP:Port.
 */
namespace DevOperate
{
	public partial class TcpSend
	{
		//key: IP:Port
		public delegate void OffLine(string key);
		public delegate void Reconnect(string key);
	}
}
