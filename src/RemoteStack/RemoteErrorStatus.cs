namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// The part of the redirection library a failure came from.
    /// </summary>
    public enum RemoteErrorStatus
    {
        LibraryInit,
        Certificate,
        SOL,
        IDER
    }
}
