namespace RALSATOR.UI
{
    /// <summary>
    /// How often Esc is sent per key press; the names are stored in the settings file.
    /// </summary>
    public enum TerminalEscapeKeyMode
    {
        Automatic = 0,
        SendOnce,
        SendTwice
    }
}
