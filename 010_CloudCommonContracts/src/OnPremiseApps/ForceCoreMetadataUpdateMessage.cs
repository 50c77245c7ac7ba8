namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Cloud.Common.Contracts.Commands;

    /// <summary>
    /// Data contract of force update of core metadata message.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class ForceCoreMetadataUpdateMessage : CommandMessage
    {
        /// <summary>
        /// Gets or sets <see cref="AgentIds"/>.
        /// </summary>
        [DataMember]
        public IEnumerable<Guid> AgentIds { get; set; }
    }
}
