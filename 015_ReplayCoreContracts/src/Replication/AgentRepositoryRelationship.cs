/*
 * Data contract that describes one agent and the repository it is tied to, carrying the
 * identifier, name and type information for both sides.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "agentRepositoryRelationship")]
    public class AgentRepositoryRelationship
    {
        /// <summary>
        /// The agent identifier is serialized under the element name "id", not "agentId", so
        /// readers of the contract must use that name.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }

        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }
    }
}
