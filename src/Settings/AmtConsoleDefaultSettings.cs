using RALSATOR.UI;

namespace RALSATOR.Settings
{
    /// <summary>
    /// The values a console uses for every setting its settings file does not hold.
    /// </summary>
    public class AmtConsoleDefaultSettings : RalsaTorConsoleSettings
    {
        public string CDRomImage { get; set; }
        public string CDRomDrive { get; set; }
        public bool CDRomImageActive { get; set; }
        public string FloppyImage { get; set; }
        public string FloppyDrive { get; set; }
        public bool FloppyImageActive { get; set; }
        public string TerminalFontName { get; set; } = FontFactory.Instance.DefaultFont.FontFamily.Name;
        public string TerminalFontSize { get; set; } = FontFactory.Instance.DefaultFont.FontSize.ToString();
        public string TerminalFontStyle { get; set; } = FontFactory.Instance.DefaultFont.FontStyle.ToString();
        public TerminalType TerminalEmulation { get; set; } = TerminalType.VT100UTF8;
        public TerminalEscapeKeyMode TerminalEscMode { get; set; } = TerminalEscapeKeyMode.Automatic;
        public TerminalSpecialKeyMode TerminalSpecialKeyMode { get; set; } = TerminalSpecialKeyMode.Automatic;
        public bool TerminalWarnOnUnknownBIOS { get; set; } = true;
        public bool TerminalWarnHardwareAssetUnavailalbe { get; set; } = true;

        /// <summary>
        /// The defaults are never saved.
        /// </summary>
        public bool HasChanges
        {
            get { return false; }
        }
    }
}
