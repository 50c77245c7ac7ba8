/*
 * Data contract that summarizes one agent's replication status: its identifier, two pause flags,
 * its pairing state and whether replication is available.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Replication.Pairing;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "remoteCoreAgentInfoSummary")]
    public class RemoteCoreAgentInfoSummary
    {
        [DataMember(Name = "id")]
        public Guid Id
        {get; set;}

        [DataMember(Name = "pauseReplication")]
        public bool PauseReplication
        {get;set;}

        /// <summary>
        /// Serialized as a separate flag; nothing here derives it from PauseReplication or links
        /// the two.
        /// </summary>
        [DataMember(Name = "remotePauseReplication")]
        public bool RemotePauseReplication
        {get;set;}

        [DataMember(Name = "pairingState")]
        public ReplicationPairingState PairingState
        { get; set; }

        [DataMember(Name = "isReplicationAvailable")]
        public bool IsReplicationAvailable
        {get;set;}
    }
}
