namespace Replay.Logging.Settings
{
    /// <summary>
    /// Reads and writes a settings object kept in the registry.
    /// </summary>
    public interface IRegistrySettingsService<T>
    {
        T Read();

        void Write(T settings);
    }
}
