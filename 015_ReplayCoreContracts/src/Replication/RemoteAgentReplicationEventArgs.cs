using System;
using System.Collections.Generic;


namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Event arguments for an agent replication request, carrying the force options supplied with
    /// it.
    /// </summary>
    public class RemoteAgentReplicationEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="agent">The remote agent object.</param>
        /// <param name="isForced">Indicate if the replication is forced or skip</param>
        /// <param name="forceFixOrphans">Indicate if the fix for orphaned images should be forced.</param>
        /// <param name="forcedVolumeImageIds">Forced volume images ids.</param>
        public RemoteAgentReplicationEventArgs(IRemoteReplicatedSlaveAgent agent, bool isForced, bool forceFixOrphans, IEnumerable<string> forcedVolumeImageIds)
        {
            Agent = agent;
            IsForced = isForced;
            ForceFixOrphans = forceFixOrphans;
            ForcedVolumeImageIds = forcedVolumeImageIds;
        }

        /// <summary>
        /// Get the remote agent object.
        /// </summary>
        public IRemoteReplicatedSlaveAgent Agent
        {
            get;
            private set;
        }

        /// <summary>
        /// Replication IsForced status
        /// </summary>
        public bool IsForced
        {
            get;
            private set;
        }

        /// <summary>
        /// Replication ForceFixOrphans status
        /// </summary>
        public bool ForceFixOrphans
        {
            get;
            private set;
        }

        /// <summary>
        /// Volume image ids to force. This may be null, because the constructor stores whatever is
        /// passed in.
        /// </summary>
        public IEnumerable<string> ForcedVolumeImageIds
        {
            get;
            private set;
        }
    }
}
