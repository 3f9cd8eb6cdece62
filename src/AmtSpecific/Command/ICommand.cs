namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// A step of the change-alert command tree that can be cancelled, suspended and rolled back.
    /// </summary>
    public interface ICommand<T>
    {
        CommandStatus Execute(IMemento<T> memento);
        CommandStatus Rollback();
        void Cancel();
        void CancelRallback();
        void Suspend();
        void Resume();
        bool CanRallback { get; }
        string CommandErrorMessage { get; }
        string RollbackErrorMessage { get; }
    }
}
