using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents a DTO used to synchronize core statistics.
    /// </summary>
    [DataContract(Namespace = @"http://service-host.example/CorePhoneHomeData")]
    public class CorePhoneHomeData
    {
        /// <summary>
        /// Gets or sets the unique core.
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the machine name.
        /// </summary>
        [DataMember]
        public string MachineName { get; set; }

        /// <summary>
        /// Gets or sets the display name of machine (DNS name).
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the gateway address.
        /// </summary>
        [DataMember]
        public string GatewayAddress { get; set; }

        /// <summary>
        /// Gets or sets the IP address of core.
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets OS version where the core is installed on.
        /// </summary>
        [DataMember]
        public string OS { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [DataMember]
        public short Type { get; set; }

        /// <summary>
        /// Gets or sets the consumed amount of repository.
        /// </summary>
        [DataMember]
        public long ConsumedRepository { get; set; }

        /// <summary>
        /// Gets or sets the consumed amount of replication repository.
        /// </summary>
        [DataMember]
        public long ConsumedReplicationRepository { get; set; }

        /// <summary>
        /// Gets or sets the version of the Core.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the ServiceTag for the appliance.
        /// </summary>
        [DataMember]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Gets or sets additional core metadata.
        /// </summary>
        [DataMember]
        public CoreExtendedMetadata ExtendedMetadata { get; set; }

        /// <summary>
        /// Gets or sets the core features.
        /// </summary>
        [DataMember]
        public CoreFeature CoreFeature { get; set; }

        /// <summary>
        /// Gets the processor collection.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This won't serialize to XML right without a setter")]
        public Collection<Processor> ProcessorCollection { get; set; }
    }
}
