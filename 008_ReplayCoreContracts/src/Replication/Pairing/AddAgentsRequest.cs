using Replay.Core.Contracts.Backup;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    /// <summary>
    /// Request-side counterpart of AddAgentsDemand; RequestedAgents carries the agents, while the
    /// obsolete Agents list stays for older peers.
    /// </summary>
    [DataContract(Name = "addAgentsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddAgentsRequest
    {
        [DataMember(Name = "agents")]
        [Obsolete("Had been used in replication in the ancient times and thus should be left here")]
        public ReplicatedAgentInfoCollection Agents { get; private set; }

        [DataMember(Name = "requestedAgents")]
        public ReplicatedAgentByRequestCollection RequestedAgents { get; set; }

        /// <summary>
        /// Ability to pause replication of all paired (and requested -- pending approval) agents
        /// </summary>
        [DataMember(Name = "isPaused")]
        public bool IsPaused { get; set; }
        /// <summary>
        /// If this parameter is specified, seeding process will start automatically right after the master agrees to pair.
        /// This parameter is optional.
        /// </summary>
        [DataMember(Name = "copySeedDriveJobRequest")]
        public BackupJobRequest CopySeedDriveJobRequest { get; set; }

        //this property was added to support backward compatibility with IPR
        [DataMember(Name = "masterCoreId", Order = 2)]
        public Guid MasterCoreId { get; set; }


        /// <summary>
        /// Both collections are created empty; only RequestedAgents can be replaced by a caller.
        /// </summary>
        public AddAgentsRequest()
        {
            this.Agents = new ReplicatedAgentInfoCollection();
            RequestedAgents = new ReplicatedAgentByRequestCollection();
        }
    }
}
