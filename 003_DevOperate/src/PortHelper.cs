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
            get { return null; }
            set { }
        }

        public static bool OpenComPort(string port, int budeRate, int dataBits)
        {
            return true;
        }
        public static bool OpenComPort()
        {
            return true;
        }

        public static bool Exist(string portName)
        {
            return true;
        }

        public static void CloseComPort()
        {
        }

    }
}
