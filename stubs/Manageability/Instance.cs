// Stand-in for the connection entry points of the outside manageability library (namespace
// Intel.Manageability): the connection settings, the factory that logs in to a device and the
// connected-device object with its services.
using System;
using HLAPI.GeneralInfo;
using Intel.Manageability.ACL;
using Intel.Manageability.AMT.Events;
using Intel.Manageability.BootControl;
using Intel.Manageability.Events;
using Intel.Manageability.HardwareAssets;
using Intel.Manageability.Power;
using Intel.Manageability.Redirection;

namespace Intel.Manageability
{
    /// <summary>How to reach and log in to one device.</summary>
    public class ConnectionInfoEX
    {
        /// <summary>The ways of logging in.</summary>
        public enum AuthMethod
        {
            /// <summary>User name and password (digest).</summary>
            BASIC,
            /// <summary>The Windows identity of the process.</summary>
            KERBEROS
        }

        /// <summary>
        /// Keeps the settings. The three proxy settings are accepted but not used: the device
        /// stand-in is reached directly. On TLS the certificate of the given subject in the current
        /// user's personal store is presented as client certificate.
        /// </summary>
        public ConnectionInfoEX(string host, string userName, string password, bool secure, string certificateSubject,
            AuthMethod auth, object socksServerProxy, object socks5ServerProxy, object tcpForward, int timeout)
        {
            Host = host;
            UserName = userName;
            Password = password;
            Secure = secure;
            CertificateSubject = certificateSubject;
            Auth = auth;
            Timeout = timeout;
        }

        /// <summary>Host name or address of the device.</summary>
        public string Host { get; private set; }

        /// <summary>User name of a digest logon.</summary>
        public string UserName { get; private set; }

        /// <summary>True for TLS (port 16993), false for plain HTTP (port 16992).</summary>
        public bool Secure { get; private set; }

        /// <summary>The way of logging in.</summary>
        public AuthMethod Auth { get; private set; }

        internal string Password { get; private set; }

        internal string CertificateSubject { get; private set; }

        internal int Timeout { get; private set; }
    }

    /// <summary>A connected device and its services. Dispose ends the sessions it started.</summary>
    public interface RALSATORInstance : IDisposable
    {
        /// <summary>Hardware inventory (needs the hardware asset realm).</summary>
        IHardwareAsset HardwareAsset { get; }

        /// <summary>Event log and PET subscriptions.</summary>
        IEvents Events { get; }

        /// <summary>Firmware information.</summary>
        IGeneralInfo GeneralInfo { get; }

        /// <summary>Major number of the device's firmware version.</summary>
        int MajorVersion { get; }

        /// <summary>Minor number of the device's firmware version.</summary>
        int MinorVersion { get; }

        /// <summary>Device configuration (access control list).</summary>
        ConfigService Config { get; }

        /// <summary>Serial-over-LAN redirection.</summary>
        SOLService RedirectionSOL { get; }

        /// <summary>IDE redirection of CD and floppy images.</summary>
        IDERService RedirectionIDER { get; }

        /// <summary>Next-boot settings.</summary>
        BootControlService BootControl { get; }

        /// <summary>Power actions and state.</summary>
        PowerService Power { get; }
    }

    /// <summary>Logs in to a device.</summary>
    public static class AMTInstanceFactory
    {
        /// <summary>
        /// Contacts the device and logs in. Throws ManageabilityException whose innermost exception
        /// is the WebException: NameResolutionFailure, ConnectFailure, TrustFailure, or ProtocolError
        /// with a 401 response for a wrong user or password.
        /// </summary>
        public static RALSATORInstance CreateEX(ConnectionInfoEX connectionInfo)
        {
            var device = new DeviceConnection(connectionInfo);
            var answer = device.Call("Connect");
            return new AmtInstance(device, (int)answer.Attribute("MajorVersion"), (int)answer.Attribute("MinorVersion"));
        }
    }

    /// <summary>Device configuration.</summary>
    public class ConfigService
    {
        internal ConfigService(DeviceConnection device)
        {
            ACL = new AccessControlList(device);
        }

        /// <summary>The device's users and their realms.</summary>
        public AccessControlList ACL { get; private set; }
    }

    internal sealed class AmtInstance : RALSATORInstance
    {
        internal AmtInstance(DeviceConnection device, int majorVersion, int minorVersion)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            HardwareAsset = new HardwareAssetService(device);
            Events = new EventsService(device);
            GeneralInfo = new GeneralInfoService(device);
            Config = new ConfigService(device);
            RedirectionSOL = new SOLService(device);
            RedirectionIDER = new IDERService(device);
            BootControl = new BootControlService(device);
            Power = new PowerService(device);
        }

        public IHardwareAsset HardwareAsset { get; private set; }

        public IEvents Events { get; private set; }

        public IGeneralInfo GeneralInfo { get; private set; }

        public int MajorVersion { get; private set; }

        public int MinorVersion { get; private set; }

        public ConfigService Config { get; private set; }

        public SOLService RedirectionSOL { get; private set; }

        public IDERService RedirectionIDER { get; private set; }

        public BootControlService BootControl { get; private set; }

        public PowerService Power { get; private set; }

        public void Dispose()
        {
            RedirectionSOL.Close();
            RedirectionIDER.Close();
        }
    }
}
