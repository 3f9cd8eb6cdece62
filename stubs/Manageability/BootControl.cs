// Stand-in for the boot-control part of the outside manageability library
// (Intel.Manageability.BootControl): boot sources, boot options, capabilities and the next-boot setting.
using System;
using System.Xml.Linq;

namespace Intel.Manageability.BootControl
{
    /// <summary>Where the device boots from next. Both vocabularies name the same values.</summary>
    public enum BootSourceEnum
    {
        /// <summary>The normal boot order.</summary>
        None = 0,
        /// <summary>Same as None.</summary>
        BootFromNone = None,
        /// <summary>Network boot.</summary>
        PXE = 1,
        /// <summary>Same as PXE.</summary>
        BootFromNetwork = PXE,
        /// <summary>Local hard drive.</summary>
        HD = 2,
        /// <summary>Same as HD.</summary>
        BootFromHardDrive = HD,
        /// <summary>Local CD/DVD drive.</summary>
        CD = 3,
        /// <summary>Same as CD.</summary>
        BootFromCDDVD = CD,
        /// <summary>Diagnostics partition.</summary>
        Diagnostic = 4,
        /// <summary>Same as Diagnostic.</summary>
        ForceDiagnosticBoot = Diagnostic,
        /// <summary>The CD image redirected over IDE-R.</summary>
        IDERCD = 5,
        /// <summary>Same as IDERCD.</summary>
        IderBootCd = IDERCD,
        /// <summary>The floppy image redirected over IDE-R.</summary>
        IDERFloppy = 6,
        /// <summary>Same as IDERFloppy.</summary>
        IderBootFloppyOrRImage = IDERFloppy,
        /// <summary>Local floppy drive.</summary>
        Floppy = 7
    }

    /// <summary>Options of the next boot; the alternative spellings name the same bits.</summary>
    [Flags]
    public enum BootOptionsFlags
    {
        /// <summary>No option.</summary>
        Default = 0,
        /// <summary>Keyboard locked during boot.</summary>
        LockKeyboard = 0x1,
        /// <summary>Power button locked.</summary>
        LockPowerButton = 0x2,
        /// <summary>Reset button locked.</summary>
        LockResetButton = 0x4,
        /// <summary>Same as LockResetButton.</summary>
        LockResetButtons = LockResetButton,
        /// <summary>Sleep button locked.</summary>
        LockSleepButton = 0x8,
        /// <summary>The BIOS user password is bypassed.</summary>
        UserPasswordBypass = 0x10,
        /// <summary>Same as UserPasswordBypass.</summary>
        BypassUserPwd = UserPasswordBypass,
        /// <summary>The BIOS configuration data is reset.</summary>
        OptInConfigurationDataReset = 0x20,
        /// <summary>Same as OptInConfigurationDataReset.</summary>
        ConfigurationDataReset = OptInConfigurationDataReset,
        /// <summary>The BIOS reports its progress events.</summary>
        ForceProgressEvents = 0x40,
        /// <summary>The BIOS pauses before booting.</summary>
        BiosPause = 0x80,
        /// <summary>The BIOS enters its setup screen.</summary>
        BiosSetup = 0x100,
        /// <summary>The BIOS waits for a reflash image.</summary>
        BiosReflash = 0x200,
        /// <summary>The BIOS console goes to serial-over-LAN.</summary>
        UseSol = 0x400,
        /// <summary>The operating system boots in safe mode.</summary>
        ForceBootSafeMode = 0x800
    }

    /// <summary>How much the firmware shows while booting.</summary>
    public enum FirmwareVerbosityEnum
    {
        /// <summary>The BIOS's own setting.</summary>
        Default = 0,
        /// <summary>Same as Default.</summary>
        SystemDefault = Default,
        /// <summary>Few messages.</summary>
        Quiet = 1,
        /// <summary>All messages.</summary>
        Verbose = 2,
        /// <summary>Blank screen.</summary>
        ScreenBlank = 3,
        /// <summary>Not known.</summary>
        Unknown = 4
    }

