/*
 * Runs a metadata update for one replicated master agent as a Task. Its progress is read through
 * Status as a BackgroundJobInfo, and Cancel stops it.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.Replication.Status;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IRemoteMetadataUpdater
    {
        BackgroundJobInfo Status { get; }

        Task StartRemoteMetadataUpdate(IRemoteReplicatedMasterAgent masterAgent, ICollection<ReplicatedVolumeImageMetadataInfo> metadataInfo, RemoteReplicatedAgentInfo agentInfo);

        void Cancel();
    }
}
