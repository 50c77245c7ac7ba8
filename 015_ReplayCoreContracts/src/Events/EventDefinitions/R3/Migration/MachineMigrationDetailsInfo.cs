/*
 * Carries the source repository, target repository and agent names that the machine migration
 * events report; all three are public serialized strings that callers may also set after
 * construction.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3.Migration
{
    using System.Runtime.Serialization;

    [DataContract(Name = "agentMigrationEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class MachineMigrationDetailsInfo : EventDetailsInfo
    {
        public MachineMigrationDetailsInfo(string sourceRepositoryName, string targetRepositoryName, string agentName)
        {
            SourceRepositoryName = sourceRepositoryName;
            TargetRepositoryName = targetRepositoryName;
            AgentName = agentName;
        }

        /// <summary>
        /// Agent-only form: both repository names stay null until assigned.
        /// </summary>
        public MachineMigrationDetailsInfo(string agentName)
        {
            AgentName = agentName;
        }

        /// <summary>
        /// Leaves all three names null, for callers that fill the properties afterwards.
        /// </summary>
        public MachineMigrationDetailsInfo()
        {
        }

        [DataMember(Name = "sourceRepositoryName")]
        public string SourceRepositoryName { get; set; }

        [DataMember(Name = "targerRepositoryName")]
        public string TargetRepositoryName { get; set; }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }
    }
}
