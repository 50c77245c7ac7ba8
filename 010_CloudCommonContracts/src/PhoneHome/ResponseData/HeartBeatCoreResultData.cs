namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.PhoneHome.ResponseData.Pool;

    /// <summary>
    /// Per-core part of a heartbeat reply.
    /// </summary>
    [DataContract]
    public class HeartBeatCoreResultData
    {
        /// <summary>
        /// Core GUID
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// New Core GUID = null if core have no license
        /// </summary>
        [DataMember]
        public Guid? NewGuid { get; set; }

        /// <summary>
        /// Action core shall perform - stop backup, remove GUID...
        /// </summary>
        [DataMember]
        public ActionEnum Action { get; set; }

        /// <summary>
        /// Core state
        /// </summary>
        [DataMember]
        public StateEnum State { get; set; }

        /// <summary>
        /// Message for Core Error
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public GroupManagementData GroupManagementData { get; set; }

        /// <summary>
        /// Portal clock at reply time.
        /// </summary>
        [DataMember]
        public DateTime UtcNow { get; set; }

        /// <summary>
        /// The license key provided to us by the phone home request.
        /// </summary>
        [DataMember]
        public string LicenseKey { get; set; }

        /// <summary>
        /// Marked as added in V2; older replies will not carry it.
        /// </summary>
        [DataMember]
        public CoreStatusEnum Status { get; set; } // since V2

        /// <summary>
        /// Contains core pools statistics
        /// </summary>
        [DataMember]
        public IEnumerable<PoolStatisticsDto> PoolStatistics { get; set; } // since V2

        /// <summary>
        /// Runs before the members are read, since no constructor runs during deserialization.
        /// </summary>
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext ctx) //// new in V2
        {
            // Starts empty so that a reply without this member gives an empty sequence rather than
            // null.
            PoolStatistics = new PoolStatisticsDto[0];
        }
    }
}