    /// <summary>OEM boot parameters of older command files.</summary>
    public enum OemParameterType
    {
        /// <summary>The BIOS console goes to serial-over-LAN.</summary>
        UseSol = 1
    }

    /// <summary>What the device's next-boot setting supports.</summary>
    public class BootCapabilities
    {
        /// <summary>BIOS pause supported.</summary>
        public bool BiosPause { get; set; }
        /// <summary>BIOS reflash supported.</summary>
        public bool BiosReflash { get; set; }
        /// <summary>BIOS secure boot supported.</summary>
        public bool BiosSecureBoot { get; set; }
        /// <summary>Entering BIOS setup supported.</summary>
        public bool BiosSetup { get; set; }
        /// <summary>Boot from the local CD/DVD drive supported.</summary>
        public bool CdOrDvdBoot { get; set; }
        /// <summary>Configuration data reset supported.</summary>
        public bool ConfigurationDataReset { get; set; }
        /// <summary>Boot from the diagnostics partition supported.</summary>
        public bool DiagnosticsBoot { get; set; }
        /// <summary>Quiet firmware verbosity supported.</summary>
        public bool FirmwareVerbosityQuiet { get; set; }
        /// <summary>Blank-screen firmware verbosity supported.</summary>
        public bool FirmwareVerbosityScreenBlank { get; set; }
        /// <summary>Verbose firmware verbosity supported.</summary>
        public bool FirmwareVerbosityVerbose { get; set; }
        /// <summary>Forced progress events supported.</summary>
        public bool ForceProgressEvents { get; set; }
        /// <summary>Boot from the local hard drive supported.</summary>
        public bool HardDriveBoot { get; set; }
        /// <summary>Boot from IDE-R images supported.</summary>
        public bool IDER { get; set; }
        /// <summary>Keyboard lock supported.</summary>
        public bool LockKeyboard { get; set; }
        /// <summary>Power button lock supported.</summary>
        public bool LockPowerButton { get; set; }
        /// <summary>Reset button lock supported.</summary>
        public bool LockResetButton { get; set; }
        /// <summary>Sleep button lock supported.</summary>
        public bool LockSleepButton { get; set; }
        /// <summary>Network boot supported.</summary>
        public bool PXEBoot { get; set; }
        /// <summary>Serial-over-LAN console supported.</summary>
        public bool SOL { get; set; }
        /// <summary>BIOS user password bypass supported.</summary>
        public bool UserPasswordBypass { get; set; }
    }

    /// <summary>A boot source and the index of the device of that kind.</summary>
    public class BootSource
    {
        /// <summary>Creates the boot source.</summary>
        public BootSource(BootSourceEnum source, ushort index)
        {
            Source = source;
            Index = index;
        }

        internal BootSourceEnum Source { get; private set; }

        internal ushort Index { get; private set; }
    }

    /// <summary>The device's next-boot setting.</summary>
    public class BootControlService
    {
        private readonly DeviceConnection _device;

        internal BootControlService(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>What the next-boot setting supports (needs PowerManagementRealm).</summary>
        public BootCapabilities BootCapabilities
        {
            get { return DeviceConnection.Read<BootCapabilities>(_device.Call("Boot.Capabilities")); }
        }

        /// <summary>Sets how the device boots at its next power-up or reset (needs RemoteControlRealm).</summary>
        public void SetNextBoot(BootSource source, BootOptionsFlags options, FirmwareVerbosityEnum verbosity)
        {
            _device.Call("Boot.SetNextBoot", new XAttribute("Source", source.Source), new XAttribute("Index", source.Index),
                new XAttribute("Options", options), new XAttribute("Verbosity", verbosity));
        }

        /// <summary>Drops the pending next-boot setting (needs RemoteControlRealm).</summary>
        public void ClearBootOptions()
        {
            _device.Call("Boot.ClearBootOptions");
        }
    }
}
