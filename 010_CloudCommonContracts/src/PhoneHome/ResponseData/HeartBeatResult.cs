namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Full reply to one phone-home call.
    /// </summary>
    [DataContract]
    public class HeartBeatResult
    {
        /// <summary>
        /// Result for single core
        /// </summary>
        [DataMember]
        public HeartBeatCoreResultData CoreHeartBeatResult { get; set; }

        /// <summary>
        /// Result for agents
        /// </summary>
        [DataMember]
        public IEnumerable<HeartBeatAgentResultData> AgentHeartBeatResult { get; set; }

        /// <summary>
        /// The collections here are not defaulted, so a reply that omits them leaves them null.
        /// </summary>
        [DataMember]
        public IEnumerable<NotificationData> Notifications { get; set; }          

        [DataMember]
        public IEnumerable<HeartbeatHypervisorResultData> HypervisorHeartbeatResult { get; set; }

        /// <summary>
        /// Gets the next phone home time.
        /// </summary>
        [DataMember]
        public DateTimeOffset NextHeartBeatTime { get; set; }   
    }
}
