/*
 * Remote mount payload with four constructors for separate cases: empty, a mount described by
 * address, type and mount point, one agent with its host name, or a repository id; each fills only
 * its own fields and leaves the rest at their defaults.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [DataContract(Name = "remoteMountEventDetalise", Namespace = "http://vendor.example/management/api/2010/05")]
    public class RemoteMountEventDetailsInfo : EventDetailsInfo
    {
        public RemoteMountEventDetailsInfo() { }

        /// <summary>
        /// The three strings are stored as given, with no checks, so null or empty values pass
        /// straight into the serialized details.
        /// </summary>
        public RemoteMountEventDetailsInfo(string remoteMachineIpAddress, string mountType, string mountPoint)
        {
            this.RemoteMachineIpAddress = remoteMachineIpAddress;
            this.RemoteMountType = mountType;
            this.MountPoint = mountPoint;
        }

        /// <summary>
        /// Puts the single agent into the inherited AgentIds collection and stores the host name in
        /// AgentHomeName; the AgentId property is not set here.
        /// </summary>
        public RemoteMountEventDetailsInfo(Guid agentId, string agentHostName)
        {
            AgentIdsCollection agentIds = new AgentIdsCollection();
            agentIds.Add(agentId);
            this.AgentIds = agentIds;
            AgentHomeName = agentHostName;
        }

        /// <summary>
        /// Sets only the inherited RepositoryId, leaving every string member null.
        /// </summary>
        public RemoteMountEventDetailsInfo(Guid repositoryId)
        {
            this.RepositoryId = repositoryId;
        }

        [DataMember(Name = "remoteMachineIpAddress")]
        public string RemoteMachineIpAddress { get; set; }

        [DataMember(Name = "mountPoint")]
        public string MountPoint { get; set; }

        [DataMember(Name = "remoteMountType")]
        public string RemoteMountType { get; set; }

        [DataMember(Name = "agentHomeName")]
        public string AgentHomeName { get; set; }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
    }
}
