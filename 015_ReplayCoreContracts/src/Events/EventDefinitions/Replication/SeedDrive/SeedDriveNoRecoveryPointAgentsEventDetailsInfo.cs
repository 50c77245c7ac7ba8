using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.SeedDrive
{
    /// <summary>
    /// Represents a detailed information about agents without recovery points
    /// </summary>
    [DataContract(Name = "seedDriveNoRecoveryPointAgentsEventDetails", Namespace = Namespaces.ServiceNs)]
    public class SeedDriveNoRecoveryPointAgentsEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Gets or sets agents id
        /// </summary>
        [DataMember(Name = "agentsId")]
        public string AgentsId { get; set; }

        /// <summary>
        /// Initializes new instance of <see cref="SeedDriveNoRecoveryPointAgentsEventDetailsInfo"/> class
        /// </summary>
        /// <param name="agentsId">An id of points set</param>
        public SeedDriveNoRecoveryPointAgentsEventDetailsInfo(string agentsId)
        {
            // The agents are held as one string under the wire name "agentsId"; null or empty is
            // stored as given.
            AgentsId = agentsId;
        }
    }
}
