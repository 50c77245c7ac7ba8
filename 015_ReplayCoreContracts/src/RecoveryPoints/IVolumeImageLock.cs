using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Locked volume image
    /// </summary>
    public interface IVolumeImageLock : IDisposable
    {
        /// <summary>
        /// Locked image
        /// </summary>
        IVolumeImage LockedImage { get; }
    }
}
