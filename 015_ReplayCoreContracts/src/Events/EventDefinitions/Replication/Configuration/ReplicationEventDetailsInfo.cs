using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Represents a detailed information about an event of replication configuration
    /// </summary>
    [DataContract(Name = "replicationEventDetails", Namespace = Namespaces.ServiceNs)]
    public class ReplicationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Initializes new instance of <see cref="ReplicationEventDetailsInfo"/> class
        /// </summary>
        public ReplicationEventDetailsInfo()
        {
        }

        /// <summary>
        /// Initializes new instance of <see cref="ReplicationEventDetailsInfo"/> class
        /// </summary>
        /// <param name="remoteSlaveCoreName">Remote slave core name</param>
        public ReplicationEventDetailsInfo(string remoteSlaveCoreName)
        {
            // With the parameterless constructor the slave core name stays unset, so readers must
            // expect it to be null.
            RemoteSlaveCoreName = remoteSlaveCoreName;
        }
    }
}
