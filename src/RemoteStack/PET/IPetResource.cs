namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// A table of PET texts indexed by their byte value.
    /// </summary>
    public interface IPetResource
    {
        /// <summary>
        /// Returns the text for the given index.
        /// </summary>
        string this[int index] { get; }

        /// <summary>
        /// The items of the table for binding to a list control.
        /// </summary>
        IPetResourceItem[] BindableItems { get; }
    }
}
