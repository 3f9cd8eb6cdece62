namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for PlatformEventFilterConfiguraton table, which  
    /// is a strict bitmaskvalues based on known list of value 8 bit positions.
    /// </summary>
    [PetBitmask(Prefix = "FilterConfiguration_")]
    public class AmtFilterConfigurationResource : AbstractPetBitmaskResource
    {
        /// <summary>
        /// Resource contstructor
        /// </summary>
        /// <param name="resourceStrategy"></param>
        public AmtFilterConfigurationResource(IResourceStrategy resourceStrategy)
             : base(resourceStrategy)
        {
        }

        /// <summary>
        /// Performs the resource load.
        /// </summary>
        public void Load()
        {
            // Load is public here because the base LoadResource is not exposed; call it before
            // reading strings, since nothing else in this class triggers loading.
            LoadResource();
        }
    }
}
