namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract of portal connection information.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class PortalConnectionInfo
    {
        /// <summary>
        /// Gets or sets <see cref="TopicName"/>.
        /// </summary>
        [DataMember]
        public string TopicName { get; set; }

        /// <summary>
        /// Gets or sets <see cref="SubscriptionName"/>.
        /// </summary>
        [DataMember]
        public string SubscriptionName { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ConnectionString"/>.
        /// </summary>
        [DataMember]
        public string ConnectionString { get; set; }
    }
}
