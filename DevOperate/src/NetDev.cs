namespace DevOperate
{
    //搜索到的一台网络设备
    public class NetDev
    {
        public string DevIP { get; set; }
        public string DevMac { get; set; }
        public string DevMask { get; set; }
        public string DevStat { get; set; }
        public string DevID { get; set; }
        public string DevPort { get; set; }
        public string DevModel { get; set; }
        public string DevRemoteIP { get; set; }
        public int DevLocalPort { get; set; }
        public int DevRemotePort { get; set; }
        //应答报文中的状态字节
        public byte DevState { get; set; }
    }

    public delegate void NetDeviceEvents(NetDev dev);

    public delegate void NetDeviceSaveParaCallBack(NetDev dev);
}
