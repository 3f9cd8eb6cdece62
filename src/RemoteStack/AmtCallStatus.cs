namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Status of a call to the managed device.
    /// </summary>
    public enum AmtCallStatus : uint
    {
        SUCCESS = 0,
        INVALID_PARAMETER = 1,
        DUPLICATE = 2,
        MAX_LIMIT_REACHED = 3,
        FLASH_WRITE_LIMIT_EXCEEDED = 4,
        EVENTLOG_FROZEN = 5
    }
}
