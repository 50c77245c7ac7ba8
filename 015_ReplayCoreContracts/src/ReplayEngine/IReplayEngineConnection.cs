using System;
using System.ServiceModel;
using System.Net;
using System.Security.Principal;
using System.Threading.Tasks;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Common.Contracts.VirtualDiskDriver;

namespace Replay.Core.Contracts.ReplayEngine
{
    /// <summary>
    /// IReplayEngineConnection
    /// </summary>
    public interface IReplayEngineConnection
    {
        /// <summary>
        /// Gets connections's unique id in DVMA
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets connections's local endpoint
        /// </summary>
        IPEndPoint LocalEndpoint { get; }

        /// <summary>
        /// Gets connections's remote endpoint
        /// </summary>
        IPEndPoint RemoteEndpoint { get; }

        /// <summary>
        /// Gets mounted volume image agent Id
        /// </summary>
        Guid MountedImageAgentId { get; }

        /// <summary>
        /// Gets mounted volume image
        /// </summary>
        IVolumeImage MountedImage { get; }

        /// <summary>
        /// Gets volume image mount mode
        /// </summary>
        bool IsWritableMount { get; }

        /// <summary>
        /// Gets volume image mount flags
        /// </summary>
        MountFlags MountFlags { get; }

        /// <summary>
        /// Gets principal associated with the client service user
        /// </summary>
        IPrincipal AuthenticatedUser { get; }

        /// <summary>
        /// Gets bytes read through connection
        /// </summary>
        ulong BytesRead { get; }

        /// <summary>
        /// Gets written bytes through connection
        /// </summary>
        ulong BytesWritten { get; }

        /// <summary>
        /// Closes connection
        /// </summary>
        void Close();

        /// <summary>
        /// Safely closes connection with remote data mover service
        /// </summary>
        Task SafeClose();
    }
}
