using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents the Hear Beat data to send to the core
    /// </summary>
    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HeartBeat", Justification = "Unfortunately we have to preserve this spelling to avoid changes in the PhoneHome API for maintaining compatibility with older versions of cores.")]
    public class HeartBeatCoreResultData
    {
        /// <summary>
        /// Gets or sets the core guid
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the new core guid
        /// </summary>
        [DataMember]
        public Guid? NewGuid { get; set; }

        /// <summary>
        /// Gets or sets the action
        /// </summary>
        [DataMember]
        public ActionEnum Action { get; set; }

        /// <summary>
        /// Gets or sets the state
        /// </summary>
        [DataMember]
        public StateEnum State { get; set; }

        /// <summary>
        /// Gets or sets the message
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the GroupManagementData
        /// </summary>
        [DataMember]
        public GroupManagementData GroupManagementData { get; set; }

        /// <summary>
        /// Gets or sets the UTC timestamp
        /// </summary>
        [DataMember]
        public DateTime UtcNow { get; set; }

        /// <summary>
        /// Gets or sets the generated license key from the license portal
        /// if its able to validate the license with Channel9
        /// </summary>
        [DataMember]
        public string LicenseKey { get; set; }

        /// <summary>
        /// Gets or sets the core status
        /// </summary>
        [DataMember]
        public CoreStatusEnum Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating license pool usage statistics.
        /// </summary>
        [DataMember]
        public IEnumerable<PoolStatisticsDto> PoolStatistics { get; set; }

        /// <summary>
        /// Sets empty collection pool statistics in case of older core sends Hardbeat.
        /// </summary>
        /// <param name="ctx">
        /// The streaming context.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ctx", Justification = "It`s ok here")]
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext ctx)
        {
            // OnDeserializing runs before members are read, so a message without PoolStatistics
            // yields an empty array instead of null and callers can enumerate it without a null
            // check. A message that carries the member replaces it.
            PoolStatistics = new PoolStatisticsDto[0];
        }
    }
}
