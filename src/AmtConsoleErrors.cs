namespace RALSATOR
{
    /// <summary>
    /// Result codes that AmtConsole hands back to the host program as uint.
    /// </summary>
    public enum AmtConsoleErrors : uint
    {
        NoError = 0,
        ConsoleError = 1,
        InvalidParam = 2,
        UserCanceled = 3,
        ConsoleIsStillRunning = 4
    }
}
