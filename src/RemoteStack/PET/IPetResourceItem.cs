namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// One entry of a PET table: the value and its text.
    /// </summary>
    public interface IPetResourceItem
    {
        byte Key { get; }
        string Value { get; }
    }
}
