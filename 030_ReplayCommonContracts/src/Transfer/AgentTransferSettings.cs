namespace Replay.Common.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Various timeout and other settings. 
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentTransferSettings", Namespace = ContractNamespace.V_2010_05)]
    public class AgentTransferSettings
    {
        /// <summary>
        /// Default constructor, sets metadata access time.
        /// </summary>
        public AgentTransferSettings()
        {
            // Five minutes. Data contract deserialization does not run this constructor, so a
            // received instance keeps the value carried in the message, or TimeSpan.Zero if the
            // member is missing.
            this.MetadataAccessTimeout = new TimeSpan(0, 5, 0);
        }

        /// <summary>
        /// If a local file on Snapshot volume is locked for more than this timeout, we can't determine the file status.
        /// A timeout exception will be raised.
        /// </summary>
        [DataMember(Name = "metadataAccessTimeout")]
        public TimeSpan MetadataAccessTimeout { get; set; }

        /// <summary>
        /// Whether or not to disable transferring files using the transmit file mechanism.
        /// </summary>
        [DataMember(Name = "disableTransmitFileFeature")]
        public bool DisableTransmitFileFeature { get; set; }

        /// <summary>
        /// Gets or sets the credentials for the O3E API.
        /// </summary>
        /// <value>
        /// The o3e credentials.
        /// </value>
        [DataMember(Name = "o3ECredentials")]
        public CommonO3ECredentials O3ECredentials { get; set; }
    }
}
