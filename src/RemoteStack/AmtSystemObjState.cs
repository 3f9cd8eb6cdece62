namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Connection state of an AmtSystem.
    /// </summary>
    public enum AmtSystemObjState
    {
        Disconnected = 0,
        Connected
    }
}
