/*
 * Models a remote master core held by this core. It exposes pairing identity (request id, client
 * certificate thumbprint, state and request state) and the agents replicated from it. It also
 * receives pairing requests, pairing demands and agent additions. A request can be read with
 * GetPendingPairingRequest and then answered or ignored, while a demand goes straight into
 * ReceivePairingDemand.
 */
namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Replication.Status;
    using Replay.Core.Contracts.Replication.VolumeImage;
    using System.Collections.Generic;
    using Replay.Core.Contracts.RecoveryPoints;
    using System;

    public interface IRemoteMasterCore : IRemoteCore
    {
        MasterCorePairingStatus MasterCorePairingStatus { get; }

        /// <summary>
        /// IRemoteMasterCoresDictionary.FindByRequestId uses this value as a lookup key.
        /// </summary>
        Guid RequestId { get; }

        /// <summary>
        /// Serves as a lookup key through FindByThumbprint, and the factory's Create(string) builds
        /// a core from it.
        /// </summary>
        string ClientCertificateThumbprint { get; }

        ReplicationPairingState State { get; }

        /// <summary>
        /// A second pairing state beside State, kept for the request side of pairing.
        /// </summary>
        ReplicationPairingState RequestState { get; }

        bool WasRequested { get; }

        IEnumerable<IRemoteReplicatedMasterAgent> ReplicatedAgents { get; }

        RemoteMasterCoreConfiguration RemoteMasterCoreConfiguration { get; }

        RemoteCoreSummaryInfo GetRemoteCoreSummaryInfo();

        RemoteMasterCoreInfo GetRemoteMasterCoreInfo();

        ReplicationCoreSummaryInfo GetReplicationMasterCoreInfo();

        ReplicationPairingStatus SyncPairingStatus(MasterCorePairingStatus pairingInfo);

        PendingReplicationPairingRequest GetPendingPairingRequest();

        void RespondToPairingRequest(PendingReplicationPairingResponse response);

        void ReceivePairingDemand(ReplicationPairingDemand pairingDemand);

        void IgnorePairingRequest();

        void ReceivePairingRequest(ReplicationPairingRequest pairingRequest);

        IRemoteReplicatedMasterAgent FindReplicatedAgentById(Guid agentId);

        /// <summary>
        /// Has the same signature as FindReplicatedAgentById. Both return an
        /// IRemoteReplicatedMasterAgent for one agent id.
        /// </summary>
        IRemoteReplicatedMasterAgent FindReplicatedAgentByIdWithVerify(Guid agentId);

        void DeleteAgent(Guid agentId, bool deleteRecoveryPoints);

        void DeleteRemoteAgent(Guid agentId);

        void Delete(bool deleteRecoveryPoints);

        void ReceiveAddAgentsByRequest(AddAgentsRequest addAgentsRequest);

        void ReceiveAddAgentsByDemand(AddAgentsDemand addAgentsDemand);

        /// <summary>
        /// The isApproved flag chooses between accepting and rejecting the PendingReplicationAgents
        /// given.
        /// </summary>
        void RespondToAddAgentsByRequest(PendingReplicationAgents response, bool isApproved);


        /// <summary>
        /// Looks up an open session by the Guid that the StartNew calls return.
        /// </summary>
        IVolumeImageReplicationSessionBase FindVolumeImageReplicationSession(Guid sessionId);

        bool IsReplicationAvailable();

        void ReplaceRemoteReplicatedMasterAgents(RemoteCoreSummaryInfo info);

        /// <summary>
        /// Takes a second IRemoteMasterCore as the source of the agents added to this one.
        /// </summary>
        void AddReplicatedAgentsFromRemoteMasterCore(IRemoteMasterCore sourceRemoteMasterCore);
    }
}
