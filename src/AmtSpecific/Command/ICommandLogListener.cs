namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Receives the log lines of a command run.
    /// </summary>
    public interface ICommandLogListener
    {
        void AddLogMessage(string message);
    }
}
