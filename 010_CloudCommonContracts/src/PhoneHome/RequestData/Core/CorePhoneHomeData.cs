namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Uses its own XML namespace, which is part of the wire contract.
    /// </summary>
    [DataContract(Namespace = "http://phonehome.example/CorePhoneHomeData")]
    public class CorePhoneHomeData
    {
        /// <summary>
        /// Gets the global unique identifier.
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets the core machine name.
        /// </summary>
        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the core gateway address.
        /// </summary>
        [DataMember]
        public string GatewayAddress { get; set; }

        /// <summary>
        /// Gets the core IP address.
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets the operating system name and architecture.
        /// </summary>
        [DataMember]
        public string OS { get; set; }

        /// <summary>
        /// Gets the core type.
        /// </summary>
        [DataMember]
        public short Type { get; set; }

        /// <summary>
        /// Gets the core local storage consumption.
        /// </summary>
        [DataMember]
        public long ConsumedRepository { get; set; }

        /// <summary>
        /// Core replication repositories storage consumption.
        /// </summary>
        [DataMember]
        public long ConsumedReplicationRepository { get; set; }

        /// <summary>
        /// Product version
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets the core serial number
        /// </summary>
        [DataMember]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Marked as added in V2; may be null from older senders.
        /// </summary>
        [DataMember]
        public CoreExtendedMetadata ExtendedMetadata { get; set; } //// since V2

        /// <summary>
        /// Gets a bitwise mask of the core installed features.
        /// </summary>
        [DataMember]
        public CoreFeature CoreFeature { get; set; } //// since V2
        
        /// <summary>
        /// No deserialization hook defaults this, so it may arrive null.
        /// </summary>
        [DataMember]
        public Collection<Processor> ProcessorCollection { get; set; } 
    }
}
