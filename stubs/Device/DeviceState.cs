// Device stand-in: the state of one managed device (users, power, next boot, SOL and IDE-R sessions,
// event log, PET subscriptions, inventory) and the operations the Manageability stand-in calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Intel.Manageability.ACL;
using Intel.Manageability.BootControl;
using Intel.Manageability.Power;
using Intel.Manageability.Redirection;

namespace DeviceStandIn
{
    /// <summary>A refused operation: the HTTP status and the reason shown to the caller.</summary>
    internal sealed class DeviceRefusal : Exception
    {
        internal DeviceRefusal(int status, string message)
            : base(message)
        {
            Status = status;
        }

        internal int Status { get; private set; }
    }

    /// <summary>The device. All operations run under one lock; the state lives as long as the process.</summary>
    internal sealed class DeviceState
    {
        private const int LogCapacity = 390;
        private readonly object _lock = new object();
        private readonly string _admin;
        private readonly Dictionary<string, XElement> _users;
        private readonly Version _firmwareVersion;
        private readonly XElement _bootCapabilities;
        private readonly XElement _assets;
        private readonly XElement _log;
        private readonly XElement[] _alertFilters;
        private readonly XElement _subscriptions = new XElement("Subscriptions");
        private PowerState _power;
        private bool _logFrozen;
        private uint _lastHandle;
        private XElement _nextBoot;
        private bool _solEnabled;
        private bool _solOpen;
        private readonly List<byte> _solOutput = new List<byte>();
        private bool _iderEnabled;
        private IDERState _ider;
        private bool _iderCd;
        private bool _iderFloppy;
        private long _iderSent;
        private long _iderReceived;
        private int _lastReadId;
        private readonly List<XElement> _pendingReads = new List<XElement>();
        private readonly Dictionary<int, byte[]> _readData = new Dictionary<int, byte[]>();

        internal DeviceState(XElement device)
        {
            _admin = (string)device.Element("Users").Element("Admin").Attribute("Name");
            _users = device.Element("Users").Elements().ToDictionary(u => (string)u.Attribute("Name"));
            _firmwareVersion = new Version((string)device.Attribute("FirmwareVersion"));
            _power = (PowerState)Enum.Parse(typeof(PowerState), (string)device.Attribute("PowerState"));
            _logFrozen = (bool)device.Attribute("LogFrozen");
            _bootCapabilities = device.Element("BootCapabilities");
            _assets = device.Element("HardwareAssets");
            _log = new XElement("Records", device.Element("EventLog").Elements().Reverse().Take(LogCapacity).Reverse());
            _alertFilters = device.Element("Alerts").Elements("Filter").ToArray();
            foreach (XElement subscription in device.Element("Subscriptions").Elements())
            {
                Subscribe(new XElement(subscription));
            }
        }

        internal string PasswordOf(string user)
        {
            XElement record;
            return _users.TryGetValue(user, out record) ? (string)record.Attribute("Password") : null;
        }

