using Replay.Core.Contracts.Backup;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    /// <summary>
    /// Pairing payload sent from the demanding side; DemandedAgents replaces the obsolete Agents
    /// list, which is still created empty so old readers find the element.
    /// </summary>
    [DataContract(Name = "addAgentsDemand", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddAgentsDemand
    {
        /// <summary>
        /// Members assosiating agents with repositories; left here forever as they had been used
        /// in old protocol and that is historical fact
        /// </summary>
        [DataMember(Name = "agents")]
        [Obsolete("Had been used in replication in the ancient times and thus should be left here")]
        public ReplicatedAgentRepositoryAssignmentCollection Agents { get; private set; }

        [DataMember(Name = "demandedAgents")]
        public ReplicatedAgentByDemandCollection DemandedAgents { get; set; }

        /// <summary>
        /// Ability to pause replication of all paired (and demanded -- pending approval) agents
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
        /// Both lists start empty so a demand with no agents serializes as empty collections, not
        /// missing members.
        /// </summary>
        public AddAgentsDemand()
        {
            this.Agents = new ReplicatedAgentRepositoryAssignmentCollection();
            DemandedAgents = new ReplicatedAgentByDemandCollection();
        }
    }
}
