/*
 * Holds the connection state for one networked device: address, port, unit, the TCP connection
 * with its reader and writer, the last data frame, and counters and flags for timing and replies.
 * The only behaviour is DisConnect. It closes the reader, the writer and then the TcpClient, and
 * sets all three properties to null.
 */
using System;
using System.Net.Sockets;
using System.IO;

namespace DevOperate
{
    //网络客户端对象
    public class NetClient
    {
        //设备关键字
        public string DevKey
        {
            get;
            set;
        }

        //主机
        public string Host
        {
            get;
            set;
        }

        //端口
        public int Port
        {
            get;
            set;
        }

        //设备单位
        public string DevUnit
        {
            get;
            set;
        }

        //设备连接
        public TcpClient NetWork
        {
            get;
            set;
        }

        //描述：设备最后一个数据报文
        public DataFrame LastData
        {
            get;
            set;
        }

        //描述：设备连接超时
        public int TimeOut
        {
            get;
            set;
        }

        //用于计算连续接收计算
        public int TimeCount
        {
            get;
            set;
        }

        //计算发送没收到回复的次数
        public int UnRecCount
        {
            get;
            set;
        }

        //当数据接收成功进行标志
        public bool RecSucc
        {
            get;
            set;
        }

        //设备正在接收标识：其它命令下发需要加已该表示判断。否则容易接收数据错误
        public bool IsBusyRec
        {
            get;
            set;
        }

        //设备下发命令时记录的时间
        public DateTime SendTime
        {
            get;
            set;
        }

        //该数组中保存报文内容
        public byte[] buffer;
        public byte[] ByteList;

        /// <summary>
        /// ByReader and ByWriter are independent of NetWork; this class does not create them, and
        /// DisConnect closes them.
        /// </summary>
        public BinaryReader ByReader
        {
            get;
            set;
        }

        public BinaryWriter ByWriter
        {
            get;
            set;
        }
        //主动关闭与网关通讯

        public void DisConnect()
        {
            // Each close is guarded by a null check, and all three properties are set to null
            // afterwards, so a second DisConnect call does nothing; code that reads these
            // properties after disconnecting gets null.
            if (ByReader != null)
                ByReader.Close();
            if (ByWriter != null)
                ByWriter.Close();
            if (NetWork != null)
                NetWork.Close();
            ByReader = null;
            ByWriter = null;
            NetWork = null;
        }
    }
}
