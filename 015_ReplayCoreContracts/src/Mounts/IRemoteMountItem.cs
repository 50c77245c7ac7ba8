/*
 * Represents a volume image mounted on a remote machine. It holds the agent, the mount type, the
 * volume names, the replay engine connections attached to it and a RemoteMountInfo snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.Mounts;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.ReplayEngine;

namespace Replay.Core.Contracts.Mounts
{
    public interface IRemoteMountItem
    {
        Guid Id { get; set; }
        string MountedVolumeGuidName { get; set; }
        string MountedVolumeDisplayName { get; set; }
        MountType MountType { get; set; }
        string RemoteMachineIpAddress { get; set; }
        AgentInfo AgentInfo { get; set; }
        IVolumeImage VolumeImage { get; set; }
        
        Collection<IReplayEngineConnection> Connections { get; }
        IEnumerable<Guid> ConnectionIds { get; }
        RemoteMountInfo MountInfo { get; } 

        /// <summary>
        /// Returns tasks instead of blocking, so a caller that needs the disconnect to be finished
        /// must wait on them.
        /// </summary>
        IEnumerable<Task> Disconnect();
    }
}
