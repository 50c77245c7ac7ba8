namespace Cloud.Common.Contracts.PhoneHome.RequestData.Agent
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Optional agent details; nullable flags mean the value is unknown.
    /// </summary>
    [DataContract]
    public class AgentExtendedMetadata
    {
        /// <summary>
        /// Gets or sets <see cref="IsEncrypted"/>.
        /// </summary>
        [DataMember]
        public bool? IsEncrypted { get; set; }
		
		[DataMember]
        public bool? IsVirtualized { get; set; }

        [DataMember]
        public VirtualHostTypeDefinition? VirtualHostType { get; set; }

        /// <summary>
        /// Gets the type of machine this client runs on.
        /// </summary>
        [DataMember]
        public MachineFlags MachineFlags { get; set; }

        [DataMember]
        public bool? HasSqlServer { get; set; }

        [DataMember]
        public bool? HasExchangeServer { get; set; }

        /// <summary>
        /// Gets or sets <see cref="SQLServerMetadata"/>.
        /// </summary>
        [DataMember]
        public IEnumerable<ExtendedServerMetadata> SQLServerMetadata { get; set; }

        /// <summary>
        /// Holds one entry, unlike SQLServerMetadata, which is a sequence.
        /// </summary>
        [DataMember]
        public ExtendedServerMetadata ExchangeServerMetadata { get; set; }
    }
}
