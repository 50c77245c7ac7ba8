using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// Indicates status change for the CSD on the Cloud side.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class UpdateCloudSeedDriveStatusMessage : DRaaSPluginMessage
    {
        /// <summary>
        /// Gets or sets the seed drive identifier.
        /// </summary>
        [DataMember]
        public Guid SeedDriveId { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [DataMember]
        public CloudSeedDriveArrivalStatus Status { get; set; }
    }
}
