using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents an extended metadata used to fully identify an agent.
    /// </summary>
    [DataContract]
    public class AgentExtendedMetadata
    {
        /// <summary>
        /// Gets or sets a value indicating whether agent has at least one encrypted volume.
        /// </summary>
        [DataMember]
        public bool? IsEncrypted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether agent is running on virtual machine.
        /// </summary>
        [DataMember]
        public bool? IsVirtualized { get; set; }

        /// <summary>
        /// Gets or sets the type of virtual host.
        /// </summary>
        [DataMember]
        public VirtualHostTypeDefinition? VirtualHostType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the machine or agent has some limitations.
        /// </summary>
        [DataMember]
        public MachineFlags MachineFlags { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether agent has Microsoft SQL Server installed on the machine.
        /// </summary>
        [DataMember]
        public bool? HasSqlServer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether agent has Microsoft Exchange Server installed on the machine.
        /// </summary>
        [DataMember]
        public bool? HasExchangeServer { get; set; }

        /// <summary>
        /// Gets or sets the metadata of installed SQL Server instances.
        /// </summary>
        [DataMember]
        public IEnumerable<ExtendedServerMetadata> SQLServerMetadata { get; set; }

        /// <summary>
        /// Gets or sets the metadata of installed Exchange Server.
        /// </summary>
        [DataMember]
        public ExtendedServerMetadata ExchangeServerMetadata { get; set; }
    }
}
