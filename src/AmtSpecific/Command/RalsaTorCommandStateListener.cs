namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Told when a command or its rollback starts.
    /// </summary>
    public interface RalsaTorCommandStateListener
    {
        void CommandStarted(AmtCommandBase command);
        void RollbackStarted(AmtCommandBase command);
    }
}
