namespace RALSATOR.UI
{
    /// <summary>
    /// How special keys are sent to the BIOS; Automatic detects the mode from the BIOS vendor.
    /// The names are stored in the settings file.
    /// </summary>
    public enum TerminalSpecialKeyMode
    {
        Automatic = 0,
        Intel,
        Alternative,
        VT100Plus
    }
}
