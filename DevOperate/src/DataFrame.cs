using System;

namespace DevOperate
{
    // 一帧报文（TCP与串口相同）：
    // 帧头0xA5，帧长2字节（整帧，高位在前），命令码CFunIndex 2字节（高位在前），数据，校验和（前面各字节之和的低8位）
    public class DataFrame
    {
        public const byte Head = 0xA5;
        //无数据时的帧长
        public const int MinLength = 6;

        public CFunIndex Code { get; private set; }
        public byte[] Data { get; private set; }
        //整帧字节
        public byte[] Buffer { get; private set; }

        public DataFrame(CFunIndex code, byte[] data)
        {
            Code = code;
            Data = data;
            Buffer = new byte[data.Length + MinLength];
            Buffer[0] = Head;
            Buffer[1] = (byte)(Buffer.Length >> 8);
            Buffer[2] = (byte)Buffer.Length;
            Buffer[3] = (byte)((ushort)code >> 8);
            Buffer[4] = (byte)code;
            Array.Copy(data, 0, Buffer, 5, data.Length);
            Buffer[Buffer.Length - 1] = CheckSum(Buffer, Buffer.Length - 1);
        }

        //收到的一帧（已检查完整性和校验和）
        public DataFrame(byte[] frame)
        {
            Buffer = frame;
            Code = (CFunIndex)(frame[3] << 8 | frame[4]);
            Data = TcpSend.GetByteData(frame, 5, frame.Length - MinLength);
        }

        public static byte CheckSum(byte[] buffer, int len)
        {
            byte sum = 0;
            for (int i = 0; i < len; i++)
                sum += buffer[i];
            return sum;
        }
    }
}
