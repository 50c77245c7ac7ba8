namespace Replay.Core.Contracts.Clusters
{
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata.Exchange;

    /// <summary>
    /// Description of the Exchange cluster.
    /// This information is used by Console to decide which VM's to show for each cluster.
    /// </summary>
    [DataContract(Name = "exchangeClusterDescription", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ExchangeClusterDescription
    {
        /// <summary>
        /// Gets or sets the type of the Exchange cluster.
        /// </summary>
        /// <value>
        /// The type of the Exchange cluster.
        /// </value>
        [DataMember(Name = "exchangeClusterType")]
        public ExchangeHighAvailabilityFeatures ExchangeClusterType { get; set; }

        /// <summary>
        /// Gets or sets the name of the Exchange cluster.
        /// </summary>
        /// <value>
        /// The name of the Exchange cluster.
        /// </value>
        [DataMember(Name = "exchangeClusterName")]
        public string ExchangeClusterName { get; set; }
    }
}
