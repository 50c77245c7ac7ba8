namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract of core job execution result.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ReplicationJobResult))]
    [KnownType(typeof(TransferJobResult))]
    public class CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets <see cref="SourceCoreGuid"/>.
        /// </summary>
        [DataMember]
        public Guid? SourceCoreGuid { get; set; }

        /// <summary>
        /// Gets or sets <see cref="JobGuid"/>.
        /// </summary>
        [DataMember]
        public Guid? JobGuid { get; set; }

        /// <summary>
        /// Gets or sets <see cref="StartTime"/>.
        /// </summary>
        [DataMember]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets <see cref="State"/>.
        /// </summary>
        [DataMember]
        public StateEnum? State { get; set; }

        /// <summary>
        /// Gets or sets <see cref="JobType"/>.
        /// </summary>
        [DataMember]
        public BackgroundJobType JobType { get; set; }
    }
}
