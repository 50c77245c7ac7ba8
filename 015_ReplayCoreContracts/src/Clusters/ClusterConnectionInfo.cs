namespace Replay.Core.Contracts.Clusters
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the connection info of a cluster.
    /// </summary>
    [DataContract(Name = "clusterConnectionInfo", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ClusterConnectionInfo
    {
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        [DataMember(Name = "host")]
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        [DataMember(Name = "port")]
        public uint Port { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [DataMember(Name = "password")]
        public string Password { get; set; }
    }
}
