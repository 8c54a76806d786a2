// DeviceExample: runs each DevOperate job against the device stand-in in stubs/ on loopback
// and prints what came back. Each group of jobs lives in a file of its own beside this one.
using System;

namespace DeviceExample
{
    static partial class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("DevOperate example");
            RunNetworkJobs();
            RunModelJobs();
            Console.WriteLine("done");
        }

        // Find devices, online watch and ping, the TCP link, the serial link
        static partial void RunNetworkJobs();

        // The current device and language, the device model built from tables
        static partial void RunModelJobs();
    }
}
