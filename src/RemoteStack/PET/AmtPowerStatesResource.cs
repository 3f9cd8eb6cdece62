/*
 * Declares the power-state table through its PetType attribute, with prefix PowerState_, start 0,
 * end 16 and unspecified index 16.
 */
namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for Power State
    /// </summary>
    [PetType(Prefix = "PowerState_", StartIndex = 0, EndIndex = 16, UnspecifiedIndex = 16)]
    public class AmtPowerStatesResource : AbstractPetTypeResource
    {
        public AmtPowerStatesResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
