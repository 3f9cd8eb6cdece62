namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Remote-control commands of a custom command; the names are stored in the command XML.
    /// </summary>
    public enum RemoteControlCommand
    {
        PowerUp,
        PowerDown,
        PowerCycleReset,
        Reset,
        SystemBoot,
        SetBootOptions,
        CustomCommandType,
        ForceBiosSetup,
        ForceCdOrDvdBoot,
        ForceFloppyOrRemovableBoot,
        ForceHardDriveBoot,
        Intel_Oem
    }
}
