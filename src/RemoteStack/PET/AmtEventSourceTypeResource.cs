namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for table Event Source Types
    /// </summary>
    [PetType(Prefix = "EventSourceType_", EndIndex = 8, MatchAllIndex = 255,
         Unknown = true, NotSequentalIndexes = new int[] { 88 })]
    public class AmtEventSourceTypeResource : AbstractPetTypeResource
    {
        // Index 88 is listed apart from the 0..8 run, so the table serves ten indexes in all
        // besides 255.
        public AmtEventSourceTypeResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
