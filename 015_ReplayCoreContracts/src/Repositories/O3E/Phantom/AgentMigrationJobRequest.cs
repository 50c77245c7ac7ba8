using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.O3E.Phantom.Migration;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    /// <summary>
    /// The class name differs from the wire name. The contract name
    /// "agentMigrationJobRequestPhantom" is what clients see.
    /// </summary>
    [DataContract(Name = "agentMigrationJobRequestPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentMigrationJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "migrationConfiguration")]
        public MigrationConfiguration MigrationConfiguration { get; set; }
        
        [DataMember(Name = "recoverAfterCoreStop")]
        public bool RecoverAfterCoreStop { get; set; }
    }
}
