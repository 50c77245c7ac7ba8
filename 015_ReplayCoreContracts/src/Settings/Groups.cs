namespace Replay.Core.Contracts.Settings
{
    /// <summary>
    /// Groups of the core's settings.
    /// </summary>
    public enum Groups
    {
        Services
    }
}
