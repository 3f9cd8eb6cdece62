namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// A command made of child commands run in order.
    /// </summary>
    public interface ICompositeCommand<T> : ICommand<T>
    {
        void AddCommand(ICommand<T> command);
    }
}
