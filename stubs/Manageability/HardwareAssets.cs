// Stand-in for the hardware-inventory part of the outside manageability library
// (Intel.Manageability.HardwareAssets). The console reads members of BIOSInfo and Sensor only; the
// other sections are passed through as the device lists them.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Intel.Manageability.HardwareAssets
{
    /// <summary>The device's hardware inventory; every section needs HardwareAssetRealm.</summary>
    public interface IHardwareAsset
    {
        /// <summary>The management firmware.</summary>
        AmtInformation AmtInfo { get; }
        /// <summary>The computer system.</summary>
        ComputerSystem ComputerSystem { get; }
        /// <summary>Base boards.</summary>
        BaseBoard[] BaseBoards { get; }
        /// <summary>BIOSes.</summary>
        BIOSInfo[] BIOSesInfo { get; }
        /// <summary>Memory modules.</summary>
        MemoryModule[] MemoryModules { get; }
        /// <summary>Media devices.</summary>
        MediaDevice[] MediaDevices { get; }
        /// <summary>Processors.</summary>
        Processor[] CPUs { get; }
        /// <summary>Batteries.</summary>
        PortableBattery[] Batteries { get; }
        /// <summary>Fans.</summary>
        Fan[] Fans { get; }
        /// <summary>Field-replaceable units.</summary>
        FieldReplaceableUnit[] FRUs { get; }
        /// <summary>Power supplies.</summary>
        PowerSupply[] PowerSupplies { get; }
        /// <summary>Sensors.</summary>
        Sensor[] Sensors { get; }
    }

    /// <summary>The management firmware.</summary>
    public class AmtInformation { }
    /// <summary>The computer system.</summary>
    public class ComputerSystem { }
    /// <summary>A base board.</summary>
    public class BaseBoard { }
    /// <summary>A memory module.</summary>
    public class MemoryModule { }
    /// <summary>A media device.</summary>
    public class MediaDevice { }
    /// <summary>A processor.</summary>
    public class Processor { }
    /// <summary>A battery.</summary>
    public class PortableBattery { }
    /// <summary>A fan.</summary>
    public class Fan { }
    /// <summary>A field-replaceable unit.</summary>
    public class FieldReplaceableUnit { }
    /// <summary>A power supply.</summary>
    public class PowerSupply { }

    /// <summary>A BIOS of the device.</summary>
    public class BIOSInfo
    {
        private BIOSInfo()
        {
        }

        /// <summary>Vendor as the BIOS reports it, e.g. "Intel Corp.".</summary>
        public string Vendor { get; private set; }

        /// <summary>BIOS version.</summary>
        public string Version { get; private set; }

        /// <summary>Release date of the BIOS.</summary>
        public DateTime ReleaseDate { get; private set; }
    }

    /// <summary>A sensor of the device, with the PET fields of the events it raises (see Record).</summary>
    public class Sensor
    {
        private Sensor()
        {
        }

        /// <summary>Number of the sensor.</summary>
        public byte SensorNumber { get; private set; }

        /// <summary>Entity the sensor watches, e.g. 0x03 processor, 0x07 system board.</summary>
        public byte Entity { get; private set; }

        /// <summary>Sensor type, e.g. 0x01 temperature, 0x04 fan, 0x05 chassis intrusion.</summary>
        public byte EventSensorType { get; private set; }

        /// <summary>Event/reading type, e.g. 0x01 threshold, 0x6F sensor-specific.</summary>
        public byte EventType { get; private set; }

        /// <summary>Event offset of its current state.</summary>
        public byte EventOffset { get; private set; }

        /// <summary>Event source type, e.g. 0x68 ASF.</summary>
        public byte EventSourceType { get; private set; }

        /// <summary>Severity of its current state (0x04 OK, 0x08 non-critical, 0x10 critical, ...).</summary>
        public byte EventSeverity { get; private set; }
    }

    internal sealed class HardwareAssetService : IHardwareAsset
    {
        private readonly DeviceConnection _device;

        internal HardwareAssetService(DeviceConnection device)
        {
            _device = device;
        }

        public AmtInformation AmtInfo { get { return Section<AmtInformation>("AmtInfo").FirstOrDefault(); } }
        public ComputerSystem ComputerSystem { get { return Section<ComputerSystem>("ComputerSystem").FirstOrDefault(); } }
        public BaseBoard[] BaseBoards { get { return Section<BaseBoard>("BaseBoards"); } }
        public BIOSInfo[] BIOSesInfo { get { return Section<BIOSInfo>("BIOSesInfo"); } }
        public MemoryModule[] MemoryModules { get { return Section<MemoryModule>("MemoryModules"); } }
        public MediaDevice[] MediaDevices { get { return Section<MediaDevice>("MediaDevices"); } }
        public Processor[] CPUs { get { return Section<Processor>("CPUs"); } }
        public PortableBattery[] Batteries { get { return Section<PortableBattery>("Batteries"); } }
        public Fan[] Fans { get { return Section<Fan>("Fans"); } }
        public FieldReplaceableUnit[] FRUs { get { return Section<FieldReplaceableUnit>("FRUs"); } }
        public PowerSupply[] PowerSupplies { get { return Section<PowerSupply>("PowerSupplies"); } }
        public Sensor[] Sensors { get { return Section<Sensor>("Sensors"); } }

        private T[] Section<T>(string name) where T : class
        {
            return DeviceConnection.ReadAll<T>(_device.Call("Assets.Get", new XAttribute("Section", name)));
        }
    }
}
