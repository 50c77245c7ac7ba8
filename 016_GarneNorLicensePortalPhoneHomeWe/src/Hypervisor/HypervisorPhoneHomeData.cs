/*
 * Collects the data reported for one hypervisor: identity, type, child identifiers, processors,
 * pause state, version, protected space figures, names and addresses, and replication origin. The
 * explicit DataContract namespace fixes the XML namespace of the serialized form, so both sides
 * must use the same string for members to match. Members absent from incoming XML keep their type
 * defaults, such as zero for the space counters and an empty Guid for ServerId.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using System.Diagnostics.CodeAnalysis;

    [DataContract(Namespace = "http://portal.example/HypervisorPhoneHomeData")]
    public class HypervisorPhoneHomeData
    {
        [DataMember]
        public Guid HypervisorId { get; set; }
        [DataMember]
        public HypervisorType CurrentType { get; set; }
        [DataMember]
        public IEnumerable<string> ChildIdCollection { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This won't serialize to XML right without a setter")]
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
        /// <summary>
        /// Not nullable, so an absent timestamp reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ProtectedTimestamp { get; set; }
        [DataMember]
        public ReplicatedCore ReplicatedFrom { get; set; }
        /// <summary>
        /// Nullable, so null is a third state alongside true and false.
        /// </summary>
        [DataMember]
        public bool? IsReplicated { get; set; }
        [DataMember]
        public Guid ServerId { get; set; }
    }
}
