namespace RALSATOR.Settings
{
    /// <summary>
    /// Loads, keeps and saves the settings of each console.
    /// </summary>
    public interface ISettingsProvider
    {
        void Load(uint consoleHandle, string path);
        void Save(uint consoleHandle, string path);
        RalsaTorConsoleSettings Settings(uint consoleHandle);
        void Unload(uint consoleHandle);
        RalsaTorConsoleSettings DefaultSettings { get; }
    }
}
