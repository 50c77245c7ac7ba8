/*
 * Groups four serializable result sets: one result for the core, one per agent, notifications, and
 * one per hypervisor. Every property is a DataMember, so each is serialized under its property
 * name and renaming one changes the wire format seen by peers. The collections are typed as
 * IEnumerable and stay null when not assigned.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor;

    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HeartBeat", Justification = "Unfortunately we have to preserve this spelling to avoid changes in the PhoneHome API for maintaining compatibility with older versions of cores.")]
    public class HeartBeatResult
    {
        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HeartBeat", Justification = "Unfortunately we have to preserve this spelling to avoid changes in the PhoneHome API for maintaining compatibility with older versions of cores.")]
        public HeartBeatCoreResultData CoreHeartBeatResult
        {
            get; set;
        }

        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HeartBeat", Justification = "Unfortunately we have to preserve this spelling to avoid changes in the PhoneHome API for maintaining compatibility with older versions of cores.")]
        public IEnumerable<HeartBeatAgentResultData> AgentHeartBeatResult
        {
            get; set;
        }

        [DataMember]
        public IEnumerable<NotificationData> Notifications
        {
            get; set;
        }

        /// <summary>
        /// Each hypervisor entry uses the HeartbeatHypervisorResultData contract and is tied to one
        /// hypervisor by its HypervisorId.
        /// </summary>
        [DataMember]
        public IEnumerable<HeartbeatHypervisorResultData> HypervisorHeartbeatResult
        {
            get; set;
        }
    }
}
