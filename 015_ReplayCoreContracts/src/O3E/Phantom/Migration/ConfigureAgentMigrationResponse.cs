using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Result of the agent migration configuration
    /// </summary>
    [DataContract(Name = "configureAgentMigrationResponsePhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ConfigureAgentMigrationResponse
    {
        #region Properties

        /// <summary>
        /// Gets or sets Ids of jobs created after configuration
        /// </summary>
        [DataMember(Name = "jobsIdList")]
        public GuidCollection JobsIdList { get; set; }

        #endregion
    }
}
