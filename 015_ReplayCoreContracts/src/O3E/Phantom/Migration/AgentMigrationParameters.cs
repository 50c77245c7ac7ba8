using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Parameters for agent migration creation
    /// </summary>
    [DataContract(Name = "agentMigrationParametersPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentMigrationParameters
    {
        #region Properties

        /// <summary>
        /// Gets or sets if this migration is creating for common internal move agent nightly job
        /// </summary>
        [DataMember(Name = "asNightlyJob")]
        public bool AsNightlyJob { get; set; }

        /// <summary>
        /// Gets or sets target O3E Server id
        /// </summary>
        [DataMember(Name = "targetRepositoryId")]
        public Guid TargetRepositoryId { get; set; }

        /// <summary>
        /// Date from which recovery points should be migrated, if empty - full migration from first epoch
        /// </summary>
        [DataMember(Name = "from")]
        public DateTime From { get; set; }

        /// <summary>
        /// Special class to serialize GUIDs of migrating agents
        /// </summary>
        [DataMember(Name = "agentIdsStringCollection")]
        public GuidCollection AgentIdsCollection { get; set; }

        #endregion
    }
}
