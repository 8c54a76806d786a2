// The serial link through PortHelper, against the device stand-in's socat line.
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DevOperate;
using Xunit;

namespace Tests
{
    public class SerialTests : IDisposable
    {
        private readonly DeviceStub.DeviceStub stub = new DeviceStub.DeviceStub();

        public SerialTests()
        {
            // Raises the pool's minimum so that Exchange's Task.Run reader and any other pool work
            // start without the pool's gradual thread injection eating into the 2 s limit.
            ThreadPool.SetMinThreads(16, 16);
            stub.Start();
        }

        public void Dispose()
        {
            PortHelper.CloseComPort();
            stub.Stop();
        }

        // Writes a frame on the open port and reads one frame back (2 s at most).
        private static DataFrame Exchange(DataFrame frame)
        {
            PortHelper.ComPort.Write(frame.Buffer, 0, frame.Buffer.Length);
            // Reads a 3-byte header whose bytes 1 and 2 hold the whole frame length, big-endian,
            // then grows the buffer and keeps reading. For example, a header of x, 0x00, 0x07
            // resizes the buffer to 7, and the loop ends at n == 7.
            Task<byte[]> read = Task.Run(() =>
            {
                byte[] buffer = new byte[3];
                for (int n = 0; n < buffer.Length; )
                {
                    n += PortHelper.ComPort.Read(buffer, n, buffer.Length - n);
                    if (n == 3)
                        Array.Resize(ref buffer, buffer[1] << 8 | buffer[2]);
                }
                return buffer;
            });
            // Fails the test instead of hanging when no complete frame arrives.
            Assert.True(read.Wait(2000));
            return new DataFrame(read.Result);
        }

        [Fact]
        public void SerialLineGetReturnsWhatSetStored()
        {
            // The parameterless OpenComPort is expected to take the port and rate from these
            // CSysMess settings.
            CSysMess.Port = stub.SerialPortName;
            CSysMess.BaudRate = 115200;
            Assert.True(PortHelper.OpenComPort());
            Assert.Equal(CFunIndex.PL_FUN_ACK, Exchange(new DataFrame(CFunIndex.PL_FUN_DEVNAME_SET, Encoding.ASCII.GetBytes("Hall B"))).Code);
            Assert.Equal("Hall B", Encoding.ASCII.GetString(Exchange(new DataFrame(CFunIndex.PL_FUN_DEVNAME_GET, new byte[0])).Data));
            PortHelper.CloseComPort();
            Assert.False(PortHelper.ComPort.IsOpen);
        }

        [Fact]
        public void StandInsLineExists()
        {
            Assert.True(PortHelper.Exist(stub.SerialPortName));
        }

        [Fact]
        public void UnknownPortNeitherExistsNorOpens()
        {
            Assert.False(PortHelper.Exist("/dev/ttyNoSuchPort"));
            Assert.False(PortHelper.OpenComPort("/dev/ttyNoSuchPort", 115200, 8));
            Assert.False(PortHelper.ComPort.IsOpen);
        }

        [Fact]
        public void OpeningAnOpenPortAgainReopensIt()
        {
            Assert.True(PortHelper.OpenComPort(stub.SerialPortName, 115200, 8));
            // Opening a port that is already open, at a different rate, must succeed and apply the
            // new rate. The exchange then shows the link still works.
            Assert.True(PortHelper.OpenComPort(stub.SerialPortName, 9600, 8));
            Assert.Equal(9600, PortHelper.ComPort.BaudRate);
            Assert.Equal(CFunIndex.PL_FUN_ACK, Exchange(new DataFrame(CFunIndex.PL_FUN_ACK, new byte[0])).Code);
        }
    }
}
