// Device stand-in: the command-line start of the stand-in for one managed device.
using System;
using System.IO;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>Starts the device stand-in until the process is ended.</summary>
    public static class Program
    {
        /// <summary>
        /// Options: --device FILE (default device.xml beside the program), --http PORT and --https PORT
        /// (default: the DEVICE_HTTP_PORT / DEVICE_HTTPS_PORT environment variables, else 16992 / 16993).
        /// </summary>
        public static int Main(string[] args)
        {
            string deviceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.xml");
            int httpPort = Setting("DEVICE_HTTP_PORT", 16992);
            int httpsPort = Setting("DEVICE_HTTPS_PORT", 16993);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--device":
                        deviceFile = args[i + 1];
                        break;
                    case "--http":
                        httpPort = int.Parse(args[i + 1]);
                        break;
                    case "--https":
                        httpsPort = int.Parse(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine("usage: DeviceStandIn.exe [--device FILE] [--http PORT] [--https PORT]");
                        return 2;
                }
            }
            DeviceServer server = DeviceServer.Start(deviceFile, httpPort, httpsPort);
            Console.WriteLine("Device stand-in for {0} listening on 127.0.0.1: HTTP {1}, TLS {2}", deviceFile, server.HttpPort, server.HttpsPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static int Setting(string name, int defaultPort)
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable(name), out port) ? port : defaultPort;
        }
    }
}
