namespace Replay.Agent.Contracts.Pairing
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines a result returned from agent.
    /// </summary>
    [DataContract(Name = "agentPairingResult", Namespace = "http://vendor.example/management/api/2010/05")]
    public class AgentPairingResult
    {
        /// <summary>
        /// Gets or sets the agent id.
        /// </summary>
        ///
        /// <value>
        /// The agent id.
        /// </value>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the name of the agent host.
        /// </summary>
        ///
        /// <value>
        /// The name of the agent host.
        /// </value>
        [DataMember]
        public string AgentHostName { get; set; }

        /// <summary>
        /// Gets or sets the serialized client certificate.
        /// </summary>
        ///
        /// <value>
        /// The serialized client certificate.
        /// </value>
        [DataMember]
        public string SerializedClientCertificate { get; set; }

        /// <summary>
        /// Gets or sets the server certificate thumbprint.
        /// </summary>
        ///
        /// <value>
        /// The server certificate thumbprint.
        /// </value>
        [DataMember]
        public string ServerCertificateThumbprint { get; set; }
    }
}
