namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for table Event Sensor Types
    /// </summary>
    [PetType(Prefix = "EventSensorTypes_", EndIndex = 41, MatchAllIndex = 255,
         Any = true, Unknown = true, NotSequentalIndexes = new int[] { 192, 193 })]
    public class AmtEventSensorTypesResource : AbstractPetTypeResource
    {
        /// <summary>
        /// Constructs Event Sensor Types object
        /// </summary>
        /// <param name="resourceStrategy"></param>
        public AmtEventSensorTypesResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
