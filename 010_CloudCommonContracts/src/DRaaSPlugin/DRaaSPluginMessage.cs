using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Commands;

namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// Base message for requests to the Cloud from the DRaaS plugin.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public abstract class DRaaSPluginMessage : CommandMessage
    {
        /// <summary>
        /// Gets or sets the application identifier.
        /// </summary>
        [DataMember]
        public Guid ApplicationId { get; set; }
    }
}