        /// <summary>Runs one operation for an authenticated user; throws DeviceRefusal when refused.</summary>
        internal XElement Handle(string user, string operation, XElement arguments)
        {
            lock (_lock)
            {
                string area = operation.Split('.')[0];
                if (area == "SOL" || area == "IDER")
                {
                    Need(user, Realm.IDERRealm);
                }
                switch (operation)
                {
                    case "Connect":
                        return new XElement("Device", new XAttribute("MajorVersion", _firmwareVersion.Major),
                            new XAttribute("MinorVersion", _firmwareVersion.Minor));
                    case "ACL.GetAdminUser":
                        return new XElement("User", new XAttribute("Name", _admin));
                    case "ACL.GetDigestUser":
                        return UserRecord(user, (string)arguments.Attribute("Name"));
                    case "ACL.GetKerberosUser":
                        // This stub refuses every Kerberos lookup with 404, whereas a real device
                        // can hold Kerberos entries in its access list and return them.
                        throw new DeviceRefusal(404, "No Kerberos user " + (string)arguments.Attribute("Name"));
                    case "GeneralInfo.GetFWVersion":
                        Need(user, Realm.GeneralInfoAndSystemRelatedSettingsRealm);
                        return new XElement("GeneralInfo", new XAttribute("Version", _firmwareVersion));
                    case "Assets.Get":
                        Need(user, Realm.HardwareAssetRealm);
                        string section = (string)arguments.Attribute("Section");
                        return new XElement(section, _assets.Elements(section).Elements());
                    case "Boot.Capabilities":
                        Need(user, Realm.PowerManagementRealm);
                        return new XElement(_bootCapabilities);
                    case "Boot.SetNextBoot":
                        Need(user, Realm.RemoteControlRealm);
                        _nextBoot = new XElement(arguments);
                        return Done();
                    case "Boot.ClearBootOptions":
                        Need(user, Realm.RemoteControlRealm);
                        _nextBoot = null;
                        return Done();
                    case "Power.State":
                        Need(user, Realm.RemoteControlRealm);
                        return new XElement("Power", new XAttribute("PowerState", _power));
                    case "Power.PowerDown":
                    case "Power.Powerup":
                    case "Power.PowerCycle":
                    case "Power.Reset":
                        Need(user, Realm.RemoteControlRealm);
                        PowerAction(operation.Substring(6));
                        return Done();
                    case "SOL.Timeouts":
                        return new XElement("Timeouts");
                    case "SOL.SetInterfaceState":
                        _solEnabled = (bool)arguments.Attribute("Enabled");
                        return Done();
                    case "SOL.Start":
                        Check(_solEnabled, "The SOL interface is disabled");
                        Check(!_solOpen, "A SOL session is already open");
                        _solOpen = true;
                        _solOutput.Clear();
                        return Done();
                    case "SOL.Stop":
                        _solOpen = false;
                        return Done();
                    case "SOL.Write":
                        Check(_solOpen, "No SOL session is open");
                        _solOutput.AddRange(Convert.FromBase64String(arguments.Value));
                        return Done();
                    case "SOL.Read":
                        Check(_solOpen, "No SOL session is open");
                        var received = new XElement("Data", Convert.ToBase64String(_solOutput.ToArray()));
                        _solOutput.Clear();
                        return received;
                    case "IDER.SetInterfaceState":
                        _iderEnabled = (bool)arguments.Attribute("Enabled");
                        return Done();
                    case "IDER.Start":
                        Check(_iderEnabled, "The IDE-R interface is disabled");
                        Check(_ider == IDERState.Stopped, "An IDE-R session is already open");
                        _ider = IDERState.STARTED;
                        _iderCd = (bool)arguments.Attribute("CD");
                        _iderFloppy = (bool)arguments.Attribute("Floppy");
                        _iderSent = 0;
                        _iderReceived = 0;
                        return Done();
                    case "IDER.Stop":
                        _ider = IDERState.Stopped;
                        _pendingReads.Clear();
                        Monitor.PulseAll(_lock);
                        return Done();
                    case "IDER.State":
                        return new XElement("IDER", new XAttribute("State", _ider));
                    case "IDER.GetStatistics":
                        return new XElement("Statistics", new XAttribute("DataSent", _iderSent), new XAttribute("DataReceived", _iderReceived));
                    case "IDER.Poll":
                        Check(_ider == IDERState.STARTED, "No IDE-R session is open");
                        var reads = new XElement("Reads", _pendingReads);
                        // Each read command goes to the console as a 12-byte command packet.
                        _iderReceived += 12 * _pendingReads.Count;
                        _pendingReads.Clear();
                        return reads;
                    case "IDER.Data":
                        Check(_ider == IDERState.STARTED, "No IDE-R session is open");
                        byte[] data = Convert.FromBase64String(arguments.Value);
                        _readData[(int)arguments.Attribute("Id")] = data;
                        _iderSent += data.Length;
                        Monitor.PulseAll(_lock);
                        return Done();
                    case "Log.GetAllRecords":
                        Need(user, Realm.EventLogReaderRealm, Realm.EventManagerRealm);
                        return new XElement(_log);
                    case "Log.GetCurrentNumberOfRecords":
                        Need(user, Realm.EventLogReaderRealm, Realm.EventManagerRealm);
                        return new XElement("Log", new XAttribute("Count", _log.Elements().Count()));
                    case "Log.IsLogFrozen":
                        Need(user, Realm.EventLogReaderRealm, Realm.EventManagerRealm);
                        return new XElement("Log", new XAttribute("Frozen", _logFrozen));
                    case "Log.ClearLog":
                        Need(user, Realm.EventManagerRealm);
                        Check(!_logFrozen, "The event log is frozen");
                        _log.RemoveNodes();
                        return Done();
                    case "Log.FreezeLog":
                        Need(user, Realm.EventManagerRealm);
                        _logFrozen = (bool)arguments.Attribute("Frozen");
                        return Done();
                    case "PET.Subscribe":
                        Need(user, Realm.EventManagerRealm);
                        return Subscribe(arguments.Element("Subscription"));
                    case "PET.UnSubscribe":
                        Need(user, Realm.EventManagerRealm);
                        UnSubscribe(arguments.Element("Subscription"));
                        return Done();
                    case "PET.EnumerateSubscriptions":
                        Need(user, Realm.EventManagerRealm);
                        return new XElement(_subscriptions);
                    default:
                        throw new DeviceRefusal(404, "Unknown operation " + operation);
                }
            }
        }

