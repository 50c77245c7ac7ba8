namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The key that records are encrypted with.
    /// </summary>
    public interface ICryptographicKey
    {
    }
}
