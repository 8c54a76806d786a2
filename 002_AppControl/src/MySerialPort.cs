/*
 * The serial port that DevOperate's PortHelper opens and closes. It is a SerialPort; under Mono a
 * pseudo-terminal (such as the device stand-in's line from socat) has no modem lines, so
 * SerialPort.Open fails setting DTR, and such a port is then opened as a plain stream instead.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace AppControl
{
    public class MySerialPort : SerialPort
    {
        /// <summary>
        /// 伪终端打开时的数据流（否则为null）
        /// </summary>
        private Stream _ptyStream;

        public new bool IsOpen
        {
            get { return base.IsOpen || _ptyStream != null; }
        }

        public new Stream BaseStream
        {
            get { return _ptyStream ?? base.BaseStream; }
        }

        public new void Open()
        {
            try
            {
                base.Open();
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                _ptyStream = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
        }

        public new void Close()
        {
            if (_ptyStream != null)
            {
                _ptyStream.Close();
                _ptyStream = null;
            }
            base.Close();
        }
    }
}
