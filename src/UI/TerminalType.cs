namespace RALSATOR.UI
{
    /// <summary>
    /// Terminal emulation of the SOL console; the names are stored in the settings file.
    /// </summary>
    public enum TerminalType
    {
        ANSIExtendedASCII,
        VT100UTF8
    }
}
