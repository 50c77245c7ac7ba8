using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.Translations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// A result of Replication job on core.
    /// </summary>
    [DataContract]
    public class ReplicationJobResult : CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets a target core Id the job has been triggered.
        /// </summary>
        [DataMember]
        public Guid TargetCoreGuid { get; set; }

        /// <summary>
        /// Gets or sets count of transmitted data in bytes.
        /// </summary>
        [DataMember]
        public ulong? TransmittedData { get; set; }

        /// <summary>
        /// Gets or sets a collection of agent Ids, that a job has beed triggered for.
        /// </summary>
        [DataMember]
        public IEnumerable<Guid> AgentGuid { get; set; }
    }
}
