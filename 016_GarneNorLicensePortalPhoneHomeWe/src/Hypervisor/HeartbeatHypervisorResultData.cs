/*
 * Describes the outcome for one hypervisor, keyed by HypervisorId, with action, state, message,
 * hypervisor status and license details, all serialized as data members.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class HeartbeatHypervisorResultData
    {
        [DataMember]
        public Guid HypervisorId { get; set; }

        [DataMember]
        public ActionEnum Action { get; set; }

        [DataMember]
        public StateEnum State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public HypervisorStatus HypervisorState { get; set; }

        /// <summary>
        /// Nullable, so the contract can carry no date at all, as distinct from any DateTime value.
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public LicenseTypeEnum LicenseType { get; set; }
    }
}
