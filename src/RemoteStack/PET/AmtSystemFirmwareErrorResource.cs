namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for System Firmware Error.
    /// </summary>
    [PetType(Prefix = "SystemFirmwareError_", StartIndex = 0, EndIndex = 13, UnspecifiedIndex = 0)]
    public class AmtSystemFirmwareErrorResource : AbstractPetTypeResource
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resourceStrategy"></param>
        public AmtSystemFirmwareErrorResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
