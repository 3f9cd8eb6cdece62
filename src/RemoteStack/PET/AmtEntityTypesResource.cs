namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for table Entity Types; entity 0 matches every entity in a filter.
    /// </summary>
    [PetType(Prefix = "EntityTypes_", StartIndex = 1, EndIndex = 52, MatchAllIndex = 0, Any = true, Unknown = true)]
    public class AmtEntityTypesResource : AbstractPetTypeResource
    {
        public AmtEntityTypesResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
        }
    }
}
