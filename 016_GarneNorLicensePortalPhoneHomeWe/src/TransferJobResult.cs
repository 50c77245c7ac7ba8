using System;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.Translations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// A result of Transfer job on core.
    /// </summary>
    [DataContract]
    public class TransferJobResult : CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets count of transmitted data in bytes.
        /// </summary>
        [DataMember]
        public ulong? TransmittedData { get; set; }

        /// <summary>
        /// Gets or sets Id of agent transfered.
        /// </summary>
        [DataMember]
        public Guid AgentId { get; set; }
    }
}
