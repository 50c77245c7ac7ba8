using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// A data structure that sets the plugin configuration.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class DRaaSPluginConfiguration
    {
        /// <summary>
        /// Gets or sets the on-premise agent connection info.
        /// </summary>
        [DataMember]
        public OnPremiseApps.PortalConnectionInfo PortalConnectionInfo { get; set; }
    }
}
