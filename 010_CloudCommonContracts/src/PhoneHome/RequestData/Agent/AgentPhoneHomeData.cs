namespace Cloud.Common.Contracts.PhoneHome.RequestData.Agent
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Uses its own XML namespace, which is part of the wire contract.
    /// </summary>
    [DataContract(Namespace = "http://phonehome.example/AgentPhoneHomeData")]
    public class AgentPhoneHomeData
    {
        /// <summary>
        /// Gets the Agent id
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }
        
        /// <summary>
        /// Gets the last protected timestamp
        /// </summary>
        [DataMember]
        public DateTime ProtectedTimestamp { get; set; }

        /// <summary>
        /// Gets the machine name
        /// </summary>
        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the gateway address
        /// </summary>
        [DataMember]
        public string GatewayAddress { get; set; }

        /// <summary>
        /// Gets the IP address
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets the mode
        /// </summary>
        [DataMember]
        public int Mode { get; set; }

        /// <summary>
        /// Gets the operating system name and architecture.
        /// </summary>
        [DataMember]
        public string OS { get; set; }

        /// <summary>
        /// Gets the agent's last heartbeat status
        /// </summary>
        [DataMember]
        public string AgentLastStatus { get; set; }

        /// <summary>
        /// Null when the agent has no replication source.
        /// </summary>
        [DataMember]
        public ReplicatedCore ReplicatedFrom { get; set; }

        /// <summary>
        /// Gets True if the agent is replicated, null if it can not be determined
        /// </summary>
        [DataMember]
        public bool? IsReplicated { get; set; }

        [DataMember]
        public long ProtectedSpace { get; set; }

        [DataMember]
        public bool IsPaused { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets True if agent status was changed
        /// </summary>
        [DataMember]
        public bool IsStatusChanged { get; set; }

        /// <summary>
        /// Reported separately from ExtendedMetadata.IsVirtualized, which is nullable.
        /// </summary>
        [DataMember]
        public bool IsVirtual { get; set; }

        [DataMember]
        public long TotalProtectedVolumesSpace { get; set; }

        [DataMember]
        public long TotalProtectedUsedVolumesSpace { get; set; }

        [DataMember]
        public AgentExtendedMetadata ExtendedMetadata { get; set; }        

        /// <summary>
        /// Has no DataMember attribute, so it never travels with the message and is always null
        /// after deserialization.
        /// </summary>
        public int? HypervisorId { get; set; }

        [DataMember]
        public Collection<Processor> ProcessorCollection { get; set; } 
    }
}
