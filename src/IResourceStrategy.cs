namespace RALSATOR
{
    /// <summary>
    /// Looks up a localized string by its resource name.
    /// </summary>
    public interface IResourceStrategy
    {
        /// <summary>
        /// Returns the string stored under resourceName, or null when there is none.
        /// </summary>
        string GetResourceString(string resourceName);
    }
}
