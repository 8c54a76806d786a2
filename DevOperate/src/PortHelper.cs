/*
 * Keeps one serial port shared by all callers and opens it with a given name, baud rate and data
 * bits, closing any open connection first and reporting failure as false rather than throwing.
 */
using System;
using System.IO;
using AppControl;

namespace DevOperate
{
    public class PortHelper
    {
        /// <summary>
        /// Created once when the type initializes; every caller of PortHelper shares this single
        /// MySerialPort instance.
        /// </summary>
        private static MySerialPort _comPort = new MySerialPort();
        public static MySerialPort ComPort
        {
            get { return _comPort; }
            // Assigning here only swaps the shared instance; the old port is not closed by this
            // setter.
            set { _comPort = value; }
        }

        public static bool OpenComPort(string port, int budeRate, int dataBits)
        {
            try
            {
                // Closing first lets the same instance be reopened with new settings; if Open then
                // throws, those settings stay assigned.
                CloseComPort();
                _comPort.PortName = port;
                _comPort.BaudRate = budeRate;
                _comPort.DataBits = dataBits;
                _comPort.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static bool OpenComPort()
        {
            // Uses the port and baud rate held in CSysMess, with 8 data bits.
            return OpenComPort(CSysMess.Port, CSysMess.BaudRate, 8);
        }

        public static bool Exist(string portName)
        {
            //Mono只列出/dev/ttyS*等，不列伪终端：Unix上存在的设备文件也算
            return Array.IndexOf(MySerialPort.GetPortNames(), portName) >= 0
                || Environment.OSVersion.Platform == PlatformID.Unix && File.Exists(portName);
        }

        public static void CloseComPort()
        {
            if (_comPort.IsOpen)
                _comPort.Close();
        }

    }
}
