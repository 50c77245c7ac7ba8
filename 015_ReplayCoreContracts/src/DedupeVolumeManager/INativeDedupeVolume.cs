namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    /// <summary>
    /// The native dedupe volume that completes an operation.
    /// </summary>
    public interface INativeDedupeVolume : IDisposable
    {
    }
}
