using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.SeedDrive
{
    /// <summary>
    /// Represents a detailed information about a seed drive
    /// </summary>
    [DataContract(Name = "seedDriveEventDetails", Namespace = Namespaces.ServiceNs)]
    public class SeedDriveEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Gets or sets the id of a seed drive
        /// </summary>
        [DataMember(Name = "seedDriveId")]
        public Guid SeedDriveId { get; set; }

        /// <summary>
        /// Gets or sets the cores id
        /// </summary>
        [DataMember(Name = "relatedSlaveCores")]
        public string RelatedSlaveCores { get; set; }

        /// <summary>
        /// Initializes new instance of <see cref="SeedDriveEventDetailsInfo"/> class
        /// </summary>
        /// <param name="seedDriveId">Seed drive id</param>
        /// <param name="relatedSlaveCores">Cores id</param>
        public SeedDriveEventDetailsInfo(Guid seedDriveId, string relatedSlaveCores)
        {
            // The names given in DataMember are the wire names; renaming the C# property is safe,
            // but changing a Name breaks clients that read the old field.
            SeedDriveId = seedDriveId;
            // The cores are held as one string, not as a list, so the constructor takes them as
            // given with no check for null or empty.
            RelatedSlaveCores = relatedSlaveCores;
        }
    }
}
