namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract of replication job result.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts", Name = "ReplicationJobResult")]
    public class ReplicationJobResult : CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets <see cref="TargetCoreGuid"/>.
        /// </summary>
        [DataMember]
        public Guid TargetCoreGuid { get; set; }

        /// <summary>
        /// Gets or sets <see cref="TransmittedData"/>.
        /// </summary>
        [DataMember]
        public ulong? TransmittedData { get; set; }

        /// <summary>
        /// Gets or sets <see cref="AgentGuid"/>.
        /// </summary>
        [DataMember]
        public IEnumerable<Guid> AgentGuid { get; set; }
    }
}
