namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Outcome of a change-alert command or its rollback.
    /// </summary>
    public enum CommandStatus
    {
        Succeeded,
        Failed,
        Canceled,
        NotAvailable
    }
}
