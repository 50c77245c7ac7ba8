using System;
using System.Net;
using Cloud.Common.Contracts.Storage;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// Defines the methods and properties for virtual disk mount.
    /// </summary>
    public interface IVirtualDiskDriverMount
    {
        /// <summary>
        /// Gets the mount point.
        /// </summary>
        string MountPoint { get; }

        /// <summary>
        /// Gets the name of the volume.
        /// </summary>
        VolumeName VirtualVolumeName { get; }

        /// <summary>
        /// Gets the volume image id.
        /// </summary>
        string VolumeImageId { get; }

        /// <summary>
        /// Gets the cloud volume image id.
        /// </summary>
        VolumeImageId CloudVolumeImageId { get; }

        /// <summary>
        /// Gets the epoch number.
        /// </summary>
        UInt32 Epoch { get; }

        /// <summary>
        /// Gets the start epoch number.
        /// </summary>
        UInt32 StartEpoch { get; }

        /// <summary>
        /// Gets the replay endpoint.
        /// </summary>
        IPEndPoint ReplayEngineEndPoint { get; }

        /// <summary>
        /// Gets the mount flags.
        /// </summary>
        MountFlags Flags { get; }

        /// <summary>
        /// Gets the number of streams.
        /// </summary>
        UInt32 StreamCount { get; }

        /// <summary>
        /// Gets the raw header.
        /// </summary>
        byte[] RawHeader { get; }

        /// <summary>
        /// Gets the remote mount name.
        /// </summary>
        string RemoteMountName { get; }

        /// <summary>
        /// Dismounts this instance.
        /// </summary>
        void Dismount();

        /// <summary>
        /// Gets the encapsulated header object.
        /// </summary>
        /// <typeparam name="T">Type of header</typeparam>
        T GetEncapsulatedHeaderObject<T>();
    }
}
