/*
 * Data contract for one hypervisor's phone-home report, sent in PhoneHomeData.HypervisorsData. It
 * mirrors much of the agent report, reusing ReplicatedCore from the agent namespace and the shared
 * Processor contract. Every property is serialized under this contract's own namespace.
 */
namespace Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Agent;

    [DataContract(Namespace = "http://phonehome.example/HypervisorPhoneHomeData")]
    public class HypervisorPhoneHomeData
    {
        [DataMember]
        public Guid HypervisorId { get; set; }

        [DataMember]
        public Guid ServerId { get; set; }

        [DataMember]
        public HypervisorType CurrentType { get; set; }

        /// <summary>
        /// Child ids are plain strings, unlike the Guid ids used for the hypervisor and the server.
        /// </summary>
        [DataMember]
        public IEnumerable<string> ChildIdCollection { get; set; }

        [DataMember]
        public Collection<Processor> ProcessorCollection { get; set; }

        [DataMember]
        public bool IsPaused { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public long TotalProtectedVolumesSpace { get; set; }

        [DataMember]
        public long TotalProtectedUsedVolumesSpace { get; set; }

        [DataMember]
        public long ProtectedSpace { get; set; }

        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string GatewayAddress { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public string OS { get; set; }

        [DataMember]
        public DateTime ProtectedTimestamp { get; set; }
		 
        [DataMember]
        public ReplicatedCore ReplicatedFrom { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays distinct from false.
        /// </summary>
        [DataMember]
        public bool? IsReplicated { get; set; }
    }
}
