/*
 * Group information for agents that adds the repository status, serialized as "repositoryStatus",
 * to the inherited AgentsGroupInfo.
 */
using Replay.Core.Contracts.Agents.Groups;
using Replay.Core.Contracts.Repositories;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [DataContract(Name = "backupAgentsGroupInfo", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupAgentsGroupInfo : AgentsGroupInfo
    {
        [DataMember(Name = "repositoryStatus")]
        public RepositoryStatus RepositoryStatus { get; set; }
    }
}
