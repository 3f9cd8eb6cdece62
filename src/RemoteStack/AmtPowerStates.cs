namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Power state of the managed system; the value is the index of its PowerState_ text.
    /// </summary>
    public enum AmtPowerStates
    {
        S0_POWERED = 0,
        S1_SLEEPING_WITH_CONTEXT = 1,
        S2_SLEEPING_WITHOUT_CONTEXT = 2,
        S3_SLEEPING_WITH_MEMORY_CONTEXT_ONLY = 3,
        S4_SUSPENDED_TO_DISK = 4,
        S5_SOFT_OFF = 5,
        UNKNOWN15 = 15,
        ERROR_GETTING_STATE = 16
    }
}
