using System;
using System.IO;
using DeviceStandIn;

namespace RALSATOR.Tests
{
    /// <summary>
    /// Starts the device stand-in with a fresh state from device.xml on free ports and points the
    /// library at them. Use as IClassFixture or create one per test.
    /// </summary>
    public sealed class DeviceFixture : IDisposable
    {
        public const string AdminUser = "admin";
        public const string AdminPassword = "P@ssw0rd";

        public DeviceFixture()
        {
            Server = DeviceServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.xml"), 0, 0);
            Environment.SetEnvironmentVariable("DEVICE_HTTP_PORT", Server.HttpPort.ToString());
            Environment.SetEnvironmentVariable("DEVICE_HTTPS_PORT", Server.HttpsPort.ToString());
        }

        public DeviceServer Server { get; private set; }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
