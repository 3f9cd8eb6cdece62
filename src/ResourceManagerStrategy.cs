using System.Resources;

namespace RALSATOR
{
    /// <summary>
    /// Reads the strings of one string table built into this assembly, in the current UI culture.
    /// </summary>
    public class ResourceManagerStrategy : IResourceStrategy
    {
        private readonly ResourceManager _resourceManager;

        /// <summary>
        /// baseName is the table's manifest name without ".resources", e.g. "RALSATOR.UI.ErrorMessages".
        /// </summary>
        public ResourceManagerStrategy(string baseName)
        {
            _resourceManager = new ResourceManager(baseName, typeof(ResourceManagerStrategy).Assembly);
        }

        /// <summary>
        /// Returns the string stored under resourceName, or null when the table has none.
        /// </summary>
        public string GetResourceString(string resourceName)
        {
            return _resourceManager.GetString(resourceName);
        }
    }
}
