/*
 * Builds the local parts of the device-search datagram: where it is broadcast, a 44-byte search
 * command with a fixed header, and this machine's IPv4 address, mask and MAC. GetLocalAddress
 * walks every network interface and keeps the first IPv4 address, letting a later one replace a
 * loopback pick. The IP, mask and MAC helpers each call it again, so all three come from one
 * interface only while the interface list stays the same between calls. GetByteData treats one
 * datagram as one whole frame.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace DevOperate
{
    public partial class ScanNetWorkDev
    {
        // 搜索广播的地址和端口
        public static string BroadcastIP = "255.255.255.255";
        /// <summary>
        /// Both fields are public and static, so a caller can point the search somewhere else, such
        /// as loopback, before it starts.
        /// </summary>
        public static int BroadcastPort = 60000;

        // 一个数据报为一帧：返回start起的全部数据，next置为total
        private Byte[] GetByteData(Byte[] buffer, int start, int total, ref int next)
        {
            // Setting next to total marks the whole buffer as used, so nothing is left over after
            // this one frame.
            next = total;
            return TcpSend.GetByteData(buffer, start, total - start);
        }

        // 搜索命令：前4字节00 04 15 BA，第4字节为搜索命令，24..37由本机IP、掩码、MAC填入
        private Byte[] GetCmdDataLP()
        {
            // Byte 0 and every byte not set below stay zero as allocated.
            Byte[] cmd = new Byte[44];
            cmd[1] = 0x04;
            cmd[2] = 0x15;
            cmd[3] = 0xBA;
            cmd[4] = (Byte)Net_Module_cmd.NET_MODULE_CMD_SEARCH;
            return cmd;
        }

        // 12字节，本机IP在第8..11字节（调用处从第8字节取）
        private Byte[] GetLocalIP()
        {
            Byte[] ip = new Byte[12];
            NetworkInterface nic;
            // The 4 address bytes go to offsets 8..11, so bytes 0..7 stay zero.
            Array.Copy(GetLocalAddress(out nic).Address.GetAddressBytes(), 0, ip, 8, 4);
            return ip;
        }

        private Byte[] GetLocalMask()
        {
            NetworkInterface nic;
            return GetLocalAddress(out nic).IPv4Mask.GetAddressBytes();
        }

        // 6字节（没有MAC的网卡为全0）
        private Byte[] GetLocalMAC()
        {
            NetworkInterface nic;
            GetLocalAddress(out nic);
            Byte[] mac = new Byte[6];
            Byte[] address = nic.GetPhysicalAddress().GetAddressBytes();
            // Copies at most 6 bytes; a shorter or empty address leaves the rest zero.
            Array.Copy(address, mac, Math.Min(6, address.Length));
            return mac;
        }

        // 本机第一个IPv4地址，有其他网卡时不取回环
        private static UnicastIPAddressInformation GetLocalAddress(out NetworkInterface nic)
        {
            // Stays null when no interface has an IPv4 address.
            UnicastIPAddressInformation found = null;
            nic = null;
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation a in n.GetIPProperties().UnicastAddresses)
                    if (a.Address.AddressFamily == AddressFamily.InterNetwork && (found == null || IPAddress.IsLoopback(found.Address)))
                    {
                        // Once a non-loopback address is kept, no later address replaces it.
                        found = a;
                        nic = n;
                    }
            return found;
        }
    }
}
