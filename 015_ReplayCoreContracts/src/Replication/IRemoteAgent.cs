namespace Replay.Core.Contracts.Replication
{
    using Replay.Core.Contracts.Replication.Pairing;
    using Replay.Core.Contracts.Replication.Status;
    using System;

    /// <remarks>
    /// NOTE TO IMPLEMENTERS: Until SOAP serialization supports footnotes/inheritance code gen, it is recommended that implementations inheriting from this interface also derive <see cref="RemoteAgent" />.
    /// </remarks>
    public interface IRemoteAgent
    {
        /// <summary>
        /// Id of the remote core this agent belongs to; Id below is the agent's own id.
        /// </summary>
        Guid CoreId { get; }

        Guid Id { get; }

        string DisplayName { get; set; }

        ReplicationPairingState PairingState { get; }

        RemoteCoreAgentInfoStatus AgentInfoAndStatus { get; }

        /// <summary>
        /// cancelRunningJobs decides whether running jobs are stopped or left to finish.
        /// </summary>
        void PauseReplication(bool cancelRunningJobs);

        void ResumeReplication();
    }
}
