using Intel.Manageability.BootControl;

namespace RALSATOR.CustomCommand
{
    public class clsCustomCommand
    {
        #region varables
        RemoteStack.RemoteControlCommand m_RemoteControlCommandType;
        BootSourceEnum m_BootSourceType;
        ushort m_BootSourceIndex;
        FirmwareVerbosityEnum m_FirmwareVerbosity;
        /// <summary>
        /// Valid boot options for the boolean operation that we support
        /// </summary>
        BootOptionsFlags m_BootOptions;
        /// <summary>
        /// bool value of general user redirection state
        /// </summary>
        bool m_GeneralUseRedirection;
        /// <summary>
        /// bool value of cd path override
        /// </summary>
        bool m_OverrideCDPath;
        /// <summary>
        /// bool value of floppy path override
        /// </summary>
        bool m_OverrideFloppyPath;
        /// <summary>
        /// Floppy path relative to process execution folder
        /// </summary>
        string m_IDERFloppyPath;
        /// <summary>
        /// CD path realtive to process execution path
        /// </summary>
        string m_IDERCDPath;
        #endregion varabled

        #region property

        /// <summary>
        /// Power stact command type
        /// </summary>
        public RemoteStack.RemoteControlCommand cmdRemoteControlCommandType
        {
            get { return m_RemoteControlCommandType; }
            set { m_RemoteControlCommandType = value; }
        }

        /// <summary>
        /// Boot order device type
        /// </summary>
        public BootSourceEnum cmdBootSourceType
        {
            get { return m_BootSourceType; }
            set { m_BootSourceType = value; }
        }
        /// <summary>
        /// Boot order index
        /// </summary>
        public ushort cmdBootSourceIndex
        {
            get { return m_BootSourceIndex; }
            set { m_BootSourceIndex = value; }
        }

        /// <summary>
        /// Boot firmware debug level
        /// </summary>
        public FirmwareVerbosityEnum cmdFirmwareVerbosity
        {
            get { return m_FirmwareVerbosity; }
            set { m_FirmwareVerbosity = value; }
        }

        /// <summary>
        /// Boot options
        /// </summary>
        public BootOptionsFlags cmdBootOptions
        {
            get { return m_BootOptions; }
            set { m_BootOptions = value; }
        }
        public bool UseSOL
        {
            // Derived from the boot options; true whenever the UseSol bit is set, whatever other
            // flags are combined with it.
            get { return ((int)m_BootOptions & (int)BootOptionsFlags.UseSol) == (int)BootOptionsFlags.UseSol; }
        }
        /// <summary>
        /// General USER Redirection value, redirection cd and floppy
        /// </summary>
        public bool cmdGeneralRedirection
        {
            get { return m_GeneralUseRedirection; }
            set { m_GeneralUseRedirection = value; }
        }
        /// <summary>
        /// Continue with the proccessing of current cd path setting, overwriting the XML setting
        /// </summary>
        public bool cmdIsCDPathOverride
        {
            get { return m_OverrideCDPath; }
            set { m_OverrideCDPath = value; }
        }
        /// <summary>
        /// Continue with the proccessing of current Floppy path setting, overwriting the XML setting
        /// </summary>
        public bool cmdIsFloppyPathOverride
        {
            get { return m_OverrideFloppyPath; }
            set { m_OverrideFloppyPath = value; }
        }
        /// <summary>
        /// Floppy Path
        /// </summary>
        public string cmdIDERFloppyPath
        {
            get
            {
                // Paths are reported only when redirection is wanted: general redirection is on,
                // or the boot source is CD or floppy. The stored path is kept and comes back once
                // either condition holds.
                if (!m_GeneralUseRedirection && !IsUseIDER()) return string.Empty;
                return m_IDERFloppyPath;
            }
            set
            {
                // Null is stored as empty, so after construction the path is never null.
                m_IDERFloppyPath = value == null ? string.Empty : value;
            }
        }
        /// <summary>
        /// CD Path
        /// </summary>
        public string cmdIDERCDPath
        {
            get
            {
                // Same rule as the floppy path: empty unless general redirection is on or the boot
                // source is CD or floppy.
                if (!m_GeneralUseRedirection && !IsUseIDER()) return string.Empty;
                return m_IDERCDPath;
            }
            set
            {
                m_IDERCDPath = value == null ? string.Empty : value;
            }
        }
        #endregion property

        /// <summary>
        /// Verify of the CMD should be using IDer due to the boot source types
        /// </summary>
        public bool IsUseIDER()
        {
            // Only the redirected CD and floppy boot sources need redirection; any other source
            // gives false.
            return m_BootSourceType == BootSourceEnum.IDERCD
                || m_BootSourceType == BootSourceEnum.IDERFloppy;
        }

        /// <summary>
        /// Floppy gives false here, so check IsUseIDER first to tell a CD image from a floppy
        /// image.
        /// </summary>
        public bool IsIderBootDeviceCD()
        {
            return m_BootSourceType == BootSourceEnum.IDERCD;
        }
        /// <summary>
        /// Copies every setting from the parsed XML node. The path getters apply their redirection
        /// rule when read, so the order of these assignments does not change what they return.
        /// </summary>
        public clsCustomCommand(XmlNodeCmd cmd)
        {
            cmdGeneralRedirection = cmd.GeneralUseRedirection;
            cmdBootOptions = cmd.BootOptions;
            cmdBootSourceIndex = cmd.BootSourceIndex;
            cmdBootSourceType = cmd.BootSourceType;
            cmdFirmwareVerbosity = cmd.FirmwareVerbosity;
            cmdRemoteControlCommandType = cmd.RemoteControlCommandType;

            cmdIsCDPathOverride = cmd.OverrideCDPath;
            cmdIsFloppyPathOverride = cmd.OverrideFloppyPath;

            cmdIDERCDPath = cmd.IDERCDPath;
            cmdIDERFloppyPath = cmd.IDERFloppyPath;

            // A Force* command names its boot source or BIOS option itself, as the older
            // special commands did; the floppy or removable medium is the redirected one.
            switch (cmdRemoteControlCommandType)
            {
                case RemoteStack.RemoteControlCommand.ForceBiosSetup:
                    cmdBootOptions |= BootOptionsFlags.BiosSetup;
                    break;
                case RemoteStack.RemoteControlCommand.ForceCdOrDvdBoot:
                    cmdBootSourceType = BootSourceEnum.CD;
                    break;
                case RemoteStack.RemoteControlCommand.ForceFloppyOrRemovableBoot:
                    cmdBootSourceType = BootSourceEnum.IDERFloppy;
                    break;
                case RemoteStack.RemoteControlCommand.ForceHardDriveBoot:
                    cmdBootSourceType = BootSourceEnum.HD;
                    break;
            }
        }

        /// <summary>
        /// Same value as cmdGeneralRedirection.
        /// </summary>
        public bool IsGeneralUseRedirection()
        {
            return cmdGeneralRedirection;
        }

        /// <summary>
        /// To perform a remote control command
        /// </summary>
        /// <param name="_amtSystem"></param>
        /// <param name="_powerState"></param>
        internal void ExecuteCommand(RemoteStack.AmtSystem _amtSystem, RemoteStack.AmtPowerStates _powerState)
        {
            // Hands this command to the target system together with the given power state.
            _amtSystem.ExecuteCommand(this, _powerState);
        }
    }
}
