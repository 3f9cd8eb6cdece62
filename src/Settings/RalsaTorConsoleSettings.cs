/*
 * Contract that ISettingsProvider returns for each console handle and as DefaultSettings;
 * AmtConsoleDefaultSettings supplies the fallback values.
 */
namespace RALSATOR.Settings
{
    /// <summary>
    /// The settings of one console: IDE-R sources and terminal options.
    /// </summary>
    public interface RalsaTorConsoleSettings
    {
        string CDRomImage { get; set; }
        string CDRomDrive { get; set; }
        /// <summary>
        /// True selects CDRomImage over CDRomDrive as the CD source.
        /// </summary>
        bool CDRomImageActive { get; set; }
        string FloppyImage { get; set; }
        string FloppyDrive { get; set; }
        bool FloppyImageActive { get; set; }
        string TerminalFontName { get; set; }
        /// <summary>
        /// Size and style are strings; the defaults hold the FontFactory default font's values as
        /// text.
        /// </summary>
        string TerminalFontSize { get; set; }
        string TerminalFontStyle { get; set; }
        UI.TerminalType TerminalEmulation { get; set; }
        UI.TerminalEscapeKeyMode TerminalEscMode { get; set; }
        UI.TerminalSpecialKeyMode TerminalSpecialKeyMode { get; set; }
        bool TerminalWarnOnUnknownBIOS { get; set; }
        bool TerminalWarnHardwareAssetUnavailalbe { get; set; }
        /// <summary>
        /// Read-only; AmtConsoleDefaultSettings always returns false.
        /// </summary>
        bool HasChanges { get; }
    }
}
