namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for table Event Severity: 0, 1, 2 and the single bits 0x04 to 0x20.
    /// </summary>
    [PetType(Prefix = "EventSeverity_", StartIndex = 0, EndIndex = 2, Unknown = true,
        NotSequentalIndexes = new int[] { 4, 8, 16, 32 })]
    public class AmtEventSeverityResource : AbstractPetTypeResource
    {
        public AmtEventSeverityResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
