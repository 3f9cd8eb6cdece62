namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// The state shared by the commands of one run.
    /// </summary>
    public interface IMemento<T>
    {
        T State { get; set; }
    }
}
