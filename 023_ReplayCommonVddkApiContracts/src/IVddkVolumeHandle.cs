namespace Replay.Common.VddkApi.Contracts
{
    using System;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// Interface.
    /// </summary>
    public interface IVddkVolumeHandle : IDisposable
    {
        /// <summary>
        /// Gets the volume is dynamic or basic volume.
        /// </summary>
        VolumeType Type { get; }

        /// <summary>
        /// Gets a value indicating whether IsMounted.
        /// </summary>
        bool IsMounted { get; }

        /// <summary>
        /// Gets the MountPoint.
        /// </summary>
        string MountPoint { get; }

        /// <summary>
        /// Mounts the volume.
        /// </summary>
        /// <param name="readOnly">Flag for determing if the mount is Read Only.</param>
        void Mount(bool readOnly);

        /// <summary>
        /// Dismounts the volume.
        /// </summary>
        /// <param name="force">Flag for determining if the dismount is forced.</param>
        void Dismount(bool force);
    }
}
