using System;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.Translations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// A base result of job on core.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ReplicationJobResult))]
    [KnownType(typeof(TransferJobResult))]
    public class CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets the source core Id.
        /// </summary>
        [DataMember]
        public Guid? SourceCoreGuid { get; set; }

        /// <summary>
        /// Gets or sets a job Id.
        /// </summary>
        [DataMember]
        public Guid? JobGuid { get; set; }

        /// <summary>
        /// Gets or sets a job start time.
        /// </summary>
        [DataMember]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets state of job.
        /// </summary>
        [DataMember]
        public StateEnum? State { get; set; }

        /// <summary>
        /// Gets or sets a job type.
        /// </summary>
        [DataMember]
        public BackgroundJobType JobType { get; set; }
    }
}
