namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Result of Heart beat for single agent
    /// </summary>
    [DataContract]
    public class HeartBeatAgentResultData
    {
        /// <summary>
        /// Agent GUID
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// New Agent GUID = null if agent have no license
        /// </summary>
        [DataMember]
        public Guid? NewGuid { get; set; }

        /// <summary>
        /// Action agent shall perform - stop backup, remove GUID...
        /// </summary>
        [DataMember]
        public ActionEnum Action { get; set; }

        /// <summary>
        /// Agent state
        /// </summary>
        [DataMember]
        public StateEnum State { get; set; }

        /// <summary>
        /// Message for Agent Error
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Marked as added in V2, as are the two members below; older senders leave them at their
        /// defaults.
        /// </summary>
        [DataMember]
        public AgentStatusEnum AgentStatus { get; set; } //// since V2

        /// <summary>
        /// Agent's expiration date (depends on default core expiration date and agents lincense type).
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; } //// since V2

        /// <summary>
        /// A reply without this member leaves the enum at its zero value.
        /// </summary>
        [DataMember]
        public LicenseTypeEnum LicenseType { get; set; } //// since V2
    }
}
