using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents a DTO used to synchronize agents statistics.
    /// </summary>
    [DataContract(Namespace = @"http://service-host.example/AgentPhoneHomeData")]
    public class AgentPhoneHomeData
    {
        /// <summary>
        /// Gets or sets the unique identifier for the agent.
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the protected timestamp.
        /// </summary>
        [DataMember]
        public DateTime ProtectedTimestamp { get; set; }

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
        /// Gets or sets the gateway address that the agent is registered to.
        /// </summary>
        /// <remarks>
        /// This can be FQDN or an IP address.
        /// </remarks>
        [DataMember]
        public string GatewayAddress { get; set; }
        
        /// <summary>
        /// Gets or sets the IP address of agent.
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }
        
        /// <summary>
        /// Gets or sets the mode of agent.
        /// </summary>
        [DataMember]
        public int Mode { get; set; }
        
        /// <summary>
        /// Gets or sets OS version where the agent is installed on.
        /// </summary>
        [DataMember]
        public string OS { get; set; }

        /// <summary>
        /// Gets or sets the last status of agent.
        /// </summary>
        [DataMember]
        public string AgentLastStatus { get; set; }

        /// <summary>
        /// Gets or sets the backup core the agent is replicated from.
        /// </summary>
        [DataMember]
        public ReplicatedCore ReplicatedFrom { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is replicated or not.
        /// </summary>
        [DataMember]
        public bool? IsReplicated { get; set; }

        /// <summary>
        /// Gets or sets used protected space.
        /// </summary>
        [DataMember]
        public long ProtectedSpace { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the agent is paused.
        /// </summary>
        [DataMember]
        public bool IsPaused { get; set; }

        /// <summary>
        /// Gets or sets the version of the agent.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the agent status is changed from the previous time.
        /// </summary>
        [DataMember]
        public bool IsStatusChanged { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor identifier.
        /// </summary>
        public int? HypervisorId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether agent running on virtual machine.
        /// </summary>
        [DataMember]
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Gets or sets the total used space of volume.
        /// </summary>
        [DataMember]
        public long TotalProtectedVolumesSpace { get; set; }

        /// <summary>
        /// Gets or sets the total used space of volume.
        /// </summary>
        [DataMember]
        public long TotalProtectedUsedVolumesSpace { get; set; }

        /// <summary>
        /// Gets or sets additional agent metadata.
        /// </summary>
        [DataMember]
        public AgentExtendedMetadata ExtendedMetadata { get; set; }

        /// <summary>
        /// Gets the processor collection.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This won't serialize to XML right without a setter")]
        public Collection<Processor> ProcessorCollection { get; set; }
    }

    /// <summary>
    /// Processor properties for custom storage model.
    /// </summary>
    [DataContract]
    public class Processor
    {
        /// <summary>
        /// Gets or sets the architecture of processor.
        /// </summary>
        [DataMember]
        public ProcessorArchitecture Architecture { get; set; }

        /// <summary>
        /// Gets or sets the number of cores.
        /// </summary>
        [DataMember]
        public ushort NumberOfCores { get; set; }

        /// <summary>
        /// Gets or sets the number of threads.
        /// </summary>
        [DataMember]
        public int NumberOfThreads { get; set; }

        /// <summary>
        /// Gets or sets the clock speed.
        /// </summary>
        [DataMember]
        public long ClockSpeed { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
