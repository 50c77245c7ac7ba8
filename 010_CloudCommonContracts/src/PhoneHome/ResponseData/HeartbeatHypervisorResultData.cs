using System;

namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor;

    /// <summary>
    /// Per-hypervisor part of a heartbeat reply, keyed by HypervisorId.
    /// </summary>
    [DataContract]
    public class HeartbeatHypervisorResultData
    {   
        [DataMember]        
        public Guid  HypervisorId { get; set; }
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
        /// <summary>
        /// Marked V2 members follow; older senders leave them at their defaults.
        /// </summary>
        [DataMember]
        public HypervisorStatus HypervisorState { get; set; }
        /// <summary>
        /// Hypervisor's expiration date (depends on default core expiration date and hypervisor's lincense type).
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; } //// since V2
        [DataMember]
        public LicenseTypeEnum LicenseType { get; set; } //// since V2
    }
}
