namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Principal;

    /// <summary>
    /// Data contract of transfer job result.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts", Name = "TransferJobResult")]
    public class TransferJobResult : CoreJobExecutionResult
    {
        /// <summary>
        /// Gets or sets <see cref="TransmittedData"/>.
        /// </summary>
        [DataMember]
        public ulong? TransmittedData { get; set; }

        /// <summary>
        /// Gets or sets <see cref="AgentId"/>.
        /// </summary>
        [DataMember]
        public Guid AgentId { get; set; }
    }
}
