namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Members needed to reach a messaging topic.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class OnPremiseConnectionInfo
    {
        /// <summary>
        /// Gets or sets <see cref="TopicName"/>.
        /// </summary>
        [DataMember]
        public string TopicName { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ConnectionString"/>.
        /// </summary>
        [DataMember]
        public string ConnectionString { get; set; }
    }
}
