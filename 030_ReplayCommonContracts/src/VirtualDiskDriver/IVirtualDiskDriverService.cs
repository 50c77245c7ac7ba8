using System;
using System.Collections.Generic;
using System.Net;

namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// Defines the methods and properties for virtual disk driver's service.
    /// </summary>
    public interface IVirtualDiskDriverService
    {
        /// <summary>
        /// Gets a value indicating whether this instance is driver installed.
        /// </summary>
        bool IsDriverInstalled { get; }

        /// <summary>
        /// Gets the mounts.
        /// </summary>
        /// <returns>IEnumerable.</returns>
        IEnumerable<IVirtualDiskDriverMount> GetMounts(bool useTimeout = false);

        /// <summary>
        /// Mounts the specified parameters.
        /// </summary>
        /// <param name="replayServerAddress">The replay server address.</param>
        /// <param name="replayServerPortNumber">The replay server port number.</param>
        /// <param name="volumeImageId">The volume image identifier.</param>
        /// <param name="epochNumber">The epoch number.</param>
        /// <param name="startEpochNumber">The start epoch number.</param>
        /// <param name="mountFlags">The mount flags.</param>
        /// <param name="driveLetter">The drive letter.</param>
        /// <param name="securityProvider">The security provider.</param>
        /// <param name="credential">The credential.</param>
        /// <returns>IVddkMount.</returns>
        IVirtualDiskDriverMount Mount(
            IPAddress replayServerAddress,
            UInt16 replayServerPortNumber,
            string volumeImageId,
            UInt32 epochNumber,
            UInt32 startEpochNumber,
            MountFlags mountFlags,
            string driveLetter,
            string securityProvider,
            NetworkCredential credential);

        /// <summary>
        /// Mounts the specified parameters.
        /// </summary>
        /// <param name="replayServerAddress">The replay server address.</param>
        /// <param name="replayServerPortNumber">The replay server port number.</param>
        /// <param name="volumeImageId">The volume image identifier.</param>
        /// <param name="epochNumber">The epoch number.</param>
        /// <param name="startEpochNumber">The start epoch number.</param>
        /// <param name="mountFlags">The mount flags.</param>
        /// <param name="driveLetter">The drive letter.</param>
        /// <param name="securityProvider">The security provider.</param>
        /// <param name="credential">The credential.</param>
        /// <returns>IVddkMount.</returns>
        IVirtualDiskDriverMount MountWithTimeout(
            IPAddress replayServerAddress,
            UInt16 replayServerPortNumber,
            string volumeImageId,
            UInt32 epochNumber,
            UInt32 startEpochNumber,
            MountFlags mountFlags,
            string driveLetter,
            string securityProvider,
            NetworkCredential credential);

        /// <summary>
        /// Dismounts all.
        /// </summary>
        void DismountAll();
    }
}