        private static XElement Done()
        {
            return new XElement("Done");
        }

        private static void Check(bool condition, string reason)
        {
            if (!condition)
            {
                throw new DeviceRefusal(409, reason);
            }
        }

        /// <summary>The admin holds every realm; another user needs one of the given realms.</summary>
        private void Need(string user, params Realm[] realms)
        {
            if (user != _admin && !realms.Any(RealmsOf(user).Contains))
            {
                throw new DeviceRefusal(403, "User " + user + " lacks the " + realms[0] + " realm");
            }
        }

        private IEnumerable<Realm> RealmsOf(string user)
        {
            if (user == _admin)
            {
                return Enum.GetValues(typeof(Realm)).Cast<Realm>().Distinct();
            }
            return ((string)_users[user].Attribute("Realms") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(r => (Realm)Enum.Parse(typeof(Realm), r));
        }

        /// <summary>A user may read its own record, the admin every record.</summary>
        private XElement UserRecord(string user, string name)
        {
            if (name != user && user != _admin)
            {
                throw new DeviceRefusal(403, "User " + user + " may not read the record of " + name);
            }
            if (!_users.ContainsKey(name))
            {
                throw new DeviceRefusal(404, "No digest user " + name);
            }
            return new XElement("User", RealmsOf(name).Select(r => new XElement("Realm", r)));
        }

        #region Power and boot

        /// <summary>
        /// Power-up is refused while on, the other actions while off. Every action but power-down
        /// boots the device, which takes the pending next boot.
        /// </summary>
        private void PowerAction(string action)
        {
            Check(action == "Powerup" ? _power != PowerState.ON : _power != PowerState.OFF, "The device is " + _power);
            Say(action == "PowerDown" ? "Power down" : action == "Powerup" ? "Power up" : action == "PowerCycle" ? "Power cycle" : "Reset");
            if (action == "PowerDown")
            {
                _power = PowerState.OFF;
                return;
            }
            _power = PowerState.ON;
            XElement boot = _nextBoot;
            _nextBoot = null;
            new Thread(() => Boot(boot)) { IsBackground = true }.Start();
        }

        private void Boot(XElement nextBoot)
        {
            lock (_lock)
            {
                byte progress = 0x13;
                Say(nextBoot == null ? "Booting in the normal boot order" : BootLine(nextBoot, ref progress));
                AddRecord(progress);
            }
        }

        private string BootLine(XElement nextBoot, ref byte progress)
        {
            var source = (BootSourceEnum)Enum.Parse(typeof(BootSourceEnum), (string)nextBoot.Attribute("Source"));
            var options = (BootOptionsFlags)Enum.Parse(typeof(BootOptionsFlags), (string)nextBoot.Attribute("Options"));
            var verbosity = (FirmwareVerbosityEnum)Enum.Parse(typeof(FirmwareVerbosityEnum), (string)nextBoot.Attribute("Verbosity"));
            string line;
            if ((options & (BootOptionsFlags.BiosSetup | BootOptionsFlags.BiosPause | BootOptionsFlags.BiosReflash)) != 0)
            {
                progress = 0x05;
            }
            if ((options & BootOptionsFlags.BiosSetup) != 0)
            {
                line = "Entering BIOS setup";
            }
            else if ((options & BootOptionsFlags.BiosPause) != 0)
            {
                line = "BIOS paused before boot";
            }
            else if ((options & BootOptionsFlags.BiosReflash) != 0)
            {
                line = "BIOS waiting for a reflash image";
            }
            else if (source == BootSourceEnum.IDERCD)
            {
                line = ReadRedirected("CD", 16 * 2048, 2048, sector => Ascii(sector, 1, 5) == "CD001"
                    ? "Booting from the redirected CD, volume " + Ascii(sector, 40, 32)
                    : "The redirected CD is not an ISO 9660 image; boot failed");
            }
            else if (source == BootSourceEnum.IDERFloppy)
            {
                line = ReadRedirected("Floppy", 0, 512, sector => sector[510] == 0x55 && sector[511] == 0xAA
                    ? "Booting from the redirected floppy, OEM name " + Ascii(sector, 3, 8)
                    : "The redirected floppy has no boot sector; boot failed");
            }
            else
            {
                line = source == BootSourceEnum.None ? "Booting in the normal boot order"
                    : source == BootSourceEnum.PXE ? "Booting from the network (PXE)"
                    : source == BootSourceEnum.HD ? "Booting from hard drive " + (string)nextBoot.Attribute("Index")
                    : source == BootSourceEnum.CD ? "Booting from the CD/DVD drive"
                    : source == BootSourceEnum.Diagnostic ? "Booting the diagnostics partition"
                    : "Booting from the floppy drive";
            }
            return line + " (options: " + options + ", firmware verbosity: " + verbosity + ")";
        }

        /// <summary>Reads from the console's image through the IDE-R session; waits for the console to answer.</summary>
        private string ReadRedirected(string medium, long offset, int length, Func<byte[], string> describe)
        {
            if (_ider != IDERState.STARTED || !(medium == "CD" ? _iderCd : _iderFloppy))
            {
                return "No redirected " + medium + " medium; boot failed";
            }
            int id = ++_lastReadId;
            _pendingReads.Add(new XElement("Read", new XAttribute("Id", id), new XAttribute("Medium", medium),
                new XAttribute("Offset", offset), new XAttribute("Length", length)));
            byte[] data;
            while (!_readData.TryGetValue(id, out data) && _ider == IDERState.STARTED && Monitor.Wait(_lock, 10000))
            {
            }
            _readData.Remove(id);
            return data != null && data.Length == length ? describe(data) : "The redirected " + medium + " could not be read; boot failed";
        }

        private static string Ascii(byte[] data, int offset, int count)
        {
            return Encoding.ASCII.GetString(data, offset, count).Trim();
        }

        /// <summary>Writes a line to the serial port; it reaches the console only while a SOL session is open.</summary>
        private void Say(string line)
        {
            if (_solOpen)
            {
                _solOutput.AddRange(Encoding.ASCII.GetBytes(line + "\r\n"));
            }
        }

        /// <summary>Logs a system firmware progress event (0x13 starting the OS boot, 0x05 user-initiated
        /// system setup) unless the log is frozen; a full log drops its oldest record.</summary>
        private void AddRecord(byte progress)
        {
            if (_logFrozen)
            {
                return;
            }
            if (_log.Elements().Count() >= LogCapacity)
            {
                _log.Elements().First().Remove();
            }
            _log.Add(new XElement("Record", new XAttribute("TimeStamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                new XAttribute("DeviceAddress", "0x01"), new XAttribute("EventSensorType", "0x0F"), new XAttribute("EventType", "0x6F"),
                new XAttribute("EventOffset", "0x02"), new XAttribute("EventSourceType", "0x58"), new XAttribute("EventSeverity", "0x02"),
                new XAttribute("SensorNumber", "0xFF"), new XAttribute("Entity", "0x22"), new XAttribute("EntityInstance", "0x00"),
                new XAttribute("EventData", "40 " + progress.ToString("X2") + " 00 00 00 00 00 00")));
        }

        #endregion

        #region PET subscriptions

        /// <summary>Stores a subscription with a new handle and, unless it brings one, the alert's filter
        /// (a filter that matches every event for an alert the device has no filter for).</summary>
        private XElement Subscribe(XElement subscription)
        {
            string destination = (string)subscription.Attribute("Destination");
            string alert = (string)subscription.Attribute("FilterID");
            IPAddress address;
            if (!IPAddress.TryParse(destination, out address))
            {
                throw new DeviceRefusal(400, destination + " is not an IP address");
            }
            if (Find(0, destination, alert) != null)
            {
                throw new DeviceRefusal(409, destination + " is already subscribed to alert " + alert);
            }
            subscription.SetAttributeValue("Handle", ++_lastHandle);
            if (subscription.Element("Filter") == null)
            {
                XElement filter = _alertFilters.FirstOrDefault(f => (string)f.Attribute("PolicyID") == alert);
                subscription.Add(filter != null ? new XElement(filter) : new XElement("Filter", new XAttribute("PolicyID", alert),
                    new XAttribute("DeviceAddress", 255), new XAttribute("EventSensorType", 255), new XAttribute("EventOffset", 15),
                    new XAttribute("EventSourceType", 255), new XAttribute("EventType", 255), new XAttribute("SensorNumber", 255),
                    new XAttribute("SendAlert", true)));
            }
            _subscriptions.Add(subscription);
            return subscription;
        }

        private void UnSubscribe(XElement subscription)
        {
            XElement stored = Find((uint?)subscription.Attribute("Handle") ?? 0, (string)subscription.Attribute("Destination"),
                (string)subscription.Attribute("FilterID"));
            if (stored == null)
            {
                throw new DeviceRefusal(404, "No such subscription");
            }
            stored.Remove();
        }

        /// <summary>By handle, or by destination and alert when the handle is 0.</summary>
        private XElement Find(uint handle, string destination, string alert)
        {
            return _subscriptions.Elements().FirstOrDefault(s => handle != 0
                ? (uint)s.Attribute("Handle") == handle
                : (string)s.Attribute("Destination") == destination && (string)s.Attribute("FilterID") == alert);
        }

        #endregion
    }
}
