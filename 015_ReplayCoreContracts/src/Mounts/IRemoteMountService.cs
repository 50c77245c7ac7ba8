/*
 * Defines the remote mount operations with typed Guid ids. They add an item, list items overall or
 * per agent, check mountability, and disconnect by item, agent, repository or all.
 */
using System;
using System.Collections.Generic;
using Replay.Core.Contracts.Agents;
using Replay.Common.Contracts.Mounts;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    public interface IRemoteMountService
    {
        void AddRemoteMountItem(RemoteMountAddRequest request);
        IEnumerable<IRemoteMountItem> GetRemoteMounts();
        IEnumerable<IRemoteMountItem> GetRemoteMounts(Guid agentId);
        /// <summary>
        /// Volume image ids here are plain strings, unlike the Guid ids elsewhere in this
        /// interface.
        /// </summary>
        void VerifyVolumeImagesMountability(MountType mountType, IEnumerable<string> volumeImageIds);
        void DisconnectAll();
        void DisconnectAll(Guid agentId);
        void Disconnect(Guid remoteMountItemId);
        void DisconnectAllForRepository(Guid repositoryId);
    }
}
