using System.Net.Sockets;

namespace DevOperate
{
    //到一台设备的TCP连接，关键字为 Host:Port
    public class NetSocket
    {
        //主机
        public string Host { get; set; }
        //端口
        public int Port { get; set; }
        //本机IP（null时不绑定）
        public string LocalIP { get; set; }
        public string DevMac { get; set; }
        public string DevModel { get; set; }
        public Socket Socket { get; set; }
        //接收缓冲区
        public byte[] buffer = new byte[StateObject.BufferSize];
        //未收完的半帧
        public byte[] Cache = new byte[0];
    }
}
