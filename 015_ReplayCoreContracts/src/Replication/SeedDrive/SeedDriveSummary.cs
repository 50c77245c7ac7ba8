/*
 * Summarizes one seed drive by its id. It lists the per-agent content the drive holds and the
 * slave core ids linked to it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [DataContract(Name = "seedDriveSummary", Namespace = CoreServiceContractVersion.Namespace)]
    public class SeedDriveSummary
    {
        /// <summary>
        /// Both collections start empty, so a new summary can be filled without null checks.
        /// </summary>
        public SeedDriveSummary()
        {
            this.AgentSeedDrivesInfo = new AgentSeedDrivesInfoCollection();
            this.SlaveCoreIds = new SlaveCoreIdsCollection();
        }

        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "agentSeedDrivesInfo")]
        public AgentSeedDrivesInfoCollection AgentSeedDrivesInfo { get; set; }

	    [DataMember( Name = "slaveCoreIds" )]
	    public SlaveCoreIdsCollection SlaveCoreIds { get; set; }
    }
}
