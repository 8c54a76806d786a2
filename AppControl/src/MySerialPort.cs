/*
 * The serial port that DevOperate's PortHelper opens and closes. It is a SerialPort; under Mono a
 * pseudo-terminal (such as the device stand-in's line from socat) has no modem lines, so
 * SerialPort.Open fails setting DTR, and such a port is then opened as two plain file streams, one
 * to read and one to write (Mono's FileStream shares one buffer between reads and writes, which
 * garbles a stream that cannot seek).
 */
using System;
using System.IO;
using System.IO.Ports;

namespace AppControl
{
    public class MySerialPort : SerialPort
    {
        /// <summary>
        /// 伪终端打开时的读、写数据流（否则为null）
        /// </summary>
        private FileStream _ptyReader;
        private FileStream _ptyWriter;

        public new bool IsOpen
        {
            get { return base.IsOpen || _ptyReader != null; }
        }

        public new void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("Port is already open");
            try
            {
                base.Open();
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                _ptyWriter = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                _ptyReader = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            }
        }

        public new void Close()
        {
            if (_ptyReader != null)
            {
                _ptyReader.Close();
                _ptyWriter.Close();
                _ptyReader = null;
                _ptyWriter = null;
            }
            base.Close();
        }

        public new void Write(byte[] buffer, int offset, int count)
        {
            if (_ptyWriter == null)
            {
                base.Write(buffer, offset, count);
                return;
            }
            _ptyWriter.Write(buffer, offset, count);
            _ptyWriter.Flush();
        }

        public new int Read(byte[] buffer, int offset, int count)
        {
            return _ptyReader == null ? base.Read(buffer, offset, count) : _ptyReader.Read(buffer, offset, count);
        }
    }
}
