using RALSATOR.UI;

namespace RALSATOR.Settings
{
    /// <summary>
    /// The values a console uses for every setting its settings file does not hold.
    /// </summary>
    public class AmtConsoleDefaultSettings : RalsaTorConsoleSettings
    {
        private string _cdRomImage;
        private string _cdRomDrive;
        private bool _cdRomImageActive;
        private string _floppyImage;
        private string _floppyDrive;
        private bool _floppyImageActive;
        private string _terminalFontName = FontFactory.Instance.DefaultFont.FontFamily.Name;
        private string _terminalFontSize = FontFactory.Instance.DefaultFont.FontSize.ToString();
        private string _terminalFontStyle = FontFactory.Instance.DefaultFont.FontStyle.ToString();
        private TerminalType _terminalEmulation = TerminalType.VT100UTF8;
        private TerminalEscapeKeyMode _terminalEscMode = TerminalEscapeKeyMode.Automatic;
        private TerminalSpecialKeyMode _terminalSpecialKeyMode = TerminalSpecialKeyMode.Automatic;
        private bool _terminalWarnOnUnknownBIOS = true;
        private bool _terminalWarnHardwareAssetUnavailalbe = true;

        /// <summary>
        /// CD image path: none.
        /// </summary>
        public string CDRomImage
        {
            get { return _cdRomImage; }
            set { _cdRomImage = value; }
        }

        /// <summary>
        /// CD drive: none.
        /// </summary>
        public string CDRomDrive
        {
            get { return _cdRomDrive; }
            set { _cdRomDrive = value; }
        }

        /// <summary>
        /// Whether the CD image rather than the drive is used: no.
        /// </summary>
        public bool CDRomImageActive
        {
            get { return _cdRomImageActive; }
            set { _cdRomImageActive = value; }
        }

        /// <summary>
        /// Floppy image path: none.
        /// </summary>
        public string FloppyImage
        {
            get { return _floppyImage; }
            set { _floppyImage = value; }
        }

        /// <summary>
        /// Floppy drive: none.
        /// </summary>
        public string FloppyDrive
        {
            get { return _floppyDrive; }
            set { _floppyDrive = value; }
        }

        /// <summary>
        /// Whether the floppy image rather than the drive is used: no.
        /// </summary>
        public bool FloppyImageActive
        {
            get { return _floppyImageActive; }
            set { _floppyImageActive = value; }
        }

        /// <summary>
        /// Terminal font name: that of the FontFactory default font.
        /// </summary>
        public string TerminalFontName
        {
            get { return _terminalFontName; }
            set { _terminalFontName = value; }
        }

        /// <summary>
        /// Terminal font size: that of the FontFactory default font.
        /// </summary>
        public string TerminalFontSize
        {
            get { return _terminalFontSize; }
            set { _terminalFontSize = value; }
        }

        /// <summary>
        /// Terminal font style: that of the FontFactory default font.
        /// </summary>
        public string TerminalFontStyle
        {
            get { return _terminalFontStyle; }
            set { _terminalFontStyle = value; }
        }

        /// <summary>
        /// Terminal emulation: VT100 with UTF-8.
        /// </summary>
        public TerminalType TerminalEmulation
        {
            get { return _terminalEmulation; }
            set { _terminalEmulation = value; }
        }

        /// <summary>
        /// Terminal escape key mode: automatic.
        /// </summary>
        public TerminalEscapeKeyMode TerminalEscMode
        {
            get { return _terminalEscMode; }
            set { _terminalEscMode = value; }
        }

        /// <summary>
        /// Terminal special key mode: automatic.
        /// </summary>
        public TerminalSpecialKeyMode TerminalSpecialKeyMode
        {
            get { return _terminalSpecialKeyMode; }
            set { _terminalSpecialKeyMode = value; }
        }

        /// <summary>
        /// Whether the terminal warns of an unknown BIOS: yes.
        /// </summary>
        public bool TerminalWarnOnUnknownBIOS
        {
            get { return _terminalWarnOnUnknownBIOS; }
            set { _terminalWarnOnUnknownBIOS = value; }
        }

        /// <summary>
        /// Whether the terminal warns when hardware assets are unavailable: yes.
        /// </summary>
        public bool TerminalWarnHardwareAssetUnavailalbe
        {
            get { return _terminalWarnHardwareAssetUnavailalbe; }
            set { _terminalWarnHardwareAssetUnavailalbe = value; }
        }

        /// <summary>
        /// The defaults are never saved.
        /// </summary>
        public bool HasChanges
        {
            get { return false; }
        }
    }
}
